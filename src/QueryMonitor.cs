using System.ComponentModel;
using System.IO;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Whether executed queries are recorded: while monitoring, the recorder listens to the host's
/// Execute command. The state is kept from one session to the next, and each change is shown on
/// the status strip by a background worker running the status refresh.
/// </summary>
internal sealed class QueryMonitor
{
    private readonly AddinHost host;
    private readonly HostCommandEvents executeEvents;
    private readonly HostCommandEvents.CancelableExecuteHandler recorder;
    private readonly DoWorkEventHandler refreshStatus;
    private bool monitoring;

    public QueryMonitor(AddinHost host, HostCommandEvents.CancelableExecuteHandler recorder, DoWorkEventHandler refreshStatus)
    {
        this.host = host;
        this.recorder = recorder;
        this.refreshStatus = refreshStatus;
        executeEvents = host.CommandEvents("Query.Execute");
        if (ActionLoggerSettings.GetInstance().MonitoringEnabled)
            ToggleMonitoring();
        else
            RefreshStatus();
    }

    public bool IsMonitoring()
    {
        return monitoring;
    }

    public bool ToggleMonitoring()
    {
        monitoring = !monitoring;
        if (monitoring)
            executeEvents.BeforeExecute += recorder;
        else
            executeEvents.BeforeExecute -= recorder;
        RefreshStatus();
        return true;
    }

    private void RefreshStatus()
    {
        BackgroundWorker statusWorker = new BackgroundWorker();
        statusWorker.DoWork += refreshStatus;
        statusWorker.RunWorkerAsync();
    }

    public void SaveState()
    {
        ActionLoggerSettings.GetInstance().MonitoringEnabled = monitoring;
    }

    /// <summary>Opens the text of a saved query file in a new query window on the active connection.</summary>
    public void OpenQuery(string fileName)
    {
        host.QueryEditor.Open(host.Connection.CurrentConnectionInfo, "", File.ReadAllText(fileName));
    }
}
