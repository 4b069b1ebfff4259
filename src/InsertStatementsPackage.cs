/*
 * Builds the host's menu entries for a set of results-grid and insert-statement commands, and
 * binds each entry to a handler. Each handler makes a new helper around the package's Host and
 * runs it. InitMenu adds one options item to a popup fetched with GetPopup, then creates two new
 * popups on the menu bar and appends controls to them in order. The static constructor puts one
 * entry into the settings context, and Settings returns that same settings object. Every numeric
 * argument and most handler results come from EmbeddedResourceReader, and every label comes from
 * ResourceStrings, apart from the script command.
 */
using Microsoft.VisualStudio.CommandBars;
using EnvDTE80;
using SSMSToolsPackFeatures.InsertStatements;

[System.Runtime.InteropServices.ComVisible(false)]
public class InsertStatementsPackage : PackageBase
{
    /// <summary>
    /// First popup created by InitMenu; the export, copy, insert and script commands go into it. It
    /// is only assigned in InitMenu, so it stays null if that method returns early or is never
    /// called.
    /// </summary>
    private CommandBar mainBar;
    /// <summary>
    /// Second popup created by InitMenu; it holds only the two grid focus commands.
    /// </summary>
    private CommandBar mainBaseBar;

    /// <summary>
    /// Runs once, before the type is first used, so the context entry is in place before any
    /// instance reads Settings. Both the key and the value come from ResourceStrings.
    /// </summary>
    static InsertStatementsPackage()
    {
        InsertStatementsSettings.Default.Context[ResourceStrings.GetString(48761)] = ResourceStrings.GetString(48751);
    }

