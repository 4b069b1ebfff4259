using System.ComponentModel;

/// <summary>The background worker the add-in's long jobs run on, reporting progress and taking a cancel.</summary>
public class SearchWorker : BackgroundWorker
{
    public SearchWorker()
    {
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
    }

    /// <summary>What the job works on; the job may put its result here when it is done.</summary>
    public object State { get; set; }

    /// <summary>The step the job is at, for the progress display.</summary>
    public string Message { get; set; }

    public string Status { get; set; }
}
