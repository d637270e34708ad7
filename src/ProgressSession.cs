using System.Collections.Generic;

/// <summary>
/// The progress shown for a running file operation (MainForm's ActiveTask): the job it follows.
/// When the window comes back from being minimised, a new one is made for the same job.
/// </summary>
internal class ProgressSession
{
    public ProgressSession(TransferJob job)
    {
        Job = job;
    }

    public TransferJob Job { get; }

    public bool IsClosed { get; private set; }

    /// <summary>Closes this one and returns a new one for the same job.</summary>
    public ProgressSession Recreate()
    {
        IsClosed = true;
        return new ProgressSession(Job);
    }

    /// <summary>Starts timing the job (its time is not reset when it already runs).</summary>
    public void Start()
    {
        Job.Watch.Start();
    }

    /// <summary>What a file operation reports when it ends (MainForm.ShowOperationResult).</summary>
    internal class OperationResult
    {
        /// <summary>The entries the operation changed.</summary>
        public List<FileEntry> Entries { get; } = new List<FileEntry>();

        /// <summary>Entries whose target was in the way, with the file found there.</summary>
        public List<KeyValuePair<FileEntry, FileEntry>> Conflicts { get; } = new List<KeyValuePair<FileEntry, FileEntry>>();
    }
}
