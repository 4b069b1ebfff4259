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

        for (int i = 0; i < 50 && !File.Exists(DailyFile("srv$inst")); i++)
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
        Pump(() => false, 10);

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
}
