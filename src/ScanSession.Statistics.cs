using System;
using System.Collections.Generic;

internal sealed partial class ScanSession
{
    /// <summary>
    /// Totals per file type (extension) of the current results, for the statistics window: the
    /// first entry of a group is the copy that stays, the others are its duplicates. Their sums
    /// are <see cref="ComputeTotals"/> of all groups, errors and failures included.
    /// </summary>
    public Dictionary<string, ScanTotals> Statistics
    {
        get
        {
            Dictionary<string, ScanTotals> statistics = new Dictionary<string, ScanTotals>(StringComparer.OrdinalIgnoreCase);
            using (PooledList<EntryGroup> groups = Results.RentGroups())
            {
                foreach (EntryGroup group in groups.List)
                {
                    for (int i = 0; i < group.Count; i++)
                    {
                        FileEntry entry = group[i];
                        statistics.TryGetValue(entry.Extension, out ScanTotals totals);
                        totals.TotalCount++;
                        totals.TotalBytes += entry.Size;
                        if (i == 0)
                        {
                            totals.RemainBytes += entry.Size;
                        }
                        else
                        {
                            totals.DuplicateFilesCount++;
                        }
                        statistics[entry.Extension] = totals;
                    }
                }
            }
            // The errors of the search and the failures of the file operations belong to no file
            // type: they go to the line of the files without one.
            if (searchErrors > 0 || fileFailures > 0)
            {
                statistics.TryGetValue(string.Empty, out ScanTotals untyped);
                untyped.ErrorCount = searchErrors;
                untyped.FailedCount = fileFailures;
                statistics[string.Empty] = untyped;
            }
            return statistics;
        }
    }
}
