// Stand-in for the management studio's automation objects (EnvDTE): the DTE root object, its
// events, undo context and the add-in object handed to OnConnection. Members the add-in calls
// work on the studio's Windows Forms controls; every other member throws.
using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;

namespace Studio
{
    public class StudioDte : DTE2, DTE
    {
        private readonly StudioHost host;
        private readonly StudioUndoContext undo = new StudioUndoContext();

        internal StudioDte(StudioHost host) { this.host = host; }

        public Window ActiveWindow => (Window)host.ActiveQueryWindow ?? host.MainWindowObject;
        public Document ActiveDocument => host.ActiveQueryWindow?.Document;
        public Windows Windows => new StudioWindows(host.QueryWindows, host);
        public Window MainWindow => host.MainWindowObject;
        public Commands Commands => host.CommandList;
        public object CommandBars => host.Bars;
        public Events Events => host.EventsObject;
        public UndoContext UndoContext => undo;
        public void Quit() => throw new NotImplementedException();
        public object GetObject(string Name) => throw new NotImplementedException();
        public Window OpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        public void ExecuteCommand(string CommandName, string CommandArgs) => host.RunCommand(CommandName);
        public wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) => throw new NotImplementedException();
        public string SatelliteDllPath(string Path, string Name) => throw new NotImplementedException();
        public uint GetThemeColor(vsThemeColors Element) => throw new NotImplementedException();
        public string Name => throw new NotImplementedException();
        public string FileName => throw new NotImplementedException();
        public string Version => throw new NotImplementedException();
        public AddIns AddIns => throw new NotImplementedException();
        public vsDisplay DisplayMode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public Solution Solution => throw new NotImplementedException();
        public Properties get_Properties(string Category, string Page) => throw new NotImplementedException();
        public SelectedItems SelectedItems => throw new NotImplementedException();
        public string CommandLineArguments => throw new NotImplementedException();
        public bool get_IsOpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public int LocaleID => throw new NotImplementedException();
        public WindowConfigurations WindowConfigurations => throw new NotImplementedException();
        public Documents Documents => throw new NotImplementedException();
        public Globals Globals => throw new NotImplementedException();
        public StatusBar StatusBar => throw new NotImplementedException();
        public string FullName => throw new NotImplementedException();
        public bool UserControl { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ObjectExtenders ObjectExtenders => throw new NotImplementedException();
        public Find Find => throw new NotImplementedException();
        public vsIDEMode Mode => throw new NotImplementedException();
        public ItemOperations ItemOperations => throw new NotImplementedException();
        public Macros Macros => throw new NotImplementedException();
        public object ActiveSolutionProjects => throw new NotImplementedException();
        public DTE MacrosIDE => throw new NotImplementedException();
        public string RegistryRoot => throw new NotImplementedException();
        public DTE Application => throw new NotImplementedException();
        public ContextAttributes ContextAttributes => throw new NotImplementedException();
        public SourceControl SourceControl => throw new NotImplementedException();
        public bool SuppressUI { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public Debugger Debugger => throw new NotImplementedException();
        public string Edition => throw new NotImplementedException();
        public ToolWindows ToolWindows => throw new NotImplementedException();
    }

    public class StudioEvents : Events
    {
        private readonly Dictionary<string, StudioCommandEvents> commandEvents = new Dictionary<string, StudioCommandEvents>();
        private readonly StudioWindowEvents windowEvents = new StudioWindowEvents();

        /// <summary>One object per (guid, id); a null or empty guid gets the events of every command.</summary>
        public CommandEvents get_CommandEvents(string Guid, int ID)
        {
            var key = (Guid ?? "").ToUpperInvariant() + "|" + ID;
            if (!commandEvents.TryGetValue(key, out var e)) commandEvents[key] = e = new StudioCommandEvents(Guid, ID);
            return e;
        }

        public WindowEvents get_WindowEvents(Window WindowFilter) => windowEvents;

        internal void RaiseBeforeExecute(string guid, int id, ref bool cancel)
        {
            foreach (var e in new List<StudioCommandEvents>(commandEvents.Values)) if (e.Matches(guid, id)) e.RaiseBefore(guid, id, ref cancel);
        }

        internal void RaiseAfterExecute(string guid, int id)
        {
            foreach (var e in new List<StudioCommandEvents>(commandEvents.Values)) if (e.Matches(guid, id)) e.RaiseAfter(guid, id);
        }

        internal void RaiseWindowActivated(Window gotFocus, Window lostFocus) => windowEvents.Raise(gotFocus, lostFocus);
        internal void RaiseWindowCreated(Window window) => windowEvents.RaiseCreated(window);
        public object GetObject(string Name) => throw new NotImplementedException();
        public CommandBarEvents get_CommandBarEvents(object CommandBarControl) => throw new NotImplementedException();
        public SelectionEvents SelectionEvents => throw new NotImplementedException();
        public SolutionEvents SolutionEvents => throw new NotImplementedException();
        public BuildEvents BuildEvents => throw new NotImplementedException();
        public OutputWindowEvents get_OutputWindowEvents(string Pane) => throw new NotImplementedException();
        public FindEvents FindEvents => throw new NotImplementedException();
        public TaskListEvents get_TaskListEvents(string Filter) => throw new NotImplementedException();
        public DTEEvents DTEEvents => throw new NotImplementedException();
        public DocumentEvents get_DocumentEvents(Document Document) => throw new NotImplementedException();
        public ProjectItemsEvents SolutionItemsEvents => throw new NotImplementedException();
        public ProjectItemsEvents MiscFilesEvents => throw new NotImplementedException();
        public DebuggerEvents DebuggerEvents => throw new NotImplementedException();
        public TextEditorEvents get_TextEditorEvents(TextDocument TextDocumentFilter) => throw new NotImplementedException();
    }

    public class StudioCommandEvents : CommandEvents
    {
        private readonly string guid;
        private readonly int id;

        internal StudioCommandEvents(string guid, int id) { this.guid = guid; this.id = id; }

        internal bool Matches(string g, int i) =>
            string.IsNullOrEmpty(guid) || new Guid(guid) == Guid.Empty || (new Guid(guid) == new Guid(g) && id == i);

        internal void RaiseBefore(string g, int i, ref bool cancel) => BeforeExecute?.Invoke(g, i, null, null, ref cancel);

        internal void RaiseAfter(string g, int i) => AfterExecute?.Invoke(g, i, null, null);

        public event _dispCommandEvents_BeforeExecuteEventHandler BeforeExecute;
        public event _dispCommandEvents_AfterExecuteEventHandler AfterExecute;
    }

    public class StudioWindowEvents : WindowEvents
    {
        internal void Raise(Window gotFocus, Window lostFocus) => WindowActivated?.Invoke(gotFocus, lostFocus);
        internal void RaiseCreated(Window window) => WindowCreated?.Invoke(window);

        public event _dispWindowEvents_WindowActivatedEventHandler WindowActivated;
        public event _dispWindowEvents_WindowClosingEventHandler WindowClosing { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event _dispWindowEvents_WindowMovedEventHandler WindowMoved { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public event _dispWindowEvents_WindowCreatedEventHandler WindowCreated;
    }

    /// <summary>Groups edits by name; the studio keeps no undo stack.</summary>
    public class StudioUndoContext : UndoContext
    {
        public bool IsOpen { get; private set; }
        public void Open(string Name, bool Strict = false) => IsOpen = true;
        public void Close() => IsOpen = false;
        public void SetAborted() => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public DTE Parent => throw new NotImplementedException();
        public bool IsStrict => throw new NotImplementedException();
        public bool IsAborted => throw new NotImplementedException();
    }

    public class StudioAddIn : AddIn
    {
        internal StudioAddIn(string progId) { ProgID = progId; }

        public string ProgID { get; }
        public void Remove() => throw new NotImplementedException();
        public string Description { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public AddIns Collection => throw new NotImplementedException();
        public string Guid => throw new NotImplementedException();
        public bool Connected { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public object Object { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public DTE DTE => throw new NotImplementedException();
        public string Name => throw new NotImplementedException();
        public string SatelliteDllPath => throw new NotImplementedException();
    }
}
