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

    /// <summary>Shows the groups the search found so far (LoadNextPage); at its end also ends the progress display. Called on the UI thread.</summary>
    void ShowSearchResults(bool finished);

    /// <summary>Shows what a file operation did (MainForm.ShowOperationResult: rows, conflicts); called on the UI thread.</summary>
    void ShowOperationResult(ProgressSession.OperationResult result);
}
