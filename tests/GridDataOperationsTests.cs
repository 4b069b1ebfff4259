using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.GridDataOperations;
using Studio;
using Xunit;
using static InsertStatementsTests;

public class GridDataOperationsTests : IDisposable
{
    private const string Numbers = "N:int\tName\n1\tAnn Lee\n4\tBo\n2\tNULL\n\nCode:varbinary\tBorn:datetime\n0x0A0B\t2020-01-02\n0x01\t2019-03-04\n";
    private StudioHost studio;

    public void Dispose()
    {
        studio?.MainForm.Close();
        Application.OpenForms.OfType<StatisticsWindow>().ToList().ForEach(f => f.Close());
    }

    /// <summary>The content of the add-in's tool window of that type; its parent is the window's panel.</summary>
    private T ToolWindow<T>() where T : Control =>
        studio.MainForm.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<T>()).Single(c => c.GetType() == typeof(T));

    /// <summary>The grids the tool window shows, top to bottom.</summary>
    private static GridControl[] Copies(Control content) => content.Controls.OfType<GridControl>().Reverse().ToArray();

    /// <summary>Selects the cells (row, column) of the grid and shows their statistics.</summary>
    private StatisticsWindow Statistics(int grid, params (int row, int column)[] cells)
    {
        var control = studio.ActiveQueryWindow.Grids[grid];
        control.Focus();
        control.ClearSelection();
        foreach (var (row, column) in cells)
            control.Rows[row].Cells[column].Selected = true;
        studio.RunCommand("Connect.SelectionStatistics");
        return Application.OpenForms.OfType<StatisticsWindow>().Last();
    }

    private static string Figure(StatisticsWindow window, string name) =>
        window.Figures.Items.Cast<ListViewItem>().Single(i => i.Text == name).SubItems[1].Text;

    [Fact]
    public void ShowCopiesTheFocusedGridIntoTheResultsWindow()
    {
        studio = InsertStatementsTests.Studio(Numbers, 1);
        studio.RunCommand("Connect.s35273");

        var results = ToolWindow<ResultsToolWindowHost>();
        Assert.True(results.Parent.Visible);
        Assert.Equal("s35785" + studio.ActiveQueryWindow.Caption, results.Parent.Controls.OfType<Label>().Single().Text);
        Assert.Same(studio.ActiveQueryWindow.Grids[1].GridStorage, Copies(results).Single().GridStorage);
    }

    [Fact]
    public void AddPutsTheFocusedGridBelowThoseTheWindowHolds()
    {
        studio = InsertStatementsTests.Studio(Numbers, 0);
        studio.RunCommand("Connect.s35273");
        studio.ActiveQueryWindow.Grids[1].Focus();
        studio.RunCommand("Connect.s35421");

        var results = ToolWindow<ResultsToolWindowHost>();
        Assert.Equal(studio.ActiveQueryWindow.Grids.Select(g => g.GridStorage), Copies(results).Select(g => g.GridStorage));
        Assert.Equal("s35822" + studio.ActiveQueryWindow.Caption, results.Parent.Controls.OfType<Label>().Single().Text);
    }

    [Fact]
    public void ToggledMirrorShowsWhicheverGridHasTheFocus()
    {
        studio = InsertStatementsTests.Studio(Numbers, 0);
        var grids = studio.ActiveQueryWindow.Grids;
        studio.ActiveQueryWindow.Editor.Focus();
        studio.RunCommand("Connect.s35536");
        var mirror = ToolWindow<GridResultsToolWindow>();
        grids[1].Focus();
        var second = Copies(mirror).Single().GridStorage;
        grids[0].Focus();
        var first = Copies(mirror).Single().GridStorage;
        studio.ActiveQueryWindow.Editor.Focus();
        int afterEditor = Copies(mirror).Length;
        studio.RunCommand("Connect.s35536");

        Assert.Same(grids[1].GridStorage, second);
        Assert.Same(grids[0].GridStorage, first);
        Assert.Equal(0, afterEditor);
        Assert.False(mirror.Parent.Visible);
    }

    [Fact]
    public void SettingsDialogSetsTheDecimalsTheStatisticsShow()
    {
        studio = InsertStatementsTests.Studio(Numbers, 0);
        var captions = Run(studio, "s35224", form =>
        {
            GridDataOperationsSettings.Default.NumberOfDecimalPlaces = 1;
            form.AcceptButton.PerformClick();
        });
        var statistics = Statistics(0, (0, 0), (1, 0), (2, 0));
        GridDataOperationsSettings.Default.NumberOfDecimalPlaces = 2;
        GridDataOperationsSettings.Default.Save();

        Assert.Equal(new[] { "Grid Data Operations Settings" }, captions);
        Assert.Equal("2.3", Figure(statistics, "s32962"));
    }

    [Fact]
    public void NumberStatisticsCountSumAndSpreadTheSelectedValues()
    {
        studio = InsertStatementsTests.Studio(Numbers + "\n\nN:int\n1\n4\n2\nNULL\n", 0);
        var window = Statistics(2, (0, 0), (1, 0), (2, 0), (3, 0));

        Assert.Equal(new[] { "4", "3", "1", "4", "7.00", "4.00", "1.00", "2.33", "2.00", "1.25" },
            new[] { "s32899", "s32905", "s32952", "s32943", "s32990", "s32986", "s32966", "s32962", "s32970", "s33013" }.Select(name => Figure(window, name)));
    }

    [Fact]
    public void TextStatisticsShowLengthsAndWordsInTheChart()
    {
        studio = InsertStatementsTests.Studio(Numbers, 0);
        var window = Statistics(0, (0, 1), (1, 1), (2, 1));
        var report = (TextStatistics)window.Statistics;

        Assert.Equal(("Ann Lee", "Bo", 3L, 2L, 1L), (report.Minimum, report.Maximum, report.Total, report.ValueCount, report.NullCount));
        Assert.Equal((2, 2L, 1, 7L), (report.ShortestLine.Key, report.ShortestLine.Value, report.LongestLine.Key, report.LongestLine.Value));
        Assert.Equal((4.5, 4.5, 1.5, 1.5), (report.AverageLength, report.MedianLength, report.AverageWords, report.MedianWords));
        var labels = window.Controls.OfType<Panel>().Single().Controls.OfType<RangeChartControl>().Single().Controls[0].Controls.OfType<Label>().Select(l => l.Text);
        Assert.Contains("Max Connections 2 (on 2)", labels);
    }

    [Fact]
    public void BinaryDatesAndMixedValuesGetTheirOwnStatistics()
    {
        studio = InsertStatementsTests.Studio(Numbers, 1);
        var binary = (BinaryStatistics)Statistics(1, (0, 0), (1, 0)).Statistics;
        var dates = (FormattedSummary<DateTime>)Statistics(1, (0, 1), (1, 1)).Statistics;
        var mixed = (ObjectStatistics)Statistics(0, (0, 0), (1, 0), (1, 1)).Statistics;

        Assert.Equal(("s3288401", "s328840A-0B", 1L, 2L), (binary.Minimum, binary.Maximum, binary.Longest.Key, binary.Longest.Value));
        Assert.Equal((new DateTime(2019, 3, 4), new DateTime(2020, 1, 2)), (dates.Minimum, dates.Maximum));
        Assert.Equal(("1", "Bo"), (mixed.Minimum, mixed.Maximum));
    }
}
