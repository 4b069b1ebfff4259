/*
 * Adds two menu commands that select an object in the Object Explorer tree, taking its name from a
 * results grid cell or from the T-SQL at the editor caret. Each command's Can method checks the
 * settings and whether a grid has the focus with a usable current cell. FindInGrid parses the cell
 * to the left of the current one as a schema object name, while FindInActiveWindow falls back to
 * parsing the whole document around the caret. SelectInObjectExplorer fills in the missing name
 * parts and searches the tree. Host must be set before any member runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class FindInOeCommands
{
    /// <summary>
    /// Source of the DTE, menus, shortcut prefix, current connection and Object Explorer tree used
    /// by every method.
    /// </summary>
    internal AddinHost Host;

    private void AddFindInOECommand()
    {
        // An empty setting stays empty, so no prefix-only shortcut string is passed to the
        // builder.
        string shortcutValue = EdPlusSettings.Default().FindInOEShortCut.Trim();

        if (shortcutValue != "")
        {
            shortcutValue = string.Concat(Host.Shortcuts.Prefix, shortcutValue);
        }

        CommandControl cmd = Host.Menus.Builder.AddStyledCommand(
            (vsCommandControlType)EmbeddedResourceReader.GetIntValue(4),
            ResourceStrings.GetString(79406),
            ResourceStrings.GetString(79449),
            ResourceStrings.GetString(79449),
            EmbeddedResourceReader.GetIntValue(0),
            shortcutValue,
            (vsCommandStyle)EmbeddedResourceReader.GetIntValue(4));
        cmd.AddClickHandler(new CommandControl.ClickHandler(this.FindInActiveWindow));
        // The position is counted from the menu's current control count, so it depends on the
        // controls added before this call.
        cmd.InsertIntoCommandBar(Host.Menus.BaseMenu, Host.Menus.BaseMenu.Controls.Count + EmbeddedResourceReader.GetIntValue(1), EmbeddedResourceReader.GetIntValue(0) != 0);
    }

    private void AddFindInSelectionCommand()
    {
        // This command gets no shortcut and goes on the main menu rather than the base menu.
        CommandControl cmd = Host.Menus.Builder.AddStyledCommand(
            (vsCommandControlType)EmbeddedResourceReader.GetIntValue(4),
            ResourceStrings.GetString(79473),
            ResourceStrings.GetString(79515),
            ResourceStrings.GetString(79539),
            EmbeddedResourceReader.GetIntValue(0),
            "",
            (vsCommandStyle)EmbeddedResourceReader.GetIntValue(4));
        cmd.AddClickHandler(new CommandControl.ClickHandler(this.FindInSelection));
        cmd.AddToCommandBar(Host.Menus.Builder.MainMenu);
    }

    internal bool CanFindInActiveWindow()
    {
        // When the feature is off in settings, the result comes from the embedded resource value
        // and no grid is checked.
        if (!EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().EnableFindInOE)
        {
            return EmbeddedResourceReader.GetIntValue(0) != 0;
        }

        return this.CanFindInGrid(PostSharpAspectHost.GetResultsGrid(Host.Dte.ActiveWindow));
    }

    internal bool CanFindInSelection()
    {
        if (!EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().EnableFindInOE)
        {
            return EmbeddedResourceReader.GetIntValue(0) != 0;
        }

        return this.CanFindInGrid(this.GetFocusedGridControl());
    }

    /// <summary>
    /// Selects in Object Explorer the object named in the current cell of the active window's
    /// grid when that grid has the focus, else the object at the caret.
    /// </summary>
    internal bool FindInActiveWindow()
    {
        if (this.CanFindInActiveWindow())
            return this.FindInGrid(PostSharpAspectHost.GetResultsGrid(Host.Dte.ActiveWindow));
        // Without this check the caret path would run while the feature is turned off in settings.
        if (!EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().EnableFindInOE)
            return false;

        TextDocument document = ActiveDocumentLocator.GetTextDocument(Host.Dte.ActiveWindow);
        // A window with no text document gives no name, so the result is false.
        SchemaObjectName name = document == null ? null : ObjectAtCaret(document);
        return name != null && this.SelectInObjectExplorer(name);
    }

    /// <summary>Selects in Object Explorer the object named in the current cell of the focused grid.</summary>
    internal bool FindInSelection()
    {
        // Short-circuit keeps FindInGrid from running on a missing, unfocused or out-of-range
        // grid.
        return this.CanFindInSelection() && this.FindInGrid(this.GetFocusedGridControl());
    }

    private bool CanFindInGrid(GridControl grid)
    {
        if (grid == null || !grid.ContainsFocus)
            return false;

        long row;
        int column;
        grid.GetCurrentCell(out row, out column);
        // Column 0 is refused because FindInGrid reads column - 1; a current cell at (3, 2) takes
        // its name from (3, 1).
        return row >= 0 && column > 0;
    }

    private GridControl GetFocusedGridControl()
    {
        // Looks only at the ActiveControl of each open form and returns the first focused grid, or
        // null.
        return Application.OpenForms.Cast<Form>().Select(f => f.ActiveControl).OfType<GridControl>().FirstOrDefault(g => g.Focused);
    }

    private bool FindInGrid(GridControl grid)
    {
        long row;
        int column;
        grid.GetCurrentCell(out row, out column);
        IList<ParseError> errors;
        // The cell value becomes a string and is parsed as a multi-part name, so "Sales.Orders"
        // gives schema Sales and base Orders.
        SchemaObjectName name = new TSql160Parser(true).ParseSchemaObjectName(new StringReader(Convert.ToString(grid.GridStorage.GetCellData(row, column - 1))), out errors);
        // Any parse error ends the search with false.
        return errors.Count == 0 && this.SelectInObjectExplorer(name);
    }

    /// <summary>The name of the object at the caret of the document; null when the caret is on none.</summary>
    internal static SchemaObjectName ObjectAtCaret(TextDocument document)
    {
        IList<ParseError> errors;
        // The entire text from the document's start point to its end point is parsed.
        TSqlFragment script = new TSql160Parser(true).Parse(new StringReader(document.StartPoint.CreateEditPoint().GetText(document.EndPoint)), out errors);
        VirtualPoint caret = document.Selection.ActivePoint;
        // The collector gets the caret's line and offset, visits the whole fragment, and reports
        // the name found there.
        SchemaNameCollector collector = new SchemaNameCollector(caret.Line, caret.LineCharOffset);
        script.Accept(collector);
        return collector.GetSchemaName();
    }

    /// <summary>
    /// Selects the node of the object in the Object Explorer tree: a node "schema.name" in a folder
    /// of the database's node under the server's node. The server and database the name leaves
    /// out are those of the active window's connection, the schema dbo.
    /// </summary>
    private bool SelectInObjectExplorer(SchemaObjectName name)
    {
        UIConnectionInfo connection = Host.Connection.CurrentConnectionInfo;
        // With no server part and no connection, server stays null and no node can match it.
        string server = name.ServerIdentifier != null ? name.ServerIdentifier.Value : connection == null ? null : connection.ServerName;
        string database = name.DatabaseIdentifier != null ? name.DatabaseIdentifier.Value : UIConnectionInfoUtil.GetDatabaseName(connection);
        // A name without a schema gets dbo, so "Orders" is looked up as "dbo.Orders".
        string objectName = (name.SchemaIdentifier != null ? name.SchemaIdentifier.Value : "dbo") + "." + name.BaseIdentifier.Value;

        TreeView tree = Host.ObjectExplorer.TreeView;
        // Only level-4 nodes match: Parent.Parent is the level-2 database node, and four Parent
        // steps reach the level-0 server node. Comparison ignores case, the first match in
        // pre-order wins, and only nodes already in the tree are searched.
        TreeNode node = Descendants(tree.Nodes).FirstOrDefault(n => n.Level == 4 && Same(n.Text, objectName)
            && Same(n.Parent.Parent.Text, database) && Same(n.Parent.Parent.Parent.Parent.Text, server));
        if (node == null)
            return false;

        tree.SelectedNode = node;
        // The node is selected first and then scrolled into view.
        node.EnsureVisible();
        return true;
    }

    private static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
    {
        // Lazy pre-order walk where each node is followed by its whole subtree.
        return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n.Nodes)));
    }

    private static bool Same(string first, string second)
    {
        return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
    }
}
