/*
 * Extends a string frequency tracker with text statistics about words and line lengths, and
 * reports them two ways: ToMap returns label-to-value pairs with labels taken from resource
 * strings, and Describe builds a multi-line report on top of the base summary. This class only
 * reads the word and length properties, so callers must set them before either method runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class TextStatistics : FrequencyTracker<string>
{
    /// <summary>
    /// Each line record is a Key and a Value, and ToMap and Describe pass them to their templates
    /// in opposite orders, so placeholders must match the method that uses the template.
    /// </summary>
    public KeyValuePair<long, long> MostWords { get; set; }
    public KeyValuePair<long, long> FewestWords { get; set; }
    public KeyValuePair<long, long> LongestLine { get; set; }
    public KeyValuePair<long, long> ShortestLine { get; set; }
    public double AverageLength { get; set; }
    public double MedianLength { get; set; }
    public double AverageWords { get; set; }
    public double MedianWords { get; set; }

    /// <summary>
    /// Averages and medians go through FormatNumber here. The distinct entry adds
    /// Math.Sign(NullCount), so any positive null count adds one: 5 distinct values with 3 nulls
    /// gives 6, and 0 nulls leaves 5.
    /// </summary>
    public override Dictionary<string, object> ToMap()
    {
        // Line entries pass Value before Key to the shared format string 33262, so the template's
        // first placeholder receives the line's Value.
        return new Dictionary<string, object>()
            {
                { ResourceStrings.GetString(33189), Total },
                { ResourceStrings.GetString(33195), ValueCount },
                { ResourceStrings.GetString(33242), NullCount },
                { ResourceStrings.GetString(33217), DistinctCount + Math.Sign(NullCount) },
                { ResourceStrings.GetString(33264), Maximum },
                { ResourceStrings.GetString(33276), Minimum },
                { ResourceStrings.GetString(33272), string.Format(ResourceStrings.GetString(33262), MostWords.Value, MostWords.Key) },
                { ResourceStrings.GetString(33296), string.Format(ResourceStrings.GetString(33262), FewestWords.Value, FewestWords.Key) },
                { ResourceStrings.GetString(33286), GridDataOperationsPackage.FormatNumber(AverageWords) },
                { ResourceStrings.GetString(33288), GridDataOperationsPackage.FormatNumber(MedianWords) },
                { ResourceStrings.GetString(33341), string.Format(ResourceStrings.GetString(33262), LongestLine.Value, LongestLine.Key) },
                { ResourceStrings.GetString(33312), string.Format(ResourceStrings.GetString(33262), ShortestLine.Value, ShortestLine.Key) },
                { ResourceStrings.GetString(33367), GridDataOperationsPackage.FormatNumber(AverageLength) },
                { ResourceStrings.GetString(33350), GridDataOperationsPackage.FormatNumber(MedianLength) },
            };
    }

    /// <summary>
    /// Extends the base summary with the average and median length and words and the shortest,
    /// longest, fewest-word and most-word lines, then the details block.
    /// </summary>
    public override string Describe()
    {
        var sb = new StringBuilder();
        // The base summary comes first, the text figures follow, and the details block ends the
        // report.
        sb.Append(base.Describe());

        // These doubles are not run through FormatNumber, so each template's format specifiers set
        // their display, and AppendLine puts each figure on its own line.
        sb.AppendFormat(ResourceStrings.GetString(33352), AverageLength); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33380), MedianLength); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33427), AverageWords); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33417), MedianWords); sb.AppendLine();

        sb.AppendFormat(ResourceStrings.GetString(33454), ShortestLine.Key, ShortestLine.Value); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33474), LongestLine.Key, LongestLine.Value); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33510), FewestWords.Key, FewestWords.Value); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33565), MostWords.Key, MostWords.Value); sb.AppendLine();

        sb.Append(DescribeDetails());
        return sb.ToString();
    }
}
