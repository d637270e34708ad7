// Stand-in: replaces the Windows taskbar progress (the ITaskbarList3 COM interface), which does not
// exist here. There is no taskbar button to show progress on, so the calls have no effect.
using System;

internal static class TaskbarProgress
{
    /// <summary>The ITaskbarList3 progress states.</summary>
    public enum ProgressState
    {
        NoProgress = 0,
        Indeterminate = 1,
        Normal = 2,
        Error = 4,
        Paused = 8,
    }

    public static void SetState(IntPtr windowHandle, ProgressState state)
    {
    }

    public static void SetValue(IntPtr windowHandle, ulong completed, ulong total)
    {
    }
}
