namespace SSMSToolsPackFeatures.SqlHistory
{
    using System;
    using System.Drawing;

    /// <summary>
    /// One executed query. The recorder fills the first set of fields; the file and database
    /// writers read it through the second set, which names the same values as they store them.
    /// </summary>
    internal sealed class HistoryEntry
    {
        public DateTime Stamp;
        public string WindowCaption;
        public string Query;
        public string UserName;
        /// <summary>"machine / server / database", or "machine / (unknown)" without a connection.</summary>
        public string Source;
        public Color WindowColor;
        public IntPtr WindowHandle;
        /// <summary>This load of the add-in: window handles repeat from one run of the studio to the next.</summary>
        public string Run;

        /// <summary>A connection entry (never made by the recorder) and the start of its session.</summary>
        public bool IsConnectionCommand;
        public DateTime SessionStartDateTime;

        public string CommandText
        {
            get { return Query; }
        }

        public DateTime StartDateTime
        {
            get { return Stamp; }
        }

        public string LoginName
        {
            get { return UserName; }
        }

        public string ServerInstance
        {
            get { return SourcePart(1); }
        }

        public string DatabaseName
        {
            get { return SourcePart(2); }
        }

        /// <summary>The query window the entry was run in: one session per window and run.</summary>
        public string SessionSpid
        {
            get { return SessionOf(WindowHandle, Run); }
        }

        public static string SessionOf(IntPtr windowHandle, string run)
        {
            return windowHandle + "-" + run;
        }

        private string SourcePart(int index)
        {
            string[] parts = Source.Split(new[] { " / " }, 3, StringSplitOptions.None);
            return index < parts.Length ? parts[index] : "(unknown)";
        }
    }
}
