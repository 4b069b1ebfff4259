/*
 * Connects an SSMS editor add-in's features to its host. It builds commands in the Tools, main and
 * tab context menus and binds each one to a handler object held in an internal field. It also
 * handles query execution and connection events. Before an execution, the harmful-statement check
 * may cancel it when the add-in is enabled. After an execution, the status bar time label and the
 * tab title are refreshed. ConnectionLost records the server and database in _dbChangeInfo, and
 * ConnectionRestored later reads it to select that database again, so the two must run in that
 * order. Static helpers parse T-SQL between two edit points, find a results grid in a window's
 * control tree, set frame captions and move tabs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// Hides this class from COM, although it works with COM command bars through the host.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class PostSharpAspectHost : PackageBase
{
    /// <summary>
    /// The status bar label is found by this key, so later calls update or remove the same label
    /// instead of adding a second one.
    /// </summary>
    private string _MenuItemStatusBarTimeName = "EdPlusStartTime";
    /// <summary>
    /// The handler objects below are used as delegate targets in AddMenu, so they must be assigned
    /// before it runs; creating a delegate from a method of a null instance throws.
    /// </summary>
    internal StarExpandCommand _starExpand;
    internal FindInOeCommands _findInOe;
    internal HarmfulStatementCheck _harmfulStatementCheck;
    internal RunAtCursorCommands _statementRunner;
    internal TabManager _tabRename;
    internal ObjectDefinitionCommand _objectDefinition;
    /// <summary>
    /// Written by ConnectionLost and read by ConnectionRestored; null means there is no database to
    /// switch back to.
    /// </summary>
    private ConnectionInfoHolder _dbChangeInfo;

    /// <summary>
    /// Runs once, before any instance or static member is used, so the settings context entry is
    /// set before Settings is first read.
    /// </summary>
    static PostSharpAspectHost()
    {
        EdPlusSettings.Default().Context[ResourceStrings.GetString(84458)] = ResourceStrings.GetString(84496);
    }

    /// <summary>
    /// Gives the base class the same settings source that every method here reads through
    /// EdPlusSettings.Default().
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return EdPlusSettings.Default();
        }
    }

    /// <summary>
    /// Forwards to the host's text view event handling and passes its result back.
    /// </summary>
    internal bool IVsTextViewEvents_OnChangeScrollInfo(Microsoft.VisualStudio.TextManager.Interop.IVsTextView sender)
    {
        return base.Host.TextViewEvents.OnChangeScrollInfo(sender);
    }

    private bool IVsTextViewEvents_OnKillFocus(Microsoft.VisualStudio.TextManager.Interop.IVsTextView sender)
    {
        return base.Host.TextViewEvents.OnKillFocus(sender);
    }

    /// <summary>
    /// Takes a snapshot of where the connection was, for ConnectionRestored to use; cancelDefault
    /// is left unchanged.
    /// </summary>
    internal void ConnectionLost(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault)
    {
        if (!EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().SwitchDbAutomatically)
            return;

        // Cleared first, so a snapshot from an earlier loss cannot survive when the current
        // connection has no database.
        _dbChangeInfo = null;
        Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo connectionInfo = base.Host.Connection.CurrentConnectionInfo;
        if (connectionInfo == null)
            return;

        string db = UIConnectionInfoUtil.GetDatabaseName(connectionInfo);
        if (string.IsNullOrEmpty(db))
            return;

        // For example, losing the connection on server S while in database Sales stores {S,
        // Sales}.
        _dbChangeInfo = new ConnectionInfoHolder();
        _dbChangeInfo.ServerName = connectionInfo.ServerName;
        _dbChangeInfo.DatabaseName = db;
    }

    /// <summary>
    /// After the reconnect, selects the database of before again when the connection is back on
    /// the same server in another database (with SwitchOnSystemDbOnly, only in a system database).
    /// </summary>
    internal void ConnectionRestored(string guid, int id, ref object customIn, ref object customOut)
    {
        if (_dbChangeInfo == null || !EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().SwitchDbAutomatically)
            return;

        Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo connectionInfo = base.Host.Connection.CurrentConnectionInfo;
        // The server name must match exactly, compared with a case-sensitive string comparison, or
        // the previous database is not reselected.
        if (connectionInfo == null || connectionInfo.ServerName != _dbChangeInfo.ServerName)
            return;

        string db = UIConnectionInfoUtil.GetDatabaseName(connectionInfo);
        // With the snapshot {S, Sales} and SwitchOnSystemDbOnly set, reconnecting into msdb
        // selects Sales, while reconnecting into Reports leaves the connection where it is.
        // Reconnecting into Sales itself needs no switch.
        if (db == _dbChangeInfo.DatabaseName || (EdPlusSettings.Default().SwitchOnSystemDbOnly && !SystemDatabases.Contains(db, StringComparer.OrdinalIgnoreCase)))
            return;

        base.Host.Connection.SelectDatabase(_dbChangeInfo.DatabaseName);
    }

    /// <summary>
    /// Compared ignoring case in ConnectionRestored, so "MASTER" counts as a system database.
    /// </summary>
    private static readonly string[] SystemDatabases = { "master", "model", "msdb", "tempdb" };

    /// <summary>
    /// Controls inserted at Count + 1 are appended, so the order of these calls sets the order in
    /// each menu.
    /// </summary>
    internal void AddMenu()
    {
        // The Settings submenu is built only when the host has a Tools menu; the other commands
        // are added either way.
        if (base.Host.Menus.ToolsMenu != null)
        {
            string subMenuCaption = "Editor+";
            CommandBar cmdMainMenu = base.Host.Menus.Builder.GetPopup(base.Host.Menus.ToolsMenu, subMenuCaption).CommandBar;

            CommandControl settingsMenu = base.Host.Menus.Builder.AddCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                "JumpEdPlusSettings",
                "Settings...",
                subMenuCaption + "⚬Settings",
                1, 
                "");
            settingsMenu.AddToCommandBar(cmdMainMenu);
            settingsMenu.AddClickHandler(new CommandControl.ClickHandler(ShowSettings));
        }


        CommandControl newMenu = base.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            "InvokeCopyAsSqlCmd",
            "Find SQL Source Code in Object Explorer",
            "Copy as SQLCMD",
            0,
            "",
            vsCommandStyle.vsCommandStyleText);
        newMenu.AddClickHandler(new CommandControl.ClickHandler(_findInOe.FindInSelection));
        newMenu.AddToCommandBar(base.Host.Menus.Builder.MainMenu);

        // Trimmed so a blank setting leaves no binding; the prefix is added only to a non-empty
        // key, so "K" becomes Prefix + "K".
        string keystroke = EdPlusSettings.Default().FindInOEShortCut.Trim();
        if (keystroke != "")
            keystroke = base.Host.Shortcuts.Prefix + keystroke;
        newMenu = base.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            "FindInOE",
            "Find SQL Source Code in Object Explorer",
            "Find SQL Source Code in Object Explorer",
            0,
            keystroke,
            vsCommandStyle.vsCommandStyleText);
        newMenu.AddClickHandler(new CommandControl.ClickHandler(_findInOe.FindInActiveWindow));
        // Appended to the end of the base menu. ShowObjectDefinition, RunStatementAtCursor and
        // ExecuteUpToCursor are appended after it below.
        newMenu.InsertIntoCommandBar(base.Host.Menus.BaseMenu, base.Host.Menus.BaseMenu.Controls.Count + 1, false);

        CommandBar tabCntx = base.Host.Menus.Builder.TabContextMenu;
        // The tab commands are added only when the tab context menu exists. Sort Tabs and Select
        // Editor Tab go into that menu, and the lock, unlock and rename commands go into
        // tabCommandsMenu.
        if (tabCntx != null)
        {
            CommandBar tabCommandsMenu = base.Host.Menus.TabCommandsMenu;

            {
                newMenu = base.Host.Menus.Builder.AddStyledCommand(
                    vsCommandControlType.vsCommandControlTypeButton,
                    "SortTabs",
                    "Sort Tabs",
                    "Sort Tabs",
                    0,
                    base.Host.Shortcuts.Prefix + EdPlusSettings.Default().SortTabsShortCut,
                    vsCommandStyle.vsCommandStylePictAndText);
                newMenu.AddClickHandler(new CommandControl.ClickHandler(_tabRename.SortTabs));
                newMenu.InsertIntoCommandBar(tabCntx, tabCntx.Controls.Count + 1, false);
            }
            {
                CommandControl tabCommand = base.Host.Menus.Builder.AddStyledCommand(
                    vsCommandControlType.vsCommandControlTypeButton,
                    "UnlockSortFor",
                    "Unlock Sorting for This Script",
                    "Unlock Sorting for This Script",
                    0,
                    "",
                    vsCommandStyle.vsCommandStyleText);
                tabCommand.AddClickHandler(new CommandControl.ClickHandler(_tabRename.UnlockSorting));
                tabCommand.InsertIntoCommandBar(tabCommandsMenu, tabCommandsMenu.Controls.Count + 1, false);
            }
            {
                CommandControl tabCommand = base.Host.Menus.Builder.AddStyledCommand(
                    vsCommandControlType.vsCommandControlTypeButton,
                    "LockSortFor",
                    "Lock Sorting for This Script",
                    "Lock Sorting for This Script",
                    0,
                    "",
                    vsCommandStyle.vsCommandStyleText);
                tabCommand.AddClickHandler(new CommandControl.ClickHandler(_tabRename.LockSorting));
                tabCommand.InsertIntoCommandBar(tabCommandsMenu, tabCommandsMenu.Controls.Count + 1, false);
            }
            {
                CommandControl tabCommand = base.Host.Menus.Builder.AddStyledCommand(
                    vsCommandControlType.vsCommandControlTypeButton,
                    "RenameTab",
                    "Rename Editor Tab",
                    "Rename Editor Tab",
                    0,
                    base.Host.Shortcuts.Prefix + EdPlusSettings.Default().RenameTab,
                    vsCommandStyle.vsCommandStyleText);
                tabCommand.AddClickHandler(new CommandControl.ClickHandler(_tabRename.RenameTabWithDialog));
                tabCommand.InsertIntoCommandBar(tabCommandsMenu, tabCommandsMenu.Controls.Count + 1, false);
            }
            {
                CommandControl tabCommand = base.Host.Menus.Builder.AddStyledCommand(
                    vsCommandControlType.vsCommandControlTypeButton,
                    "FindTab",
                    "Select Editor Tab",
                    "Select Editor Tab",
                    0,
                    base.Host.Shortcuts.Prefix + EdPlusSettings.Default().FindTabShortCut,
                    vsCommandStyle.vsCommandStylePictAndText);
                tabCommand.AddClickHandler(new CommandControl.ClickHandler(_tabRename.ShowTabSwitcher));
                tabCommand.InsertIntoCommandBar(tabCntx, tabCntx.Controls.Count + 1, false);
            }
        }

        // Handled the same way as the Find in Object Explorer shortcut: trimmed, and prefixed only
        // when not blank.
        keystroke = EdPlusSettings.Default().ShowObjectDefinitionShortCut.Trim();
        if (keystroke != "")
            keystroke = base.Host.Shortcuts.Prefix + keystroke;
        newMenu = base.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            "ShowObjectDefinition",
            "Show Object Definition",
            "Show Object Definition",
            0,
            keystroke,
            vsCommandStyle.vsCommandStyleText);
        newMenu.AddClickHandler(new CommandControl.ClickHandler(_objectDefinition.ShowObjectDefinition));
        newMenu.InsertIntoCommandBar(base.Host.Menus.BaseMenu, base.Host.Menus.BaseMenu.Controls.Count + 1, false);

        newMenu = base.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            "RunStatementAtCursor",
            "Run Statement at Cursor",
            "Run Statement at Cursor",
            0,
            base.Host.Shortcuts.Prefix + EdPlusSettings.Default().RunStatementAtCursorShortcut,
            vsCommandStyle.vsCommandStyleText);
        newMenu.AddClickHandler(new CommandControl.ClickHandler(_statementRunner.RunStatementAtCursor));
        newMenu.InsertIntoCommandBar(base.Host.Menus.BaseMenu, base.Host.Menus.BaseMenu.Controls.Count + 1, true);

        newMenu = base.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            "ExecuteRestStatement",
            "Execute up to Cursor",
            "Execute up to Cursor",
            0,
            base.Host.Shortcuts.Prefix + EdPlusSettings.Default().RunStatementUpToCursorShortcut,
            vsCommandStyle.vsCommandStyleText);
        newMenu.AddClickHandler(new CommandControl.ClickHandler(_statementRunner.ExecuteUpToCursor));
        newMenu.InsertIntoCommandBar(base.Host.Menus.BaseMenu, base.Host.Menus.BaseMenu.Controls.Count + 1, false);
    }

    /// <summary>
    /// The using block disposes the dialog on every path. Only OK updates the editor state, using
    /// the formatting flag and its negation; Cancel changes nothing. The method returns true in
    /// both cases.
    /// </summary>
    private bool ShowSettings()
    {
        using (var settings = new DetailsDialog())
        {
            if (System.Windows.Forms.DialogResult.OK == settings.ShowDialog())
            {
                bool success = WindowColoringHelper.ShouldFormatText();
                base.Host.EditorState.Update(success, !success);
            }
        }
        return true;
    }

    /// <summary>
    /// When the add-in is disabled, cancelDefault keeps the value it came in with. When enabled, it
    /// is overwritten with the check's result, and true stops the execution.
    /// </summary>
    internal void BeforeExecute(
        string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault)
    {
        if (EdPlusSettings.Default().Enabled)
            cancelDefault = _harmfulStatementCheck.ShouldCancel();
    }

    /// <summary>
    /// Refreshes the tab title even when the add-in is disabled; only the status bar update checks
    /// Enabled.
    /// </summary>
    internal void AfterExecute(
        string guid, int id, ref object customIn, ref object customOut)
    {
        SetStatusBarTime();
        // The setting is stored as a value and cast to the enum. Never applies the
        // first-characters title, and any other choice applies the regex title.
        if ((EdPlusSettings.AutoRenameChoiceAs)EdPlusSettings.Default().AutoRenameTabsChoice == EdPlusSettings.AutoRenameChoiceAs.Never)
            _tabRename.ApplyFirstCharsTabTitle();
        else
            _tabRename.ApplyRegexTabTitle();
    }

    /// <summary>
    /// Shows, updates or removes the execution start time label in the status strip, based on the
    /// ShowStartTime setting.
    /// </summary>
    private void SetStatusBarTime()
    {
        if (!EdPlusSettings.Default().Enabled)
            return;

        StatusStrip status = base.Host.Workbench.StatusStrip;
        if (status == null)
            return;

        string out_string = ResourceStrings.GetString(85520);
        // None removes any label added earlier, so turning the setting off clears the status bar
        // on the next execution.
        if ((EdPlusSettings.ShowStartTimeAs)EdPlusSettings.Default().ShowStartTime == EdPlusSettings.ShowStartTimeAs.None)
        {
            if (status.Items.ContainsKey(_MenuItemStatusBarTimeName))
                status.Items.RemoveByKey(_MenuItemStatusBarTimeName);
            return;
        }

        // For example, at 14:05:09 the Hours mode appends " 14:05:09". Any other mode appends
        // DateTime.ToString() in the current culture, which includes the date.
        if ((EdPlusSettings.ShowStartTimeAs)EdPlusSettings.Default().ShowStartTime == EdPlusSettings.ShowStartTimeAs.Hours)
            out_string = out_string + DateTime.Now.ToString(" HH:mm:ss");
        else
            out_string = out_string + DateTime.Now.ToString();

        if (status.Items.ContainsKey(_MenuItemStatusBarTimeName))
            status.Items[_MenuItemStatusBarTimeName].Text = out_string;
        else
        {
            ToolStripStatusLabel timeLabel = new ToolStripStatusLabel();
            // Inserting at index 1 needs at least one existing item in the strip; the label is
            // named right after, so later calls can find it by key.
            status.Items.Insert(1, timeLabel);
            timeLabel.Name = _MenuItemStatusBarTimeName;
            timeLabel.Text = out_string;
        }
    }

    /// <summary>
    /// A null frame, or a title that is not a WindowFrameTitle, leaves the caption unchanged.
    /// </summary>
    public static void SetFrameCaption(Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame frame, string caption)
    {
        var title = frame == null ? null : frame.FrameView.Title as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle;
        if (title != null)
            title.Title = caption;
    }

    /// <summary>
    /// The script between the two points parsed at the caret: its fragment when it parses, else its
    /// first parse error, and the variables and table variables it declares.
    /// </summary>
    internal static ParsedScript ParseScript(EnvDTE.EditPoint start, EnvDTE.EditPoint end, int line, int column)
    {
        ParsedScript script = new ParsedScript();
        IList<ParseError> errors;
        // The true argument sets QUOTED_IDENTIFIER on for the parse. The text parsed is only what
        // lies between start and end.
        TSqlFragment fragment = new TSql160Parser(true).Parse(new StringReader(start.GetText(end)), out errors);
        if (errors.Count > 0)
        {
            // Only the first error is kept, and no variables are collected for a script that fails
            // to parse.
            script.SetParseError(errors[0]);
            return script;
        }

        script.SetFragment(fragment);
        DeclareVariableCollector variables = new DeclareVariableCollector(line, column);
        fragment.Accept(variables);
        // The declared variables found by walking the fragment are appended to the script's
        // variable list.
        script.GetVariables().AddRange(variables.GetVariables());
        return script;
    }

    /// <summary>The first results grid of the window; null when it shows none.</summary>
    public static GridControl GetResultsGrid(EnvDTE.Window window)
    {
        return window == null ? null : FindGrid(Control.FromHandle(window.HWnd));
    }

    /// <summary>
    /// Searches depth first: each child is checked, then its whole subtree, before the next
    /// sibling. The parent itself is not checked. For example, a panel holding grid G1 that comes
    /// before a sibling grid G2 returns G1.
    /// </summary>
    private static GridControl FindGrid(Control parent)
    {
        foreach (Control control in parent.Controls)
        {
            GridControl grid = control as GridControl ?? FindGrid(control);
            if (grid != null)
                return grid;
        }
        return null;
    }

    public static void MoveTabToPosition(Microsoft.VisualStudio.PlatformUI.Shell.ViewElement tab, int index)
    {
        // Hands the move to the shell's docking operations, with the tab and its target index.
        Microsoft.VisualStudio.PlatformUI.Shell.DockOperations.MoveTab(tab, index);
    }

    /// <summary>
    /// Both fields start as empty strings, never null, until ConnectionLost fills them.
    /// </summary>
    private class ConnectionInfoHolder
    {
        public string ServerName = "";
        public string DatabaseName = "";
    }
}
