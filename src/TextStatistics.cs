using System;
using System.Collections.Generic;
using System.Text;

public class TextStatistics : FrequencyTracker<string>
{
    public KeyValuePair<long, long> ReadRange { get; set; }
    public KeyValuePair<long, long> WriteRange { get; set; }
    public KeyValuePair<long, long> ScanRange { get; set; }
    public KeyValuePair<long, long> CopyRange { get; set; }
    public double AverageLatency { get; set; }
    public double PeakLatency { get; set; }
    public double ErrorRate { get; set; }
    public double Throughput { get; set; }

    public override Dictionary<string, object> ToMap()
    {
        // Range entries pass Value before Key to the shared format string 33262, so the template's
        // first placeholder receives the range's Value.
        return new Dictionary<string, object>()
            {
                { ResourceStrings.GetString(33189), Total },
                { ResourceStrings.GetString(33195), Used },
                { ResourceStrings.GetString(33242), Available },
                { ResourceStrings.GetString(33217), Limit + Math.Sign(Available) },
                { ResourceStrings.GetString(33264), Secondary },
                { ResourceStrings.GetString(33276), Primary },
                { ResourceStrings.GetString(33272), string.Format(ResourceStrings.GetString(33262), ReadRange.Value, ReadRange.Key) },
                { ResourceStrings.GetString(33296), string.Format(ResourceStrings.GetString(33262), WriteRange.Value, WriteRange.Key) },
                { ResourceStrings.GetString(33286), GridDataOperationsPackage.FormatNumber(ErrorRate) },
                { ResourceStrings.GetString(33288), GridDataOperationsPackage.FormatNumber(Throughput) },
                { ResourceStrings.GetString(33341), string.Format(ResourceStrings.GetString(33262), ScanRange.Value, ScanRange.Key) },
                { ResourceStrings.GetString(33312), string.Format(ResourceStrings.GetString(33262), CopyRange.Value, CopyRange.Key) },
                { ResourceStrings.GetString(33367), GridDataOperationsPackage.FormatNumber(AverageLatency) },
                { ResourceStrings.GetString(33350), GridDataOperationsPackage.FormatNumber(PeakLatency) },
            };
    }

    /// <summary>
    /// Extends the base summary with latency, error rate, throughput and the four ranges, then the
    /// details block.
    /// </summary>
    public override string Describe()
    {
        var sb = new StringBuilder();
        // The base text comes first and is appended unchanged, so any line ending it carries is
        // kept.
        sb.Append(base.Describe());

        // Each format is followed by AppendLine, so every figure ends on its own line regardless
        // of the resource text.
        sb.AppendFormat(ResourceStrings.GetString(33352), AverageLatency); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33380), PeakLatency); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33427), ErrorRate); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33417), Throughput); sb.AppendLine();

        // Unlike ToMap, these pass Key before Value.
        sb.AppendFormat(ResourceStrings.GetString(33454), CopyRange.Key, CopyRange.Value); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33474), ScanRange.Key, ScanRange.Value); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33510), WriteRange.Key, WriteRange.Value); sb.AppendLine();
        sb.AppendFormat(ResourceStrings.GetString(33565), ReadRange.Key, ReadRange.Value); sb.AppendLine();

        sb.Append(DescribeDetails());
        return sb.ToString();
    }
}
