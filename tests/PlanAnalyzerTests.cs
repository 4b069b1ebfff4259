using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlEPA;
using Studio;
using Xunit;

public class PlanAnalyzerTests
{
    private static readonly EPACustomSettings Settings = EPACustomSettings.GetDefault();

    static PlanAnalyzerTests()
    {
        // Each getter asks for the placeholder of its setting's name: the settings answer under it too.
        foreach (var (name, id) in new[] { ("Enabled", 11370), ("SliderStartingPercentage", 11418), ("MaxNumberOfPlanOperators", 11432),
            ("MaxRowsForSort", 11494), ("MaxCompileMemory", 11544), ("DiffBetweenActualAndEstimatedForAnyOperator", 11558),
            ("DiffBetweenActualAndEstimatedForSortOperator", 11678), ("DefaultOperatorComparisonPropertyIndex", 11764), ("HighNumberOfRows", 11814) })
            Settings.Properties.Add(new SettingsProperty(Settings.Properties[name]) { Name = RS(id) });
    }

    private static string RS(int id) => ResourceStrings.GetString(id);

    /// <summary>Runs the action on the dialogs that open while the code runs; the titles of those seen.</summary>
    private static List<string> OnDialogs(Action<Form> act, Action code)
    {
        var seen = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                seen.Add(form.Text);
                act(form);
            }
        };
        timer.Start();
        code();
        timer.Stop();
        return seen;
    }

    private static string WaitForStatus(StudioHost studio, string start)
    {
        for (int i = 0; i < 300 && !studio.StatusText.StartsWith(start); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return studio.StatusText;
    }

    [Fact]
    public void SetupWarnsWhenTheAnalyzerIsOffAndOtherwiseRunsAgainstTheServerAndReports()
    {
        var studio = StudioHost.Start(server: "np:localhost", database: "Sales");
        var setup = studio.Toolbar.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Setup SQl Index Analyzer");
        try
        {
            Settings[RS(11370)] = false;
            var seen = OnDialogs(f => f.Close(), setup.PerformClick);
            Assert.Equal(new[] { "Minimal Installed Index Engine Not Enabled" }, seen);
            Assert.Equal("Ready", studio.StatusText);
        }
        finally
        {
            Settings[RS(11370)] = true;
        }

        setup.PerformClick();

        Assert.StartsWith("SQL Index Analyzer setup failed: ", WaitForStatus(studio, "SQL Index Analyzer"));
    }

    [Fact]
    public void MissingIndexesShowsTheDialogFromWhichTheSetupStarts()
    {
        var studio = StudioHost.Start(server: "np:localhost", database: "Sales");
        studio.MainForm.Show();

        var seen = OnDialogs(f => { f.Controls.OfType<Button>().Single(b => b.Text == "&Setup").PerformClick(); f.Close(); },
            StartTests.MenuItem(studio, "File", "Missing Indexes").PerformClick);

        Assert.Equal(new[] { "Missing Indexes" }, seen);
        Assert.StartsWith("SQL Index Analyzer setup failed: ", WaitForStatus(studio, "SQL Index Analyzer"));
    }
}
