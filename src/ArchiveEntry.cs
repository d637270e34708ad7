using System;
using System.IO;
using System.Linq;

/// <summary>
/// The place a linked folder points to, by the drive (mount point, or network share) that holds
/// it; the path picker lets that drive be marked slow from the link.
/// </summary>
internal class ArchiveEntry
{
    private readonly string _basePath;

    private ArchiveEntry(string basePath)
    {
        _basePath = basePath;
    }

    /// <summary>Whether the target's drive is known.</summary>
    public bool HasBasePath => !string.IsNullOrEmpty(_basePath);

    /// <summary>The entry for a link target path.</summary>
    public static ArchiveEntry FromPath(string path)
    {
        string basePath = null;
        try
        {
            string fullPath = Path.GetFullPath(path);
            StringComparison comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // The deepest drive root holding the path; a network share falls back to its share root.
            basePath = Directory.GetLogicalDrives()
                .Where(root => fullPath.Equals(root, comparison) || fullPath.StartsWith(root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) ? root : root + Path.DirectorySeparatorChar, comparison))
                .OrderByDescending(root => root.Length)
                .FirstOrDefault() ?? Path.GetPathRoot(fullPath);
        }
        catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is NotSupportedException || ex is UnauthorizedAccessException)
        {
        }
        return new ArchiveEntry(basePath);
    }

    /// <summary>The base path: the key under which the target's drive is marked slow.</summary>
    public static string GetBasePath(ArchiveEntry entry) => entry._basePath;
}
