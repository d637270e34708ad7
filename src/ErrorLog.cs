using System;

/// <summary>The program's error log: lines go to the standard error stream.</summary>
internal static class ErrorLog
{
    /// <summary>Logs an exception with the place it happened.</summary>
    public static void Log(Exception exception, string context)
    {
        Console.Error.WriteLine(context + ": " + exception);
    }

    public static void LogWarning(string text)
    {
        Console.Error.WriteLine(text);
    }

    public static void LogInfo(string text)
    {
        Console.Error.WriteLine(text);
    }
}
