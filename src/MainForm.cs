using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class MainForm : Form
{
    /// <summary>The saved tabs of the active query window in this run, oldest first; a picked one is opened through openQuery.</summary>
    public MainForm(AddinHost host, string run, Action<string> openQuery)
    {
        InitializeComponent();
        Window window = host.ActiveDocumentSource.GetActiveWindow();
        FileSearch fileSearch = new FileSearch();
        List<string> files = fileSearch.ListFilesBetween(DateTime.MinValue, DateTime.MaxValue, ActionLoggerSettings.GetInstance().TabContentSaveMainPath, "*.sql");
        files.Sort(StringComparer.Ordinal);
        IList<string> sessionFiles = window == null ? new List<string>() : fileSearch.SelectDistinctMatches(new[] { HistoryEntry.SessionOf(window.HWnd, run) }, files, null);
        _mCtlQuickSearch.ShowPages(sessionFiles, null, openQuery);
    }
}
