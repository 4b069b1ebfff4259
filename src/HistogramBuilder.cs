using System.Collections.Generic;

/// <summary>
/// Factory helper function.
/// </summary>
public class HistogramBuilder<T>
{
    /// <summary>
    /// From a list, and the count of all cells, create a collection.
    /// </summary>
    public Measurement Build(IList<T> list, long total) {
        FormattedSummary<T> info = new FormattedSummary<T>() { Total = total };

        // An empty list keeps only Total. ValueCount, Minimum, Maximum and DistinctCount stay unset.
        if (list.Count == 0)
            return info;

        info.ValueCount = list.Count;
        // Minimum and Maximum both start at the first element so that any comparison has a real
        // value to work against. Minimum keeps the smallest value and Maximum the largest.
        info.Minimum = list[0];
        info.Maximum = list[0];

        for (int i = 0; i < list.Count; i++) {
            var val = list[i];
            if (Comparer<T>.Default.Compare(val, info.Minimum) < 0)
                info.Minimum = val;
            if (Comparer<T>.Default.Compare(val, info.Maximum) > 0)
                info.Maximum = val;
            if (info.Counts.ContainsKey(val) == false)
                info.Counts.Add(val, 0L);
            info.Counts[val] += 1;
        }

        // DistinctCount is the number of distinct values. For example, [2, 2, 5] gives 2.
        info.DistinctCount = info.Counts.Count;
        return info;
    }
}
