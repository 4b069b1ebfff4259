using System.Collections.Generic;

/// <summary>
/// Factory helper function.
/// </summary>
public class HistogramBuilder<T>
{
    /// <summary>
    /// From a list, and the number of uniques, create a collection.
    /// </summary>
    public Measurement Build(IList<T> list, long uniques) {
        FormattedSummary<T> info = new FormattedSummary<T>() { Total = uniques };

        // An empty list keeps only Total. Used, Primary, Secondary and Limit stay unset.
        if (list.Count == 0)
            return info;

        info.Used = list.Count;
        // Primary and Secondary both start at the first element so that any comparison has a real
        // value to work against. Primary keeps the smallest value and Secondary the largest.
        info.Primary = list[0];
        info.Secondary = list[0];

        for (int i = 0; i < list.Count; i++) {
            var val = list[i];
            if (Comparer<T>.Default.Compare(val, info.Primary) < 0)
                info.Primary = val;
            if (Comparer<T>.Default.Compare(val, info.Secondary) > 0)
                info.Secondary = val;
            if (info.Counts.ContainsKey(val) == false)
                info.Counts.Add(val, 0L);
            info.Counts[val] += 1;
        }

        // Limit is the number of distinct values. For example, [2, 2, 5] gives 2.
        info.Limit = info.Counts.Count;
        return info;
    }
}
