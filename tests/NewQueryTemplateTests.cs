using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.NewQueryTemplate;
using SSMSToolsPackFeatures.ReplacementTexts;
using Studio;
using Xunit;

public class NewQueryTemplateTests
{
    internal static void SetReplacements(bool enabled, params string[] keyValueIsSql)
    {
        var settings = GlobalReplacementTextsSettings.Instance;
        settings.Enabled = enabled;
        settings.ReplacementKeys = new StringCollection();
        settings.ReplacementValues = new StringCollection();
        settings.ReplacementValueIsSQL = new StringCollection();
        for (int i = 0; i < keyValueIsSql.Length; i += 3)
        {
            settings.ReplacementKeys.Add(keyValueIsSql[i]);
            settings.ReplacementValues.Add(keyValueIsSql[i + 1]);
            settings.ReplacementValueIsSQL.Add(keyValueIsSql[i + 2]);
        }
    }

    private static void SetTemplate(string template, int line, int column)
    {
        var settings = NewQueryTemplateSettings.GetInstance();
        settings.Enabled = true;
        settings.NewQueryTemplate = template;
        settings.CaretLine = line;
        settings.CaretColumn = column;
    }

    internal static ReplacementTextsProvider Provider() => AddinHost.Current.RegisteredFeatures.OfType<ReplacementTextsProvider>().Single();

    [Fact]
    public void NewQueryGetsTheTemplateWithItsKeysFilledAndTheCaretAtTheSavedPlace()
    {
        SetReplacements(true, "{author}", "Ann {team}", "False", "{team}", "Data", "False");
        SetTemplate("-- by {author}\r\nBEGIN TRAN\r\n\r\nROLLBACK\r\n", 3, 1);
        var studio = StudioHost.Start();

        var window = studio.NewQuery();

        Assert.Equal("-- by Ann Data\r\nBEGIN TRAN\r\n\r\nROLLBACK\r\n", window.Editor.Text);
        Assert.Equal(3, window.TextDocument.Selection.CurrentLine);
        Assert.Equal(1, window.TextDocument.Selection.CurrentColumn);
    }

    [Fact]
    public void CaretStaysAtTheEndWhenTheSavedPlaceIsPastTheTemplateAndAWindowWithTextIsLeftAlone()
    {
        SetReplacements(true);
        SetTemplate("SELECT 1\r\nGO", 1, 12);
        var studio = StudioHost.Start();

        var window = studio.NewQuery();
        Assert.Equal(2, window.TextDocument.Selection.CurrentLine);
        Assert.Equal(3, window.TextDocument.Selection.CurrentColumn);

        studio.SetQueryText("USE master");
        object none = null;
        AddinHost.Current.RegisteredFeatures.OfType<NewQueryTemplateHandler>().Single().HandleNewQueryCommand(StudioHost.CommandGuid, 2, ref none, ref none);
        Assert.Equal("USE master", window.Editor.Text);
    }

    [Fact]
    public void TemplateDialogSavesTheTextAndTheCaretWhereItStands()
    {
        SetTemplate("x", 1, 1);
        var studio = StudioHost.Start();
        Dialogs.When<TemplateDialog>(d =>
        {
            var box = Dialogs.Find<TextBox>(d);
            box.Text = "SELECT *\r\nFROM t\r\nWHERE ";
            box.Select(14, 0);
            Dialogs.Click(d, "OK");
        });

        StartTests.MenuItem(studio, "Tools", "New Query Template...").PerformClick();

        var settings = NewQueryTemplateSettings.GetInstance();
        Assert.Equal("SELECT *\r\nFROM t\r\nWHERE ", settings.NewQueryTemplate);
        Assert.Equal(2, settings.CaretLine);
        Assert.Equal(5, settings.CaretColumn);
    }

    [Fact]
    public void ReplacementTextsDialogSavesTheRowsWithAKeyAndTheProviderUsesThem()
    {
        SetReplacements(true, "{old}", "1", "False");
        var studio = StudioHost.Start();
        Dialogs.When<ReplacementTextsDialog>(d =>
        {
            var grid = Dialogs.Find<DataGridView>(d);
            grid.Rows.Add("{db}", "SELECT DB_NAME()", true);
            grid.Rows.Add("", "dropped", false);
            grid.Rows.Add("{who}", "Ann", false);
            Dialogs.Click(d, "OK");
        });

        StartTests.MenuItem(studio, "Tools", "Replacement Texts...").PerformClick();

        var settings = GlobalReplacementTextsSettings.Instance;
        Assert.Equal(new[] { "{old}", "{db}", "{who}" }, settings.ReplacementKeys.Cast<string>());
        Assert.Equal(new[] { "False", "True", "False" }, settings.ReplacementValueIsSQL.Cast<string>());
        Assert.Equal("by Ann", Provider().ReplaceText("by {who}", null));
    }

    [Fact]
    public void ReplacementsKeepLineBreaksStopAtTheTenthLevelAndAreOffWhenDisabled()
    {
        StudioHost.Start();
        SetReplacements(true, "{a}", "<{a}>", "False");
        Provider().LoadReplacements();

        Assert.Equal("<<<<<<<<<<<{a}>>>>>>>>>>>" + Environment.NewLine + Environment.NewLine, Provider().ReplaceText("{a}\r\n\r\n", null));

        SetReplacements(false, "{a}", "b", "False");
        Provider().LoadReplacements();
        Assert.Equal("{a}", Provider().ReplaceText("{a}", null));
    }

    [Fact]
    public void SqlValueRunsOnTheConnectionAndAnUnreachableServerFails()
    {
        StudioHost.Start();
        SetReplacements(true, "{db}", "SELECT DB_NAME()", "True");
        Provider().LoadReplacements();
        var connection = new UIConnectionInfo { ServerName = "localhost,1", UserName = "sa", AuthenticationType = 1, Password = null };

        Assert.Equal("none", Provider().ReplaceText("none", connection));
        // Off the window thread, as the connection opens asynchronously under Mono.
        var run = System.Threading.Tasks.Task.Run(() => Provider().ReplaceText("USE {db}", connection));
        Assert.IsType<System.Data.SqlClient.SqlException>(Assert.Throws<AggregateException>(() => run.Wait()).InnerException);
    }
}
