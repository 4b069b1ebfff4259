// Stand-in for the management studio's windows as automation objects (EnvDTE): the main window,
// the query windows (one tab page each, with their document, view, frame and connection) and
// the window collections. Members the add-in calls work on the Windows Forms controls; every
// other member throws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Platform.WindowManagement.DTE;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Forms = System.Windows.Forms;

namespace Studio
{
    /// <summary>The main window (Page null) or a query window: a tab page with a text box.</summary>
    public partial class StudioWindow : WindowBase, Window2
    {
        private readonly StudioHost host;
        private readonly System.Drawing.Image image;

        internal StudioWindow(StudioHost host) { this.host = host; }

        /// <summary>A tool window of that kind (a GUID in braces).</summary>
        internal StudioWindow(StudioHost host, string toolKind) { this.host = host; ToolKind = toolKind; }

        internal StudioWindow(StudioHost host, string name, UIConnectionInfo connection)
        {
            this.host = host;
            Name = name;
            Connection = connection;
            Editor = new Forms.TextBox
            {
                Multiline = true, AcceptsReturn = true, AcceptsTab = true, WordWrap = false,
                ScrollBars = Forms.ScrollBars.Both, Dock = Forms.DockStyle.Fill,
                Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10),
                ContextMenuStrip = host.ContextMenu("SQL Files Editor Context"),
            };
            Editor.ContextMenu = null; // Mono's text box has a built-in menu that would hide ContextMenuStrip
            Page = new WindowPage { Window = this };
            Page.Controls.Add(Editor);
            TextDocument = new StudioTextDocument(this);
            TextView = new StudioTextView(TextDocument);
            Document = new StudioDocument(this);
            FrameTitle = new WindowFrameTitle();
            FrameTitle.TitleChanged += (s, e) => Page.Text = FrameTitle.Title;
            View = new View { Title = FrameTitle, Content = Editor };
            Frame = new WindowFrame(View);
            UpdateCaption();
        }

        /// <summary>An image file open in design view: a tab page showing the bitmap, which Object gives.</summary>
        internal StudioWindow(StudioHost host, string name, System.Drawing.Image image)
        {
            this.host = host;
            Name = name;
            this.image = image;
            Page = new WindowPage { Window = this, Text = name };
            Page.Controls.Add(new Forms.PictureBox { Image = image, Dock = Forms.DockStyle.Fill });
            Document = new StudioDocument(this);
            FrameTitle = new WindowFrameTitle { Title = name };
            FrameTitle.TitleChanged += (s, e) => Page.Text = FrameTitle.Title;
            View = new View { Title = FrameTitle, Content = Page };
            Frame = new WindowFrame(View);
        }

        internal StudioHost Host => host;

        /// <summary>The file name of the query, e.g. "SQLQuery1.sql".</summary>
        public string Name { get; }
        public Forms.TabPage Page { get; }
        public string ToolKind { get; }
        public Forms.TextBox Editor { get; }
        public UIConnectionInfo Connection { get; set; }
        public StudioTextDocument TextDocument { get; }
        public StudioTextView TextView { get; }
        public Document Document { get; }
        public View View { get; }
        public WindowFrame Frame { get; }
        public WindowFrameTitle FrameTitle { get; }

        /// <summary>Shows "name - server.database (user)" on the tab, or the name alone when not connected.</summary>
        public void UpdateCaption() => FrameTitle.Title = string.IsNullOrEmpty(Connection?.ServerName) ? Name
            : $"{Name} - {Connection.ServerName}.{UIConnectionInfoUtil.GetDatabaseName(Connection)} ({Connection.UserName})";

