using System;

/// <summary>Number helpers.</summary>
internal static class NumberUtil
{
    /// <summary><paramref name="value"/> kept within <paramref name="min"/>..<paramref name="max"/>.</summary>
    public static int Clamp(int min, int value, int max) => Math.Max(min, Math.Min(value, max));
}
