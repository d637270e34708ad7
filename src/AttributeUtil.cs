using System.IO;

/// <summary>File attribute tests.</summary>
internal static class AttributeUtil
{
    /// <summary>Whether the attributes mark a reparse point (a link, junction or mount).</summary>
    public static bool IsReparsePoint(FileAttributes attributes) => (attributes & FileAttributes.ReparsePoint) != 0;
}
