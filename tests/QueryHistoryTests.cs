using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlHistory;
using Studio;
using Xunit;

public class QueryHistoryTests : IDisposable
{
    private string root;
    private Timer dialogCloser;

    public void Dispose() => dialogCloser?.Dispose();

    /// <summary>The studio on srv\inst / sales with the add-in, its history folders under a new temporary folder.</summary>
    private StudioHost Start(int fileSaveInterval = 30, bool fileSaveEnabled = true)
    {
        root = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N"));
        ActionLoggerSettings settings = ActionLoggerSettings.GetInstance();
        settings.FileSaveMainPath = Path.Combine(root, "Queries");
        settings.TabContentSaveMainPath = Path.Combine(root, "Tabs");
        settings.FileSaveEnabled = fileSaveEnabled;
        settings.FileSaveInterval = fileSaveInterval;
        settings.DbSaveEnabled = false;
        settings.CurrentWindowHistoryEnabled = true;
        settings.CurrentWindowHistoryStartUpVisibility = false;
        settings.EnableExclusions = true;
        settings.MonitoringEnabled = true;
        settings.ExclusionIdentifier = "--nolog";
        settings.MaxLOC = 5;
        settings.QueryDurationFilterValues = "0;3600;1";
        return StudioHost.Start(server: @"srv\inst", database: "sales", user: "ann");
    }

    private string DailyFile(string server) => Path.Combine(root, "Queries", DateTime.Today.ToString("yyyyMMdd"), server + ".xml");

    /// <summary>The ActionItem elements of a history file.</summary>
    private static XElement[] Items(string file) => XElement.Parse("<r>" + File.ReadAllText(file) + "</r>").Elements("ActionItem").ToArray();

    private static void Run(StudioHost studio, string text, int selectFrom = -1)
    {
        studio.SetQueryText(text);
        if (selectFrom >= 0)
            studio.ActiveQueryWindow.Editor.Select(selectFrom, studio.ActiveQueryWindow.Editor.Text.Length - selectFrom);
        studio.Execute();
    }

