using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Filtering the results the grid shows.</summary>
internal sealed partial class ScanSession
{
    private readonly List<FileEntry> filteredEntries = new List<FileEntry>();

    /// <summary>The entries a filter lets through; null when nothing is filtered.</summary>
    private Func<FileEntry, bool> filter;

    /// <summary>The shown copy of each group the filter took entries from (kept while its entries stay the same, so its row state stays).</summary>
    private Dictionary<EntryGroup, EntryGroup> filteredGroups = new Dictionary<EntryGroup, EntryGroup>();

    /// <summary>Entries hidden by the filter.</summary>
    public IEnumerable<FileEntry> FilteredEntries => filteredEntries;

    /// <summary>
    /// Shows only the entries <paramref name="predicate"/> lets through (null: all), from the next
    /// reload of the grid on. <paramref name="description"/> tells the rule in words; it is not kept.
    /// </summary>
    public void ApplyFilter(Func<FileEntry, bool> predicate, string description)
    {
        filter = predicate;
        NeedsRefresh = true;
    }

    /// <summary>Shows all results again.</summary>
    public void ClearFilters()
    {
        ApplyFilter(null, null);
    }

    /// <summary>
    /// The groups the grid shows: with a filter, each group with the entries it lets through; a
    /// group that lost entries to it shows only while it still holds two (copies).
    /// </summary>
    public List<EntryGroup> GetVisibleGroups()
    {
        NeedsRefresh = false;
        filteredEntries.Clear();
        Dictionary<EntryGroup, EntryGroup> shown = new Dictionary<EntryGroup, EntryGroup>();
        List<EntryGroup> visible = new List<EntryGroup>();
        using (PooledList<EntryGroup> groups = Results.RentGroups())
        {
            foreach (EntryGroup group in groups.List)
            {
                List<FileEntry> kept = filter == null ? group.ToList() : group.Where(filter).ToList();
                filteredEntries.AddRange(group.Except(kept));
                if (kept.Count == group.Count)
                {
                    visible.Add(group);
                }
                else if (kept.Count < 2)
                {
                    filteredEntries.AddRange(kept);
                }
                else
                {
                    if (!filteredGroups.TryGetValue(group, out EntryGroup copy) || !copy.SequenceEqual(kept))
                    {
                        copy = new EntryGroup(group.Id, kept) { IsCollapsed = group.IsCollapsed };
                    }
                    shown.Add(group, copy);
                    visible.Add(copy);
                }
            }
        }
        filteredGroups = shown;
        return visible;
    }
}
