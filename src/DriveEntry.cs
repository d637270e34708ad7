using System.IO;

/// <summary>A logical drive (a mount point on Linux) shown in the path picker.</summary>
internal class DriveEntry
{
    private readonly DriveInfo _drive;

    public DriveEntry(string root)
    {
        Root = root;
        _drive = new DriveInfo(root);
    }

    /// <summary>The root, e.g. "C:\" or "/".</summary>
    public string Root { get; }

    /// <summary>The volume label (Mono gives the mount point when there is none, which is dropped).</summary>
    public string Label
    {
        get
        {
            string label = _drive.VolumeLabel;
            return label == _drive.Name ? string.Empty : label;
        }
    }

    /// <summary>The key under which the drive is marked slow: its root.</summary>
    public string SlowKey => Root;

    public DriveType DriveType => _drive.DriveType;

    /// <summary>Whether the drive is ready; may block on a dead drive.</summary>
    public bool IsReady => _drive.IsReady;
}
