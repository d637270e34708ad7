// Stand-in for the outside WmiDriveInfo library, which asks Windows WMI for the physical disks,
// their partitions and drive letters. This stand-in does the same on Linux: the physical disks are
// read from /sys/block, the drives on each are the mount points from /proc/mounts (those that are
// logical drives), and a disk counts as SSD when /sys/block/X/queue/rotational is 0. Only the
// members the path picker calls are here. Elsewhere it throws PlatformNotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using WmiDriveInfo.WmiObjects;

namespace WmiDriveInfo
{
    public class WmiDriveInfoLoader
    {
        public static WmiDriveInfoLoader Singleton { get; } = new WmiDriveInfoLoader();

        /// <summary>
        /// Reading /sys and /proc takes a few milliseconds, so this completes at once. The picker
        /// relies on that: its drive nodes must exist before it is shown and fills in the profile.
        /// </summary>
        public Task<WmiDiskDriveInfo[]> GetWmiDiskDriveInfoAsync() => Task.FromResult(Load());

        private static WmiDiskDriveInfo[] Load()
        {
            const string blockFolder = "/sys/block";
            if (!Directory.Exists(blockFolder))
            {
                throw new PlatformNotSupportedException(blockFolder);
            }

            HashSet<string> drives = new HashSet<string>(Directory.GetLogicalDrives(), StringComparer.Ordinal);
            // Device name (e.g. "sda1") -> its mount points that are logical drives.
            ILookup<string, string> mounts = File.ReadAllLines("/proc/mounts")
                .Select(line => line.Split(' '))
                .Where(fields => fields.Length > 1 && fields[0].StartsWith("/dev/", StringComparison.Ordinal))
                .Select(fields => new { Device = Path.GetFileName(Unescape(fields[0])), MountPoint = Unescape(fields[1]) })
                .Where(m => drives.Contains(m.MountPoint))
                .ToLookup(m => m.Device, m => m.MountPoint);

            List<WmiDiskDriveInfo> disks = new List<WmiDiskDriveInfo>();
            foreach (string diskFolder in Directory.GetDirectories(blockFolder).OrderBy(d => d, StringComparer.Ordinal))
            {
                // Physical disks have a device; loop, zram and device-mapper entries have none.
                if (!Directory.Exists(Path.Combine(diskFolder, "device")))
                {
                    continue;
                }
                string name = Path.GetFileName(diskFolder);
                // The disk itself (a disk without a partition table can be mounted whole), then its partitions.
                List<WmiDiskPartitionInfo> partitions = new List<WmiDiskPartitionInfo> { new WmiDiskPartitionInfo { DriveLetters = mounts[name].ToArray() } };
                partitions.AddRange(Directory.GetDirectories(diskFolder)
                    .Where(d => File.Exists(Path.Combine(d, "partition")))
                    .OrderBy(d => d, StringComparer.Ordinal)
                    .Select(d => new WmiDiskPartitionInfo { DriveLetters = mounts[Path.GetFileName(d)].ToArray() }));
                string model = ReadText(Path.Combine(diskFolder, "device", "model"));
                disks.Add(new WmiDiskDriveInfo
                {
                    DeviceID = "/dev/" + name,
                    PNPDeviceID = diskFolder,
                    Caption = string.IsNullOrEmpty(model) ? name : model,
                    IsSsd = ReadText(Path.Combine(diskFolder, "queue", "rotational")) == "0",
                    DiskPartitions = partitions.ToArray(),
                });
            }
            return disks.ToArray();
        }

        private static string ReadText(string path) => File.Exists(path) ? File.ReadAllText(path).Trim() : null;

        /// <summary>Undoes the octal escapes of /proc/mounts ("\040" is a space).</summary>
        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 3 < text.Length && text.Substring(i + 1, 3).All(c => c >= '0' && c <= '7'))
                {
                    result.Append((char)Convert.ToInt32(text.Substring(i + 1, 3), 8));
                    i += 3;
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }
    }
}

namespace WmiDriveInfo.WmiObjects
{
    public class WmiDiskDriveInfo
    {
        public string DeviceID { get; set; }

        public string PNPDeviceID { get; set; }

        public string Caption { get; set; }

        public bool IsSsd { get; set; }

        public WmiDiskPartitionInfo[] DiskPartitions { get; set; } = Array.Empty<WmiDiskPartitionInfo>();

        /// <summary>The drives on all partitions of the disk.</summary>
        public IEnumerable<string> DriveLetters => DiskPartitions.SelectMany(p => p.DriveLetters);
    }

    public class WmiDiskPartitionInfo
    {
        public IEnumerable<string> DriveLetters { get; set; } = Array.Empty<string>();
    }
}
