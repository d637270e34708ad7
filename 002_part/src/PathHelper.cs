using System.IO;

/// <summary>Path text helpers.</summary>
internal static class PathHelper
{
    /// <summary>The file name part of a path; null stays null.</summary>
    public static string haw(string path) => Path.GetFileName(path);
}
