using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>The window's side of the file operations: Copy and Copy all, and the results the operations hand back.</summary>
internal sealed partial class MainForm
{
    void ISessionAware.ShowOperationResult(ProgressSession.OperationResult result) => ShowOperationResult(result);

    /// <summary>
    /// Takes the entries a file operation changed back into the view: their icons for their (new)
    /// paths, then the pages and totals again when the operation removed entries (LoadNextPage after
    /// the session's RemoveDuplicateFinished).
    /// </summary>
    private void LoadEntries(IEnumerable<FileEntry> entries)
    {
        LoadIconsForItems(new List<EntryGroup> { new EntryGroup(0, entries) });
        LoadNextPage();
    }

    /// <summary>
    /// Copy (the checked entries) and Copy all (every entry shown) to a folder chosen in the
    /// ExportDialog, which starts in copy mode; the entries are picked as Move picks them.
    /// </summary>
    private void OnCopyClick(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        FinishEditing();
        bool all = tsm.Tag == CopyAllMenuItem.Tag;
        List<FileEntry> list = new List<FileEntry>();
        Dictionary<string, FileEntry> byPath = new Dictionary<string, FileEntry>();
        HashSet<string> origins = new HashSet<string>();
        foreach (EntryGroup group in GetVisibleGroups())
        {
            foreach (FileEntry entry in group)
            {
                origins.Add(entry.SourceLocation.ToString());
                if ((!all && !entry.IsChecked) || entry.IsDirectory)
                    continue;

                string path = PathHelper.ToText(entry.FullPath);
                if (byPath.ContainsKey(path))
                {
                    if (entry.Location.HasSource)
                        continue;
                    list.Remove(byPath[path]);
                }
                list.Add(entry);
                byPath[path] = entry;
            }
        }
        if (list.Count == 0)
            return;

        using (ExportDialog dialog = new ExportDialog(list, ListUtil.Sorted(origins).ToArray()))
        {
            dialog.Font = Font;
            dialog.TargetMode = true;
            List<KeyValuePair<FileEntry, string>> targets = dialog.GetTargets();
            if (targets != null && targets.Count > 0)
                Session.Transfer(targets, dialog.TargetMode, dialog.Overwrite, dialog.KeepStructure);
        }
    }
}
