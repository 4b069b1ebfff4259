using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Statistics of values of one type: the smallest (Minimum) and the largest (Maximum) value and
/// how often each value occurs (Counts). ValueCount is the count of values, DistinctCount the
/// count of distinct ones.
/// </summary>
public class FrequencyTracker<T> : Measurement
{
    public FrequencyTracker()
    {
        Counts = new Dictionary<T, long>();
    }

    public T Minimum { get; set; }

    public T Maximum { get; set; }

    public Dictionary<T, long> Counts { get; }

    /// <summary>The value's text, culture invariant.</summary>
    public virtual string FormatKey(T value)
    {
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>One line a distinct value with its count, the most frequent first.</summary>
    public string DescribeDetails()
    {
        return string.Concat(Counts.OrderByDescending(count => count.Value)
            .Select(count => FormatKey(count.Key) + ": " + count.Value + Environment.NewLine));
    }
}
