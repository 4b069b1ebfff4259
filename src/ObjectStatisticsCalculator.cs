using System.Collections;
using System.Collections.Generic;

public class ObjectStatisticsCalculator
{

    public Measurement Analyze(IList<object> values, long total)
    {
        var p = new ObjectStatistics();
        p.Total = total;
        p.Maximum = "";
        p.Minimum = "";
        if (values.Count == 0)
        {
            return p;
        }
        else
        {
            // Minimum and maximum are compared as strings, so "10" sorts before "9".
            p.ValueCount = values.Count;
            p.Minimum = values[0];
            p.Maximum = values[0];
            string min = p.Minimum.ToString();
            string max = p.Maximum.ToString();

            foreach (var v_ in values)
            {
                // Values with the same text count as one distinct value even if their types
                // differ.
                var v = v_.ToString();

                if (Comparer<string>.Default.Compare(v, min) < 0)
                {
                    min = v;
                }

                if (Comparer<string>.Default.Compare(v, max) > 0)
                {
                    max = v;
                }

                if (!p.Counts.ContainsKey(v))
                {
                    p.Counts.Add(v, 0);
                }
                p.Counts[v]++;

            }
            p.Minimum = min;
            p.Maximum = max;
            // The distinct count is the number of different text forms seen.
            p.DistinctCount = p.Counts.Count;

            return p;
        }
    }
}
