/*
 * Records each query run from a document window of the host editor, and adds the menu, toolbar and
 * window commands for browsing what was recorded. The host's Execute command reaches RecordQuery
 * through CommandEvents_BeforeExecute. RecordQuery picks the text from the selection or the whole
 * document and builds a HistoryEntry tagged with this run's m_run value. It then passes that entry
 * to the current-window history, the session history, the tab content writer and the pending entry
 * writer. The ActionLoggerSettings singleton is shared by all of these steps, and SaveOnClose
 * persists it after each component has done its own closing work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.SqlHistory;

[ComVisible(false)]
public partial class HistoryPackageController : PackageBase
{
    internal SessionHistory m_sessionHistory;
    internal PendingEntryWriter m_pendingEntryWriter;
    internal HistoryWindowController m_historyWindow;
    internal QueryMonitor m_queryMonitor;
    internal TabContentWriter m_tabContentWriter;
    /// <summary>
    /// Maps a window handle to the stamp of the last entry recorded from that window; it is written
    /// only for entries that pass the exclusion check.
    /// </summary>
    internal Dictionary<IntPtr, DateTime> m_windowLastExecution;
    /// <summary>Names this run in the sessions of its entries.</summary>
    internal readonly string m_run = DateTime.Now.Ticks.ToString("x");

    /// <summary>
    /// Runs once, before the type is first used, so the settings context key is already set before
    /// any instance reads or saves the settings.
    /// </summary>
    static HistoryPackageController()
    {
        ActionLoggerSettings.GetInstance().Context["XmlTrackingFile"] = "Security.Log";
    }

    /// <summary>
    /// Walks from the end toward the start, so each insertion only shifts characters that have
    /// already been handled. For example, "a_b" becomes "a", CharacterClassStart, "_",
    /// CharacterClassEnd, "b", and each '[' gets EscapeCharacter placed before it. An empty string
    /// comes back unchanged.
    /// </summary>
    public static string EscapePatternCharacters(string text)
    {
        for (int i = text.Length - 1; i >= 0; i--)
        {
            char c = text[i];
            if (c == '-' || c == '_' || c == '#' || c == '*') // match characters: # _ * -
            {
                // The end marker goes in first at i + 1, so inserting the start marker at i still
                // leaves the matched character between the two.
                text = text.Insert(i + 1, PatternMatcher.CharacterClassEnd);
                text = text.Insert(i, PatternMatcher.CharacterClassStart);
            }
            else if (c == '[') // match characters: [
                text = text.Insert(i, PatternMatcher.EscapeCharacter);
        }
        return text;
    }

    public override void SaveOnClose()
    {
        // Each component's closing work runs first, and the shared settings are saved last.
        m_sessionHistory.AppClosingStart();
        m_pendingEntryWriter.ResetTimer();
        m_queryMonitor.SaveState();
        m_historyWindow.SaveStartupVisibility();
        ActionLoggerSettings.GetInstance().Save();
    }

    internal void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        RefreshFormStatusStrip();
    }

    /// <summary>Shows the state of the query monitor on the host's status strip, from the worker's thread.</summary>
    private void RefreshFormStatusStrip()
    {
        StatusStrip statusStrip = Host.Workbench.StatusStrip;
        // DoWork runs on a worker thread, so the update is marshalled to the strip's UI thread,
        // and the worker waits until it has finished.
        statusStrip.Invoke(new Action(() =>
        {
            // Finds the item by name or adds a blank one. Naming it on the next line lets later
            // refreshes find it again instead of adding another item each time.
            ToolStripItem item = statusStrip.Items["QueryHistoryStatus"] ?? statusStrip.Items.Add("");
            item.Name = "QueryHistoryStatus";
            item.Text = m_queryMonitor.IsMonitoring() ? "Query monitoring is active." : "Query monitoring is off.";
        }));
    }

    internal void CreateHistoryMenu()
    {
        // Without a menu bar, none of the Query History commands are created.
        if (Host.Menus.MenuBar != null)
        {
            CommandBar commandBar = Host.Menus.Builder.GetPopup(Host.Menus.MenuBar, "Query History").CommandBar;

            CommandControl optionsCommand = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                "SqlToolsHistoryOptions", "Options", "Sets the query history options.", 1950, "");
            optionsCommand.AddToCommandBar(commandBar);
            optionsCommand.AddClickHandler(new CommandControl.ClickHandler(PreHandlerOptionsWindow));

            CommandControl historyCommand = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                "SqlToolsOpenHistory", "History Window", "Displays the history of the executed queries.", 0,
                "Global::" + ActionLoggerSettings.GetInstance().OpenHistoryShortCut);
            historyCommand.AddToCommandBar(commandBar);
            historyCommand.AddClickHandler(new CommandControl.ClickHandler(PreHandlerOpenDisplayHistory));

            CommandControl currentWindowCommand = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                "SqlCurrentWindowHistoryTab", "Current Window History", "Current Window History", 0,
                "Global::" + ActionLoggerSettings.GetInstance().CurrentWindowHistoryShortCut);
            currentWindowCommand.AddToCommandBar(commandBar);
            currentWindowCommand.AddClickHandler(new CommandControl.ClickHandler(PreHandlerOpenCurrentWindowHistoryTab));

            CommandControl sessionCommand = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                "SqlToolsOpenCurrentConnection", "Current Window Session", "Displays all actions within the current window.  ", 0,
                "Global::" + ActionLoggerSettings.GetInstance().TabSessionsWindowShortCut);
            sessionCommand.AddToCommandBar(commandBar);
            sessionCommand.AddClickHandler(new CommandControl.ClickHandler(PreHandlerTabSessionsWindow));

            CommandControl monitorCommand = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                "SqlToolsHistoryStatus", "History Status", "Shows the state of the query monitor.", 0, "");
            monitorCommand.AddToCommandBar(commandBar);
            monitorCommand.AddClickHandler(new CommandControl.ClickHandler(PreHandlerQueryMonitor));
        }
    }

    internal void CreateToolbarButton()
    {
        CommandControl toolbarCommand = Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton,
            "SqlToolsHistoryToolbarButton", "Query History", "Turns the query monitor on or off.", 1952, "",
            vsCommandStyle.vsCommandStylePict);
        // The click goes straight to the query monitor, so m_queryMonitor must be assigned before
        // this method runs.
        toolbarCommand.AddClickHandler(new CommandControl.ClickHandler(m_queryMonitor.ToggleMonitoring));
        toolbarCommand.InsertIntoCommandBar(Host.Menus.Toolbar, 1, true);
    }

    public override ApplicationSettingsBase Settings
    {
        get { return ActionLoggerSettings.GetInstance(); }
    }

    #region UI Methods

    private bool PreHandlerOptionsWindow()
    {
        using (OptionsDialog optionsDialog = new OptionsDialog())
        {
            optionsDialog.ShowDialog();
        }
        return true;
    }

    /// <summary>
    /// Opens the history search window.
    /// </summary>
    private bool PreHandlerOpenDisplayHistory()
    {
        // The search form gets OpenQuery as its callback, so a query picked there is reopened
        // through the query monitor.
        var searchForm = new SearchForm(Host, new Action<string>(m_queryMonitor.OpenQuery));
        searchForm.Show(ActiveDocumentLocator.MainWindow);
        return true;
    }

    private bool PreHandlerTabSessionsWindow()
    {
        // Receives this run's tag, the same value that is stamped into each recorded entry.
        var mainForm = new MainForm(Host, m_run, new Action<string>(m_queryMonitor.OpenQuery));
        mainForm.Show(ActiveDocumentLocator.MainWindow);
        return true;
    }

    private bool PreHandlerOpenCurrentWindowHistoryTab()
    {
        m_historyWindow.SetWindowVisible(true);
        return true;
    }

    private bool PreHandlerQueryMonitor()
    {
        // When monitoring is off, the command shows nothing.
        if (m_queryMonitor.IsMonitoring())
            MessageBox.Show("Query monitoring is active.", "Query History", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return true;
    }

    #endregion

    internal void CommandEvents_BeforeExecute(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault)
    {
        // Only the host's Execute command passes through here, while the query monitor is on;
        // RecordQuery decides what is recorded.
        RecordQuery();
    }

    private void RecordQuery()
    {
        Window window = Host.Dte.ActiveWindow;
        // Only document windows are recorded; tool windows and others leave at once.
        if (window.Type != vsWindowType.vsWindowTypeDocument)
            return;

        // If file, database and current-window history are all disabled, there is nowhere to store
        // an entry, so nothing is built.
        if (!ActionLoggerSettings.GetInstance().FileSaveEnabled && !ActionLoggerSettings.GetInstance().DbSaveEnabled &&
            !ActionLoggerSettings.GetInstance().CurrentWindowHistoryEnabled)
            return;

        TextDocument document = ActiveDocumentLocator.GetTextDocument(window);
        if (document == null)
            return;

        string caption = window.Caption;
        bool checkExclusion = false;
        EditPoint start, end;
        // With no selection, the whole document is taken and the exclusion check is skipped. The
        // exclusion check only ever applies to selected text.
        if (document.Selection.IsEmpty)
        {
            start = document.StartPoint.CreateEditPoint();
            end = document.EndPoint.CreateEditPoint();
        }
        else
        {
            if (ActionLoggerSettings.GetInstance().EnableExclusions)
                checkExclusion = true;
            start = document.Selection.TopPoint.CreateEditPoint();
            end = document.Selection.BottomPoint.CreateEditPoint();
        }

        // Estimates the size at two bytes per character and compares it with MaxLOC megabytes. For
        // example, with MaxLOC 1 the limit is 1,048,576, so a 600,000-character range (1,200,000)
        // is skipped.
        if ((decimal)((end.AbsoluteCharOffset - start.AbsoluteCharOffset) * 2) > ActionLoggerSettings.GetInstance().MaxLOC * 1024 * 1024)
            return;

        // When the selection text is empty, whole lines from the start line through the end line
        // are taken; the + 1 makes the end line included.
        string query = document.Selection.Text == string.Empty
            ? start.GetLines(start.Line, end.Line + 1)
            : document.Selection.Text;
        // An empty document produces no entry.
        if (query == string.Empty)
            return;

        UIConnectionInfo connectionInfo = Host.Connection.CurrentConnectionInfo;
        UIConnectionGroupInfo groupInfo = Host.Connection.CurrentGroupInfo;
        string serverInfo = "(unknown)";
        // A single connection gives "server / database". A group with more than one member uses
        // the group name and the first member's database. Anything else stays "(unknown)".
        if (connectionInfo != null)
        {
            string databaseName = UIConnectionInfoUtil.GetDatabaseName(connectionInfo) ?? "(unknown)";
            serverInfo = connectionInfo.ServerName + " / " + databaseName;
        }
        else if (groupInfo != null && groupInfo.Count > 1)
        {
            string groupName = groupInfo.Name;
            string databaseName = UIConnectionInfoUtil.GetDatabaseName(groupInfo.First()) ?? "(unknown)";
            serverInfo = groupName + " / " + databaseName;
        }

        // Source joins the machine name with the server info, for example "HOST / SRV1 / master",
        // and the caption has the four marker placeholders removed.
        HistoryEntry action = new HistoryEntry
        {
            Stamp = DateTime.Now,
            WindowCaption = caption.Replace("{CaptionMarker1}", "").Replace("{CaptionMarker2}", "")
                .Replace("{CaptionMarker3}", "").Replace("{CaptionMarker4}", ""),
            Query = query,
            UserName = WindowsIdentity.GetCurrent().Name,
            Source = System.Environment.MachineName + " / " + serverInfo,
            WindowColor = WindowColoringHelper.FindControlColor(Host.QueryEditor.EditorControl),
            WindowHandle = window.HWnd,
            Run = m_run
        };

        // The current-window history receives the entry before the exclusion check, so excluded
        // selections still appear there.
        if (ActionLoggerSettings.GetInstance().CurrentWindowHistoryEnabled)
            m_historyWindow.AddEntry(action);

        if (checkExclusion)
        {
            // Compares the start of the trimmed query with the identifier, ignoring case. For
            // example, with the identifier "--nolog", the query "  --NOLOG select 1" gives the
            // head "--nolog" and is dropped. A query shorter than the identifier is compared as a
            // whole.
            string head = query.TrimStart();
            head = head.Substring(0, Math.Min(ActionLoggerSettings.GetInstance().ExclusionIdentifier.Length, head.Length)).ToLower();
            if (head == ActionLoggerSettings.GetInstance().ExclusionIdentifier.ToLower())
                return;
        }

        // From here on the entry is stored everywhere else, and the window's last execution time
        // uses the same stamp as the entry.
        m_windowLastExecution[window.HWnd] = action.Stamp;
        m_sessionHistory.Add(action);
        m_tabContentWriter.Save(action, document);
        // The pending writer is given the entry last; SaveOnClose resets its timer.
        m_pendingEntryWriter.Enqueue(action);
    }
}
