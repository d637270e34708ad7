using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>How the session's results are shown in the grid.</summary>
internal sealed partial class ScanSession
{
    private ValueTuple<ColumnKind, SortOrder> sorting = new ValueTuple<ColumnKind, SortOrder>(ColumnKind.Status, SortOrder.Descending);

    private bool hideOrdinaryFiles;

    private bool hideSourceColumn;

    private GroupMode groupMode;

    /// <summary>
    /// The column and direction the groups are sorted by (a header click; at start the Status
    /// column, descending, as its header shows); the groups a search or a results file brings in
    /// take it. Setting it puts the store's groups in that order, each group by the value its first
    /// entry shows in the column (the group row's size and count columns show the same), and has
    /// the grid reload.
    /// </summary>
    public ValueTuple<ColumnKind, SortOrder> Sorting
    {
        get => sorting;
        set
        {
            sorting = value;
            ColumnKind kind = value.Item1;
            int direction = value.Item2 == SortOrder.Descending ? -1 : 1;
            Results.Sort((a, b) => direction * CompareKeys(SortKey(a, kind), SortKey(b, kind)));
            NeedsRefresh = true;
        }
    }

    /// <summary>
    /// How the grid groups the entries (GroupModeBox): 0 = the groups of equal content the search
    /// made (FileEntry.GroupId), 1 = by folder, 2 = by name, 3 = by type. Setting it rebuilds the
    /// store's groups from the same entries (a group's entries of one content stay together, so the
    /// grid colours them as one band), sorts them again by <see cref="Sorting"/> when one is set and
    /// has the grid reload.
    /// </summary>
    public GroupMode GroupMode
    {
        get => groupMode;
        set
        {
            groupMode = value;
            List<FileEntry> entries;
            using (PooledList<EntryGroup> groups = Results.RentGroups())
            {
                entries = ListUtil.Flatten<FileEntry>(groups.List).ToList();
            }
            Func<FileEntry, string> key;
            switch ((int)value)
            {
                case 0:
                    key = entry => entry.GroupId.ToString();
                    break;
                case 1:
                    key = entry => entry.Location.ToString();
                    break;
                case 2:
                    key = entry => entry.Name;
                    break;
                case 3:
                    key = entry => entry.Extension;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
            int id = 0;
            Results.Clear();
            foreach (IGrouping<string, FileEntry> group in entries.GroupBy(key, StringComparer.OrdinalIgnoreCase))
            {
                id++;
                Results.Add(new EntryGroup(value == 0 ? group.First().GroupId : id, group.OrderBy(entry => entry.GroupId)));
            }
            if (sorting.Item2 != SortOrder.None)
            {
                Sorting = sorting;
            }
            NeedsRefresh = true;
        }
    }

    /// <summary>The primary option box; the grid reloads when it changes.</summary>
    public bool HideOrdinaryFiles
    {
        get => hideOrdinaryFiles;
        set
        {
            NeedsRefresh |= hideOrdinaryFiles != value;
            hideOrdinaryFiles = value;
        }
    }

    /// <summary>The secondary option box (checked: the grid hides the source column); the grid reloads when it changes.</summary>
    public bool HideSourceColumn
    {
        get => hideSourceColumn;
        set
        {
            NeedsRefresh |= hideSourceColumn != value;
            hideSourceColumn = value;
        }
    }

    private static object SortKey(EntryGroup group, ColumnKind kind)
    {
        if (group.Count == 0)
        {
            return null;
        }
        FileEntry first = group[0];
        switch (kind)
        {
            case ColumnKind.Icon:
                return first.Name;
            case ColumnKind.Kind:
                return first.Extension;
            case ColumnKind.Name:
                return first.Location.ToString();
            case ColumnKind.Status:
                return first.Size;
            case ColumnKind.Count:
                return first.LinkCount;
            case ColumnKind.Total:
                return first.CopyCount;
            case ColumnKind.Date:
                return first.Modified;
            case ColumnKind.Path:
                return group.Count;
            default:
                throw new ArgumentOutOfRangeException(nameof(kind));
        }
    }

    private static int CompareKeys(object a, object b)
    {
        if (a is string textA && b is string textB)
        {
            return StringComparer.CurrentCultureIgnoreCase.Compare(textA, textB);
        }
        return Comparer<object>.Default.Compare(a, b);
    }
}
