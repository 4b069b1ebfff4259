using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SSMSToolsPackFeatures.EdPlus;
using Studio;
using Xunit;

/// <summary>
/// Gives each setting's hidden key (the placeholder its getter reads, which this build cannot
/// answer) a value of its own, starting from the setting's default; the test sets it by the
/// setting's name. Undone on Dispose.
/// </summary>
internal sealed class HiddenSettingKeys : IDisposable
{
    private readonly ApplicationSettingsBase settings;
    private readonly Dictionary<string, string> keys = new Dictionary<string, string>();

    public HiddenSettingKeys(ApplicationSettingsBase settings)
    {
        this.settings = settings;
        foreach (SettingsProperty property in settings.Properties.Cast<SettingsProperty>().ToList())
        {
            try
            {
                settings.GetType().GetProperty(property.Name).GetValue(settings);
            }
            catch (TargetInvocationException e) when (e.InnerException is SettingsPropertyNotFoundException)
            {
                keys[property.Name] = e.InnerException.Message;
                settings.Properties.Add(new SettingsProperty(property) { Name = e.InnerException.Message });
            }
        }
    }

    public object this[string setting]
    {
        get { return settings[keys[setting]]; }
        set { settings[keys[setting]] = value; }
    }

    public void Dispose()
    {
        foreach (string key in keys.Values)
        {
            settings.Properties.Remove(key);
            settings.PropertyValues.Remove(key);
        }
    }
}

public class EditorPlusTests : IDisposable
{
    private readonly HiddenSettingKeys keys = new HiddenSettingKeys(EdPlusSettings.Default());

    public void Dispose() => keys.Dispose();

