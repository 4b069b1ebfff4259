/*
 * Finds log files in a time window, narrows them by line content, and turns them into a result
 * table, checking the SearchWorker's CancellationPending flag so that a cancelled search stops
 * early. ListFilesBetween works in one of two modes: when the root has subfolders, it picks day
 * folders named yyyyMMdd; otherwise it reads a tick count from each file name.
 * FilterFilesByContent keeps the files in which any line matches the regex. BuildTable turns each
 * file's ExtractDataFromFile output into rows. SelectDistinctMatches keeps the files whose
 * GetTabFileSessions values appear in a given session list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

sealed partial class FileSearch
{
    public List<string> ListFilesBetween(DateTime minlimit, DateTime maxlimit, string rootdir, string suffix)
    {
        if (!Directory.Exists(rootdir))
            return new List<string>(0);

        var alldirs = Directory.GetDirectories(rootdir);
        var fetchedinrange = new List<string>();
        var result = new List<string>();

        if (alldirs.Length != 0)
        {
            // Both bounds are full paths, so they compare directly with the full paths returned by
            // GetDirectories; yyyyMMdd names sort as strings in date order, and both day bounds
            // are inclusive.
            var limitmin = Path.Combine(rootdir, minlimit.ToString("yyyyMMdd"));
            var limitmax = Path.Combine(rootdir, maxlimit.ToString("yyyyMMdd"));

            // Walking in descending order lets the loop break at the first folder below limitmin,
            // because every later folder is smaller still.
            foreach (var dir in alldirs.OrderByDescending(s => s))
            {
                if (string.CompareOrdinal(dir, limitmin) < 0)
                    break;

                if (string.CompareOrdinal(dir, limitmax) <= 0)
                {
                    fetchedinrange.Add(dir);
                }
            }

            result = fetchedinrange
                .SelectMany(dir => Directory.GetFiles(dir, suffix, SearchOption.TopDirectoryOnly), (dir, file) => file)
                .ToList();
        }
        else
        {
            foreach (var file in Directory.GetFiles(rootdir, suffix, SearchOption.TopDirectoryOnly))
            {
                long ticks;

                // The text before the first underscore is read as ticks, so a name like
                // 123_abc.log gives 123; unlike folder mode, both bounds here are exclusive, and
                // names without a number are skipped.
                if (long.TryParse(Path.GetFileNameWithoutExtension(file).Split('_')[0], out ticks)
                    && ticks > minlimit.Ticks && ticks < maxlimit.Ticks)
                {
                    result.Add(file);
                }
            }
        }

        return result;
    }

    public DataTable BuildTable(IList<string> files, Regex rex, int scopeIndex, int limit, SearchWorker wrk)
    {
        DataTable result = new DataTable("name");
        result.Columns.Add("ID", typeof(string));
        result.Columns.Add("EPSILON", typeof(double));
        result.Columns.Add("DateTime", typeof (string));
        result.Columns.Add("USER", typeof (string));
        result.Columns.Add("COMM", typeof (string));
        result.Columns.Add("File", typeof (string));

        // An empty or already cancelled search returns the empty table with its columns still in
        // declared order.
        if (files.Count != 0 && !wrk.CancellationPending)
        {
            foreach (var file in files)
            {
                var data = ExtractDataFromFile(file, rex, scopeIndex, limit, wrk);

                if (data != null)
                {
                    foreach (var i in data)
                    {
                        // Any positional values line up with the declared column order, since the
                        // columns are reordered only after the loop.
                        result.Rows.Add(i);
                       
                        if (wrk.CancellationPending) break;
                    }
                }
                if (wrk.CancellationPending) break;
            }
            result.Columns["DateTime"].SetOrdinal(0);
            result.Columns["ID"].SetOrdinal(1);
            result.Columns["EPSILON"].SetOrdinal(2);
            result.Columns["USER"].SetOrdinal(3);
            result.Columns["COMM"].SetOrdinal(4);
            result.Columns["File"].SetOrdinal(5);
        }

        return result;
    }

    public IList<string> FilterFilesByContent(IList<string> files, Regex rex, SearchWorker wrk)
    {
        var result = new List<string>(files.Count);

        foreach (var file in files)
        {
            try
            {
                using (var reader = new StreamReader(file))
                {
                    // Reading line by line avoids loading the whole file, and the first match ends
                    // that file.
                    while (reader.Peek() >= 0)
                    {
                        if (wrk.CancellationPending)
                            break;

                        if (rex.IsMatch(reader.ReadLine()))
                        {
                            result.Add(file);
                            break;
                        }
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // On running out of memory, the files matched so far are returned and the rest are
                // never checked.
                MessageBox.Show("Your computer RAM memory is not able to handle '" + files.Count + "' log files..." + Environment.NewLine
                    + "Sorry for that, please limit the search by time criteria...", "Low RAM memory!", 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                GC.Collect();

                return result;
            }
            catch(Exception uexp)
            {
                // The path is attached to the exception data so the wrapped error names the file
                // that failed.
                uexp.Data.Add(@"THE PROBLEMATIC FILE WAS", file);
                throw new Exception("ERROR WHILE ITERATING FILES", uexp);
            }
            // The inner break only leaves the line loop, so cancellation is checked again here to
            // stop the file loop.
            if (wrk.CancellationPending)
                break;
        }
        return result;
    }

    public IList<string> SelectDistinctMatches(IList<string> sessions, IList<string> files, SearchWorker wrk)
    {
        // Each file is paired with every session it yields; Distinct keeps a file once even when
        // several of its sessions match.
        return files
            .SelectMany(file => GetTabFileSessions(file), (file, match) => new NodePropertyPair<string, string>(file, match))
            .Where(pair => pair.Second() != null && sessions.Contains(pair.Second()))
            .Select(pair => pair.First())
            .Distinct()
            .ToList();
    }
}
