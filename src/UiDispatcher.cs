internal static class UiDispatcher
{
    /// <summary>True when the caller may touch the main window directly (it runs on its thread,
    /// or there is no main window).</summary>
    public static bool CheckAccess()
    {
        MainForm form = MainForm.Instance;
        return form == null || !form.InvokeRequired;
    }
}
