using System;
using System.Collections.Generic;

/// <summary>
/// Summary statistics over numeric values.
/// </summary>
public class SummaryStatistics : FrequencyTracker<double>
{
    /// <summary>
    /// Gets or sets the sum of the values.
    /// </summary>
    public double Sum { get; set; }

    /// <summary>
    /// Gets or sets the median of the values.
    /// </summary>
    public double Median { get; set; }

    /// <summary>
    /// Gets the sum averaged over the item count.
    /// </summary>
    public double Mean
    {
        get
        {
            // A zero count returns a stored fallback instead of dividing, which would give NaN or
            // infinity for a double.
            if (ValueCount != 0L)
            {
                // For example 12.0 over 4 items gives 3.0.
                return Sum / ValueCount;
            }
            return EmbeddedResourceReader.GetDoubleValue(2);
        }
    }

    /// <summary>
    /// Gets or sets the standard deviation of the values.
    /// </summary>
    public double StandardDeviation { get; set; }

    /// <summary>
    /// Builds a multi-line text summary.
    /// </summary>
    public override string Describe()
    {
        // The base summary comes first, then one line per figure; each label is looked up by id
        // and each value goes through FormatKey.
        return base.Describe()
            + ResourceStrings.GetString(32881) + FormatKey(Sum) + Environment.NewLine
            + ResourceStrings.GetString(32891) + FormatKey(Median) + Environment.NewLine
            + ResourceStrings.GetString(32864) + FormatKey(Mean) + Environment.NewLine
            + ResourceStrings.GetString(32918) + FormatKey(StandardDeviation) + Environment.NewLine
            + DescribeDetails();
    }

    /// <summary>
    /// Exports all figures as named entries.
    /// </summary>
    public override Dictionary<string, object> ToMap()
    {
        return new Dictionary<string, object>
        {
            { ResourceStrings.GetString(32899), Total },
            { ResourceStrings.GetString(32905), ValueCount },
            { ResourceStrings.GetString(32952), NullCount },
            { ResourceStrings.GetString(32943), DistinctCount + Math.Sign(NullCount) },
            { ResourceStrings.GetString(32990), FormatKey(Sum) },
            { ResourceStrings.GetString(32986), FormatKey(Maximum) },
            { ResourceStrings.GetString(32966), FormatKey(Minimum) },
            { ResourceStrings.GetString(32962), FormatKey(Mean) },
            { ResourceStrings.GetString(32970), FormatKey(Median) },
            { ResourceStrings.GetString(33013), FormatKey(StandardDeviation) }
        };
    }

    /// <summary>
    /// Formats a value for display.
    /// </summary>
    public override string FormatKey(double value)
    {
        // All display formatting goes through one shared number formatter, so grid and summary
        // text match.
        return GridDataOperationsPackage.FormatNumber(value);
    }
}
