using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// One found file in the results: where it lies, what it is, and the marks the user and the search
/// put on it. Built from the file on disk; the search fills in the group data and the flags.
/// </summary>
internal class FileEntry
{
    public FileEntry(string path) : this(new FileInfo(path)) { }

    public FileEntry(FileInfo info)
    {
        FileAttributes attributes = info.Attributes;
        Name = info.Name;
        Location = new ItemFlags(info.DirectoryName);
        SourceLocation = Location;
        Container = info.FullName;
        IsDirectory = (attributes & FileAttributes.Directory) != 0;
        IsReadOnly = (attributes & FileAttributes.ReadOnly) != 0;
        IsCompressed = (attributes & FileAttributes.Compressed) != 0;
        Size = IsDirectory ? 0 : info.Length;
        Modified = info.LastWriteTime;
    }

    /// <summary>An entry read from a results file whose file is not on disk: name and folder only.</summary>
    public FileEntry(string name, ItemFlags location)
    {
        Name = name;
        Location = location;
        SourceLocation = location;
        Container = Path.Combine(location.GetPath(), name);
    }

    /// <summary>File name with extension, as shown in the first column.</summary>
    public string Name { get; set; }

    /// <summary>The extension of <see cref="Name"/>, the file kind.</summary>
    public string Extension => Path.GetExtension(Name);

    /// <summary>The folder that holds the file.</summary>
    public ItemFlags Location { get; set; }

    /// <summary>Where the file was found: the same as <see cref="Location"/> unless the search sets another.</summary>
    public ItemFlags SourceLocation { get; set; }

    public string FullPath => Path.Combine(Location.ToString(), Name);

    /// <summary>The file on disk that holds this entry; one entry per container is deleted.</summary>
    public string Container { get; set; }

    public long Size { get; set; }

    public DateTime Modified { get; set; }

    public bool IsDirectory { get; set; }

    public bool IsReadOnly { get; set; }

    public bool IsCompressed { get; set; }

    /// <summary>Hash of the content; entries with equal hashes have the same content.</summary>
    public MediaKind ContentHash { get; set; }

    /// <summary>Volume file index; 0 when unknown.</summary>
    public ulong FileId { get; set; }

    /// <summary>How many files of the entry's group are on its volume, itself included (the copies that can be one file with hard links; ScanSession.SetLinkInfo); -1 when unknown.</summary>
    public int LinkCount { get; set; } = -1;

    /// <summary>Number of copies of the content; -1 when unknown.</summary>
    public int CopyCount { get; set; } = -1;

    /// <summary>Sub-group within the group; a change starts a new colour band.</summary>
    public int GroupId { get; set; }

    /// <summary>Chain of linked duplicates the entry belongs to; 0 when none.</summary>
    public uint DuplicateIndex { get; set; }

    /// <summary>Running number of the entry.</summary>
    public int Number { get; set; }

    /// <summary>State code set by the search and the file operations.</summary>
    public int State { get; set; }

    public string StateDetail { get; set; }

    /// <summary>Details text shown in the separator column.</summary>
    public string Details { get; set; }

    public bool NeedsSeparator => !string.IsNullOrEmpty(Details);

    public string Comment { get; set; }

    public int PreviewWidth { get; set; }

    public FileVersionInfo VersionInfo => FileVersionInfo.GetVersionInfo(FullPath);

    public bool IsChecked { get; set; }

    public bool IsPinned { get; set; }

    public bool IsProtected { get; set; }

    /// <summary>Another entry of the group is the same file (a hard link to it; ScanSession.SetLinkInfo).</summary>
    public bool IsLinked { get; set; }

    public bool IsShared { get; set; }

    public bool IsHighlighted { get; set; }

    public bool IsDashed { get; set; }

    public bool IsLastAccessed { get; set; }

    public bool HasOverlay { get; set; }

    public bool HasMarker { get; set; }

    /// <summary>Only part of the content was compared.</summary>
    public bool IsPartial { get; set; }

    public bool HasSameContent(FileEntry other)
    {
        return other != null && ContentHash != null && ContentHash.Equals(other.ContentHash);
    }

    public bool HasSameSource(FileEntry other)
    {
        return other != null && Equals(SourceLocation, other.SourceLocation);
    }

    /// <summary>Both entries are in the same chain of linked duplicates; false for null.</summary>
    public bool IsSameChain(FileEntry other)
    {
        return other != null && DuplicateIndex != 0 && other.DuplicateIndex == DuplicateIndex;
    }

    /// <summary>The other entry is the same file on disk (a hard link to it); false for null.</summary>
    public bool IsSameFile(FileEntry other)
    {
        return other != null && other != this && FileId != 0 && other.FileId == FileId;
    }
}
