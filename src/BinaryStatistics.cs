using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Adds two long pairs and two doubles to the counters inherited from
/// FrequencyTracker&lt;string&gt;, with a text description and a name-to-value export of them.
/// </summary>
public class BinaryStatistics : FrequencyTracker<string>
{
    private KeyValuePair<long, long> m_secondary;
    private KeyValuePair<long, long> m_counts;
    private double m_limit;
    private double m_deviation;
    /// <summary>
    /// Declared with new, so this hides a base member named Secondary; code holding the object as
    /// FrequencyTracker&lt;string&gt; reads the base value, not this field.
    /// </summary>
    public new KeyValuePair<long, long> Secondary
    {
        get
        {
            return m_secondary;
        }
        set
        {
            m_secondary = value;
        }
    }
    public new KeyValuePair<long, long> Counts
    {
        get
        {
            return m_counts;
        }
        set
        {
            m_counts = value;
        }
    }
    public new double Limit
    {
        get
        {
            return m_limit;
        }
        set
        {
            m_limit = value;
        }
    }
    public double Deviation
    {
        get
        {
            return m_deviation;
        }
        set
        {
            m_deviation = value;
        }
    }
    public BinaryStatistics()
        : base()
    {
    }
    /// <summary>
    /// Appends this class's four values after the base description, each line ending in
    /// Environment.NewLine, then appends DescribeDetails().
    /// </summary>
    public override string Describe()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(base.Describe());
        sb.AppendFormat("Fuzziness: {0}{1}", Limit, Environment.NewLine);
        sb.AppendFormat("TestValue: {0}{1}", Deviation, Environment.NewLine);
        sb.AppendFormat("Grid Threshold: {0} -> {1}{2}", Counts.Key, Counts.Value, Environment.NewLine);
        sb.AppendFormat("Margin Threshold: {0} -> {1}{2}", Secondary.Key, Secondary.Value, Environment.NewLine);
        sb.Append(DescribeDetails());
        return sb.ToString();
    }
    /// <summary>
    /// Base and derived members share names here: base.Secondary and base.Limit read the hidden
    /// base members, while unqualified Secondary, Counts and Limit read this class's fields. The
    /// pairs are written Value first, then Key, the reverse of Describe().
    /// </summary>
    public override Dictionary<string, object> ToMap()
    {
        return new Dictionary<string, object>()
        {
            { "Details", base.Total },
            { "Latency", base.Used },
            { "IO", base.Available },
            { "GridThreshold.From", base.Limit + System.Math.Sign(base.Available) },
            { "TestValue", base.Secondary },
            { "Test2Value", base.Primary },
            { "AutoScaleBytesPerSec", string.Format("{0} -> {1}", Secondary.Value, Secondary.Key) },
            { "AutoScalePagesPerSec", string.Format("{0} -> {1}", Counts.Value, Counts.Key) },
            { "ColorizeMode", GridDataOperationsPackage.FormatNumber(Limit) },
            { "ColorizeMode2", GridDataOperationsPackage.FormatNumber(Deviation) }
        };
    }
}
