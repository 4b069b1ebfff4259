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

    /// <summary>Raised when the host opens a query editor view.</summary>
    public event System.Func<IVsTextView, bool> TextViewCreated
    {
        add { StudioServices.Current.TextViewCreated += value; }
        remove { StudioServices.Current.TextViewCreated -= value; }
    }

    /// <summary>Raised when the host closes a query editor view.</summary>
    public event System.Func<IVsTextView, bool> TextViewClosed
    {
        add { StudioServices.Current.TextViewClosed += value; }
        remove { StudioServices.Current.TextViewClosed -= value; }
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

public class QueryEditorService
{
    /// <summary>The control of the active query window; null when none is open.</summary>
    public System.Windows.Forms.Control EditorControl
    {
        get { return StudioServices.Current.EditorControl; }
    }


    public void Open(UIConnectionInfo connection, string caption, string text)
    {
        StudioServices.Current.OpenQueryEditor(connection, caption, text);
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
    public Window n()
    {
        Document document = host.Dte.ActiveDocument;
        return document == null ? null : document.ActiveWindow;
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
