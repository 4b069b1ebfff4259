/*
 * Computes summary statistics over a list of byte-array rows, returning them as a Measurement.
 * Each row becomes a prefixed hex string, used for case-insensitive minimum and maximum and for
 * counting duplicates. Row lengths give the shortest, longest, average and median.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class BinaryStatisticsBuilder {
  public Measurement ComputeStatistics(IList<byte[]> rowsList, long total) {
    BinaryStatistics stats = new BinaryStatistics();
    stats.Total = total;
    stats.Minimum = "";
    stats.Maximum = "";
    // With no rows, only Total and the empty Minimum and Maximum are set.
    if (rowsList.Count == 0) {
      return stats;
    }
    stats.ValueCount = rowsList.Count;

    string firstValue = string.Concat(ResourceStrings.GetString(32884), BitConverter.ToString(rowsList[0]).Replace(ResourceStrings.GetString(32883), ""));
    stats.Minimum = firstValue;
    stats.Maximum = firstValue;
    stats.Shortest = new KeyValuePair<long, long>(-1L, EmbeddedResourceReader.GetLongValue(0));
    // Longest starts at length -1, so even an empty first row replaces it.
    stats.Longest = new KeyValuePair<long, long>(-1L, -1L);

    for (int index = 0; index < rowsList.Count; index++) {
      byte[] row = rowsList[index];
      string hexValue = string.Concat(ResourceStrings.GetString(32884), BitConverter.ToString(row).Replace(ResourceStrings.GetString(32883), ""));
      // Ordering is by text, not by numeric value, so a longer hex string is not necessarily
      // larger.
      if (string.Compare(hexValue, stats.Minimum, true) < 0) {
        stats.Minimum = hexValue;
      }
      if (string.Compare(hexValue, stats.Maximum, true) > 0) {
        stats.Maximum = hexValue;
      }
      if (!stats.Counts.ContainsKey(hexValue)) {
        stats.Counts.Add(hexValue, 0L);
      }
      stats.Counts[hexValue] = stats.Counts[hexValue] + 1;
      // Strict comparisons keep the earliest row on ties, and positions are stored 1-based (index
      // + 1).
      if (row.Length < stats.Shortest.Value) {
        stats.Shortest = new KeyValuePair<long, long>((long)(index + 1), (long)row.Length);
      }
      if (row.Length > stats.Longest.Value) {
        stats.Longest = new KeyValuePair<long, long>((long)(index + 1), (long)row.Length);
      }
      // Holds the running sum of lengths until the division below.
      stats.AverageLength += row.Length;
    }

    stats.AverageLength = stats.AverageLength / (rowsList.Count * EmbeddedResourceReader.GetDoubleValue(7));
    stats.DistinctCount = stats.Counts.Count;

    List<int> lengths = rowsList.Select(row => row.Length).OrderBy(length => length).ToList();
    int count = lengths.Count;
    // For sorted lengths [1,2,5], the odd count gives lengths[1] = 2; for [1,2,5,9], it averages
    // lengths[1] and lengths[2].
    stats.MedianLength = count % 2 != 0
      ? lengths[(count + 1) / 2 - 1]
      : (lengths[count / 2 - 1] + lengths[count / 2]) / EmbeddedResourceReader.GetDoubleValue(18);
    return stats;
  }
}
