using System.Windows.Forms;

/// <summary>The window a ScanSession reports to (MainForm): progress, log lines and the start of a new scan.</summary>
internal interface ISessionAware
{
    /// <summary>Shows the progress in thousandths; called on the UI thread.</summary>
    void ShowProgress(int permille, ProgressBarStyle style);

    /// <summary>Hides the progress; called on the UI thread.</summary>
    void ResetProgress();

    /// <summary>Adds a line to the log; may be called from any thread.</summary>
    void AddLogLine(string line);

    /// <summary>Clears the log and the old results before a new scan starts.</summary>
    void PrepareNewScan();
}
