using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using SSMSToolsPackFeatures.General;

/// <summary>
/// The add-in's start: the host creates it when it loads the add-in, hands it the DTE object and
/// the add-in instance, and runs the add-in's commands through it.
/// </summary>
public class Connect : IDTExtensibility2, IDTCommandTarget
{
    private AddinHost host;

    public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
    {
        host = new AddinHost((DTE2)application, (AddIn)addInInst);

        Register(new ImageExportCommands()).CreateMenus();
        Register(new RegionsSettingsPage()).AddCommands();
        Register(new CacheSettingsPresenter()).AddCommands();

        // General: settings, About and the update check on the script context menu; the update check
        // also runs in the background at start-up when the settings ask for it, once the studio has
        // shown its main window and is idle, so that its notice cannot come up while the studio is
        // still building its windows.
        var general = Register(new PageCache());
        general.AddCommandBarControls();
        if (GeneralSettings.GetInstance().CheckForUpdatesAtStartup)
        {
            BackgroundWorker updateCheck = new BackgroundWorker();
            updateCheck.DoWork += general.OnUpdateCheckDoWork;
            EventHandler startUpdateCheck = null;
            startUpdateCheck = (sender, e) =>
            {
                System.Windows.Forms.Application.Idle -= startUpdateCheck;
                updateCheck.RunWorkerAsync();
            };
            System.Windows.Forms.Application.Idle += startUpdateCheck;
        }

        // Licensing: the licence menu; the licence data of the key file, which the licence machinery
        // checks (refused, the add-in runs unlicensed); then the expiry notice when one is due.
        var licensing = Register(new LicensePackage());
        licensing.AddMenuCommand();
        try
        {
            licensing.LoadKeyFile();
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
        licensing.CheckTrialExpiry();

        // Replacement texts, shared by the template, snippets, custom scripts and the CRUD generator.
        var replacementTexts = Register(new ReplacementTextsProvider());
        replacementTexts.InitializePlaceholders();
        replacementTexts.LoadReplacements();
        replacementTexts.AddMenuCommand();
        var newQueryTemplate = Register(new NewQueryTemplateHandler());
        newQueryTemplate.replacementTexts = replacementTexts;
        newQueryTemplate.AddMenuCommand();
        host.CommandEvents("File.NewQuery").AfterExecute += newQueryTemplate.HandleNewQueryCommand;

        // Custom scripts: the settings command, the tokens and one command per saved script.
        var customScripts = Register(new ScriptSettingsPage());
        customScripts.replacementTexts = replacementTexts;
        customScripts.AddMenuCommand();
        customScripts.FillTokens();
        customScripts.RefreshFeatureConfig();

        // SQL snippets: the store (migrated from the old lists), the commands, and the shortcuts
        // expanded in every query window.
        var snippets = Register(new SnippetManager());
        snippets.replacementTexts = replacementTexts;
        snippets.SaveSnippetsToSettings();
        snippets.LoadSnippets();
        snippets.AddCommands();
        host.TextViewEvents.ViewCreated += snippets.HandleTextView;
        host.TextViewEvents.KeyTyped += snippets.ExpandShortcut;

        // Editor+: its commands, the tab title and the harmful-statement check around Execute, and the
        // database after a reconnect.
        HostCommandEvents execute = host.CommandEvents("Query.Execute");
        var edPlus = Register(new PostSharpAspectHost());
        edPlus._findInOe = new FindInOeCommands { Host = host };
        edPlus._tabRename = new TabManager();
        edPlus._objectDefinition = new ObjectDefinitionCommand();
        edPlus._statementRunner = new RunAtCursorCommands();
        edPlus._harmfulStatementCheck = new HarmfulStatementCheck();
        edPlus._starExpand = new StarExpandCommand();
        try
        {
            edPlus.AddMenu();
            execute.BeforeExecute += edPlus.BeforeExecute;
            execute.AfterExecute += edPlus.AfterExecute;
            HostCommandEvents reconnect = host.CommandEvents("Query.Reconnect");
            reconnect.BeforeExecute += edPlus.ConnectionLost;
            reconnect.AfterExecute += edPlus.ConnectionRestored;
            // Expand SELECT *: open pop-ups close on the key first, then the key may expand a star.
            host.TextViewEvents.ViewCreated += edPlus.IVsTextViewEvents_OnChangeScrollInfo;
            host.TextViewEvents.EditorCommandTyped += edPlus._starExpand.CloseCountdownForms;
            host.TextViewEvents.EditorCommandTyped += edPlus._starExpand.ExpandStarAtCaret;
        }
        catch (SettingsPropertyNotFoundException e)
        {
            // The Editor+ settings read their values under hidden keys, which this build cannot
            // answer: the package keeps the commands added so far and does not listen.
            Trace.WriteLine(e);
        }

        var insertStatements = Register(new InsertStatementsPackage());
        insertStatements.InitMenu();
        var tableExportWorker = Register(new TableExportWorker());
        tableExportWorker.AddGroupCommand();

        var searchTabPage = Register(new SearchTabPage());
        searchTabPage.objectsRepository = tableExportWorker;
        searchTabPage.AddSearchToolbarButton();

        // CRUD generator: its template sets dialog and the generation for the selected table.
        var crudGenerator = Register(new CrudGeneratorExtension());
        crudGenerator.replacementTextsProvider = replacementTexts;
        crudGenerator.AddMenuCommand();

        var epa = Register(new EpaPackage());
        epa.AddCommand();
        host.Dte.Events.WindowEvents[null].WindowCreated += epa.OnWindowCreated;

        var colouring = Register(new WindowColoringController());
        colouring.objectTreeHost = new ObjectTreeHost(colouring);
        colouring.AddSettingsCommand();
        host.CommandEvents(null).AfterExecute += colouring.OnCommandExecuted;
        execute.BeforeExecute += (string guid, int id, ref object customIn, ref object customOut, ref bool cancel) => colouring.OnQueryExecutionStarted();
        execute.AfterExecute += (string guid, int id, ref object customIn, ref object customOut) => colouring.OnQueryExecutionCompleted(host.ActiveDocumentSource.ActiveTextView);
        host.Dte.Events.WindowEvents[null].WindowActivated += colouring.objectTreeHost.OnWindowActivated;
        BackgroundWorker colouringLoader = new BackgroundWorker();
        colouringLoader.DoWork += colouring.OnLoadSettingsDoWork;
        colouringLoader.RunWorkerAsync();

        var formatter = Register(new SqlFormatter());
        formatter.AddSettingsCommand();
        formatter.AddFormatCommand();

        var gridDataOperations = Register(new GridDataOperationsPackage());
        gridDataOperations.RegisterButtons();
        host.CommandEvents("Query.Execute").AfterExecute += gridDataOperations.ConnectGrids;

        var excelExport = Register(new ExcelExportPackage());
        excelExport.RegisterCommands();
        // Run a script on multiple targets: the main toolbar button.
        Register(new RunScriptSettings()).CreateToolbarButton();

        // Object Explorer custom folders: the add-folder command and the stored folder groups; the
        // folders are laid over the items of an expanded node, and a double-clicked folder node
        // opens the folder editor.
        var customFolders = Register(new CustomFoldersPanel());
        customFolders.AddCustomFolderCommand();
        customFolders.ReloadFolders();
        host.ObjectExplorer.TreeView.AfterExpand += customFolders.OnTreeViewNodeEvent;
        host.ObjectExplorer.TreeView.NodeMouseDoubleClick += (sender, e) =>
        {
            if (e.Node is IFolderNode)
                customFolders.EditSelectedFolder(e.Node.Text);
        };
        var history = Register(new HistoryPackageController());
        history.m_sessionHistory = new SessionHistory();
        history.m_pendingEntryWriter = new PendingEntryWriter();
        history.m_tabContentWriter = new TabContentWriter();
        history.m_windowLastExecution = new Dictionary<IntPtr, DateTime>();
        history.m_historyWindow = new HistoryWindowController(host);
        history.m_queryMonitor = new QueryMonitor(host, history.CommandEvents_BeforeExecute, history.backgroundWorker1_DoWork);
        history.CreateHistoryMenu();
        history.CreateToolbarButton();
    }

    /// <summary>Hands the package the host and registers it as a feature.</summary>
    private T Register<T>(T package) where T : PackageBase
    {
        package.Host = host;
        host.RegisteredFeatures.Add(package);
        return package;
    }

    public void OnDisconnection(ext_DisconnectMode removeMode, ref Array custom)
    {
        foreach (PackageBase package in host.RegisteredFeatures)
            package.SaveOnClose();
    }

    public void OnAddInsUpdate(ref Array custom)
    {
    }

    public void OnStartupComplete(ref Array custom)
    {
    }

    public void OnBeginShutdown(ref Array custom)
    {
    }

    public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
    {
        if (host.Commands.ContainsKey(CmdName))
            StatusOption = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
    }

    public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
    {
        Handled = host.Execute(CmdName);
    }
}