    /// <summary>The menu item at the path of captions, popups first.</summary>
    internal static ToolStripMenuItem Item(ToolStripItemCollection items, params string[] path)
    {
        var item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == path[0]);
        return path.Length == 1 ? item : Item(item.DropDownItems, path.Skip(1).ToArray());
    }

    /// <summary>Runs the action, from a timer, on the first form of type T once it shows (for modal dialogs).</summary>
    internal static void WhenShown<T>(Action<T> action, Func<T, bool> which = null) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
            if (form == null) return;
            timer.Dispose();
            action(form);
        };
        timer.Start();
    }

    internal static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    internal static void Press(Control control, Keys key) =>
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });

    private static void Release(Control control, Keys key) =>
        typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });

    /// <summary>A studio with three query windows: SQLQuery1 on srv1.Sales, SQLQuery2 on srv1.Archive, SQLQuery3 on srv0.Budget.</summary>
    internal static StudioHost ThreeWindows()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        studio.NewQuery();
        studio.Connect("srv1", "Archive", "sa");
        studio.NewQuery();
        studio.Connect("srv0", "Budget", "sa");
        return studio;
    }

    private static string[] Order(StudioHost studio) => studio.QueryWindows.Select(w => w.Name.Replace(".sql", "")).ToArray();

    [Fact]
    public void SettingsDialogSavesTheValuesOnOkAndKeepsOpenOnAValueThatDoesNotFit()
    {
        var studio = StudioHost.Start();
        var settings = EdPlusSettings.Default();
        bool keptOpen = false;
        WhenShown<DetailsDialog>(dialog =>
        {
            var grid = dialog.Controls.OfType<DataGridView>().Single();
            DataGridViewRow Row(string name) => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name);
            Row("TabSortingOrder").Cells[1].Value = "Name;Database;Server";
            Row("MaxLinesToAllow").Cells[1].Value = "many";
            WhenShown<Form>(message => message.Close(), f => f != dialog && f.Modal);
            dialog.AcceptButton.PerformClick();
            // Once the warning is closed and the click is over, the dialog is still open on the bad value.
            WhenShown<DetailsDialog>(open =>
            {
                keptOpen = grid.CurrentCell == Row("MaxLinesToAllow").Cells[1];
                Row("MaxLinesToAllow").Cells[1].Value = "500";
                dialog.AcceptButton.PerformClick();
            });
        });

        Item(studio.MenuStrip.Items, "Tools", "Editor+", "Settings...").PerformClick();
        settings.Reload();

        Assert.True(keptOpen);
        Assert.Equal("Name;Database;Server", settings["TabSortingOrder"]);
        Assert.Equal(500, settings["MaxLinesToAllow"]);
        settings.Reset();
    }

    [Fact]
    public void SortTabsOrdersTheQueryTabsByDatabaseThenNameThenServer()
    {
        var studio = ThreeWindows();

        Item(studio.ContextMenu("Easy MDI Document Window").Items, "Sort Tabs").PerformClick();

        Assert.Equal(new[] { "SQLQuery2", "SQLQuery3", "SQLQuery1" }, Order(studio));
        Assert.Equal("SQLQuery3.sql", studio.ActiveQueryWindow.Name);
    }

    [Fact]
    public void ALockedTabStaysOutOfTheSortUntilUnlocked()
    {
        var studio = ThreeWindows();
        var tabMenu = studio.ContextMenu("Easy MDI Document Window").Items;

        Item(tabMenu, "Tab Commands", "Lock Sorting for This Script").PerformClick();
        Item(tabMenu, "Sort Tabs").PerformClick();
        Assert.Equal(new[] { "SQLQuery2", "SQLQuery1", "SQLQuery3" }, Order(studio));

        Item(tabMenu, "Tab Commands", "Unlock Sorting for This Script").PerformClick();
        Item(tabMenu, "Sort Tabs").PerformClick();
        Assert.Equal(new[] { "SQLQuery2", "SQLQuery3", "SQLQuery1" }, Order(studio));
    }

    [Fact]
    public void SelectEditorTabActivatesTheDocumentPickedFromTheFilteredList()
    {
        var studio = ThreeWindows();
        WhenShown<ItemPickerForm>(picker =>
        {
            var search = Field<TextBox>(picker, "searchTextBox");
            search.Text = "query1";
            Press(search, Keys.Enter);
        });

        Item(studio.ContextMenu("Easy MDI Document Window").Items, "Select Editor Tab").PerformClick();

        Assert.Equal("SQLQuery1.sql", studio.ActiveQueryWindow.Name);
    }

    [Fact]
    public void EnterOnARowOfTheTabPickerActivatesThatRowsDocument()
    {
        var studio = ThreeWindows();
        string picked = null;
        WhenShown<ItemPickerForm>(picker =>
        {
            var grid = Field<DataGridView>(picker, "itemsGrid");
            grid.Focus();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            picked = (string)grid.Rows[0].Cells[0].Value;
            Press(grid, Keys.Enter);
            Release(grid, Keys.Enter);
        });

        Item(studio.ContextMenu("Easy MDI Document Window").Items, "Select Editor Tab").PerformClick();

        Assert.StartsWith("SQLQuery1.sql", picked);
        Assert.Equal("SQLQuery1.sql", studio.ActiveQueryWindow.Name);
    }

    [Fact]
    public void ExecuteNamesTheTabAfterTheFirstCharactersOfTheChosenLine()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        keys["AutoRenameTabsToFirstNScriptChars"] = true;
        keys["AutoRenameTabsToFirstNScriptCharsLineStart"] = 2;
        keys["AutoRenameTabsTakeFirstNChars"] = 12;
        studio.SetQueryText("-- orders\n   SELECT * FROM dbo.Orders\nGO");

        studio.Execute();

        Assert.Equal("SELECT * FRO", studio.ActiveQueryWindow.Page.Text);
    }

    [Fact]
    public void ExecuteNamesTheTabAfterTheRegexMatchOrFromALaterLineButNeverATabNamedByHand()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        keys["AutoRenameTabsToFirstNScriptChars"] = true;
        keys["AutoRenameTabsChoice"] = (int)EdPlusSettings.AutoRenameChoiceAs.Regex;
        keys["AutoRenameTabsRegex"] = @"USE \[\w+\]";
        studio.SetQueryText("SET NOCOUNT ON\nUSE [Reports]\nSELECT 1");
        studio.Execute();
        Assert.Equal("Reports", studio.ActiveQueryWindow.Page.Text);

        keys["AutoRenameTabsChoice"] = (int)EdPlusSettings.AutoRenameChoiceAs.Never;
        keys["AutoRenameTabsToFirstNScriptCharsLineStart"] = 2;
        keys["AutoRenameTabsToFirstNScriptCharsNextLine"] = 1;
        studio.SetQueryText("SELECT 1\n\n\nSELECT 2");
        studio.Execute();
        Assert.Equal("SELECT 2", studio.ActiveQueryWindow.Page.Text);

        studio.ActiveQueryWindow.Page.Tag = "mine";
        studio.SetQueryText("SELECT 3\nSELECT 4");
        studio.Execute();
        Assert.Equal("SELECT 2", studio.ActiveQueryWindow.Page.Text);
    }

    /// <summary>A studio on srv1.Sales with the text in its query window and the caret at the line and column.</summary>
    private static StudioHost WithCaret(string text, int line, int column)
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        studio.SetQueryText(text);
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(line, column);
        return studio;
    }

    [Fact]
    public void FindInObjectExplorerSelectsTheObjectAtTheCaret()
    {
        var studio = WithCaret("SELECT *\nFROM Sales.Invoices i JOIN dbo.Orders o ON o.Id = i.OrderId", 2, 35);

        studio.PressKey(Keys.F12);

        Assert.Equal(@"srv1\Databases\Sales\Tables\dbo.Orders", studio.ObjectExplorerTree.SelectedNode.FullPath);
    }

    [Fact]
    public void FindInObjectExplorerTakesTheDatabaseAndSchemaFromTheNameAndFindsNoObjectThatIsNotThere()
    {
        var studio = WithCaret("EXEC Archive..YearTotals; SELECT * FROM Missing", 1, 16);
        studio.PressKey(Keys.F12);
        Assert.Null(studio.ObjectExplorerTree.SelectedNode);

        studio.SetQueryText("SELECT * FROM Archive.dbo.YearTotals; SELECT * FROM Missing");
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(1, 30);
        studio.PressKey(Keys.F12);
        Assert.Equal(@"srv1\Databases\Archive\Views\dbo.YearTotals", studio.ObjectExplorerTree.SelectedNode.FullPath);

        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(1, 55);
        studio.PressKey(Keys.F12);
        Assert.Equal(@"srv1\Databases\Archive\Views\dbo.YearTotals", studio.ObjectExplorerTree.SelectedNode.FullPath);
    }

    [Fact]
    public void FindInObjectExplorerFromTheMainMenuSelectsTheObjectOfTheFocusedGridCell()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Archive", user: "sa");
        studio.Results = "name\ndbo.OldOrders\nSales.Sales.Invoices";
        studio.Execute();
        studio.MainForm.Show();
        var grid = studio.ActiveQueryWindow.Grids.Single();
        grid.CurrentCell = grid[0, 1];
        grid.Focus();

        studio.MenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Find SQL Source Code in Object Explorer").PerformClick();
        string found = studio.ObjectExplorerTree.SelectedNode?.FullPath;
        studio.MainForm.Close();

        Assert.Equal(@"srv1\Databases\Sales\Tables\Sales.Invoices", found);
    }

    [Fact]
    public void ShowObjectDefinitionAsksTheServerOfTheWindowForTheObjectAtTheCaret()
    {
        var studio = StudioHost.Start(server: "localhost", database: "Sales", user: "sa");
        studio.ActiveQueryWindow.Connection.AuthenticationType = 1;
        studio.ActiveQueryWindow.Connection.AdvancedOptions["CONNECTION_TIMEOUT"] = "1";
        studio.SetQueryText("EXEC dbo.GetOrders");
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(1, 10);
        string message = null;
        WhenShown<Form>(box => { message = box.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(t => t.Length > 0) ?? box.Text; box.Close(); });

        studio.PressKey(Keys.Shift | Keys.F12);

        Assert.NotNull(message);
        Assert.Single(studio.QueryWindows);
    }

    [Fact]
    public void RunStatementAtCursorRunsOnlyTheStatementUnderTheCaret()
    {
        var studio = WithCaret("SELECT 1;\nSELECT 2\nFROM dbo.Orders;\nSELECT 3;", 3, 4);

        studio.PressKey(Keys.Shift | Keys.F5);

        Assert.Equal("SELECT 2\r\nFROM dbo.Orders;", studio.ExecutedText);
    }

    [Fact]
    public void RunStatementAtCursorTakesTheStatementBeforeTheCaretAndHonoursUpToCursorAndReselect()
    {
        var studio = WithCaret("SELECT 1;\n\nSELECT 2 FROM dbo.Orders;", 2, 1);
        studio.PressKey(Keys.Shift | Keys.F5);
        Assert.Equal("SELECT 1;", studio.ExecutedText);
        Assert.Equal("SELECT 1;", studio.ActiveQueryWindow.TextDocument.Selection.Text);

        keys["RunStatementAtCursorOnlyUpToCursor"] = true;
        keys["RunStatementAtCursorSelectQuery"] = false;
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(3, 9);
        studio.PressKey(Keys.Shift | Keys.F5);
        Assert.Equal("SELECT 2", studio.ExecutedText);
        Assert.True(studio.ActiveQueryWindow.TextDocument.Selection.IsEmpty);
        Assert.Equal(9, studio.ActiveQueryWindow.TextDocument.Selection.CurrentColumn);
    }

    [Fact]
    public void ExecuteUpToCursorRunsTheScriptFromItsStartToTheCaret()
    {
        var studio = WithCaret("SELECT 1;\nSELECT 2 FROM dbo.Orders;", 2, 9);

        studio.PressKey(Keys.Control | Keys.Shift | Keys.F5);

        Assert.Equal("SELECT 1;\r\nSELECT 2", studio.ExecutedText);
    }

    [Fact]
    public void ExecuteShowsTheStartTimeInOneStatusLabelAndNoneRemovesIt()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        // The query monitor puts its state in the status strip from a worker once the studio is up: the count starts after it.
        ServerGroupQueryTests.WaitFor(() => studio.StatusStrip.Items["QueryHistoryStatus"] != null);
        int items = studio.StatusStrip.Items.Count;

        studio.Execute();
        studio.Execute();

        Assert.Equal(items + 1, studio.StatusStrip.Items.Count);
        Assert.Matches("^" + ResourceStrings.GetString(85520) + @" \d\d:\d\d:\d\d$", studio.StatusStrip.Items[1].Text);
        keys["ShowStartTime"] = (int)EdPlusSettings.ShowStartTimeAs.None;
        studio.Execute();
        Assert.Equal(items, studio.StatusStrip.Items.Count);
    }

    [Fact]
    public void AfterAReconnectTheDatabaseOfBeforeIsSelectedAgain()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        keys["SwitchDbAutomatically"] = true;

        Item(studio.MenuStrip.Items, "Query", "Reconnect").PerformClick();

        Assert.Equal("SQLQuery1.sql - srv1.Sales (sa)", studio.ActiveQueryWindow.Page.Text);
    }

    [Fact]
    public void AReconnectKeepsTheDefaultDatabaseWhenSwitchingIsOff()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");

        studio.RunCommand("Query.Reconnect");

        Assert.Equal("SQLQuery1.sql - srv1.master (sa)", studio.ActiveQueryWindow.Page.Text);
    }
}
