using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>One named set of search options, chosen in the path picker's profile box.</summary>
internal class SearchProfile
{
    private bool _isDefault;

    public SearchProfile(string name, bool isDefault = false)
    {
        Name = name ?? string.Empty;
        _isDefault = isDefault;
    }

    /// <summary>The profile name, shown in the profile box.</summary>
    public string Name;

    /// <summary>Name masks to leave out (empty: none).</summary>
    public string[] ExcludeMasks = Array.Empty<string>();

    /// <summary>Name masks to search only (empty: all).</summary>
    public string[] IncludeMasks = Array.Empty<string>();

    /// <summary>Tree paths: "…\*" recursive, "-…" excluded.</summary>
    public string[] Paths = Array.Empty<string>();

    /// <summary>Network folders.</summary>
    public string[] NetworkFolders = Array.Empty<string>();

    /// <summary>Archive files.</summary>
    public string[] Archives = Array.Empty<string>();

    /// <summary>Minimum file size in bytes, 0 for none (the picker's default is 512 KB).</summary>
    public long MinSize = 512 << 10;

    /// <summary>Maximum file size in bytes, long.MaxValue for none.</summary>
    public long MaxSize = long.MaxValue;

    /// <summary>Follow partitions.</summary>
    public bool FollowPartitions;

    /// <summary>Skip reparse points.</summary>
    public bool SkipReparse;

    /// <summary>Find skipped files (licence gated).</summary>
    public bool FindSkipped;

    /// <summary>Do not mix drives.</summary>
    public bool DontMixDrives;

    /// <summary>Check empty files.</summary>
    public bool CheckEmpty = true;

    /// <summary>Search the recycle bin (licence gated).</summary>
    public bool SearchRecycle;

    /// <summary>Skip CD-ROM drives.</summary>
    public bool SkipCdRom;

    /// <summary>Skip network drives.</summary>
    public bool SkipNetwork;

    /// <summary>Skip removable drives.</summary>
    public bool SkipRemovable;

    /// <summary>Group drives by physical disk.</summary>
    public bool GroupByDisk = true;

    /// <summary>Thread count used while threads are limited.</summary>
    public int ThreadCount = 5;

    /// <summary>The number put into the prefer-hard-link tool tip.</summary>
    public int HardLinkValue;

    /// <summary>Limit threads.</summary>
    public bool LimitThreads = true;

    /// <summary>Prefer hard links.</summary>
    public bool PreferHardLink;

    /// <summary>True for the default profile, which cannot be renamed or deleted.</summary>
    public bool IsDefault => _isDefault;

    /// <summary>A copy of this profile under a new name; the copy is never the default.</summary>
    public SearchProfile CopyAs(string newName)
    {
        // The arrays are only ever replaced, never changed in place, so the copies may share them.
        SearchProfile copy = (SearchProfile)MemberwiseClone();
        copy.Name = newName ?? string.Empty;
        copy._isDefault = false;
        return copy;
    }

    /// <summary>Renames the profile.</summary>
    public void Rename(string newName) => Name = newName ?? string.Empty;

    public override string ToString() => Name;

