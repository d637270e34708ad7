using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Marking: the marks (FileEntry.IsChecked, what delete, move, copy and link act on), the
/// flag (IsPinned) and the protection (IsProtected) that the grid, the Mark and Unmark menus and
/// the Tools menu set. A protected entry is never marked. A rule acts on the groups the grid shows
/// and marks or unmarks exactly the entries it names; a rule that keeps one copy of each group
/// never leaves all entries of a group marked. After each change the grid reloads (NeedsRefresh,
/// read by the window's UiTimer), which repaints the glyphs and updates the status bar and menus.
/// </summary>
internal sealed partial class ScanSession
{
    /// <summary>Marks or unmarks one entry; Shift (<paramref name="extend"/>) also takes the entries linked to it (same file, same chain).</summary>
    public void SetChecked(bool isChecked, FileEntry entry, EntryGroup group, bool extend)
    {
        Check(entry, isChecked);
        if (extend)
        {
            foreach (FileEntry other in ShownEntries().Where((FileEntry e) => entry.IsSameFile(e) || entry.IsSameChain(e)))
            {
                Check(other, isChecked);
            }
        }
        NeedsRefresh = true;
    }

    /// <summary>Marks or unmarks every entry of the group (Space or the check glyph on a group row).</summary>
    public void SetGroupChecked(EntryGroup group, bool isChecked)
    {
        SetCheckedRange(new HashSet<FileEntry>(group), isChecked);
    }

    public void SetCheckedRange(HashSet<FileEntry> entries, bool isChecked)
    {
        foreach (FileEntry entry in entries)
        {
            Check(entry, isChecked);
        }
        NeedsRefresh = true;
    }

    /// <summary>The flag of an entry (Ctrl+Space, the marker glyph); it does not mark.</summary>
    public void SetPinned(FileEntry entry, bool pinned)
    {
        entry.IsPinned = pinned;
        NeedsRefresh = true;
    }

    /// <summary>Protects the entries (and unmarks them) or lifts their protection.</summary>
    public void SetProtected(IEnumerable<FileEntry> entries, bool isProtected)
    {
        foreach (FileEntry entry in entries)
        {
            entry.IsProtected = isProtected;
            Check(entry, entry.IsChecked);
        }
        NeedsRefresh = true;
    }

    public void ToggleMarks(HashSet<FileEntry> entries, MarkChange mode)
    {
        foreach (FileEntry entry in entries)
        {
            Check(entry, mode == MarkChange.Include || (mode == MarkChange.Toggle && !entry.IsChecked));
        }
        NeedsRefresh = true;
    }

    /// <summary>Marks the entries of all groups that match (the custom rule; the marks kept over a change of the group mode).</summary>
    public void MarkWhere(Func<FileEntry, bool> predicate)
    {
        foreach (FileEntry entry in GetAllGroups().SelectMany((EntryGroup group) => group).Where(predicate))
        {
            Check(entry, true);
        }
        NeedsRefresh = true;
    }

    /// <summary>Unmarks every entry of all groups.</summary>
    public void ClearMarks(bool refresh = true)
    {
        foreach (FileEntry entry in GetAllGroups().SelectMany((EntryGroup group) => group))
        {
            entry.IsChecked = false;
        }
        if (refresh)
        {
            NeedsRefresh = true;
        }
    }

    /// <summary>Marks one more copy in each group: the last unmarked one, while another copy stays unmarked.</summary>
    public void MarkMore()
    {
        MarkInGroups(true, (EntryGroup group) => group.Where(CanMark).Reverse().Take(group.Count((FileEntry e) => !e.IsChecked) > 1 ? 1 : 0));
    }

    /// <summary>Unmarks one copy in each group: the first marked one.</summary>
    public void UnmarkMore()
    {
        MarkInGroups(false, (EntryGroup group) => group.Where((FileEntry e) => e.IsChecked).Take(1));
    }

