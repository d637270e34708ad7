using System.Collections.Generic;
using System.Linq;

internal static class GroupUtil
{
    /// <summary>The group that holds the entry, or null.</summary>
    public static EntryGroup FindGroup(IEnumerable<EntryGroup> groups, FileEntry entry)
    {
        return entry == null ? null : groups.FirstOrDefault(group => group.Contains(entry));
    }
}