    /// <summary>Writes the profile as key/value pairs, each key starting with <paramref name="prefix"/>.</summary>
    public void WriteTo(IDictionary<string, string> values, string prefix)
    {
        values[prefix + "Name"] = Name;
        values[prefix + "Default"] = Format(IsDefault);
        SearchSettings.WriteList(values, prefix + "Exclude", ExcludeMasks);
        SearchSettings.WriteList(values, prefix + "Include", IncludeMasks);
        SearchSettings.WriteList(values, prefix + "Paths", Paths);
        SearchSettings.WriteList(values, prefix + "NetworkFolders", NetworkFolders);
        SearchSettings.WriteList(values, prefix + "Archives", Archives);
        values[prefix + "MinSize"] = MinSize.ToString(CultureInfo.InvariantCulture);
        values[prefix + "MaxSize"] = MaxSize.ToString(CultureInfo.InvariantCulture);
        values[prefix + "FollowPartitions"] = Format(FollowPartitions);
        values[prefix + "SkipReparse"] = Format(SkipReparse);
        values[prefix + "FindSkipped"] = Format(FindSkipped);
        values[prefix + "DontMixDrives"] = Format(DontMixDrives);
        values[prefix + "CheckEmpty"] = Format(CheckEmpty);
        values[prefix + "SearchRecycle"] = Format(SearchRecycle);
        values[prefix + "SkipCdRom"] = Format(SkipCdRom);
        values[prefix + "SkipNetwork"] = Format(SkipNetwork);
        values[prefix + "SkipRemovable"] = Format(SkipRemovable);
        values[prefix + "GroupByDisk"] = Format(GroupByDisk);
        values[prefix + "ThreadCount"] = ThreadCount.ToString(CultureInfo.InvariantCulture);
        values[prefix + "HardLinkValue"] = HardLinkValue.ToString(CultureInfo.InvariantCulture);
        values[prefix + "LimitThreads"] = Format(LimitThreads);
        values[prefix + "PreferHardLink"] = Format(PreferHardLink);
    }

    /// <summary>Reads a profile written by <see cref="WriteTo"/>; keys that are missing keep their defaults.</summary>
    public static SearchProfile ReadFrom(IDictionary<string, string> values, string prefix)
    {
        values.TryGetValue(prefix + "Name", out string name);
        SearchProfile profile = new SearchProfile(name, ReadBool(values, prefix + "Default", false));
        profile.ExcludeMasks = SearchSettings.ReadList(values, prefix + "Exclude", profile.ExcludeMasks);
        profile.IncludeMasks = SearchSettings.ReadList(values, prefix + "Include", profile.IncludeMasks);
        profile.Paths = SearchSettings.ReadList(values, prefix + "Paths", profile.Paths);
        profile.NetworkFolders = SearchSettings.ReadList(values, prefix + "NetworkFolders", profile.NetworkFolders);
        profile.Archives = SearchSettings.ReadList(values, prefix + "Archives", profile.Archives);
        profile.MinSize = ReadLong(values, prefix + "MinSize", profile.MinSize);
        profile.MaxSize = ReadLong(values, prefix + "MaxSize", profile.MaxSize);
        profile.FollowPartitions = ReadBool(values, prefix + "FollowPartitions", profile.FollowPartitions);
        profile.SkipReparse = ReadBool(values, prefix + "SkipReparse", profile.SkipReparse);
        profile.FindSkipped = ReadBool(values, prefix + "FindSkipped", profile.FindSkipped);
        profile.DontMixDrives = ReadBool(values, prefix + "DontMixDrives", profile.DontMixDrives);
        profile.CheckEmpty = ReadBool(values, prefix + "CheckEmpty", profile.CheckEmpty);
        profile.SearchRecycle = ReadBool(values, prefix + "SearchRecycle", profile.SearchRecycle);
        profile.SkipCdRom = ReadBool(values, prefix + "SkipCdRom", profile.SkipCdRom);
        profile.SkipNetwork = ReadBool(values, prefix + "SkipNetwork", profile.SkipNetwork);
        profile.SkipRemovable = ReadBool(values, prefix + "SkipRemovable", profile.SkipRemovable);
        profile.GroupByDisk = ReadBool(values, prefix + "GroupByDisk", profile.GroupByDisk);
        profile.ThreadCount = (int)ReadLong(values, prefix + "ThreadCount", profile.ThreadCount);
        profile.HardLinkValue = (int)ReadLong(values, prefix + "HardLinkValue", profile.HardLinkValue);
        profile.LimitThreads = ReadBool(values, prefix + "LimitThreads", profile.LimitThreads);
        profile.PreferHardLink = ReadBool(values, prefix + "PreferHardLink", profile.PreferHardLink);
        return profile;
    }

    private static string Format(bool value) => value ? "1" : "0";

    internal static bool ReadBool(IDictionary<string, string> values, string key, bool fallback) =>
        values.TryGetValue(key, out string text) ? text == "1" : fallback;

    internal static long ReadLong(IDictionary<string, string> values, string key, long fallback) =>
        values.TryGetValue(key, out string text) && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : fallback;
}
