using System.ComponentModel;

/// <summary>The background worker the add-in's long jobs run on, reporting progress and taking a cancel.</summary>
public class SearchWorker : BackgroundWorker
{
    public SearchWorker()
    {
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
    }

    /// <summary>What the job made, read once it has completed.</summary>
    public object f;
}
