/*
 * Computes summary statistics for doubles from a sorted copy: ends give extremes, one pass gathers
 * sum, exact-value frequencies and running deviation, and the median comes from middle positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class StatisticsCalculator
{

    public Measurement Analyze(IList<double> values, long total)
    {
        SummaryStatistics statistics = new SummaryStatistics();
        statistics.Total = total;
        if (values.Count == 0)
        {
            return statistics;
        }
        else
        {
            statistics.ValueCount = values.Count;
            // Sorting a copy lets extremes and median be read by index.
            var data = values.OrderBy(value => value).ToList();
            statistics.Minimum = data[0];
            statistics.Maximum = data[data.Count - 1];

            int seen = 0;
            double squares = 0;
            double mean = 0;

            foreach (var value in data)
            {
                statistics.Sum += value;
                if (!statistics.Counts.ContainsKey(value))
                {
                    statistics.Counts.Add(value, 0);
                }
                statistics.Counts[value]++;

                seen++;
                double previousMean = mean;
                // Running mean and squared-deviation sum (Welford's method), which avoids summing
                // large squares; for 2 and 4, mean goes 2 then 3 and squares ends at 2.
                mean += (value - mean) / seen;
                // Multiplying the deviations from the old and new mean adds exactly this value's
                // share of the squared-deviation sum.
                squares += (value - previousMean) * (value - mean);

            }

            statistics.DistinctCount = statistics.Counts.Count;

            int count = data.Count;
            bool odd = (count % 2) > 0;
            if (odd)
            {
                // Odd count: 5 values give index 2, the middle one.
                statistics.Median = data[(count + 1) / 2 - 1];
            }
            else
            {
                // Even count: 4 values average indices 1 and 2.
                statistics.Median = (data[count / 2 - 1] + data[count / 2]) / 2;
            }
            // Divides by the count, not count minus one, giving the population deviation; for 2
            // and 4 this is sqrt(2/2) = 1.
            statistics.StandardDeviation = Math.Sqrt(squares / seen);
            return statistics;

        }

    }
}
