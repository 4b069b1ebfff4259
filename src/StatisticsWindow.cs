using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The statistics of a grid's selected cells: the chart or panel for the kind of their values
/// (text, binary, dates and times), over the list of every figure.
/// </summary>
internal sealed class StatisticsWindow : Form
{
    public StatisticsWindow(GridControl grid)
    {
        Control view;
        Statistics = Calculate(GridFinder.SelectedCells(grid).Select(cell => grid.GridStorage.GetCellData(cell.RowNumber, cell.ColumnNumber - 1)).ToList(), out view);
        Text = "Statistics";
        ClientSize = new Size(540, 460);
        StartPosition = FormStartPosition.CenterParent;
        Figures = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
        Figures.Columns.Add("Figure", 200);
        Figures.Columns.Add("Value", 300);
        foreach (KeyValuePair<string, object> figure in Statistics.ToMap())
            Figures.Items.Add(new ListViewItem(new[] { figure.Key, Convert.ToString(figure.Value) }));
        Controls.Add(Figures);
        if (view != null)
        {
            Panel top = new Panel { Dock = DockStyle.Top, Height = 200 };
            top.Controls.Add(view);
            Controls.Add(top);
        }
    }

    public Measurement Statistics { get; }

    public ListView Figures { get; }

    /// <summary>
    /// The statistics of the values by their kind; a null counts in the total only, and values of
    /// mixed kinds are compared by their text.
    /// </summary>
    private static Measurement Calculate(IList<object> cells, out Control view)
    {
        long total = cells.Count;
        List<object> values = cells.Where(value => !(value is DBNull)).ToList();
        view = null;
        if (values.All(value => value is string))
        {
            TextStatistics report = (TextStatistics)new TextStatisticsCalculator().Analyze(values.Cast<string>().ToList(), total);
            RangeChartControl chart = new RangeChartControl();
            chart.UpdateValues(report);
            view = chart;
            return report;
        }
        if (values.All(value => value is byte[]))
        {
            BinaryStatistics statistics = (BinaryStatistics)new BinaryStatisticsBuilder().ComputeStatistics(values.Cast<byte[]>().ToList(), total);
            RangeSliderView slider = new RangeSliderView();
            slider.UpdateDisplay(statistics);
            view = slider;
            return statistics;
        }
        if (values.All(value => value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal))
            return new StatisticsCalculator().Analyze(values.Select(Convert.ToDouble).ToList(), total);
        if (values.All(value => value is DateTime))
            return Summarize<DateTime>(values, total, out view);
        if (values.All(value => value is DateTimeOffset))
            return Summarize<DateTimeOffset>(values, total, out view);
        if (values.All(value => value is TimeSpan))
            return Summarize<TimeSpan>(values, total, out view);
        return new ObjectStatisticsCalculator().Analyze(values, total);
    }

    private static Measurement Summarize<T>(IList<object> values, long total, out Control view)
    {
        FormattedSummary<T> summary = (FormattedSummary<T>)new HistogramBuilder<T>().Build(values.Cast<T>().ToList(), total);
        StatusPanel panel = new StatusPanel();
        panel.Populate(summary);
        view = panel;
        return summary;
    }
}
