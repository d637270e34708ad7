using System;

/// <summary>Shortcut files (.lnk) and where they point.</summary>
internal static class TargetInspector
{
    /// <summary>True for the extension of a shell shortcut (with or without the dot).</summary>
    public static bool IsShortcut(string extension)
    {
        return string.Equals(extension?.TrimStart('.'), "lnk", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The shortcut's target, for the entry's tool tip.</summary>
    public static string Describe(FileEntry entry) => throw new NotImplementedException("J4 Browse results");
}
