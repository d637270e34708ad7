using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Asks where to move the checked entries: a target folder, and whether the folders below the
/// places they were found in are kept (KeepStructure), whether a file in the way is replaced
/// (Overwrite) and whether the entries are copied rather than moved (TargetMode).
/// </summary>
internal class ExportDialog : Form
{
    private readonly List<FileEntry> entries;

    /// <summary>The folders the entries were found in; the structure kept is the one below what they share.</summary>
    private readonly string[] origins;

    private readonly TextBox folderBox = new TextBox { Width = 360 };

    private readonly CheckBox keepStructureBox = new CheckBox { Text = StringLookup.Get(388), AutoSize = true };

    /// <summary>No text of the program's own fits this box, so it has none.</summary>
    private readonly CheckBox overwriteBox = new CheckBox { Text = string.Empty, AutoSize = true };

    private readonly CheckBox copyBox = new CheckBox { Text = StringLookup.Get(828), AutoSize = true };

    /// <param name="entries">The entries to move.</param>
    /// <param name="origins">The places they were found in.</param>
    public ExportDialog(List<FileEntry> entries, string[] origins)
    {
        this.entries = entries;
        this.origins = origins ?? new string[0];
        DialogStyle.Apply(this);
        Text = StringLookup.Get(832).Replace("&", string.Empty);

        Button browse = new Button { Text = "...", AutoSize = true };
        browse.Click += delegate { ChooseFolder(); };
        FlowLayoutPanel folderRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        folderRow.Controls.AddRange(new Control[] { folderBox, browse });

        Label countLabel = new Label
        {
            AutoSize = true,
            Text = entries.Count.ToString("N0", CultureInfo.CurrentCulture) + " / " + SizeFormatter.Format(entries.Sum(entry => entry.Size)),
        };
        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, AutoSize = true, Enabled = false };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
        buttons.Controls.AddRange(new Control[] { countLabel, ok, cancel });

        FlowLayoutPanel layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        layout.Controls.AddRange(new Control[] { folderRow, keepStructureBox, overwriteBox, copyBox, buttons });
        Controls.Add(layout);
        AcceptButton = ok;
        CancelButton = cancel;
        folderBox.TextChanged += delegate { ok.Enabled = TextUtil.HasText(folderBox.Text.Trim()); };
    }

    /// <summary>Copy the entries (true) instead of moving them (false); set before showing, it is where the dialog starts.</summary>
    public bool TargetMode { get => copyBox.Checked; set => copyBox.Checked = value; }

    /// <summary>A file in the way is replaced; otherwise it is reported as a conflict.</summary>
    public bool Overwrite { get => overwriteBox.Checked; set => overwriteBox.Checked = value; }

    /// <summary>The folders below the shared part of the origins are made again under the target folder.</summary>
    public bool KeepStructure { get => keepStructureBox.Checked; set => keepStructureBox.Checked = value; }

    /// <summary>
    /// Shows the dialog; on OK each entry with the full path of the file it becomes, otherwise null.
    /// </summary>
    public List<KeyValuePair<FileEntry, string>> GetTargets()
    {
        if (ShowDialog(Form.ActiveForm ?? MainForm.Instance) != DialogResult.OK)
        {
            return null;
        }
        string target = Path.GetFullPath(folderBox.Text.Trim());
        string shared = KeepStructure ? GetSharedFolder() : null;
        List<KeyValuePair<FileEntry, string>> targets = new List<KeyValuePair<FileEntry, string>>(entries.Count);
        foreach (FileEntry entry in entries)
        {
            string folder = target;
            if (KeepStructure)
            {
                folder = Path.Combine(target, GetRelativeFolder(entry.Location.GetPath(), shared));
            }
            targets.Add(new KeyValuePair<FileEntry, string>(entry, Path.Combine(folder, entry.Name)));
        }
        return targets;
    }

    private void ChooseFolder()
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            dialog.SelectedPath = folderBox.Text.Trim();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                folderBox.Text = dialog.SelectedPath;
            }
        }
    }

    /// <summary>The folder all origins lie in (empty when they share none, e.g. on different drives).</summary>
    private string GetSharedFolder()
    {
        string[] folders = origins.Concat(entries.Select(entry => entry.Location.GetPath()))
            .Where(TextUtil.HasText)
            .Select(path => PathHelper.AddTrailingSeparator(Path.GetFullPath(path)))
            .ToArray();
        if (folders.Length == 0)
        {
            return string.Empty;
        }
        string shared = folders[0];
        foreach (string folder in folders)
        {
            while (shared.Length > 0 && !folder.StartsWith(shared, StringComparison.OrdinalIgnoreCase))
            {
                // Back to the separator before the last folder name.
                shared = shared.Substring(0, shared.TrimEnd(PathHelper.FolderSeparators).LastIndexOfAny(PathHelper.FolderSeparators) + 1);
            }
        }
        return shared;
    }

    /// <summary>The part of <paramref name="folder"/> below <paramref name="shared"/>; a drive or share root becomes a folder name.</summary>
    private static string GetRelativeFolder(string folder, string shared)
    {
        string full = PathHelper.AddTrailingSeparator(Path.GetFullPath(folder));
        string relative = full.Substring(Math.Min(shared.Length, full.Length));
        if (relative.Length > 0 && shared.Length == 0)
        {
            relative = PathHelper.ReplaceInvalidChars(relative.Replace(":", string.Empty).TrimStart(PathHelper.FolderSeparators), '_');
        }
        return relative.Trim(PathHelper.FolderSeparators);
    }
}
