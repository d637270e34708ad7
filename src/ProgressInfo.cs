using System.Diagnostics;

/// <summary>The time and count of a progress display (MainForm.ShowProgress).</summary>
internal class ProgressInfo
{
    public Stopwatch Watch { get; } = new Stopwatch();

    public long Counter { get; set; }
}
