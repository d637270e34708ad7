/*
 * Reads a tab-separated results file back into the session's result store. The first line names
 * the columns by ColumnKind. Each later line either gives a group id or, when it starts with a
 * tab, holds one entry of the current group. LoadResults splits the lines into groups and passes
 * each entry's field map to ReadEntry, which builds the entry from disk when the file still exists
 * and then applies the saved column values. The whole file is parsed before Results is cleared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>Reading a results file; ResultWriter writes it and describes its form.</summary>
internal sealed partial class ScanSession
{
    /// <summary>
    /// Reads the results file and puts its groups in the store in place of the ones there, as a
    /// finished search does. A file that cannot be read throws and leaves the store as it was.
    /// </summary>
    public void LoadResults(string path)
    {
        string[] lines = File.ReadAllLines(path);
        // Fields are matched to columns by position in this header; a name that is not a
        // ColumnKind makes Enum.Parse throw.
        ColumnKind[] kinds = lines[0].Split('\t').Select(name => (ColumnKind)Enum.Parse(typeof(ColumnKind), name)).ToArray();
        List<EntryGroup> groups = new List<EntryGroup>();
        List<FileEntry> entries = null;
        int id = 0;
        foreach (string line in lines.Skip(1))
        {
            // A line without a leading tab starts a new group, so the entries gathered so far are
            // first closed into a group under the previous id.
            if (!line.StartsWith("\t", StringComparison.Ordinal))
            {
                if (entries != null)
                {
                    groups.Add(new EntryGroup(id, entries));
                }
                id = int.Parse(line, CultureInfo.InvariantCulture);
                entries = new List<FileEntry>();
                continue;
            }
            string[] fields = line.Substring(1).Split('\t');
            Dictionary<ColumnKind, string> values = new Dictionary<ColumnKind, string>();
            for (int i = 0; i < kinds.Length; i++)
            {
                // Regex.Unescape turns the escape sequences in each field back into the characters
                // they stand for.
                values[kinds[i]] = Regex.Unescape(fields[i]);
            }
            FileEntry entry = ReadEntry(values);
            entry.GroupId = id;
            entries.Add(entry);
        }
        // The last group has no later header line to close it, so it is added here.
        if (entries != null)
        {
            groups.Add(new EntryGroup(id, entries));
        }
        // The store is replaced only now, after every line has parsed, and SetLinkInfo runs on
        // each group before it is added.
        Results.Clear();
        foreach (EntryGroup group in groups)
        {
            SetLinkInfo(group);
            Results.Add(group);
        }
        Sorting = sorting;
        SearchFinished = true;
    }

    /// <summary>The entry of one line: from its file on disk when it is still there, then the file's columns.</summary>
    private static FileEntry ReadEntry(Dictionary<ColumnKind, string> values)
    {
        string fullPath = values.TryGetValue(ColumnKind.Path, out string path) ? path : Path.Combine(values[ColumnKind.Name], values[ColumnKind.Icon]);
        // A file still on disk is read afresh; otherwise the entry is built from its name and
        // folder alone, and the columns below fill in the rest.
        FileEntry entry = File.Exists(fullPath) ? new FileEntry(fullPath) : new FileEntry(Path.GetFileName(fullPath), new ItemFlags(Path.GetDirectoryName(fullPath)));
        foreach (KeyValuePair<ColumnKind, string> pair in values)
        {
            string value = pair.Value;
            switch (pair.Key)
            {
                case ColumnKind.Tree:
                    // The Tree column packs two flags as bits, 1 for the mark and 2 for the pin: 3
                    // gives a marked, pinned entry and 0 gives neither.
                    int marks = int.Parse(value, CultureInfo.InvariantCulture);
                    entry.IsChecked = (marks & 1) != 0;
                    entry.IsPinned = (marks & 2) != 0;
                    break;
                case ColumnKind.Source:
                    // An empty Source value leaves the entry without a source location; otherwise
                    // Location is rebuilt with HasSource set.
                    if (value.Length > 0)
                    {
                        entry.Location = new ItemFlags(entry.Location.GetPath()) { HasSource = true };
                        entry.SourceLocation = new ItemFlags(value);
                    }
                    break;
                case ColumnKind.Status:
                    entry.Size = long.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case ColumnKind.Count:
                    entry.LinkCount = int.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case ColumnKind.Date:
                    // RoundtripKind keeps the DateTime kind that the text states, such as UTC for
                    // a trailing Z.
                    entry.Modified = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    break;
                case ColumnKind.Total:
                    entry.CopyCount = int.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case ColumnKind.Separator:
                    if (value.Length > 0)
                    {
                        entry.Details = value;
                    }
                    break;
            }
        }
        return entry;
    }
}
