using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// What the add-in knows of its host: the DTE object and the add-in instance the host handed to
/// the start, the menus and the command builder over them, the key-binding prefix, the editor
/// state and the registered feature packages. The static facades read Current.
/// </summary>
public class AddinHost
{
    public AddinHost(DTE2 dte, AddIn addInInstance)
    {
        Dte = dte;
        AddInInstance = addInInstance;
        Menus = new HostMenus(this);
        Shortcuts = new HostShortcuts();
        EditorState = new EditorState();
        Connection = new ConnectionService();
        Workbench = new Workbench();
        QueryEditor = new QueryEditorService();
        ActiveDocumentSource = new ActiveDocumentSource(this);
        TextViewEvents = new TextViewEvents();
        GridFinder = new GridFinder(this);
        ObjectExplorer = new ObjectExplorerService();
        WindowTracker = new WindowTracker();
        RegisteredFeatures = new List<PackageBase>();
        Commands = new Dictionary<string, CommandControl>();
        Current = this;
    }

    public static AddinHost Current { get; private set; }

    public DTE2 Dte { get; }
    public AddIn AddInInstance { get; }
    public HostMenus Menus { get; }
    public HostShortcuts Shortcuts { get; }
    public EditorState EditorState { get; }
    public ConnectionService Connection { get; }
    public Workbench Workbench { get; }
    public QueryEditorService QueryEditor { get; }
    public ActiveDocumentSource ActiveDocumentSource { get; }
    public TextViewEvents TextViewEvents { get; }
    public GridFinder GridFinder { get; }
    public ObjectExplorerService ObjectExplorer { get; }
    public WindowTracker WindowTracker { get; }
    public List<PackageBase> RegisteredFeatures { get; }

    /// <summary>The add-in's commands by their full name, as the host names them when it runs one.</summary>
    public Dictionary<string, CommandControl> Commands { get; }

    /// <summary>The events around the host command of that name ("Query.Execute"); null names every command.</summary>
    public HostCommandEvents CommandEvents(string commandName)
    {
        if (commandName == null)
            return new HostCommandEvents(Dte.Events.CommandEvents["{00000000-0000-0000-0000-000000000000}", 0]);

        Command command = Dte.Commands.Item(commandName, -1);
        return new HostCommandEvents(Dte.Events.CommandEvents[command.Guid, command.ID]);
    }

    /// <summary>Runs the add-in command of that full name; false when there is none or it did not run.</summary>
    public bool Execute(string commandName)
    {
        CommandControl command;
        return Commands.TryGetValue(commandName, out command) && command.Run();
    }
}

/// <summary>The host's menus and bars, and the builder that adds the add-in's commands to them.</summary>
public class HostMenus
{
    private readonly AddinHost host;

    public HostMenus(AddinHost host)
    {
        this.host = host;
        Builder = new CommandBuilder(host);
    }

    public CommandBuilder Builder { get; }

    private CommandBars Bars
    {
        get { return (CommandBars)host.Dte.CommandBars; }
    }

    public CommandBar MenuBar
    {
        get { return Bars["MenuBar"]; }
    }

    public CommandBar ToolsMenu
    {
        get { return Builder.GetPopup(MenuBar, "Tools").CommandBar; }
    }

    /// <summary>The query editor's context menu.</summary>
    public CommandBar BaseMenu
    {
        get { return Bars["SQL Files Editor Context"]; }
    }

    public CommandBar Toolbar
    {
        get { return Bars["Standard"]; }
    }

    /// <summary>The script context menu.</summary>
    public CommandBar Script
    {
        get { return Bars["Script Context"]; }
    }

    public CommandBar ResultsGridMenu
    {
        get { return Bars["Results Grid Context"]; }
    }

    public CommandBar TabCommandsMenu
    {
        get { return Bars["Tab Commands"]; }
    }

    /// <summary>The context menu of a group in the Registered Servers window.</summary>
    public CommandBar ServerGroupMenu
    {
        get { return Bars["Server Group Context"]; }
    }
}

/// <summary>The text put in front of a key setting to make a key binding.</summary>
public class HostShortcuts
{
    public string Prefix
    {
        get { return "Global::"; }
    }
}

/// <summary>
/// Whether the add-in's editor handlers listen to the editor: switched off around a programmatic
/// text insert and set after a settings dialog from whether an editor feature is on.
/// </summary>
public class EditorState
{
    public bool Listening { get; private set; } = true;
    public bool Suspended { get; private set; }

    public void Update(bool listening, bool suspended)
    {
        Listening = listening;
        Suspended = suspended;
    }
}

