using System.IO;
using System.Linq;

/// <summary>A file system path, and path text helpers.</summary>
internal class PathHelper
{
    /// <summary>Characters that end a folder prefix inside a name filter.</summary>
    public static readonly char[] FolderSeparators = { '\\', '/', ':' };

    private readonly string text;

    private PathHelper(string text)
    {
        this.text = text ?? string.Empty;
    }

    public override string ToString() => text;

    /// <summary>The path for a text.</summary>
    public static PathHelper Parse(string text) => new PathHelper(text);

    /// <summary>The path's text; empty for null.</summary>
    public static string ToText(PathHelper path) => path?.text ?? string.Empty;

    /// <summary>The text itself, empty for null (for callers that already hold a path text).</summary>
    public static string ToText(string path) => path ?? string.Empty;

    /// <summary>The root of a UNC path ("\\server\share"); for other paths the drive root.</summary>
    public PathHelper GetShareRoot()
    {
        if (text.StartsWith(@"\\"))
        {
            string[] parts = text.Substring(2).Split(new[] { '\\', '/' }, System.StringSplitOptions.RemoveEmptyEntries);
            return new PathHelper(@"\\" + string.Join(@"\", parts.Take(2)));
        }
        return new PathHelper(Path.GetPathRoot(text));
    }

    /// <summary>The folder that holds the path; the path itself when it has none (a root).</summary>
    public static string GetDirectory(string path, bool trailingSeparator)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }
        string parent = Path.GetDirectoryName(path) ?? path;
        return trailingSeparator ? AddTrailingSeparator(parent) : parent;
    }

    /// <summary>Replaces the characters a path cannot hold with <paramref name="replacement"/>.</summary>
    public static string ReplaceInvalidChars(string path, char replacement)
    {
        char[] invalid = Path.GetInvalidPathChars();
        return new string(path.Select(c => invalid.Contains(c) ? replacement : c).ToArray());
    }

    /// <summary>The path ending in a directory separator.</summary>
    public static string AddTrailingSeparator(string path)
    {
        return path.EndsWith(@"\") || path.EndsWith("/") ? path : path + Path.DirectorySeparatorChar;
    }

    /// <summary>The file name part of a path; null stays null.</summary>
    public static string GetFileName(string path) => Path.GetFileName(path);

    /// <summary>The path text without surrounding white space and quotes; empty for null.</summary>
    public static string Normalize(string path) => (path ?? string.Empty).Trim().Trim('"');
}
