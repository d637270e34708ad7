using System.Collections.Generic;
using System.Linq;
using WmiDriveInfo.WmiObjects;

/// <summary>Drives and physical disks.</summary>
internal static class DiskUtil
{
    /// <summary>
    /// The drives of a physical disk by name ("C:", or a mount point): those the disk reports, or,
    /// when it reports none, those the last saved layout put on it.
    /// </summary>
    public static IEnumerable<string> GetDriveNames(WmiDiskDriveInfo disk, Dictionary<string, string> layout)
    {
        List<string> names = disk.DriveLetters.ToList();
        if (names.Count == 0 && layout != null)
        {
            names.AddRange(layout.Where(p => p.Value == disk.DeviceID).Select(p => p.Key));
        }
        return names;
    }

    /// <summary>A drive root as a disk names its drives: "C:\" gives "C:", a mount point stays as it is.</summary>
    public static string DriveName(string root) => root.Length == 3 && root[1] == ':' ? root.Substring(0, 2) : root;
}