    /// <summary>Marks or unmarks the entries with the name of the current entry.</summary>
    public void MarkSimilar(bool mark)
    {
        FileEntry current = CurrentEntry;
        if (current != null)
        {
            MarkShown(mark, (FileEntry e) => string.Equals(e.Name, current.Name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>Unmarks the entries with the name of any selected entry.</summary>
    public void UnmarkSimilar()
    {
        HashSet<string> names = new HashSet<string>(SelectedNodes.Select((FileEntry e) => e.Name), StringComparer.OrdinalIgnoreCase);
        MarkShown(false, (FileEntry e) => names.Contains(e.Name));
    }

    /// <summary>Lifts the protection of all entries.</summary>
    public void UnmarkProtected()
    {
        SetProtected(GetAllGroups().SelectMany((EntryGroup group) => group).Where((FileEntry e) => e.IsProtected).ToList(), false);
    }

    /// <summary>Marks or unmarks, in each group, the copies newer than its oldest copy, which is kept.</summary>
    public void MarkNewer(bool mark)
    {
        MarkInGroups(mark, (EntryGroup group) => group.Where((FileEntry e) => e.Modified > group.Min((FileEntry o) => o.Modified)),
            (EntryGroup group) => group.OrderBy((FileEntry e) => e.Modified).First());
    }

    /// <summary>Marks or unmarks, in each group, the copies older than its newest copy, which is kept.</summary>
    public void MarkOlder(bool mark)
    {
        MarkInGroups(mark, (EntryGroup group) => group.Where((FileEntry e) => e.Modified < group.Max((FileEntry o) => o.Modified)),
            (EntryGroup group) => group.OrderByDescending((FileEntry e) => e.Modified).First());
    }

    /// <summary>Marks or unmarks the entries of the given type (extension).</summary>
    public void MarkOfType(bool mark, string kind)
    {
        MarkShown(mark, (FileEntry e) => string.Equals(e.Extension, kind, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Marks or unmarks the entries found in the given folder (not below it).</summary>
    public void MarkInSource(bool mark, ItemFlags source)
    {
        MarkShown(mark, (FileEntry e) => Equals(e.SourceLocation, source));
    }

    /// <summary>Marks or unmarks the entries in the folder or below it.</summary>
    public void MarkInTree(bool mark, string folder)
    {
        MarkShown(mark, (FileEntry e) => IsInFolder(e.Location, folder) || IsInFolder(e.SourceLocation, folder));
    }

    /// <summary>Marks the entries in the folder or below it (Tools, an origin's folder).</summary>
    public void MarkInFolder(string folder)
    {
        MarkInTree(true, folder);
    }

    /// <summary>Marks the entries found in the same place as the current one (Tools, origin).</summary>
    public void MarkByOrigin(ItemFlags origin)
    {
        MarkInSource(true, origin);
    }

    /// <summary>Marks or unmarks the entries that are folders (group 1).</summary>
    public void MarkFolders(bool mark)
    {
        MarkShown(mark, (FileEntry e) => e.IsDirectory);
    }

    /// <summary>Marks or unmarks the entries that are files (group 2).</summary>
    public void MarkFiles(bool mark)
    {
        MarkShown(mark, (FileEntry e) => !e.IsDirectory);
    }

    /// <summary>Keeps in each group the copy whose name comes first and marks the others.</summary>
    public void MarkByName()
    {
        KeepOne((EntryGroup group) => group.OrderBy((FileEntry e) => e.Name, StringComparer.OrdinalIgnoreCase).ThenBy((FileEntry e) => e.FullPath, StringComparer.OrdinalIgnoreCase).First());
    }

    /// <summary>Keeps in each group its largest copy and marks the others.</summary>
    public void MarkBySize()
    {
        KeepOne((EntryGroup group) => group.OrderByDescending((FileEntry e) => e.Size).First());
    }

    /// <summary>Keeps in each group its oldest copy and marks the others.</summary>
    public void MarkByDate()
    {
        KeepOne((EntryGroup group) => group.OrderBy((FileEntry e) => e.Modified).First());
    }

    /// <summary>Keeps in each group the copy whose type (extension) comes first and marks the others.</summary>
    public void MarkByType()
    {
        KeepOne((EntryGroup group) => group.OrderBy((FileEntry e) => e.Extension, StringComparer.OrdinalIgnoreCase).First());
    }

    /// <summary>Keeps in each group its youngest (newest) copy and marks the others.</summary>
    public void MarkByAge()
    {
        KeepOne((EntryGroup group) => group.OrderByDescending((FileEntry e) => e.Modified).First());
    }

    /// <summary>Marks the oldest copy of each group.</summary>
    public void MarkOldest()
    {
        MarkInGroups(true, (EntryGroup group) => group.OrderBy((FileEntry e) => e.Modified).Take(1));
    }

    /// <summary>Marks the newest copy of each group.</summary>
    public void MarkNewest()
    {
        MarkInGroups(true, (EntryGroup group) => group.OrderByDescending((FileEntry e) => e.Modified).Take(1));
    }

    /// <summary>Marks the largest copy of each group.</summary>
    public void MarkLargest()
    {
        MarkInGroups(true, (EntryGroup group) => group.OrderByDescending((FileEntry e) => e.Size).Take(1));
    }

    private static bool CanMark(FileEntry entry) => !entry.IsChecked && !entry.IsProtected;

    /// <summary>Sets the mark; a protected entry stays unmarked.</summary>
    private static void Check(FileEntry entry, bool isChecked)
    {
        entry.IsChecked = isChecked && !entry.IsProtected;
    }

    private IEnumerable<FileEntry> ShownEntries() => GetVisibleGroups().SelectMany((EntryGroup group) => group);

    private void MarkShown(bool mark, Func<FileEntry, bool> named)
    {
        MarkInGroups(mark, (EntryGroup group) => group.Where(named));
    }

    /// <summary>
    /// Marks or unmarks in each shown group the entries <paramref name="named"/> picks. When marking
    /// with a <paramref name="kept"/> copy, that copy is unmarked if the whole group would be marked.
    /// </summary>
    private void MarkInGroups(bool mark, Func<EntryGroup, IEnumerable<FileEntry>> named, Func<EntryGroup, FileEntry> kept = null)
    {
        foreach (EntryGroup group in GetVisibleGroups())
        {
            if (group.Count == 0)
            {
                continue;
            }
            foreach (FileEntry entry in named(group).ToList())
            {
                Check(entry, mark);
            }
            if (mark && kept != null && group.Count > 1 && group.All((FileEntry e) => e.IsChecked))
            {
                kept(group).IsChecked = false;
            }
        }
        NeedsRefresh = true;
    }

    /// <summary>Marks in each shown group every copy but the one <paramref name="kept"/> picks, which is unmarked.</summary>
    private void KeepOne(Func<EntryGroup, FileEntry> kept)
    {
        MarkInGroups(true, (EntryGroup group) => group.Except(new[] { kept(group) }));
        MarkInGroups(false, (EntryGroup group) => new[] { kept(group) });
    }

    /// <summary>The location is the folder or lies below it.</summary>
    private static bool IsInFolder(ItemFlags location, string folder)
    {
        string path = location?.GetPath().TrimEnd(PathSeparators);
        string root = folder.TrimEnd(PathSeparators);
        return path != null && path.StartsWith(root, StringComparison.OrdinalIgnoreCase)
            && (path.Length == root.Length || Array.IndexOf(PathSeparators, path[root.Length]) >= 0);
    }

    private static readonly char[] PathSeparators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
}
