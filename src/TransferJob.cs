using System.Diagnostics;

/// <summary>
/// A running search or file operation as the status bar sees it: its time, how much of it is done
/// and whether it finished.
/// </summary>
internal class TransferJob
{
    public Stopwatch Watch { get; } = new Stopwatch();

    public ProgressCount Progress { get; } = new ProgressCount();

    /// <summary>The amount of work in all.</summary>
    public long Total { get; set; }

    /// <summary>Time on <see cref="Watch"/>, in milliseconds, at which the counted work began.</summary>
    public long StartTime { get; set; }

    public bool IsFinished { get; set; }

    /// <summary>How much of the work is done.</summary>
    internal sealed class ProgressCount
    {
        public long Done { get; set; }
    }
}