    #region Properties
    /// <summary>
    /// Returns the shared default instance, the same object the static constructor wrote the
    /// context entry into.
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return InsertStatementsSettings.Default;
        }
    }

    #endregion

    #region IntializeMenu
    internal void InitMenu()
    {
        // With no menu bar nothing is built and both popup fields keep their previous values.
        if (Host.Menus.MenuBar == null) return;

        var commands = Host.Menus.Builder;
        // These six values are read once and reused for every command below. controlType and style
        // are both cast from the value at index 4, and the last four values come from indices 0
        // and 1.
        var controlType = (vsCommandControlType)EmbeddedResourceReader.GetIntValue(4);
        var style = (vsCommandStyle)EmbeddedResourceReader.GetIntValue(4);
        int noIcon = EmbeddedResourceReader.GetIntValue(0);
        int nextPosition = EmbeddedResourceReader.GetIntValue(1);
        bool beginGroup = EmbeddedResourceReader.GetIntValue(1) != 0;
        bool sameGroup = EmbeddedResourceReader.GetIntValue(0) != 0;

        // GetPopup is used here, while the two popups further down are made with AddPopup.
        CommandBar bar = commands.GetPopup(Host.Menus.MenuBar, ResourceStrings.GetString(48833)).CommandBar;

        // This is the only command made with AddCommand instead of AddStyledCommand. It takes its
        // icon argument from index 39 and is attached with AddToCommandBar rather than inserted at
        // a computed position.
        CommandControl showOptions = commands.AddCommand(controlType, ResourceStrings.GetString(48891), ResourceStrings.GetString(48926), ResourceStrings.GetString(48898), EmbeddedResourceReader.GetIntValue(39), "");
        showOptions.AddToCommandBar(bar);
        showOptions.AddClickHandler(new CommandControl.ClickHandler(ShowOptions));

        CommandBar menuBar = Host.Menus.MenuBar;
        // The position is the bar's current control count plus nextPosition. For example, with 10
        // controls on the bar, the popup goes at 10 plus nextPosition.
        mainBar = commands.AddPopup(menuBar, ResourceStrings.GetString(48932), menuBar.Controls.Count + nextPosition, sameGroup).CommandBar;

        // Each block below creates a primary and secondary command, attaches a handler to each,
        // and inserts them. The count is read again before every insert.
        CommandControl exportRows = commands.AddStyledCommand(controlType, ResourceStrings.GetString(48976), ResourceStrings.GetString(49022), ResourceStrings.GetString(49039), noIcon, "", style);
        CommandControl exportRowsSecondary = commands.AddStyledCommand(controlType, ResourceStrings.GetString(49095), ResourceStrings.GetString(49120), ResourceStrings.GetString(45065), noIcon, "", style);
        exportRows.AddClickHandler(new CommandControl.ClickHandler(ExportGridRows));
        // mainBar.Controls.Count is read again after each insert, so each control lands after the
        // one before it. The order of these insert calls is therefore the order of the menu.
        exportRows.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);
        exportRowsSecondary.AddClickHandler(new CommandControl.ClickHandler(ExportGridRowsSecondary));
        exportRowsSecondary.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);

        CommandControl copyFocusedValue = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45155), ResourceStrings.GetString(45195), ResourceStrings.GetString(45276), noIcon, "", style);
        CommandControl copyColumnNames = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45360), ResourceStrings.GetString(45397), ResourceStrings.GetString(45430), noIcon, "", style);
        CommandControl copyColumnNamesSecondary = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45501), ResourceStrings.GetString(45533), ResourceStrings.GetString(45565), noIcon, "", style);
        copyFocusedValue.AddClickHandler(new CommandControl.ClickHandler(CopyFocusedColumnValue));
        // The first command of each later block passes beginGroup, and its partners pass
        // sameGroup.
        copyFocusedValue.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, beginGroup);
        copyColumnNames.AddClickHandler(new CommandControl.ClickHandler(CopyColumnNames));
        copyColumnNames.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);
        copyColumnNamesSecondary.AddClickHandler(new CommandControl.ClickHandler(CopyColumnNamesSecondary));
        copyColumnNamesSecondary.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);

        CommandControl insertStatements = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45615), ResourceStrings.GetString(45646), ResourceStrings.GetString(45672), noIcon, "", style);
        CommandControl insertStatementsSecondary = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45740), ResourceStrings.GetString(45770), ResourceStrings.GetString(45843), noIcon, "", style);
        insertStatements.AddClickHandler(new CommandControl.ClickHandler(RunInsertStatements));
        insertStatements.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, beginGroup);
        insertStatementsSecondary.AddClickHandler(new CommandControl.ClickHandler(RunInsertStatementsSecondary));
        insertStatementsSecondary.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);

        CommandControl copyLiterals = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45906), ResourceStrings.GetString(45940), ResourceStrings.GetString(45974), noIcon, "", style);
        CommandControl copyLiteralsSecondary = commands.AddStyledCommand(controlType, ResourceStrings.GetString(45997), ResourceStrings.GetString(46026), ResourceStrings.GetString(46059), noIcon, "", style);
        copyLiterals.AddClickHandler(new CommandControl.ClickHandler(CopySqlLiterals));
        copyLiterals.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, beginGroup);
        copyLiteralsSecondary.AddClickHandler(new CommandControl.ClickHandler(CopySqlLiteralsSecondary));
        copyLiteralsSecondary.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);

        CommandControl insertFromGrid = commands.AddStyledCommand(controlType, ResourceStrings.GetString(46125), ResourceStrings.GetString(46157), ResourceStrings.GetString(46228), noIcon, "", style);
        CommandControl insertFromGridSecondary = commands.AddStyledCommand(controlType, ResourceStrings.GetString(46249), ResourceStrings.GetString(46324), ResourceStrings.GetString(46362), noIcon, "", style);
        insertFromGrid.AddClickHandler(new CommandControl.ClickHandler(InsertFromGrid));
        insertFromGrid.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, beginGroup);
        insertFromGridSecondary.AddClickHandler(new CommandControl.ClickHandler(InsertFromGridSecondary));
        insertFromGridSecondary.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, sameGroup);

        // This is the only command with literal names instead of ResourceStrings. Its lambda calls
        // InsertStatements with null and always returns true, while every other handler returns
        // the flag built from the value at index 1.
        CommandControl scriptTableData = commands.AddStyledCommand(controlType, "ScriptTableData", "Script Table Data...", "INSERT statements of the rows of tables", noIcon, "", style);
        scriptTableData.AddClickHandler(() => { InsertStatements(null); return true; });
        scriptTableData.InsertIntoCommandBar(mainBar, mainBar.Controls.Count + nextPosition, beginGroup);

        // The count now includes mainBar, so this popup lands after it on the menu bar.
        mainBaseBar = commands.AddPopup(menuBar, ResourceStrings.GetString(46426), menuBar.Controls.Count + nextPosition, sameGroup).CommandBar;

        CommandControl gridFocusFirst = commands.AddStyledCommand(controlType, ResourceStrings.GetString(46448), ResourceStrings.GetString(46484), ResourceStrings.GetString(46517), noIcon, "", style);
        CommandControl gridFocusSecond = commands.AddStyledCommand(controlType, ResourceStrings.GetString(46575), ResourceStrings.GetString(46595), ResourceStrings.GetString(46624), noIcon, "", style);
        gridFocusFirst.AddClickHandler(new CommandControl.ClickHandler(GridFocusFirst));
        // The position comes from mainBaseBar's own count, not from the menu bar's count.
        gridFocusFirst.InsertIntoCommandBar(mainBaseBar, mainBaseBar.Controls.Count + nextPosition, sameGroup);
        gridFocusSecond.AddClickHandler(new CommandControl.ClickHandler(GridFocusSecond));
        gridFocusSecond.InsertIntoCommandBar(mainBaseBar, mainBaseBar.Controls.Count + nextPosition, sameGroup);
    }
    #endregion

    #region Command implementation

    /// <summary>
    /// The using block disposes the dialog once ShowDialog returns. The dialog's result is ignored,
    /// and the return flag comes from index 1 as in the other handlers.
    /// </summary>
    bool ShowOptions()
    {
        using (InsertStatementsOptionsDialog dialog = new InsertStatementsOptionsDialog())
        {
            dialog.ShowDialog();
        }
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    /// <summary>
    /// arg is never read. Run gets the value at index 0, unlike the paired grid handlers, which
    /// pass the value at index 8 or 7.
    /// </summary>
    void InsertStatements(string arg)
    {
        new StatementInserter(this.Host).Run(EmbeddedResourceReader.GetIntValue(0));
    }

    /// <summary>
    /// Each primary and secondary pair builds the same helper with the same host. The primary
    /// passes the value read at index 8 and the secondary the value read at index 7; that argument
    /// is the only difference.
    /// </summary>
    bool ExportGridRows()
    {
        new GridRowExporter(this.Host).Run(EmbeddedResourceReader.GetIntValue(8));
        // The returned flag comes from the resource reader, not from the outcome of Run. Every
        // paired handler below follows this same two-line pattern.
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool ExportGridRowsSecondary()
    {
        new GridRowExporter(this.Host).Run(EmbeddedResourceReader.GetIntValue(7));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    /// <summary>
    /// ColumnNameCopier is also built by CopyFocusedColumnValue, which calls a different method on
    /// it.
    /// </summary>
    bool CopyColumnNames()
    {
        new ColumnNameCopier(this.Host).Run(EmbeddedResourceReader.GetIntValue(8));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool CopyColumnNamesSecondary()
    {
        new ColumnNameCopier(this.Host).Run(EmbeddedResourceReader.GetIntValue(7));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool RunInsertStatements()
    {
        // InsertStatementsCommand is a separate helper from the StatementInserter used by the
        // script command.
        new InsertStatementsCommand(this.Host).Run(EmbeddedResourceReader.GetIntValue(8));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool RunInsertStatementsSecondary()
    {
        new InsertStatementsCommand(this.Host).Run(EmbeddedResourceReader.GetIntValue(7));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool InsertFromGrid()
    {
        // GridInserter is the target of the last pair in mainBar before the script command.
        new GridInserter(this.Host).Run(EmbeddedResourceReader.GetIntValue(8));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool InsertFromGridSecondary()
    {
        new GridInserter(this.Host).Run(EmbeddedResourceReader.GetIntValue(7));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    /// <summary>
    /// Unlike the other grid commands, this one calls CopyFocusedValue, which takes a value and a
    /// flag instead of Run.
    /// </summary>
    bool CopyFocusedColumnValue()
    {
        // The first argument is the value at index 7, the same one the secondary handlers pass.
        // The second argument is the same expression this method then returns.
        new ColumnNameCopier(this.Host).CopyFocusedValue(EmbeddedResourceReader.GetIntValue(7), EmbeddedResourceReader.GetIntValue(1) != 0);
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool CopySqlLiterals()
    {
        // SqlLiteralCopier follows the same pattern, with index 8 for the primary command and
        // index 7 for the secondary command.
        new SqlLiteralCopier(this.Host).Run(EmbeddedResourceReader.GetIntValue(8));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool CopySqlLiteralsSecondary()
    {
        new SqlLiteralCopier(this.Host).Run(EmbeddedResourceReader.GetIntValue(7));
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool GridFocusFirst()
    {
        // RunFirst and RunSecond take no argument. These two handlers differ only in which of the
        // two methods they call.
        new GridFocusHelpers(this.Host).RunFirst();
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    bool GridFocusSecond()
    {
        // This handler is bound to the second control in mainBaseBar.
        new GridFocusHelpers(this.Host).RunSecond();
        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }
    #endregion
}
