using System.ComponentModel;

/// <summary>The background worker the add-in's long jobs run on, reporting progress and taking a cancel.</summary>
public class SearchWorker : BackgroundWorker
{
    public SearchWorker()
    {
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
    }

    /// <summary>What the job hands from one step to the next: its input, then its result.</summary>
    public object Payload { get; set; }

    /// <summary>The text the job built, to be delivered.</summary>
    public object Query { get; set; }

    public string ProgressText { get; set; }
    public int ExportedRowCount { get; set; }
    /// <summary>What the job works on; the job may put its result here when it is done.</summary>
    public object State { get; set; }

    /// <summary>The step the job is at, for the progress display.</summary>
    public string Message { get; set; }

    public string Status { get; set; }

    public int Progress { get; set; }
}
