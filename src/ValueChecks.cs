using System;

internal static class ValueChecks
{
    /// <summary>True for a date that was never set: the default value or the file-time zero (1601-01-01).</summary>
    public static bool IsUnset(DateTime value) => value.Year <= 1601;
}
