using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>Folder queries for the path picker.</summary>
internal static class FolderQueries
{
    /// <summary>The subfolders of <paramref name="dir"/> matching <paramref name="mask"/>.</summary>
    public static IEnumerable<string> GetSubfolders(string dir, string mask) => Directory.EnumerateDirectories(dir, mask);

    /// <summary>Whether the folder has subfolders; throws when it cannot be read.</summary>
    public static bool HasSubfolders(string dir) => Directory.EnumerateDirectories(dir).Any();

    /// <summary>Whether the folder holds files of its own (false when it cannot be read).</summary>
    public static bool HasFiles(string dir)
    {
        try
        {
            return Directory.Exists(dir) && Directory.EnumerateFiles(dir).Any();
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
        {
            return false;
        }
    }

    /// <summary>Whether the path is an existing folder.</summary>
    public static bool IsFolder(string path) => Directory.Exists(path);
}