        public string Caption
        {
            get => Page == null ? host.MainForm.Text : Page.Text;
            set { if (Page == null) host.MainForm.Text = value; else FrameTitle.Title = value; }
        }
        public string Kind => Page == null ? "Tool" : "Document";
        public vsWindowType Type => ToolKind != null ? vsWindowType.vsWindowTypeToolWindow : Page == null ? vsWindowType.vsWindowTypeMainWindow : vsWindowType.vsWindowTypeDocument;
        public string ObjectKind => ToolKind ?? (Page == null ? Constants.vsWindowKindMainWindow : Constants.vsDocumentKindText);
        public IntPtr HWnd => Page == null ? host.MainForm.Handle : Page.Handle;
        public void Activate() { if (Page == null) host.MainForm.Activate(); else host.Activate(this); }
        public bool Visible
        {
            get => Page == null ? host.MainForm.Visible : host.Tabs.TabPages.Contains(Page);
            set { if (Page == null) host.MainForm.Visible = value; else if (value) Activate(); }
        }
        public void SetFocus() => throw new NotImplementedException();
        public void SetKind(vsWindowType eKind) => throw new NotImplementedException();
        public void Detach() => throw new NotImplementedException();
        public void Attach(IntPtr lWindowHandle) => throw new NotImplementedException();
        public void Close(vsSaveChanges SaveChanges) => throw new NotImplementedException();
        public void SetSelectionContainer(ref object[] Objects) => throw new NotImplementedException();
        public void SetTabPicture(object Picture) => throw new NotImplementedException();
        public Windows Collection => throw new NotImplementedException();
        public int Left { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Top { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public vsWindowState WindowState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public LinkedWindows LinkedWindows => throw new NotImplementedException();
        public Window LinkedWindowFrame => throw new NotImplementedException();
        /// <summary>The bitmap of an image window or the plan control of a plan window; null for a query window.</summary>
        public object Object => (object)image ?? Page?.Controls.OfType<ShowPlanControl>().FirstOrDefault();
        public object get_DocumentData(string bstrWhichData) => throw new NotImplementedException();
        public ProjectItem ProjectItem => throw new NotImplementedException();
        public Project Project => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public object Selection => throw new NotImplementedException();
        public bool Linkable { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool IsFloating { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool AutoHides { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ContextAttributes ContextAttributes => throw new NotImplementedException();
        public object CommandBars => host.Bars;
    }

    /// <summary>The tab page of a window; its Tag is left to the add-in.</summary>
    internal class WindowPage : Forms.TabPage
    {
        public StudioWindow Window;
    }

    public class StudioWindows : Windows2
    {
        private readonly List<StudioWindow> windows;
        private readonly StudioHost host;

        internal StudioWindows(IEnumerable<StudioWindow> windows, StudioHost host = null) { this.windows = windows.ToList(); this.host = host; }

        public int Count => windows.Count;
        public IEnumerator GetEnumerator() => windows.GetEnumerator();
        /// <summary>By 1-based position or by caption.</summary>
        public Window Item(object index) => index is string s ? windows.FirstOrDefault(w => w.Caption == s) ?? throw new ArgumentException(s) : windows[Convert.ToInt32(index) - 1];
        public Window CreateToolWindow(AddIn AddInInst, string ProgID, string Caption, string GuidPosition, ref object DocObj) => throw new NotImplementedException();
        public Window CreateLinkedWindowFrame(Window Window1, Window Window2, vsLinkedWindowType Link) => throw new NotImplementedException();
        public Window CreateToolWindow2(AddIn Addin, string Assembly, string Class, string Caption, string GuidPosition, ref object ControlObject) => ((StudioHost)Microsoft.SqlServer.Management.UI.VSIntegration.StudioServices.Current).CreateToolWindow(Assembly, Class, Caption, ref ControlObject);
        public DTE DTE => throw new NotImplementedException();
        public DTE Parent => throw new NotImplementedException();
    }

    public class StudioDocument : Document
    {
        private readonly StudioWindow window;

        internal StudioDocument(StudioWindow window) { this.window = window; }

        public Window ActiveWindow => window;
        public Windows Windows => new StudioWindows(new[] { window });
        public object Object(string ModelKind = "") => ModelKind == "TextDocument" ? window.TextDocument : null;
        public string Name => window.Name;
        public string FullName => System.IO.Path.Combine(System.IO.Path.GetTempPath(), window.Name);
        public void Activate() => throw new NotImplementedException();
        public void Close(vsSaveChanges Save) => throw new NotImplementedException();
        public Window NewWindow() => throw new NotImplementedException();
        public bool Redo() => throw new NotImplementedException();
        public bool Undo() => throw new NotImplementedException();
        public vsSaveStatus Save(string FileName) => throw new NotImplementedException();
        public void PrintOut() => throw new NotImplementedException();
        public void ClearBookmarks() => throw new NotImplementedException();
        public bool MarkText(string Pattern, int Flags) => throw new NotImplementedException();
        public bool ReplaceText(string FindText, string ReplaceText, int Flags) => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public string Kind => throw new NotImplementedException();
        public Documents Collection => throw new NotImplementedException();
        public string Path => throw new NotImplementedException();
        public bool ReadOnly { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ProjectItem ProjectItem => throw new NotImplementedException();
        public object Selection => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public int IndentSize => throw new NotImplementedException();
        public string Language { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int TabSize => throw new NotImplementedException();
        public string Type => throw new NotImplementedException();
    }
}
