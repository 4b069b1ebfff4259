using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

sealed partial class FileSearch
{
    /// <summary>A saved tab file is named "ticks_session.sql".</summary>
    private static readonly Regex TabFileSession = new Regex(@"^\d+_(.+)\.sql$", RegexOptions.IgnoreCase);

    /// <summary>
    /// The queries of one history file (the ActionItem fragments SessionHistory appends) whose text
    /// matches the pattern, as rows of ID, EPSILON, DateTime, USER, COMM and File. EPSILON is the
    /// time in milliseconds until the next query of the same session in the file, the longest the
    /// query can have run; the last query of a session has none. With a scope (0 "&gt;=", 1 "&lt;=",
    /// 2 "=") only the queries whose EPSILON compares so with the limit are kept.
    /// </summary>
    private IEnumerable<object[]> ExtractDataFromFile(string file, Regex rex, int scopeIndex, int limit, SearchWorker wrk)
    {
        var rows = new List<object[]>();
        var previous = new Dictionary<string, KeyValuePair<DateTime, object[]>>();
        var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, CheckCharacters = false };

        using (XmlReader reader = XmlReader.Create(file, settings))
        {
            // Each item ends where the next begins, so the reader may already stand on the next one.
            while (!wrk.CancellationPending && (reader.IsStartElement("ActionItem") || reader.ReadToFollowing("ActionItem")))
            {
                if (reader.GetAttribute("Type") == "Connection")
                {
                    reader.Skip();
                    continue;
                }

                XElement item = (XElement)XNode.ReadFrom(reader);
                string session = (string)item.Element("SessionID");
                string command = (string)item.Element("Command");
                DateTime start = DateTime.ParseExact((string)item.Element("StartTime"), "yyyy-MM-ddTHH:mm:ss.ffffff", CultureInfo.InvariantCulture);
                object[] row = { session, DBNull.Value, start.ToString("yyyy-MM-dd HH:mm:ss.fff"), (string)item.Element("Username"), command, file };

                bool matches = rex.IsMatch(command);
                KeyValuePair<DateTime, object[]> last;
                if (previous.TryGetValue(session, out last) && last.Value != null)
                    last.Value[1] = (start - last.Key).TotalMilliseconds;
                previous[session] = new KeyValuePair<DateTime, object[]>(start, matches ? row : null);
                if (matches)
                    rows.Add(row);
            }
        }

        return rows.Where(row => scopeIndex < 0 || (row[1] is double && (scopeIndex == 0 ? (double)row[1] >= limit
            : scopeIndex == 1 ? (double)row[1] <= limit : (double)row[1] == limit))).ToList();
    }

    /// <summary>The session a saved tab file belongs to, from its name; none for another file.</summary>
    private IList<string> GetTabFileSessions(string file)
    {
        return TabFileSession.Matches(Path.GetFileName(file)).Cast<Match>().Select(match => match.Groups[1].Value).ToList();
    }
}
