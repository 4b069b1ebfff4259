/*
 * Computes summary statistics for a list of text lines in a single pass. It finds the
 * case-insensitive smallest and largest line, counts how often each line occurs, and records the
 * shortest and longest lines and the lines with the fewest and most words, each with its 1-based
 * line number. It also computes averages, then sorts line lengths and word counts to take their
 * medians.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class TextStatisticsCalculator
{
    public Measurement Analyze(IList<string> lines, long total)
    {
        var report = new TextStatistics();
        report.Total = total;
        // Empty input returns here, so only Total and the empty Minimum and Maximum are set.
        report.Minimum = "";
        report.Maximum = "";
        if (lines.Count == 0)
        {
            return report;
        }
        report.ValueCount = lines.Count;
        report.Minimum = lines[0];
        report.Maximum = lines[0];
        // These sentinel values make the first line replace each pair; keys hold 1-based line
        // numbers and values hold lengths or word counts.
        report.FewestWords = new KeyValuePair<long, long>(-1, int.MaxValue);
        report.MostWords = new KeyValuePair<long, long>(-1, -1);
        report.LongestLine = new KeyValuePair<long, long>(-1, -1);
        report.ShortestLine = new KeyValuePair<long, long>(-1, int.MaxValue);
        var wordCounts = new List<int>();
        for (var i = 0; i < lines.Count; i++)
        {
            var line = lines[i];
            // The comparison ignores case and uses strict inequality, so among equal candidates
            // the earliest line is kept.
            if (string.Compare(line, report.Minimum, true) < 0)
            {
                report.Minimum = line;
            }
            if (string.Compare(line, report.Maximum, true) > 0)
            {
                report.Maximum = line;
            }
            if (!report.Counts.ContainsKey(line))
            {
                report.Counts.Add(line, 0);
            }
            report.Counts[line]++;
            if (line.Length < report.ShortestLine.Value)
            {
                report.ShortestLine = new KeyValuePair<long, long>(i + 1, line.Length);
            }
            if (line.Length > report.LongestLine.Value)
            {
                report.LongestLine = new KeyValuePair<long, long>(i + 1, line.Length);
            }
            // This holds the running sum until it is divided by the line count after the loop.
            report.AverageLength += line.Length;
            // A null separator array splits on whitespace, and dropping empty entries makes a
            // blank line count as zero words.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < report.FewestWords.Value)
            {
                report.FewestWords = new KeyValuePair<long, long>(i + 1, words.Length);
            }
            if (words.Length > report.MostWords.Value)
            {
                report.MostWords = new KeyValuePair<long, long>(i + 1, words.Length);
            }
            wordCounts.Add(words.Length);
            report.AverageWords += words.Length;
        }
        var divisor = lines.Count * 1.0;
        report.DistinctCount = report.Counts.Count;
        report.AverageLength = report.AverageLength / divisor;
        report.AverageWords = report.AverageWords / divisor;
        var sorted = lines.Select(line => line.Length).OrderBy(length => length).ToList();
        var count = sorted.Count;
        var isEven = count % 2 == 0;
        // Even counts average the two middle values: lengths 2, 5, 7, 10 give 5 + (7 - 5) / 2.0 =
        // 6.
        report.MedianLength = isEven ? sorted[count / 2 - 1] + (sorted[count / 2] - sorted[count / 2 - 1]) / 2.0 : sorted[count / 2];
        sorted = wordCounts.OrderBy(words => words).ToList();
        count = sorted.Count;
        isEven = count % 2 == 0;
        report.MedianWords = isEven ? sorted[count / 2 - 1] + (sorted[count / 2] - sorted[count / 2 - 1]) / 2.0 : sorted[count / 2];
        return report;
    }
}
