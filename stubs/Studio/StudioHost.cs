// Stand-in for the management studio's main window and add-in host (the studio is not available
// here): a Windows Forms window with the menu bar, standard toolbar, query tabs and status strip,
// the named context menus, the studio's own commands (New Query, Connect, Execute) and the
// loading of an add-in through IDTExtensibility2, as the studio does at startup. Tests drive it
// in-process through the public members.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Extensibility;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Studio
{
    public partial class StudioHost : IStudioServices
    {
        /// <summary>Command group of the studio's commands in the command events: id 1 Query.Execute, id 2 File.NewQuery, id 3 File.Connect, id 4 Query.Reconnect.</summary>
        public const string CommandGuid = "{52692960-56BC-4989-B5D3-94C47A513E8D}";

        private readonly Dictionary<string, ContextMenuStrip> contextMenus = new Dictionary<string, ContextMenuStrip>();
        private readonly ViewGroup group = new ViewGroup();
        private StudioWindow lastActive;
        private UIConnectionInfo lastConnection;
        private Keys pendingChord;
        private int queryCount;
        private bool moving, shutDown;
        private Array custom = new object[0];

        /// <summary>Builds the main window and sets StudioServices.Current; no add-in is loaded yet.</summary>
        public StudioHost()
        {
            MainForm = new Form { Text = "Studio", ClientSize = new Size(1260, 700), KeyPreview = true };
            MenuStrip = new MenuStrip { LayoutStyle = ToolStripLayoutStyle.Flow }; // the add-in's menus wrap onto more rows
            Toolbar = new ToolStrip();
            Tabs = new TabControl { Dock = DockStyle.Fill };
            StatusStrip = new StatusStrip();
            StatusLabel = new ToolStripStatusLabel("Ready");
            StatusStrip.Items.Add(StatusLabel);
            MainForm.Controls.AddRange(new Control[] { Tabs, Toolbar, MenuStrip, StatusStrip });
            MainForm.MainMenuStrip = MenuStrip;
            AddObjectExplorer();
            AddToolWindows();

            Dte = new StudioDte(this);
            CommandList = new StudioCommands();
            Bars = new StudioCommandBars();
            EventsObject = new StudioEvents();
            MainWindowObject = new StudioWindow(this);

            var menuBar = AddBar("MenuBar", MenuStrip);
            foreach (var name in new[] { "File", "Edit", "Query", "Tools", "EXTENSIONS" }) Bars.Named.Add((StudioCommandBar)menuBar.AddPopup(name, int.MaxValue).CommandBar);
            var standard = AddBar("Standard", Toolbar);
            foreach (var name in new[] { "SQL Files Editor Context", "Script Context", "Easy MDI Document Window", "Results Grid Context" }) AddBar(name, contextMenus[name] = new ContextMenuStrip());
            Bars.Named.Add((StudioCommandBar)Bar("Easy MDI Document Window").AddPopup("Tab Commands", int.MaxValue).CommandBar);
            Tabs.ContextMenuStrip = ContextMenu("Easy MDI Document Window");
            // The script context menu opens on the standard toolbar.
            Toolbar.ContextMenuStrip = ContextMenu("Script Context");
            AddRegisteredServersWindow();

            var newQuery = Builtin("File.NewQuery", "New Query", 2, cancel => { if (!cancel) Open(ActiveQueryWindow?.Connection?.Copy() ?? lastConnection?.Copy(), null, null); });
            var connect = Builtin("File.Connect", "Connect...", 3, cancel => { if (!cancel) ShowConnectDialog(); });
            var execute = Builtin("Query.Execute", "Execute", 1, ExecuteQuery);
            var openImage = Builtin("File.OpenImage", "Open Image...", 0, cancel => ShowOpenImageDialog());
            Builtin("File.OpenPlan", "Open Execution Plan...", 0, cancel => this.OpenPlanDialog()).AddControl(Bar("File"), 3);
            newQuery.Bindings = new object[] { "Global::Ctrl+N" };
            execute.Bindings = new object[] { "Global::F5" };
            newQuery.AddControl(Bar("File"), 1);
            connect.AddControl(Bar("File"), 2);
            openImage.AddControl(Bar("File"), 3);
            execute.AddControl(Bar("Query"), 1);
            Builtin("Query.Reconnect", "Reconnect", 4, cancel => { if (!cancel) Reconnect(); }).AddControl(Bar("Query"), 2);
            newQuery.AddControl(standard, 1);
            execute.AddControl(standard, 2);

            Tabs.SelectedIndexChanged += (s, e) => SyncActive();
            group.SelectedElementChanged += (s, e) => { var w = QueryWindows.FirstOrDefault(q => q.View == group.SelectedElement); if (w != null) Activate(w); };
            group.ChildrenMoved += (s, e) => Reorder();
            MainForm.KeyDown += (s, e) => { if (PressKey(e.KeyData)) { e.Handled = true; e.SuppressKeyPress = true; } };
            MainForm.FormClosed += (s, e) => Shutdown();
            // The main window exists before an add-in loads, as in the studio, so that the add-in can marshal to it.
            MainForm.Handle.ToInt64();
            StudioServices.Current = this;
        }

        public Form MainForm { get; }
        public MenuStrip MenuStrip { get; }
        /// <summary>The "Standard" toolbar.</summary>
        public ToolStrip Toolbar { get; }
        public TabControl Tabs { get; }
        public StatusStrip StatusStrip { get; }
        public ToolStripStatusLabel StatusLabel { get; }
        public string StatusText => StatusLabel.Text;
        /// <summary>The DTE object given to OnConnection (also EnvDTE.DTE).</summary>
        public StudioDte Dte { get; }
        public StudioCommands CommandList { get; }
        public StudioCommandBars Bars { get; }
        public StudioEvents EventsObject { get; }
        public StudioWindow MainWindowObject { get; }
        /// <summary>The loaded add-in object and the AddIn handed to it.</summary>
        public object AddinObject { get; private set; }
        public AddIn AddIn { get; private set; }
        /// <summary>The query windows in tab order.</summary>
        public List<StudioWindow> QueryWindows => Tabs.TabPages.Cast<WindowPage>().Select(p => p.Window).ToList();
        public StudioWindow ActiveQueryWindow => (Tabs.SelectedTab as WindowPage)?.Window;

        public UIConnectionInfo CurrentConnection => ActiveQueryWindow?.Connection;

        public event Action<IVsTextView> TextViewCreated;

        /// <summary>The studio opens no query window on a server group.</summary>
        public UIConnectionGroupInfo CurrentGroupInfo => null;

        /// <summary>Creates the studio, connects when a server is given, loads the add-in (by default Addin.dll beside
        /// Studio.exe, when there) and then, with a server, opens a connected query window.</summary>
        public static StudioHost Start(string addinPath = null, string className = "Connect", string server = null, string database = null, string user = null)
        {
            var host = new StudioHost();
            if (server != null) host.Connect(server, database, user);
            var path = addinPath ?? Path.Combine(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location), "Addin.dll");
            if (addinPath != null || File.Exists(path)) host.LoadAddin(path, className ?? "Connect");
            if (server != null) host.NewQuery();
            return host;
        }

        /// <summary>Loads the add-in class from the assembly file and connects it; its ProgID is the class name.</summary>
        public void LoadAddin(string path, string className) =>
            LoadAddin(Activator.CreateInstance(Assembly.LoadFrom(path).GetType(className, true)), className);

        /// <summary>Connects an add-in object (IDTExtensibility2): OnConnection(ext_cm_Startup), then OnStartupComplete.</summary>
        public void LoadAddin(object addin, string progId = null)
        {
            AddinObject = addin;
            AddIn = new StudioAddIn(progId ?? addin.GetType().FullName);
            var ext = (IDTExtensibility2)addin;
            ext.OnConnection(Dte, ext_ConnectMode.ext_cm_Startup, AddIn, ref custom);
            ext.OnStartupComplete(ref custom);
        }

        /// <summary>OnBeginShutdown and OnDisconnection(ext_dm_HostShutdown), once; also run when the main window closes.</summary>
        public void Shutdown()
        {
            if (shutDown || !(AddinObject is IDTExtensibility2 ext)) return;
            shutDown = true;
            ext.OnBeginShutdown(ref custom);
            ext.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        public StudioCommandBar Bar(string name) => (StudioCommandBar)Bars[name];
        public ContextMenuStrip ContextMenu(string name) => contextMenus[name];

        /// <summary>Runs a command by full name as a click on it does; false when it was not enabled or was cancelled.</summary>
        public bool RunCommand(string name) => RunCommand(CommandList.Find(name) ?? throw new ArgumentException("No command named " + name + "."));

        internal bool RunCommand(StudioCommand c)
        {
            if (c.Builtin != null)
            {
                bool cancel = false;
                if (c.EventGuid != null) EventsObject.RaiseBeforeExecute(c.EventGuid, c.EventId, ref cancel);
                c.Builtin(cancel);
                if (c.EventGuid != null) EventsObject.RaiseAfterExecute(c.EventGuid, c.EventId);
                return !cancel;
            }
            if (!(AddinObject is IDTCommandTarget target)) return false;
            var status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            target.QueryStatus(c.Name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            if ((status & vsCommandStatus.vsCommandStatusEnabled) == 0) return false;
            object varIn = null, varOut = null;
            bool handled = false;
            target.Exec(c.Name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
            return true;
        }

        /// <summary>A key press in the main window (key | modifiers): runs the command bound to it, or waits for the
        /// second key of a chord. True when the key was taken.</summary>
        public bool PressKey(Keys keyData)
        {
            var code = keyData & Keys.KeyCode;
            if (code == Keys.ControlKey || code == Keys.ShiftKey || code == Keys.Menu) return false;
            var first = pendingChord;
            pendingChord = Keys.None;
            foreach (var c in CommandList.All.ToList())
                foreach (var keys in c.KeySequences)
                    if (first != Keys.None ? keys.Length == 2 && keys[0] == first && keys[1] == keyData : keys.Length == 1 && keys[0] == keyData)
                    {
                        RunCommand(c);
                        return true;
                    }
            if (first == Keys.None && CommandList.All.Any(c => c.KeySequences.Any(k => k.Length == 2 && k[0] == keyData))) pendingChord = keyData;
            return first != Keys.None || pendingChord != Keys.None;
        }

        /// <summary>File › New Query: command events (id 2) around a new query window on a copy of the current connection.</summary>
        public StudioWindow NewQuery()
        {
            RunCommand("File.NewQuery");
            return ActiveQueryWindow;
        }

        /// <summary>Query › Execute: command events (id 1) around the "run" that reports in the status strip.</summary>
        public bool Execute() => RunCommand("Query.Execute");

        public void SetQueryText(string text) => ActiveQueryWindow.Editor.Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");

        /// <summary>Sets the connection of the active query window (and of the next new one) and its caption.</summary>
        public void Connect(string server, string database, string user)
        {
            lastConnection = new UIConnectionInfo { ServerName = server, UserName = user ?? "" };
            lastConnection.AdvancedOptions["DATABASE"] = database ?? "";
            AddToObjectExplorer(lastConnection);
            var w = ActiveQueryWindow;
            if (w == null) return;
            w.Connection = lastConnection.Copy();
            w.UpdateCaption();
        }

        public void OpenQueryEditor(UIConnectionInfo connection, string caption, string text) => Open(connection, caption, text);

        internal StudioWindow Open(UIConnectionInfo connection, string caption, string text)
        {
            var w = new StudioWindow(this, string.IsNullOrEmpty(caption) ? $"SQLQuery{++queryCount}.sql" : caption, connection ?? new UIConnectionInfo());
            w.Editor.Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            return Show(w);
        }

        private StudioWindow Show(StudioWindow w)
        {
            w.View.Parent = group;
            group.Children.Add(w.View);
            Tabs.TabPages.Add(w.Page);
            Activate(w);
            TextViewCreated?.Invoke(w.TextView);
            return w;
        }

        /// <summary>Opens the image file in design view, in a tab of its own.</summary>
        public StudioWindow OpenImage(string path) => Show(new StudioWindow(this, Path.GetFileName(path), Image.FromFile(path)));

        private void ShowOpenImageDialog()
        {
            using (var dialog = new OpenFileDialog { Filter = "Bitmap (*.bmp)|*.bmp" })
                if (dialog.ShowDialog(MainForm) == DialogResult.OK) OpenImage(dialog.FileName);
        }

        internal void Activate(StudioWindow w)
        {
            Tabs.SelectedTab = w.Page;
            SyncActive();
            if (MainForm.Visible) w.Editor?.Focus();
        }

        private StudioCommandBar AddBar(string name, ToolStrip strip)
        {
            var bar = new StudioCommandBar(this, name, strip);
            Bars.Named.Add(bar);
            return bar;
        }

        private StudioCommand Builtin(string name, string text, int eventId, Action<bool> run)
        {
            var c = CommandList.Add(name, text, text);
            c.Builtin = run;
            c.EventGuid = eventId > 0 ? CommandGuid : null;
            c.EventId = eventId;
            return c;
        }

        private void ExecuteQuery(bool cancelled)
        {
            var w = ActiveQueryWindow;
            var sel = w?.TextDocument?.Selection;
            var text = sel == null ? "" : sel.IsEmpty ? w.Editor.Text : sel.Text;
            StatusLabel.Text = cancelled ? "Query cancelled" : $"Query executed: {text.Split('\n').Length} lines";
            if (!cancelled) ExecutedText = text;
            if (!cancelled) ShowResults(w);
        }

        /// <summary>Follows the selected tab: the view group, the active view and the WindowActivated event.</summary>
        private void SyncActive()
        {
            var w = ActiveQueryWindow;
            if (moving || w == lastActive) return;
            var lost = lastActive;
            lastActive = w;
            group.SelectedElement = w?.View;
            ViewManager.Instance.ActiveView = w?.View;
            if (w != null) EventsObject.RaiseWindowActivated(w, lost);
        }

        /// <summary>Puts the tab pages in the order of the view group after DockOperations.MoveTab.</summary>
        private void Reorder()
        {
            var windows = QueryWindows;
            var selected = Tabs.SelectedTab;
            moving = true;
            var focused = MainForm.ActiveControl;
            Tabs.Enabled = false; // else Mono moves the focus into the emptying tab control and fails
            Tabs.TabPages.Clear();
            Tabs.TabPages.AddRange(group.Children.Select(v => windows.First(w => w.View == v).Page).ToArray());
            Tabs.SelectedTab = selected;
            Tabs.Enabled = true;
            if (focused != null && MainForm.Visible) focused.Focus();
            moving = false;
            SyncActive();
        }

        private void ShowConnectDialog()
        {
            var ci = CurrentConnection ?? lastConnection;
            using (var f = new Form { Text = "Connect to Server", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(320, 130), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var values = new[] { ci?.ServerName, UIConnectionInfoUtil.GetDatabaseName(ci), ci?.UserName };
                var labels = new[] { "Server:", "Database:", "User:" };
                var boxes = values.Select((v, i) => new TextBox { Text = v ?? "", Location = new Point(90, 10 + 28 * i), Width = 220 }).ToArray();
                var ok = new Button { Text = "Connect", DialogResult = DialogResult.OK, Location = new Point(154, 96) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 96) };
                f.Controls.AddRange(labels.Select((t, i) => (Control)new Label { Text = t, Location = new Point(10, 13 + 28 * i), AutoSize = true }).Concat(boxes).Concat(new[] { ok, cancel }).ToArray());
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                if (f.ShowDialog(MainForm) == DialogResult.OK) Connect(boxes[0].Text, boxes[1].Text, boxes[2].Text);
            }
        }
    }
}
