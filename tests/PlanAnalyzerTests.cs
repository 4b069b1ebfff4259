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

    private static PlanNodeData State(long id, params string[] properties)
    {
        var state = new PlanNodeData();
        state.SetId(id);
        state.SetName("Op" + id);
        state.SetProperties(Enumerable.Range(0, properties.Length / 2).ToDictionary(i => properties[2 * i], i => properties[2 * i + 1]));
        return state;
    }

    private static IEnumerable<T> All<T>(Control root) where T : Control =>
        root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

    private static void Raise(Control control, string method, EventArgs e) =>
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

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
    public void TheRulesRunOverThePlanWithItsRowsUnderMinusOneAndEachNodesUnderItsId()
    {
        var rows = new ItemRouter().RouteItems(new[] { State(0, "PhysicalOp", "Key Lookup (Clustered)"), State(1, RS(4587), "True"), State(2) });

        Assert.Equal(new[] { -1L, 1L }, rows.Keys.OrderBy(k => k));
        Assert.Equal("Key lookup (Clustered)", rows[-1].Single().GetText());
        Assert.Equal(new object[] { 14.0, RS(4626), RS(4670) }, new object[] { rows[1].Single().GetAmount(), rows[1].Single().GetText(), rows[1].Single().GetTitle() });
    }

    [Fact]
    public void TheSliderFollowsADragAndReportsTheValueWhereItIsLetGo()
    {
        var slider = new ImageSlider();
        var bar = All<Panel>(slider).Single();
        var readings = new List<double>();
        slider.AddValueChanged((s, e) => readings.Add(e.GetReading()));

        Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, 5, 0));
        Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 5, 0));
        Assert.Equal(60.0 / bar.Width, slider.GetValue());
        Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 45, 5, 0));

        Assert.Equal(new[] { Math.Round(45.0 / bar.Width, 4) }, readings);
    }

    [Fact]
    public void TheWarningsPanelClosesWithTheButtonInItsHeader()
    {
        var form = new Form();
        var panel = new DraggablePanel();
        form.Controls.Add(panel);
        form.Show();
        panel.LoadItems(new List<SummaryRow>());
        var close = All<Button>(panel).Single();

        Assert.True(close.Parent.ClientRectangle.Contains(close.Bounds));
        close.PerformClick();

        Assert.True(panel.IsDisposed);
        form.Dispose();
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

    [Fact]
    public void NodeRulesFlagOnlyPastTheirBoundsAndTakeTheDirectValueFirst()
    {
        IList<SummaryRow> Rows(CheckBase rule, params string[] properties) => rule.CheckNode(State(1, properties));

        Assert.Single(Rows(new EstimateDiffRule(), RS(4189), "1000", RS(4160), "100"));
        Assert.Empty(Rows(new EstimateDiffRule(), RS(4189), "100", RS(4160), "100"));
        Assert.Single(Rows(new HighRowCountRule(), RS(5294), "", RS(5336), "2000", RS(5325), "50"));
        Assert.Empty(Rows(new HighRowCountRule(), RS(5294), "", RS(5333), "5", RS(5336), "2000", RS(5325), "50"));
        Assert.Single(Rows(new SortRowsRule(), RS(2437), RS(2440), RS(2488), "300", RS(2477), "4"));
        Assert.Empty(Rows(new SortRowsRule(), RS(2437), RS(2440), RS(2485), "300", RS(2477), "4"));
    }

    [Fact]
    public void PlanWideRulesCountTheOperatorsTheOnesBetweenMatchesAndTheTotal()
    {
        Assert.Single(new OperatorCountRule().CheckPlan(Enumerable.Range(0, 51).Select(i => State(i)).ToList()));
        Assert.Empty(new OperatorCountRule().CheckPlan(Enumerable.Range(0, 50).Select(i => State(i)).ToList()));

        var between = new OperatorRowsRule().CheckPlan(new[] { State(1), State(2, "Parallel", "False"), State(3), State(4), State(5, "Ordered", "False"), State(6) }).Single().GetText();
        Assert.Equal(new[] { "Op3", "Op4" }, new[] { "Op1", "Op2", "Op3", "Op4", "Op5", "Op6" }.Where(between.Contains));

        Assert.Single(new TotalRowBuilder().CheckPlan(new[] { State(1, "ActualBuildEXPLICIT_THRESHOLD", "5"), State(2, "ActualBuildEXPLICIT_THRESHOLD", "6") }));
        Assert.Empty(new TotalRowBuilder().CheckPlan(new[] { State(1, "ActualBuildEXPLICIT_THRESHOLD", "5") }));
    }
}
