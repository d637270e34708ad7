using System.Windows.Forms;

internal static class ViewState
{
    /// <summary>True when the session's results are on screen: the main window that hosts the
    /// session is visible and not minimized.</summary>
    public static bool IsShown(ScanSession session)
    {
        MainForm form = MainForm.Instance;
        return session != null && form != null && form.Visible && form.WindowState != FormWindowState.Minimized;
    }
}
