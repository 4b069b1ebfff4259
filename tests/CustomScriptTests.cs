using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunCustomScript;
using Studio;
using Xunit;

public class CustomScriptTests
{
    private static StringCollection List(params string[] items)
    {
        var list = new StringCollection();
        list.AddRange(items);
        return list;
    }

    private static void SaveScripts(params string[] nameSqlRunExternal)
    {
        var settings = RunCustomScriptSettings.Default;
        settings.Enabled = true;
        settings.ScriptNames = List(nameSqlRunExternal.Where((x, i) => i % 4 == 0).ToArray());
        settings.ScriptSQL = List(nameSqlRunExternal.Where((x, i) => i % 4 == 1).ToArray());
        settings.RunScript = List(nameSqlRunExternal.Where((x, i) => i % 4 == 2).ToArray());
        settings.External = List(nameSqlRunExternal.Where((x, i) => i % 4 == 3).ToArray());
        settings.ScriptNodes = List(settings.ScriptNames.Cast<string>().Select(n => "0").ToArray());
        settings.ScriptPosition = List("1");
    }

    private static ToolStripMenuItem ScriptItem(StudioHost studio, string caption) =>
        StartTests.MenuItem(studio, ResourceStrings.GetString(57445), caption);

    [Fact]
    public void SavedScriptRunsInAQueryWindowWithItsTokensAndReplacementTextsFilled()
    {
        NewQueryTemplateTests.SetReplacements(true, "{who}", "Ann", "False");
        SaveScripts("Count rows", "SELECT COUNT(*) FROM $(Selection)", "True", "True",
            "Where", "-- $(Server).$(Database) by {who}\r\nSELECT 1", "False", "False");
        var studio = StudioHost.Start(server: "srv", database: "sales", user: "u");
        studio.SetQueryText("dbo.Orders");
        studio.ActiveQueryWindow.Editor.SelectAll();

        ScriptItem(studio, "Count rows").PerformClick();
        Assert.Equal("SELECT COUNT(*) FROM dbo.Orders", studio.ActiveQueryWindow.Editor.Text);
        Assert.Equal("Query executed: 1 lines", studio.StatusText);

        ScriptItem(studio, "Where").PerformClick();
        Assert.Equal("-- srv.sales by Ann\r\nSELECT 1", studio.ActiveQueryWindow.Editor.Text);
        Assert.Equal(3, studio.QueryWindows.Count);
        Assert.Equal("Query executed: 1 lines", studio.StatusText);
    }

    [Fact]
    public void ATokenWithAFixedTextAndNoProviderPutsThatTextInTheScript()
    {
        SaveScripts("Owner", "SELECT '$(Owner)'", "False", "False");
        var studio = StudioHost.Start(server: "srv", database: "sales", user: "u");
        ScriptSettingsPage.Tokens.Add(new ScriptSettingsPage.TokenDefinition("$(Owner)", "Ann", null));

        ScriptItem(studio, "Owner").PerformClick();

        Assert.Equal("SELECT 'Ann'", studio.ActiveQueryWindow.Editor.Text);
    }

    [Fact]
    public void ScriptThatNeedsASelectionSaysSoAndRunsNothingWhenNoneIsSelected()
    {
        SaveScripts("Count rows", "SELECT COUNT(*) FROM $(Selection)", "True", "True");
        var studio = StudioHost.Start(server: "srv", database: "sales", user: "u");
        string caption = null;
        Dialogs.When<Form>(f => { caption = f.Text; f.Close(); });

        ScriptItem(studio, "Count rows").PerformClick();

        Assert.Equal("Sorry...", caption);
        Assert.Single(studio.QueryWindows);
    }

    [Fact]
    public void SettingsDialogSavesTheScriptsAndTheMenuFollows()
    {
        SaveScripts("Old", "SELECT 0", "False", "False", "Gone", "SELECT 9", "False", "False");
        var studio = StudioHost.Start();
        Dialogs.When<SettingsDialog>(d =>
        {
            var grid = Dialogs.Find<DataGridView>(d);
            grid.Rows.RemoveAt(1);
            grid.Rows.Add("New", "SELECT 2", true, false);
            grid.Rows.Add("", "no name, dropped", false, false);
            Dialogs.Click(d, "OK");
        });

        ScriptItem(studio, ResourceStrings.GetString(57483)).PerformClick();

        var settings = RunCustomScriptSettings.Default;
        Assert.Equal(new[] { "Old", "New" }, settings.ScriptNames.Cast<string>());
        Assert.Equal(new[] { "SELECT 0", "SELECT 2" }, settings.ScriptSQL.Cast<string>());
        Assert.Equal(new[] { "False", "True" }, settings.RunScript.Cast<string>());
        var popup = studio.MenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == ResourceStrings.GetString(57445));
        Assert.Equal(new[] { ResourceStrings.GetString(57483), "Old", "New" }, popup.DropDownItems.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
    }

    [Fact]
    public void EntryOfAnUnknownNameKeepsTheDefaultsAndAnEntryWithoutPositionGoesLast()
    {
        SaveScripts("A", "SELECT 1", "no", "yes", "B", "SELECT 2", "False", "True");
        RunCustomScriptSettings.Default.ScriptPosition = List("4");

        var unknown = new ScriptEntry("Nobody");
        var b = new ScriptEntry("B");

        Assert.Equal(("", true, false), (unknown.GetScriptSql(), unknown.RunsScript(), unknown.IsExternal()));
        Assert.Equal(5, b.GetPosition());
        Assert.Equal(("SELECT 2", false, true), (b.GetScriptSql(), b.RunsScript(), b.IsExternal()));
        Assert.True(new ScriptEntry("A").RunsScript());
    }
}
