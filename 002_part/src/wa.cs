using System;

/// <summary>Number helpers.</summary>
internal static class wa
{
    /// <summary><paramref name="value"/> kept within <paramref name="min"/>..<paramref name="max"/>.</summary>
    public static int ljc(int min, int value, int max) => Math.Max(min, Math.Min(value, max));
}
