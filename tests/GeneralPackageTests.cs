using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.General;
using Studio;
using Xunit;

public class GeneralPackageTests
{
    private const string SettingsCommand = "Connect.s94886", AboutCommand = "Connect.s94970", UpdateCommand = "Connect.s94993";

    /// <summary>Runs the action; each form that opens meanwhile is handed in turn to the next answer, which closes it.</summary>
    internal static void Answering(Action action, params Action<Form>[] answers)
    {
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        int next = 0;
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !seen.Contains(f));
            if (form == null || next == answers.Length) return;
            seen.Add(form);
            var answer = answers[next++];
            form.BeginInvoke(new Action(() => answer(form)));
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        Assert.Equal(answers.Length, next);
    }

    /// <summary>The text of a message box, else the form's caption.</summary>
    internal static string TextOf(Form form) =>
        form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string ?? form.Text;

    internal static T Find<T>(Control parent) where T : Control =>
        parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().Select(Find<T>)).FirstOrDefault(c => c != null);

    internal static Button ButtonOf(Form form, string text) =>
        Find<FlowLayoutPanel>(form)?.Controls.OfType<Button>().SingleOrDefault(b => b.Text == text) ?? form.Controls.OfType<Button>().Single(b => b.Text == text);

    /// <summary>Serves the text to every request on a local port; counts the requests.</summary>
    private sealed class VersionServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread serving;
        public int Requests;

        public VersionServer(string version)
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            serving = new Thread(() =>
            {
                while (listener.IsListening)
                    try
                    {
                        var context = listener.GetContext();
                        Interlocked.Increment(ref Requests);
                        var body = Encoding.UTF8.GetBytes(version);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception) { }
            }) { IsBackground = true };
            serving.Start();
        }

        public string Url { get; }
        /// <summary>Stops the listener, which ends its serving thread: under Mono, Close alone leaves IsListening set,
        /// and the thread would spin on the closed listener to the end of the run.</summary>
        public void Dispose()
        {
            listener.Stop();
            listener.Close();
            serving.Join();
        }
    }

    private static string CheckForUpdates(string latest)
    {
        var settings = GeneralSettings.GetInstance();
        var studio = StudioHost.Start();
        string message = null;
        using (var server = new VersionServer(latest))
            try
            {
                settings.LatestVersionUrl = server.Url;
                Answering(() => studio.RunCommand(UpdateCommand), box => { message = TextOf(box); box.DialogResult = DialogResult.Cancel; });
            }
            finally
            {
                settings.LatestVersionUrl = "";
                studio.MainForm.Close();
            }
        return message;
    }

    [Fact]
    public void SettingsDialogShowsTheGeneralSettingsSavesThemOnOkAndReadsThemBackOnCancel()
    {
        var studio = StudioHost.Start();
        var settings = GeneralSettings.GetInstance();
        string saved = settings.UserEmail;
        try
        {
            Answering(() => studio.RunCommand(SettingsCommand), form =>
            {
                Assert.Same(settings, Find<PropertyGrid>(form).SelectedObject);
                settings.UserEmail = "dba@example.org";
                ButtonOf(form, "OK").PerformClick();
            });
            Answering(() => studio.RunCommand(SettingsCommand), form =>
            {
                settings.UserEmail = "nobody@example.org";
                ButtonOf(form, "Cancel").PerformClick();
            });
            Assert.Equal("dba@example.org", settings.UserEmail);
            settings.Reload();
            Assert.Equal("dba@example.org", settings.UserEmail);
        }
        finally
        {
            settings.UserEmail = saved;
            settings.Save();
        }
    }

    [Fact]
    public void AboutShowsTheAddinsNameAndVersion()
    {
        var studio = StudioHost.Start();
        string text = null;
        Answering(() => studio.RunCommand(AboutCommand), form => { text = Find<Label>(form).Text; form.Close(); });
        Assert.Equal("Addin " + typeof(PageCache).Assembly.GetName().Version, text);
    }

    [Fact]
    public void UpdateCheckReportsANewerMajorVersion()
    {
        Assert.Equal(string.Join(Environment.NewLine, "s95103", "s95112", "s95174"), CheckForUpdates("99.0"));
    }

    [Fact]
    public void UpdateCheckGivesAShorterNoticeForANewerMinorVersionAndSaysUpToDateOtherwise()
    {
        var current = typeof(PageCache).Assembly.GetName().Version;
        Assert.Equal("s95010" + Environment.NewLine + "s95174", CheckForUpdates(current.Major + "." + (current.Minor + 1)));
        Assert.Equal("s95291", CheckForUpdates(current.ToString()));
    }

    /// <summary>Starts the studio with the start-up update check asking a server that answers the version, runs its
    /// main window until the check has asked, then opens a query window; hands back the notice shown meanwhile, closed, or null.</summary>
    private static string StartUp(string latest)
    {
        var settings = GeneralSettings.GetInstance();
        string notice = null;
        using (var server = new VersionServer(latest))
            try
            {
                settings.LatestVersionUrl = server.Url;
                settings.CheckForUpdatesAtStartup = true;
                var studio = StudioHost.Start();
                Thread.Sleep(500);
                // Nothing is asked before the studio shows its main window and is idle.
                Assert.Equal(0, server.Requests);
                var shownBefore = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                var loop = new ApplicationContext();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                int quiet = 0;
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != studio.MainForm && !shownBefore.Contains(f));
                    if (box != null)
                    {
                        shownBefore.Add(box);
                        notice = notice ?? TextOf(box);
                        box.BeginInvoke(new Action(box.Close));
                    }
                    else if (box == null && server.Requests > 0 && ++quiet == 5)
                    {
                        timer.Dispose();
                        studio.NewQuery();
                        loop.ExitThread();
                    }
                };
                timer.Start();
                studio.MainForm.Show();
                Application.Run(loop);
                Assert.Single(studio.QueryWindows);
            }
            finally
            {
                settings.LatestVersionUrl = "";
            }
        return notice;
    }

    [Fact]
    public void StartUpCheckShowsTheNoticeOfANewerVersionOnceTheStudioIsUpAndTheStudioGoesOn()
    {
        Assert.Equal(string.Join(Environment.NewLine, "s95103", "s95112", "s95174"), StartUp("99.0"));
    }

    [Fact]
    public void StartUpCheckStaysSilentWithoutANewerVersion()
    {
        Assert.Null(StartUp("0.1"));
    }

    [Fact]
    public void SettingsDialogMakesAndShowsTheLogFolderWhenLoggingIsOn()
    {
        var studio = StudioHost.Start();
        var settings = GeneralSettings.GetInstance();
        string folder = Path.Combine(Path.GetTempPath(), "addin-logs-" + Guid.NewGuid().ToString("N"));
        settings.LoggingEnabled = true;
        settings.LogDirectory = folder;
        try
        {
            string shown = null;
            Answering(() => studio.RunCommand(SettingsCommand), form => { shown = Find<Label>(form).Text; form.Close(); });
            Assert.Equal(folder, shown);
            Assert.True(Directory.Exists(folder));
        }
        finally
        {
            settings.LoggingEnabled = false;
            settings.LogDirectory = "";
            Directory.Delete(folder);
        }
    }
}
