using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The control of the current-window history tool window: the queries run in the active query
/// window, newest first. Double-click or Enter puts the picked query back into that window at the
/// caret.
/// </summary>
internal sealed class HistoryWindowHost : UserControl
{
    public const string WindowGuid = "{5B0C7D4E-3A4F-4E21-9C7B-2F1D6A8E0B93}";

    private readonly Dictionary<IntPtr, List<HistoryEntry>> entries = new Dictionary<IntPtr, List<HistoryEntry>>();
    private readonly List<HistoryEntry> shown = new List<HistoryEntry>();
    private readonly ListBox list;
    // Held so that the host goes on raising the events for as long as the window lives.
    private readonly WindowEvents windowEvents;

    public HistoryWindowHost()
    {
        list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
        list.DoubleClick += (sender, e) => PutBack();
        list.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) PutBack(); };
        Controls.Add(list);
        windowEvents = AddinHost.Current.Dte.Events.WindowEvents;
        windowEvents.WindowActivated += (gotFocus, lostFocus) => ShowEntries();
    }

    public void AddEntry(HistoryEntry entry)
    {
        List<HistoryEntry> windowEntries;
        if (!entries.TryGetValue(entry.WindowHandle, out windowEntries))
            entries[entry.WindowHandle] = windowEntries = new List<HistoryEntry>();
        windowEntries.Insert(0, entry);
        ShowEntries();
    }

    public void AttachTextView(IVsTextView view)
    {
        ShowEntries();
    }

    public void DetachTextView(IVsTextView view)
    {
        ShowEntries();
    }

    private void ShowEntries()
    {
        Window window = AddinHost.Current.ActiveDocumentSource.GetActiveWindow();
        List<HistoryEntry> windowEntries;
        shown.Clear();
        if (window != null && entries.TryGetValue(window.HWnd, out windowEntries))
            shown.AddRange(windowEntries);

        list.Items.Clear();
        foreach (HistoryEntry entry in shown)
            list.Items.Add(entry.Stamp.ToString("HH:mm:ss") + "  " + entry.Query.Trim().Replace("\r\n", " ").Replace('\n', ' '));
    }

    private void PutBack()
    {
        TextDocument document = ActiveDocumentLocator.GetTextDocument(AddinHost.Current.ActiveDocumentSource.GetActiveWindow());
        if (list.SelectedIndex < 0 || document == null)
            return;
        document.Selection.Insert(shown[list.SelectedIndex].Query);
    }
}
