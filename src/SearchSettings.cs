using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WmiDriveInfo.WmiObjects;

/// <summary>
/// The search settings (AppPaths.Current.Search): the profiles, the active one, and what the path picker
/// chose for the next search. The settings file holds it as key/value pairs (WriteTo/ReadFrom).
/// </summary>
internal class SearchSettings
{
    private const string Prefix = "Search.";

    private readonly HashSet<string> _slowKeys = new HashSet<string>(StringComparer.Ordinal);

    public SearchSettings()
    {
        ActiveProfile = Profiles.Default;
    }

    /// <summary>The active profile.</summary>
    public SearchProfile ActiveProfile;

    /// <summary>All profiles.</summary>
    public SearchProfileList Profiles { get; } = new SearchProfileList();

    /// <summary>Paths to search ("…\*" recursive, "-…" excluded).</summary>
    public string[] Paths = Array.Empty<string>();

    /// <summary>Network folders.</summary>
    public string[] NetworkFolders = Array.Empty<string>();

    /// <summary>Archive files.</summary>
    public string[] Archives = Array.Empty<string>();

    /// <summary>Set when the picker was left with Continue rather than OK.</summary>
    public bool Continued;

    /// <summary>The limit that the licensed mode lifts (MainForm.ApplyModeSelection): the bytes of each file the search compares (a longer file is compared in part); not saved.</summary>
    public long nog = Limits.GroupThreshold;

    /// <summary>Regular expressions for folder paths that can never be chosen.</summary>
    public string[] ExcludedFolders = Array.Empty<string>();

    /// <summary>Drive name ("C:", or a mount point) to the DeviceID of its physical disk, as last seen (RememberDisks).</summary>
    public Dictionary<string, string> DiskLayout = new Dictionary<string, string>(StringComparer.Ordinal);

    /// <summary>Keeps which physical disk each usable drive lies on, for the search.</summary>
    public void RememberDisks(WmiDiskDriveInfo[] disks, List<DriveEntry> drives)
    {
        foreach (DriveEntry drive in drives)
        {
            string name = DiskUtil.DriveName(drive.Root);
            WmiDiskDriveInfo disk = disks.FirstOrDefault(d => d.DriveLetters.Contains(name));
            if (disk != null)
            {
                DiskLayout[name] = disk.DeviceID;
            }
        }
    }

    /// <summary>Marks the drive or location with this key as slow, or not.</summary>
    public void SetSlow(string key, bool slow)
    {
        if (slow)
        {
            _slowKeys.Add(key);
        }
        else
        {
            _slowKeys.Remove(key);
        }
    }

    /// <summary>Whether the drive or location with this key is marked slow.</summary>
    public bool IsSlow(string key) => _slowKeys.Contains(key);

    /// <summary>Writes these settings as key/value pairs; every key starts with "Search.".</summary>
    public void WriteTo(IDictionary<string, string> values)
    {
        Profiles.Normalize();
        values[Prefix + "Profiles"] = Profiles.Items.Count.ToString(CultureInfo.InvariantCulture);
        for (int i = 0; i < Profiles.Items.Count; i++)
        {
            Profiles.Items[i].WriteTo(values, Prefix + "Profile." + i.ToString(CultureInfo.InvariantCulture) + ".");
        }
        values[Prefix + "ActiveProfile"] = Profiles.Items.IndexOf(ActiveProfile).ToString(CultureInfo.InvariantCulture);
        WriteList(values, Prefix + "Paths", Paths);
        WriteList(values, Prefix + "NetworkFolders", NetworkFolders);
        WriteList(values, Prefix + "Archives", Archives);
        WriteList(values, Prefix + "ExcludedFolders", ExcludedFolders);
        WriteList(values, Prefix + "SlowDrives", _slowKeys.ToArray());
        WriteList(values, Prefix + "DriveLayout", DiskLayout.Select(p => p.Key + "\t" + p.Value).ToArray());
    }

    /// <summary>Reads settings written by <see cref="WriteTo"/>; keys that are missing keep their values.</summary>
    public void ReadFrom(IDictionary<string, string> values)
    {
        int count = (int)SearchProfile.ReadLong(values, Prefix + "Profiles", 0);
        if (count > 0)
        {
            Profiles.Items.Clear();
            for (int i = 0; i < count; i++)
            {
                Profiles.Items.Add(SearchProfile.ReadFrom(values, Prefix + "Profile." + i.ToString(CultureInfo.InvariantCulture) + "."));
            }
            int active = (int)SearchProfile.ReadLong(values, Prefix + "ActiveProfile", 0);
            ActiveProfile = active >= 0 && active < count ? Profiles.Items[active] : null;
            Profiles.Normalize();
            ActiveProfile = ActiveProfile ?? Profiles.Default;
        }
        Paths = ReadList(values, Prefix + "Paths", Paths);
        NetworkFolders = ReadList(values, Prefix + "NetworkFolders", NetworkFolders);
        Archives = ReadList(values, Prefix + "Archives", Archives);
        ExcludedFolders = ReadList(values, Prefix + "ExcludedFolders", ExcludedFolders);
        foreach (string key in ReadList(values, Prefix + "SlowDrives", Array.Empty<string>()))
        {
            _slowKeys.Add(key);
        }
        foreach (string pair in ReadList(values, Prefix + "DriveLayout", Array.Empty<string>()))
        {
            int tab = pair.IndexOf('\t');
            if (tab > 0)
            {
                DiskLayout[pair.Substring(0, tab)] = pair.Substring(tab + 1);
            }
        }
    }

    /// <summary>Writes a list as its count under <paramref name="key"/> and its items under key.0, key.1, …</summary>
    internal static void WriteList(IDictionary<string, string> values, string key, string[] items)
    {
        items = items ?? Array.Empty<string>();
        values[key] = items.Length.ToString(CultureInfo.InvariantCulture);
        for (int i = 0; i < items.Length; i++)
        {
            values[key + "." + i.ToString(CultureInfo.InvariantCulture)] = items[i] ?? string.Empty;
        }
    }

    /// <summary>Reads a list written by <see cref="WriteList"/>, or gives <paramref name="fallback"/> when the key is missing.</summary>
    internal static string[] ReadList(IDictionary<string, string> values, string key, string[] fallback)
    {
        long count = SearchProfile.ReadLong(values, key, -1);
        if (count < 0)
        {
            return fallback;
        }
        List<string> items = new List<string>();
        for (int i = 0; i < count; i++)
        {
            if (values.TryGetValue(key + "." + i.ToString(CultureInfo.InvariantCulture), out string item))
            {
                items.Add(item);
            }
        }
        return items.ToArray();
    }
}
