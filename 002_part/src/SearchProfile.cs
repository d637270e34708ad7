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
    public string[] nmk = Array.Empty<string>();

    /// <summary>Name masks to search only (empty: all).</summary>
    public string[] nml = Array.Empty<string>();

    /// <summary>Tree paths: "…\*" recursive, "-…" excluded.</summary>
    public string[] nmm = Array.Empty<string>();

    /// <summary>Network folders.</summary>
    public string[] nmo = Array.Empty<string>();

    /// <summary>Archive files.</summary>
    public string[] nmp = Array.Empty<string>();

    /// <summary>Minimum file size in bytes, 0 for none (the picker's default is 512 KB).</summary>
    public long nmq = 512 << 10;

    /// <summary>Maximum file size in bytes, long.MaxValue for none.</summary>
    public long nmr = long.MaxValue;

    /// <summary>Follow partitions.</summary>
    public bool nmt;

    /// <summary>Skip reparse points.</summary>
    public bool nmu;

    /// <summary>Find skipped files (licence gated).</summary>
    public bool nmv;

    /// <summary>Do not mix drives.</summary>
    public bool nmw;

    /// <summary>Check empty files.</summary>
    public bool nmx = true;

    /// <summary>Search the recycle bin (licence gated).</summary>
    public bool nmy;

    /// <summary>Skip CD-ROM drives.</summary>
    public bool nna;

    /// <summary>Skip network drives.</summary>
    public bool nnb;

    /// <summary>Skip removable drives.</summary>
    public bool nnc;

    /// <summary>Group drives by physical disk.</summary>
    public bool nnd = true;

    /// <summary>Thread count used while threads are limited.</summary>
    public int nnf = 5;

    /// <summary>The number put into the prefer-hard-link tool tip.</summary>
    public int nni;

    /// <summary>Limit threads.</summary>
    public bool nnj = true;

    /// <summary>Prefer hard links.</summary>
    public bool nnm;

    /// <summary>True for the default profile, which cannot be renamed or deleted.</summary>
    public bool nnn => _isDefault;

    /// <summary>A copy of this profile under a new name; the copy is never the default.</summary>
    public SearchProfile iqa(string newName)
    {
        // The arrays are only ever replaced, never changed in place, so the copies may share them.
        SearchProfile copy = (SearchProfile)MemberwiseClone();
        copy.Name = newName ?? string.Empty;
        copy._isDefault = false;
        return copy;
    }

    /// <summary>Renames the profile.</summary>
    public void ipz(string newName) => Name = newName ?? string.Empty;

    public override string ToString() => Name;

    /// <summary>Writes the profile as key/value pairs, each key starting with <paramref name="prefix"/>.</summary>
    public void WriteTo(IDictionary<string, string> values, string prefix)
    {
        values[prefix + "Name"] = Name;
        values[prefix + "Default"] = Format(nnn);
        SearchProfile2.WriteList(values, prefix + "Exclude", nmk);
        SearchProfile2.WriteList(values, prefix + "Include", nml);
        SearchProfile2.WriteList(values, prefix + "Paths", nmm);
        SearchProfile2.WriteList(values, prefix + "NetworkFolders", nmo);
        SearchProfile2.WriteList(values, prefix + "Archives", nmp);
        values[prefix + "MinSize"] = nmq.ToString(CultureInfo.InvariantCulture);
        values[prefix + "MaxSize"] = nmr.ToString(CultureInfo.InvariantCulture);
        values[prefix + "FollowPartitions"] = Format(nmt);
        values[prefix + "SkipReparse"] = Format(nmu);
        values[prefix + "FindSkipped"] = Format(nmv);
        values[prefix + "DontMixDrives"] = Format(nmw);
        values[prefix + "CheckEmpty"] = Format(nmx);
        values[prefix + "SearchRecycle"] = Format(nmy);
        values[prefix + "SkipCdRom"] = Format(nna);
        values[prefix + "SkipNetwork"] = Format(nnb);
        values[prefix + "SkipRemovable"] = Format(nnc);
        values[prefix + "GroupByDisk"] = Format(nnd);
        values[prefix + "ThreadCount"] = nnf.ToString(CultureInfo.InvariantCulture);
        values[prefix + "HardLinkValue"] = nni.ToString(CultureInfo.InvariantCulture);
        values[prefix + "LimitThreads"] = Format(nnj);
        values[prefix + "PreferHardLink"] = Format(nnm);
    }

    /// <summary>Reads a profile written by <see cref="WriteTo"/>; keys that are missing keep their defaults.</summary>
    public static SearchProfile ReadFrom(IDictionary<string, string> values, string prefix)
    {
        values.TryGetValue(prefix + "Name", out string name);
        SearchProfile p = new SearchProfile(name, ReadBool(values, prefix + "Default", false));
        p.nmk = SearchProfile2.ReadList(values, prefix + "Exclude", p.nmk);
        p.nml = SearchProfile2.ReadList(values, prefix + "Include", p.nml);
        p.nmm = SearchProfile2.ReadList(values, prefix + "Paths", p.nmm);
        p.nmo = SearchProfile2.ReadList(values, prefix + "NetworkFolders", p.nmo);
        p.nmp = SearchProfile2.ReadList(values, prefix + "Archives", p.nmp);
        p.nmq = ReadLong(values, prefix + "MinSize", p.nmq);
        p.nmr = ReadLong(values, prefix + "MaxSize", p.nmr);
        p.nmt = ReadBool(values, prefix + "FollowPartitions", p.nmt);
        p.nmu = ReadBool(values, prefix + "SkipReparse", p.nmu);
        p.nmv = ReadBool(values, prefix + "FindSkipped", p.nmv);
        p.nmw = ReadBool(values, prefix + "DontMixDrives", p.nmw);
        p.nmx = ReadBool(values, prefix + "CheckEmpty", p.nmx);
        p.nmy = ReadBool(values, prefix + "SearchRecycle", p.nmy);
        p.nna = ReadBool(values, prefix + "SkipCdRom", p.nna);
        p.nnb = ReadBool(values, prefix + "SkipNetwork", p.nnb);
        p.nnc = ReadBool(values, prefix + "SkipRemovable", p.nnc);
        p.nnd = ReadBool(values, prefix + "GroupByDisk", p.nnd);
        p.nnf = (int)ReadLong(values, prefix + "ThreadCount", p.nnf);
        p.nni = (int)ReadLong(values, prefix + "HardLinkValue", p.nni);
        p.nnj = ReadBool(values, prefix + "LimitThreads", p.nnj);
        p.nnm = ReadBool(values, prefix + "PreferHardLink", p.nnm);
        return p;
    }

    private static string Format(bool value) => value ? "1" : "0";

    internal static bool ReadBool(IDictionary<string, string> values, string key, bool fallback) =>
        values.TryGetValue(key, out string text) ? text == "1" : fallback;

    internal static long ReadLong(IDictionary<string, string> values, string key, long fallback) =>
        values.TryGetValue(key, out string text) && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : fallback;
}
