using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

/// <summary>
/// Writes result groups to a results file, with the chosen columns. The file is tab-separated text:
/// the first line names the columns (ColumnKind names); then each group has a line with its id,
/// followed by one line per entry that starts with a tab and holds the entry's column values.
/// Tabs, line breaks and backslashes in a value are written as \t, \n, \r and \\.
/// ScanSession.LoadResults reads it back.
/// </summary>
internal class ResultWriter
{
    private readonly IEnumerable<ColumnKind> columns;

    public ResultWriter(IEnumerable<ColumnKind> columns)
    {
        this.columns = columns;
    }

    public void Write(string path, List<EntryGroup> groups)
    {
        ColumnKind[] kinds = columns.ToArray();
        // The Save fallback writes into a folder under %TEMP% that may not exist yet.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        using (StreamWriter writer = new StreamWriter(path))
        {
            writer.WriteLine(string.Join("\t", kinds));
            foreach (EntryGroup group in groups)
            {
                writer.WriteLine(group.Id.ToString(CultureInfo.InvariantCulture));
                foreach (FileEntry entry in group)
                {
                    writer.WriteLine("\t" + string.Join("\t", kinds.Select(kind => Escape(GetValue(entry, kind)))));
                }
            }
        }
    }

    /// <summary>What the column keeps of the entry: what it shows; the tree column keeps the marks (1 checked, 2 pinned).</summary>
    private static string GetValue(FileEntry entry, ColumnKind kind)
    {
        switch (kind)
        {
            case ColumnKind.Tree:
                return ((entry.IsChecked ? 1 : 0) + (entry.IsPinned ? 2 : 0)).ToString(CultureInfo.InvariantCulture);
            case ColumnKind.Icon:
                return entry.Name;
            case ColumnKind.Kind:
                return entry.Extension;
            case ColumnKind.Name:
                return entry.Location.GetPath();
            case ColumnKind.Source:
                return entry.Location.HasSource ? entry.SourceLocation.GetPath() : string.Empty;
            case ColumnKind.Status:
                return entry.Size.ToString(CultureInfo.InvariantCulture);
            case ColumnKind.Count:
                return entry.LinkCount.ToString(CultureInfo.InvariantCulture);
            case ColumnKind.Date:
                return entry.Modified.ToString("o", CultureInfo.InvariantCulture);
            case ColumnKind.Total:
                return entry.CopyCount.ToString(CultureInfo.InvariantCulture);
            case ColumnKind.Separator:
                return entry.Details;
            case ColumnKind.Path:
                return entry.FullPath;
            default:
                return string.Empty;
        }
    }

    private static string Escape(string value)
    {
        return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
    }
}