/// <summary>The connection of the active query window.</summary>
public class ConnectionService
{
    public UIConnectionInfo CurrentConnectionInfo
    {
        get { return StudioServices.Current.CurrentConnection; }
    }

    /// <summary>The group selected in the Registered Servers window, with the connections of its servers; null when none is.</summary>
    public UIConnectionGroupInfo SelectedServerGroup
    {
        get { return StudioServices.Current.SelectedServerGroup; }
    }

    /// <summary>Makes the database the current one of the active query window's connection.</summary>
    public void SelectDatabase(string database)
    {
        StudioServices.Current.SelectDatabase(database);
    }

    /// <summary>The server group of the active query window; null when it is on one server.</summary>
    public UIConnectionGroupInfo CurrentGroupInfo
    {
        get { return StudioServices.Current.CurrentGroupInfo; }
    }
}

public class Workbench
{
    public System.Windows.Forms.StatusStrip StatusStrip
    {
        get { return StudioServices.Current.StatusStrip; }
    }
}

/// <summary>The host's Object Explorer.</summary>
public class QueryEditorService
{


    public void Open(UIConnectionInfo connection, string caption, string text)
    {
        StudioServices.Current.OpenQueryEditor(connection, caption, text);
    }

    /// <summary>The control of the active query window, which holds its editor; null when none is open.</summary>
    public System.Windows.Forms.Control EditorControl
    {
        get { return StudioServices.Current.GetEditorControl(AddinHost.Current.Dte.ActiveDocument); }
    }

    /// <summary>The window frame (a WindowFrame) of a document window.</summary>
    public object FindCurrentWindowFrame(Window window)
    {
        return StudioServices.Current.FindWindowFrame(window);
    }

    public UIConnectionInfo GetUiConnectionInfo(object frame)
    {
        return StudioServices.Current.GetFrameConnection(frame);
    }

    /// <summary>The frame of the active query editor.</summary>
    public object VsSqlFrame
    {
        get { return FindCurrentWindowFrame(AddinHost.Current.Dte.ActiveWindow); }
    }
}

public class ObjectExplorerService
{
    public System.Windows.Forms.TreeView TreeView
    {
        get { return StudioServices.Current.ObjectExplorerTree; }
    }
}

/// <summary>The document windows of the host's controls.</summary>
public class WindowTracker
{
    /// <summary>The document of the window that holds the control; for the main window, the active document.</summary>
    public Document FindDocument(System.Windows.Forms.Control control)
    {
        return StudioServices.Current.GetDocument(control);
    }
}

/// <summary>The windows of the documents open in the editor.</summary>
public class ActiveDocumentSource
{
    private readonly AddinHost host;

    public ActiveDocumentSource(AddinHost host)
    {
        this.host = host;
    }

    /// <summary>The window of the active document, even while a tool window has the focus; null when none is open.</summary>
    public Window GetActiveWindow()
    {
        Document document = host.Dte.ActiveDocument;
        return document == null ? null : document.ActiveWindow;
    }

    /// <summary>The text view of the active document; null when none is open.</summary>
    public IVsTextView ActiveTextView
    {
        get { return StudioServices.Current.ActiveTextView; }
    }

    /// <summary>The document shown in the text view.</summary>
    public Document GetDocument(IVsTextView textView)
    {
        return StudioServices.Current.GetDocument(textView);
    }

    /// <summary>The control of the document's query window; null when it has none.</summary>
    public System.Windows.Forms.Control GetEditorControl(Document document)
    {
        return StudioServices.Current.GetEditorControl(document);
    }

    /// <summary>The connection of the document's query window; null when it has none.</summary>
    public UIConnectionInfo GetConnection(Document document)
    {
        return StudioServices.Current.GetConnection(document);
    }
}

/// <summary>
/// The host's events before and after one command runs, with the argument shapes the add-in's
/// handlers take.
/// </summary>
public class HostCommandEvents
{
    public delegate void ExecuteHandler(string guid, int id, ref object customIn, ref object customOut);
    public delegate void CancelableExecuteHandler(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault);

    // Held so that the host goes on raising the events for as long as the add-in listens.
    private readonly CommandEvents events;

    public HostCommandEvents(CommandEvents events)
    {
        this.events = events;
        events.BeforeExecute += OnBeforeExecute;
        events.AfterExecute += OnAfterExecute;
    }

    public event CancelableExecuteHandler BeforeExecute;
    public event ExecuteHandler AfterExecute;

    private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
    {
        BeforeExecute?.Invoke(guid, id, ref customIn, ref customOut, ref cancelDefault);
    }

    private void OnAfterExecute(string guid, int id, object customIn, object customOut)
    {
        AfterExecute?.Invoke(guid, id, ref customIn, ref customOut);
    }
}
