/*
 * Builds ObjectStatistics from a list of objects by comparing and counting each value through its
 * ToString text, so extremes and frequencies are string-based.
 */
using System.Collections;
using System.Collections.Generic;

public class ObjectStatisticsCalculator
{

    public Measurement Analyze(IList<object> values, long total)
    {
        var statistics = new ObjectStatistics();
        statistics.Total = total;
        // An empty list returns right after this, keeping empty strings as Minimum and Maximum.
        statistics.Maximum = "";
        statistics.Minimum = "";
        if (values.Count == 0)
        {
            return statistics;
        }
        else
        {
            statistics.ValueCount = values.Count;
            statistics.Minimum = values[0];
            statistics.Maximum = values[0];
            string min = statistics.Minimum.ToString();
            string max = statistics.Maximum.ToString();

            foreach (var value in values)
            {
                var text = value.ToString();

                // Default string comparison, not numeric: for 9 and 10, "10" sorts first, so min
                // becomes "10" and max "9".
                if (Comparer<string>.Default.Compare(text, min) < 0)
                {
                    min = text;
                }

                if (Comparer<string>.Default.Compare(text, max) > 0)
                {
                    max = text;
                }

                // Objects with equal text share one count entry.
                if (!statistics.Counts.ContainsKey(text))
                {
                    statistics.Counts.Add(text, 0);
                }
                statistics.Counts[text]++;

            }
            // Extremes are stored as the winning text, not the original objects.
            statistics.Minimum = min;
            statistics.Maximum = max;
            statistics.DistinctCount = statistics.Counts.Count;

            return statistics;
        }
    }
}
