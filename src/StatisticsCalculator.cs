using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class StatisticsCalculator
{

    /// <summary>
    /// Sorts a copy of the values so the first and last items are the minimum and maximum and the
    /// middle can be read by index.
    /// </summary>
    public Measurement Analyze(IList<double> values, long total)
    {
        SummaryStatistics n = new SummaryStatistics();
        n.Total = total;
        // An empty list returns a result holding only the total, with no counts, bounds or spread.
        if (values.Count == 0)
        {
            return n;
        }
        else
        {
            n.ValueCount = values.Count;
            var data = values.OrderBy(a => a).ToList();
            n.Minimum = data[0];
            n.Maximum = data[data.Count - 1];

            int l = 0;
            double s = 0;
            double m = 0;

            foreach (var v in data)
            {
                n.Sum += v;
                if (!n.Counts.ContainsKey(v))
                {
                    n.Counts.Add(v, 0);
                }
                n.Counts[v]++;

                l++;
                double m2 = m;
                // Running mean and squared-deviation sum (Welford's method), which avoids summing
                // large squares; for 2 and 4, m goes 2 then 3 and s ends at 2.
                m += (v - m) / l;
                s += (v - m2) * (v - m);

            }

            n.DistinctCount = n.Counts.Count;

            int count = data.Count;
            bool odd = (count % 2) > 0;
            if (odd)
            {
                // Odd count takes the single middle item: for 5 values, index 2.
                n.Median = data[(count + 1) / 2 - 1];
            }
            else
            {
                // Even count averages the two middle items: for 4 values, indexes 1 and 2.
                n.Median = (data[count / 2 - 1] + data[count / 2]) / 2;
            }
            // Divides by the count, not count minus one, so this is the population spread.
            n.StandardDeviation = Math.Sqrt(s / l);
            return n;

        }

    }
}