    private static HistoryWindowHost HistoryWindow(StudioHost studio) =>
        studio.MainForm.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<HistoryWindowHost>()).Single();

    private static HistoryPackageController Package() => AddinHost.Current.RegisteredFeatures.OfType<HistoryPackageController>().Single();

    private static ListBox List(HistoryWindowHost window) => window.Controls.OfType<ListBox>().Single();

    /// <summary>Closes each message box or dialog as it opens and keeps its caption.</summary>
    private System.Collections.Generic.List<string> CloseDialogs(Action<Form> onOpen = null)
    {
        var captions = new System.Collections.Generic.List<string>();
        var timer = dialogCloser = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                captions.Add(form.Text);
                onOpen?.Invoke(form);
                form.Close();
            }
        };
        timer.Start();
        return captions;
    }

    [Fact]
    public void ExecutedQueriesGoToTheDailyFileOfTheirServerWhenTheStudioCloses()
    {
        StudioHost studio = Start();
        Run(studio, "select * from orders\nselect 2");
        Run(studio, "select 1\nselect name from customers", 9);
        Assert.False(File.Exists(DailyFile("srv$inst")));

        studio.Shutdown();

        XElement[] items = Items(DailyFile("srv$inst"));
        Assert.Equal(new[] { "select * from orders\nselect 2", "select name from customers" }, items.Select(i => (string)i.Element("Command")));
        Assert.All(items, i => Assert.Equal("sales", (string)i.Element("DatabaseName")));
        Assert.All(items, i => Assert.Equal(System.Security.Principal.WindowsIdentity.GetCurrent().Name, (string)i.Element("Username")));
        Assert.Single(items.Select(i => (string)i.Element("SessionID")).Distinct());
    }

    [Fact]
    public void TheFileTimerWritesTheQueuedQueriesWhileTheStudioRuns()
    {
        StudioHost studio = Start(fileSaveInterval: 1);
        Run(studio, "select 1");
        Run(studio, "select 2");

        string Text() => File.Exists(DailyFile("srv$inst")) ? File.ReadAllText(DailyFile("srv$inst")) : "";
        for (int i = 0; i < 50 && !(Text().Contains("select 2") && Text().EndsWith("</ActionItem>")); i++)
            System.Threading.Thread.Sleep(100);

        Assert.Equal(new[] { "select 1", "select 2" }, Items(DailyFile("srv$inst")).Select(i => (string)i.Element("Command")));
    }

    [Fact]
    public void CurrentWindowHistoryListsTheQueriesOfTheActiveWindowAndPutsOneBack()
    {
        StudioHost studio = Start();
        Run(studio, "select 1 from first");
        studio.NewQuery();
        Run(studio, "select 2 from second");
        Run(studio, "select 3 from second");
        HistoryWindowController controller = Package().m_historyWindow;
        Assert.False(controller.GetWindowVisible());

        StartTests.MenuItem(studio, "Query History", "Current Window History").PerformClick();

        Assert.True(controller.GetWindowVisible());
        ListBox list = List(HistoryWindow(studio));
        Assert.Equal(new[] { "select 3 from second", "select 2 from second" }, list.Items.Cast<string>().Select(t => t.Substring(10)));
        studio.SetQueryText("-- ");
        studio.ActiveQueryWindow.Editor.Select(3, 0);
        list.SelectedIndex = 1;
        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
        Assert.Equal("-- select 2 from second", studio.ActiveQueryWindow.Editor.Text);

        studio.QueryWindows[0].Activate();
        Assert.Equal(new[] { "select 1 from first" }, list.Items.Cast<string>().Select(t => t.Substring(10)));
    }

    [Fact]
    public void TheToolbarButtonStopsAndRestartsRecordingAndTheStatusSaysWhileItRecords()
    {
        StudioHost studio = Start();
        ToolStripItem button = studio.Toolbar.Items.Cast<ToolStripItem>().Single(i => i.Text == "Query History");
        var captions = CloseDialogs();

        button.PerformClick();
        Pump(() => studio.StatusStrip.Items["QueryHistoryStatus"]?.Text == "Query monitoring is off.");
        Run(studio, "select 'not recorded'");
        StartTests.MenuItem(studio, "Query History", "History Status").PerformClick();
        button.PerformClick();
        Pump(() => studio.StatusStrip.Items["QueryHistoryStatus"].Text == "Query monitoring is active.");
        Run(studio, "select 'recorded'");
        StartTests.MenuItem(studio, "Query History", "History Status").PerformClick();
        studio.Shutdown();

        Assert.Equal(new[] { "Query History" }, captions);
        Assert.Equal(new[] { "select 'recorded'" }, Items(DailyFile("srv$inst")).Select(i => (string)i.Element("Command")));
        Assert.Equal("Query monitoring is active.", studio.StatusStrip.Items["QueryHistoryStatus"].Text);
    }

    /// <summary>Runs the message loop, as the studio on screen does, until done or for the rounds of 20 ms.</summary>
    private static void Pump(Func<bool> done, int rounds = 150)
    {
        for (int i = 0; i < rounds && !done(); i++)
        {
            System.Threading.Thread.Sleep(20);
            Application.DoEvents();
        }
    }

    [Fact]
    public void OptionsDialogDropsTheChangesOnCancel()
    {
        StudioHost studio = Start();
        ActionLoggerSettings.GetInstance().Save();
        string before = ActionLoggerSettings.GetInstance().ExclusionIdentifier;
        var captions = CloseDialogs(form => ActionLoggerSettings.GetInstance().ExclusionIdentifier = "--changed");

        StartTests.MenuItem(studio, "Query History", "Options").PerformClick();

        Assert.Equal(new[] { "Query History Options" }, captions);
        Assert.Equal(before, ActionLoggerSettings.GetInstance().ExclusionIdentifier);
    }

    [Fact]
    public void MarkedSelectionsAndOtherCommandsStayOutOfTheFileEvenWithSavingSwitchedOnLate()
    {
        StudioHost studio = Start(fileSaveEnabled: false);
        ActionLoggerSettings.GetInstance().FileSaveEnabled = true;
        Run(studio, "select 1\n  --NOLOG select secret", 10);
        studio.NewQuery();
        Run(studio, "select 2");
        studio.QueryWindows[0].Activate();
        studio.Shutdown();

        Assert.Equal(new[] { "select 2" }, Items(DailyFile("srv$inst")).Select(i => (string)i.Element("Command")));
        Assert.Equal(new[] { "--NOLOG select secret" }, List(HistoryWindow(studio)).Items.Cast<string>().Select(t => t.Substring(10)));
    }

    private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    /// <summary>Types the text into the history window, ticks Regex as asked, clicks Search and waits for the results.</summary>
    private static void Search(SearchForm form, string text, bool regex = false)
    {
        Find<TextBox>(form, "txtSearchAllPropsQuery").Text = text;
        Find<CheckBox>(form, "cbUseRegex").Checked = regex;
        Find<Button>(form, "btnSearch").PerformClick();
        Pump(() => Find<Button>(form, "btnSearch").Enabled);
    }

    private static void Raise(Control control, string method, EventArgs e) =>
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

    [Fact]
    public void HistoryWindowFindsTheRecordedQueriesAndOpensTheSavedTabOfOne()
    {
        StudioHost studio = Start(fileSaveInterval: 0);
        Run(studio, "select * from orders");
        Run(studio, "select name from customers");
        StudioWindow second = studio.NewQuery();
        Run(studio, "select count(*) from orders");

        StartTests.MenuItem(studio, "Query History", "History Window").PerformClick();
        SearchForm form = Application.OpenForms.OfType<SearchForm>().Single();
        Search(form, "ORDERS");

        DataGridView queries = Find<DataGridView>(form, "dataGridViewRes");
        Assert.Equal(new[] { "select * from orders", "select count(*) from orders" }, queries.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["COMM"].Value));
        Assert.Equal(2, Find<DataGridView>(form, "dataGridViewSqlQueryLogEntries").Rows.Count);
        DataGridView tabs = Find<DataGridView>(form, "m_resultsGrd");
        DataGridViewRow secondTab = tabs.Rows.Cast<DataGridViewRow>().Single(r => ((string)r.Cells[1].Value).EndsWith("_" + HistoryEntry.SessionOf(second.HWnd, Package().m_run) + ".sql"));
        Raise(tabs, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, secondTab.Index));
        form.Close();

        Assert.Equal(3, studio.QueryWindows.Count);
        Assert.Equal("select count(*) from orders", studio.ActiveQueryWindow.Editor.Text);
    }

    [Fact]
    public void HistoryWindowSaysWhenNothingMatchesOrThePatternDoesNotParseAndSearchesOn()
    {
        StudioHost studio = Start(fileSaveInterval: 0);
        Run(studio, "select 1");
        StartTests.MenuItem(studio, "Query History", "History Window").PerformClick();
        SearchForm form = Application.OpenForms.OfType<SearchForm>().Single();
        Label info = Find<Label>(form, "lbQueryInfo");

        Search(form, "nothing like this");
        Assert.Equal("Nothing in the history matches the search.", info.Text);
        Search(form, "select (", true);
        Assert.StartsWith("The search text is not a valid regular expression.", info.Text);
        Search(form, "select [0-9]", true);

        Assert.False(info.Visible);
        Assert.Single(Find<DataGridView>(form, "dataGridViewRes").Rows.Cast<DataGridViewRow>());
        form.Close();
    }

    [Fact]
    public void CurrentWindowSessionBrowsesTheSavedTabsOfTheActiveWindowAndOpensOne()
    {
        StudioHost studio = Start();
        Run(studio, "select 1");
        Run(studio, "select 1\nselect 2");
        studio.NewQuery();
        Run(studio, "select 3");
        studio.QueryWindows[0].Activate();

        StartTests.MenuItem(studio, "Query History", "Current Window Session").PerformClick();
        MainForm form = Application.OpenForms.OfType<MainForm>().Single();
        DataGridView tabs = Find<DataGridView>(form, "m_resultsGrd");
        Assert.Equal(2, tabs.Rows.Count);
        // The current page's marker leaves its picture in view and under the mouse.
        PagePreviewControl page = form.Controls.Find("PopDialog", true).Cast<PagePreviewControl>().Single(p => p.IsFooterVisible());
        Control picture = page.Controls["picPop"];
        System.Drawing.Rectangle shown = System.Drawing.Rectangle.Intersect(picture.Bounds, page.ClientRectangle);
        Assert.Same(picture, page.GetChildAtPoint(new System.Drawing.Point(shown.Left + shown.Width / 2, shown.Top + shown.Height / 2)));
        tabs.CurrentCell = tabs[0, 1];
        Raise(tabs, "OnKeyUp", new KeyEventArgs(Keys.Enter));
        form.Close();

        Assert.Equal(3, studio.QueryWindows.Count);
        Assert.Equal("select 1\r\nselect 2", studio.ActiveQueryWindow.Editor.Text);
    }

    [Fact]
    public void CurrentWindowSessionOfANewWindowLeavesOutTheTabsOfAnEarlierRunsWindowWithTheSameHandle()
    {
        StudioHost earlier = Start();
        Run(earlier, "select 1");
        string saved = Directory.GetFiles(Path.Combine(root, "Tabs")).Single();
        earlier.Shutdown();
        StudioHost studio = StudioHost.Start(server: @"srv\inst", database: "sales", user: "ann");
        // The earlier run's window had the handle of this run's window.
        File.Move(saved, saved.Replace("_" + earlier.ActiveQueryWindow.HWnd, "_" + studio.ActiveQueryWindow.HWnd));
        int SavedTabs()
        {
            StartTests.MenuItem(studio, "Query History", "Current Window Session").PerformClick();
            MainForm form = Application.OpenForms.OfType<MainForm>().Single();
            int rows = Find<DataGridView>(form, "m_resultsGrd").Rows.Count;
            form.Close();
            return rows;
        }

        Assert.Equal(0, SavedTabs());
        Run(studio, "select 2");
        Assert.Equal(1, SavedTabs());
    }

    [Fact]
    public void SearchReadsWhatTheHistoryFileHoldsAndFiltersOnTheTimeToTheNextQueryOfTheWindow()
    {
        string file = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N") + ".xml");
        string Item(string command, string time, string session) => "<ActionItem><Command><![CDATA[" + command + "]]></Command><DatabaseName><![CDATA[db]]></DatabaseName>" +
            "<Username><![CDATA[ann]]></Username><StartTime><![CDATA[2026-01-02T10:" + time + ".000000]]></StartTime><SessionID><![CDATA[" + session + "]]></SessionID></ActionItem>";
        File.WriteAllText(file, Item("select a", "00:00", "1") + Item("select b", "00:02", "2") +
            "<ActionItem Type=\"Connection\"><StartTime><![CDATA[2026-01-02T10:00:03.000000]]></StartTime><SessionStartTime><![CDATA[2026-01-02T09:00:00.000000]]></SessionStartTime></ActionItem>" +
            Item("update c", "00:05", "1") + Item("select d", "01:00", "1"));
        var search = new FileSearch();
        var worker = new SearchWorker();
        System.Data.DataTable Rows(string pattern, int scope, int limit) => search.BuildTable(new[] { file }, new System.Text.RegularExpressions.Regex(pattern), scope, limit, worker);

        System.Data.DataTable all = Rows("", -1, 0);
        Assert.Equal(new[] { "select a", "select b", "update c", "select d" }, all.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["COMM"]));
        Assert.Equal(new object[] { 5000.0, DBNull.Value, 55000.0, DBNull.Value }, all.Rows.Cast<System.Data.DataRow>().Select(r => r["EPSILON"]));
        Assert.Equal("2026-01-02 10:00:05.000", all.Rows[2]["DateTime"]);
        Assert.Equal(new[] { "update c" }, Rows("", 0, 10000).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["COMM"]));
        Assert.Equal(new[] { "select a" }, Rows("select", 1, 10000).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["COMM"]));
        Assert.Equal(new[] { "select a" }, Rows("", 2, 5000).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["COMM"]));
    }
}
