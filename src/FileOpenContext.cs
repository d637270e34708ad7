using System;
using System.Windows.Forms;

internal sealed partial class MainForm
{
    /// <summary>A results file to open into a window (the closure of <see cref="OpenFile"/>).</summary>
    internal class FileOpenContext
    {
        public MainForm owner;

        public string fileName;

        /// <summary>Loads <see cref="fileName"/> into <see cref="owner"/> while showing progress.</summary>
        public void RunWithProgress()
        {
            owner.ShowProgress(0, ProgressBarStyle.Marquee);
            try
            {
                owner.Session.LoadResults(fileName);
                owner.ResetResults();
                owner.ReloadRows();
                owner.LoadNextPage();
                owner.AddToRecentFiles(fileName);
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex, StringLookup.Get(778));
                owner.ShowError(ex.Message);
            }
            finally
            {
                owner.ResetProgress();
            }
        }
    }
}
