using System;
using System.Diagnostics;

internal static class StartupTrace
{
    /// <summary>Ends the start-up: writes the time since the process started to the trace.</summary>
    public static void Stop()
    {
        using (Process process = Process.GetCurrentProcess())
        {
            Trace.WriteLine(DateTime.Now - process.StartTime);
        }
    }
}
