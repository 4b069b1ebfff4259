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
            keptOpen = dialog.Visible;
            Row("MaxLinesToAllow").Cells[1].Value = "500";
            dialog.AcceptButton.PerformClick();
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

        studio.ActiveQueryWindow.Editor.Tag = "mine";
        studio.SetQueryText("SELECT 3\nSELECT 4");
        studio.Execute();
        Assert.Equal("SELECT 2", studio.ActiveQueryWindow.Page.Text);
    }
}
