using System;
using System.Runtime.InteropServices;

/// <summary>
/// Facts about the running system and the licence that the menus ask for: whether the alternate
/// mode is offered and unlocked, a volume's cluster size, and short path texts for messages.
/// </summary>
internal sealed class SessionContext
{
    private SessionContext()
    {
    }

    public static SessionContext Current { get; } = new SessionContext();

    /// <summary>This build offers the alternate mode (the mode menu and its apply item are shown).</summary>
    public static bool ProfilesSupported => true;

    /// <summary>The alternate mode is a licensed feature, so it is unlocked only by a valid licence.</summary>
    public static bool ProfilesEnabled => LicenseChecker.IsValid(MainForm.Registration);

    /// <summary>
    /// Writes what this object holds unwritten. It holds nothing between calls: the settings are
    /// written by AppPaths.Save and the results by the session, so there is nothing to write.
    /// </summary>
    public void Flush()
    {
    }

    /// <summary>
    /// The cluster size in bytes of the volume at <paramref name="root"/>. Where the system cannot
    /// tell (not Windows, or the call fails), long.MaxValue: no file counts as larger than a cluster,
    /// so compaction is not offered.
    /// </summary>
    public static long GetClusterSize(string root)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT
            && GetDiskFreeSpace(root, out uint sectorsPerCluster, out uint bytesPerSector, out _, out _))
        {
            return (long)sectorsPerCluster * bytesPerSector;
        }
        return long.MaxValue;
    }

    /// <summary>The path shortened to at most <paramref name="maxLength"/> characters by an ellipsis in its middle.</summary>
    public static string ShortenPath(string path, int maxLength)
    {
        if (path == null || path.Length <= maxLength)
        {
            return path;
        }
        int head = (maxLength - 3) / 2;
        int tail = maxLength - 3 - head;
        return path.Substring(0, head) + "..." + path.Substring(path.Length - tail);
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool GetDiskFreeSpace(string rootPathName, out uint sectorsPerCluster, out uint bytesPerSector,
        out uint numberOfFreeClusters, out uint totalNumberOfClusters);
}
