using System;
using System.IO;

/// <summary>
/// A folder path as a value, with the flags the search found for it. Two values with the same path
/// are equal (case is ignored, as on Windows); the flags do not take part.
/// </summary>
internal sealed class ItemFlags : IEquatable<ItemFlags>
{
    private static readonly char[] Separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };

    private readonly string path;

    public ItemFlags(string path)
    {
        this.path = path ?? string.Empty;
    }

    /// <summary>The path lies in another source (an archive or other container) that the entry shows.</summary>
    public bool HasSource { get; init; }

    /// <summary>The path is a link (reparse point) to another place.</summary>
    public bool IsLink { get; init; }

    /// <summary>Files here can be replaced by links.</summary>
    public bool IsAvailableToLink { get; init; }

    public string GetPath() => path;

    /// <summary>The containing folder; a root is its own parent.</summary>
    public ItemFlags GetParent()
    {
        string parent = Path.GetDirectoryName(path);
        return string.IsNullOrEmpty(parent) ? this : new ItemFlags(parent);
    }

    /// <summary>The root of the path, e.g. C:\ for C:\a\b.</summary>
    public ItemFlags GetRoot() => new ItemFlags(Path.GetPathRoot(path));

    public bool ContainsText(string text, bool ignoreCase)
    {
        return text != null && path.IndexOf(text, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0;
    }

    /// <summary>One path is the other or lies inside it; false if either is null.</summary>
    public static bool AreRelated(ItemFlags first, ItemFlags second)
    {
        if (first == null || second == null)
        {
            return false;
        }
        string a = first.path.TrimEnd(Separators);
        string b = second.path.TrimEnd(Separators);
        return string.Equals(a, b, StringComparison.OrdinalIgnoreCase) || IsInside(a, b) || IsInside(b, a);
    }

    internal static bool IsInside(string folder, string path)
    {
        return path.Length > folder.Length
            && path.StartsWith(folder, StringComparison.OrdinalIgnoreCase)
            && Array.IndexOf(Separators, path[folder.Length]) >= 0;
    }

    public bool Equals(ItemFlags other) => other != null && string.Equals(path, other.path, StringComparison.OrdinalIgnoreCase);

    public override bool Equals(object obj) => Equals(obj as ItemFlags);

    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(path);

    public override string ToString() => path;
}
