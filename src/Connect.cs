using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Extensibility;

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

        var history = Register(new HistoryPackageController());
        history.m_sessionHistory = new SessionHistory();
        history.m_pendingEntryWriter = new PendingEntryWriter();
        history.m_tabContentWriter = new TabContentWriter();
        history.m_windowLastExecution = new Dictionary<IntPtr, DateTime>();
        history.m_historyWindow = new HistoryWindowController(host);
        history.m_queryMonitor = new QueryMonitor(host, history.CommandEvents_BeforeExecute, history.backgroundWorker1_DoWork);
        history.CreateActionLayerMenu();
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
            package.Save2();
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
