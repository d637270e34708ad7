using System.IO;

/// <summary>A logical drive (a mount point on Linux) shown in the path picker.</summary>
internal class DriveEntry
{
    private readonly DriveInfo _drive;

    public DriveEntry(string root)
    {
        nqz = root;
        _drive = new DriveInfo(root);
    }

    /// <summary>The root, e.g. "C:\" or "/".</summary>
    public string nqz { get; }

    /// <summary>The volume label (Mono gives the mount point when there is none, which is dropped).</summary>
    public string nqy
    {
        get
        {
            string label = _drive.VolumeLabel;
            return label == _drive.Name ? string.Empty : label;
        }
    }

    /// <summary>The key under which the drive is marked slow: its root.</summary>
    public string nqx => nqz;

    public DriveType nra => _drive.DriveType;

    /// <summary>Whether the drive is ready; may block on a dead drive.</summary>
    public bool nrb => _drive.IsReady;
}
