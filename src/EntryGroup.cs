using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>A group of entries with the same content.</summary>
internal class EntryGroup : IReadOnlyList<FileEntry>
{
    private readonly List<FileEntry> entries;

    public EntryGroup(int id, IEnumerable<FileEntry> entries)
    {
        Id = id;
        this.entries = new List<FileEntry>(entries);
    }

    public int Id { get; }

    /// <summary>Only the group row is shown, not its entries.</summary>
    public bool IsCollapsed { get; set; }

    public int Count => entries.Count;

    public FileEntry this[int index] => entries[index];

    /// <summary>Sum of the sizes of all entries.</summary>
    public long TotalSize => entries.Sum(entry => entry.Size);

    public IEnumerator<FileEntry> GetEnumerator() => entries.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
