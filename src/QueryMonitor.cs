using System.ComponentModel;
using System.IO;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Whether executed queries are recorded: while monitoring, the recorder listens to the host's
/// Execute command. The state is kept from one session to the next, and each change is shown on
/// the status strip through the status worker.
/// </summary>
internal sealed class QueryMonitor
{
    private readonly AddinHost host;
    private readonly HostCommandEvents executeEvents;
    private readonly HostCommandEvents.CancelableExecuteHandler recorder;
    private readonly BackgroundWorker statusWorker;
    private bool monitoring;

    public QueryMonitor(AddinHost host, HostCommandEvents.CancelableExecuteHandler recorder, BackgroundWorker statusWorker)
    {
        this.host = host;
        this.recorder = recorder;
        this.statusWorker = statusWorker;
        executeEvents = host.CommandEvents("Query.Execute");
        if (ActionLoggerSettings.GetInstance().MonitoringEnabled)
            ToggleMonitoring();
        else
            statusWorker.RunWorkerAsync();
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
        if (!statusWorker.IsBusy)
            statusWorker.RunWorkerAsync();
        return true;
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
