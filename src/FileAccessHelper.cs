using System.IO;

internal static class FileAccessHelper
{
    /// <summary>True when the folder is a directory on disk, not a place inside an archive or other source.</summary>
    public static bool IsDirectoryEntry(ItemFlags folder)
    {
        return folder != null && !folder.HasSource && Directory.Exists(folder.GetPath());
    }
}
