using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Adds the shortest and longest value (position and length) and the average and median length to
/// the counters inherited from FrequencyTracker&lt;string&gt;, with a text description and a
/// name-to-value export of them.
/// </summary>
public class BinaryStatistics : FrequencyTracker<string>
{
    private KeyValuePair<long, long> m_longest;
    private KeyValuePair<long, long> m_shortest;
    private double m_averageLength;
    private double m_medianLength;
    public KeyValuePair<long, long> Longest
    {
        get
        {
            return m_longest;
        }
        set
        {
            m_longest = value;
        }
    }
    public KeyValuePair<long, long> Shortest
    {
        get
        {
            return m_shortest;
        }
        set
        {
            m_shortest = value;
        }
    }
    public double AverageLength
    {
        get
        {
            return m_averageLength;
        }
        set
        {
            m_averageLength = value;
        }
    }
    public double MedianLength
    {
        get
        {
            return m_medianLength;
        }
        set
        {
            m_medianLength = value;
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
        sb.AppendFormat("Fuzziness: {0}{1}", AverageLength, Environment.NewLine);
        sb.AppendFormat("TestValue: {0}{1}", MedianLength, Environment.NewLine);
        sb.AppendFormat("Grid Threshold: {0} -> {1}{2}", Shortest.Key, Shortest.Value, Environment.NewLine);
        sb.AppendFormat("Margin Threshold: {0} -> {1}{2}", Longest.Key, Longest.Value, Environment.NewLine);
        sb.Append(DescribeDetails());
        return sb.ToString();
    }
    /// <summary>
    /// The pairs are written Value first, then Key, the reverse of Describe().
    /// </summary>
    public override Dictionary<string, object> ToMap()
    {
        return new Dictionary<string, object>()
        {
            { "Details", Total },
            { "Latency", ValueCount },
            { "IO", NullCount },
            { "GridThreshold.From", DistinctCount + System.Math.Sign(NullCount) },
            { "TestValue", Maximum },
            { "Test2Value", Minimum },
            { "AutoScaleBytesPerSec", string.Format("{0} -> {1}", Longest.Value, Longest.Key) },
            { "AutoScalePagesPerSec", string.Format("{0} -> {1}", Shortest.Value, Shortest.Key) },
            { "ColorizeMode", GridDataOperationsPackage.FormatNumber(AverageLength) },
            { "ColorizeMode2", GridDataOperationsPackage.FormatNumber(MedianLength) }
        };
    }
}
