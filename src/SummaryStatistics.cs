using System;
using System.Collections.Generic;

/// <summary>
/// Summary statistics over numeric values.
/// </summary>
public class SummaryStatistics : FrequencyTracker<double>
{
    /// <summary>
    /// Gets or sets the primary value.
    /// </summary>
    public new double Primary { get; set; }

    /// <summary>
    /// Gets or sets the secondary value.
    /// </summary>
    public new double Secondary { get; set; }

    /// <summary>
    /// Gets the primary value averaged over the item count.
    /// </summary>
    public new double Counts
    {
        get
        {
            // A zero count returns a stored fallback instead of dividing, which would give NaN or
            // infinity for a double.
            if (Used != 0L)
            {
                // Uses this class's Primary, not the hidden base member of the same name; for
                // example 12.0 over 4 items gives 3.0.
                return Primary / Used;
            }
            return EmbeddedResourceReader.GetDoubleValue(2);
        }
    }

    /// <summary>
    /// Gets or sets the limit.
    /// </summary>
    public new double Limit { get; set; }

    /// <summary>
    /// Builds a multi-line text summary.
    /// </summary>
    public override string Describe()
    {
        // The base summary comes first, then one line per figure; each label is looked up by id
        // and each value goes through FormatKey.
        return base.Describe()
            + ResourceStrings.GetString(32881) + FormatKey(Primary) + Environment.NewLine
            + ResourceStrings.GetString(32891) + FormatKey(Secondary) + Environment.NewLine
            + ResourceStrings.GetString(32864) + FormatKey(Counts) + Environment.NewLine
            + ResourceStrings.GetString(32918) + FormatKey(Limit) + Environment.NewLine
            + DescribeDetails();
    }

    /// <summary>
    /// Exports all figures as named entries.
    /// </summary>
    public override Dictionary<string, object> ToMap()
    {
        // Base and hidden members share names here, so base-qualified entries read the inherited
        // values while unqualified ones read this class's values.
        return new Dictionary<string, object>
        {
            { ResourceStrings.GetString(32899), base.Total },
            { ResourceStrings.GetString(32905), base.Used },
            { ResourceStrings.GetString(32952), base.Available },
            { ResourceStrings.GetString(32943), base.Limit + Math.Sign(base.Available) },
            { ResourceStrings.GetString(32990), FormatKey(Primary) },
            { ResourceStrings.GetString(32986), FormatKey(base.Secondary) },
            { ResourceStrings.GetString(32966), FormatKey(base.Primary) },
            { ResourceStrings.GetString(32962), FormatKey(Counts) },
            { ResourceStrings.GetString(32970), FormatKey(Secondary) },
            { ResourceStrings.GetString(33013), FormatKey(Limit) }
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
