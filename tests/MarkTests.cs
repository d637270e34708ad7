using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>J5 Mark files: the Mark, Unmark and Tools menus and the grid menu, on results of a search.</summary>
public class MarkTests
{
    private static readonly DateTime Old = new DateTime(2020, 1, 1), Mid = new DateTime(2021, 1, 1), New = new DateTime(2022, 1, 1);

    /// <summary>Two groups: x.txt in a, a/deep, b (old, mid, new) and y.dat in a, b (new, old).</summary>
    private static string MakeResults()
    {
        string root = Ui.MakeTree(("a/x.txt", "same x"), ("a/deep/x.txt", "same x"), ("b/x.txt", "same x"), ("a/y.dat", "same y!"), ("b/y.dat", "same y!"));
        File.SetLastWriteTime(Path.Combine(root, "a/x.txt"), Old);
        File.SetLastWriteTime(Path.Combine(root, "a/deep/x.txt"), Mid);
        File.SetLastWriteTime(Path.Combine(root, "b/x.txt"), New);
        File.SetLastWriteTime(Path.Combine(root, "a/y.dat"), New);
        File.SetLastWriteTime(Path.Combine(root, "b/y.dat"), Old);
        return root;
    }

    /// <summary>Searches <paramref name="root"/> through the form's own search and waits for its groups in the grid.</summary>
    private static List<FileEntry> Search(MainForm form, string root)
        => Ui.Search(form, root).GetAllGroups().SelectMany(g => g).ToList();

    private static T Item<T>(MainForm form, string name) => Ui.Get<T>(form, name);

    private static void Click(MainForm form, string item) => Item<ToolStripMenuItem>(form, item).PerformClick();

    /// <summary>Selects the grid row of the entry, so it is the current entry.</summary>
    private static void Select(MainForm form, FileEntry entry)
    {
        DataGridView grid = Ui.Find<DataGridView>(form);
        int row = Enumerable.Range(0, grid.RowCount).First(i => Ui.Call(form, "GetEntryAt", i) == entry);
        Ui.Call(form, "SelectRowByIndex", row);
    }

    /// <summary>Names (folder/name) of the marked entries, after the grid's own refresh showed them.</summary>
    private static string Marked(MainForm form, List<FileEntry> entries, string root)
    {
        ScanSession session = Ui.Get<ScanSession>(form, "Session");
        Assert.True(Ui.WaitFor(() => !session.NeedsRefresh, 5));
        Assert.Equal(entries.Count(e => e.IsChecked).ToString(), Item<ToolStripStatusLabel>(form, "FilesCountLabel").Text);
        return string.Join(" ", entries.Where(e => e.IsChecked).Select(e => e.FullPath.Substring(root.Length + 1).Replace('\\', '/')).OrderBy(s => s));
    }

    private static void Clear(MainForm form) => Click(form, "UnmarkAllMainMenuItem");

    [Fact]
    public void RulesMarkExactlyWhatTheyNameWithinEachGroup()
    {
        string root = MakeResults();
        Ui.Run(form =>
        {
            List<FileEntry> entries = Search(form, root);
            FileEntry ax = entries.First(e => e.FullPath.EndsWith(Path.Combine("a", "x.txt")));

            // newer / older keep the oldest / newest copy of each group; oldest / newest mark one copy
            Click(form, "MarkNewerMenuItem");
            Assert.Equal("a/deep/x.txt a/y.dat b/x.txt", Marked(form, entries, root));
            Click(form, "UnmarkNewerMenuItem");
            Assert.Equal("", Marked(form, entries, root));
            Click(form, "MarkOlderMenuItem");
            Assert.Equal("a/deep/x.txt a/x.txt b/y.dat", Marked(form, entries, root));
            Clear(form);
            Click(form, "MarkOldestMenuItem");
            Click(form, "MarkNewestMenuItem");
            Assert.Equal("a/x.txt a/y.dat b/x.txt b/y.dat", Marked(form, entries, root));

            // all, then a rule that keeps one copy never leaves a whole group marked
            Click(form, "MarkAllMainMenuItem");
            Assert.Equal("a/deep/x.txt a/x.txt a/y.dat b/x.txt b/y.dat", Marked(form, entries, root));
            Assert.False(Item<ToolStripMenuItem>(form, "MarkAllMenuItem").Enabled);
            Assert.True(Item<ToolStripMenuItem>(form, "UnmarkAllMenuItem").Enabled);
            Click(form, "MarkByDateMenuItem");
            Assert.Equal("a/deep/x.txt a/y.dat b/x.txt", Marked(form, entries, root));
            Clear(form);
            Assert.Equal("", Marked(form, entries, root));
            Assert.True(Item<ToolStripMenuItem>(form, "MarkAllMenuItem").Enabled);
            Assert.False(Item<ToolStripMenuItem>(form, "UnmarkAllMenuItem").Enabled);

            // Space marks the current entry, and the current row stays on it after the reload
            Select(form, ax);
            DataGridView grid = Ui.Find<DataGridView>(form);
            int row = grid.CurrentCell.RowIndex;
            Ui.Call(form, "OnGridKeyDown", grid, new KeyEventArgs(Keys.Space));
            Assert.Equal("a/x.txt", Marked(form, entries, root));
            Assert.Equal(row, grid.CurrentCell.RowIndex);

            // in the folder of the current entry, and in its tree
            Click(form, "MarkInFolderMenuItem");
            Assert.Equal("a/x.txt a/y.dat", Marked(form, entries, root));
            Click(form, "MarkFolderMenuItem");
            Assert.Equal("a/deep/x.txt a/x.txt a/y.dat", Marked(form, entries, root));
            Click(form, "UnmarkInFolderMenuItem");
            Assert.Equal("a/deep/x.txt", Marked(form, entries, root));
            Click(form, "MarkGroup1MenuItem");
            Assert.Equal("a/deep/x.txt", Marked(form, entries, root));
            Clear(form);

            // the type of the current entry (the "first" items), then invert
            Click(form, "MarkFirstMainMenuItem");
            Assert.Equal("a/deep/x.txt a/x.txt b/x.txt", Marked(form, entries, root));
            Click(form, "InvertMainMenuItem");
            Assert.Equal("a/y.dat b/y.dat", Marked(form, entries, root));
            Clear(form);
        });
    }

    [Fact]
    public void AKeepOneRuleUnmarksTheKeptCopyThoughAnotherIsProtected()
    {
        string root = MakeResults();
        Ui.Run(form =>
        {
            List<FileEntry> entries = Search(form, root);
            Select(form, entries.First(e => e.FullPath.EndsWith(Path.Combine("b", "x.txt"))));
            Click(form, "ProtectMainMenuItem");
            Click(form, "MarkOldestMenuItem");
            Click(form, "MarkByDateMenuItem");
            Assert.Equal("a/deep/x.txt a/y.dat", Marked(form, entries, root));
        });
    }

    [Fact]
    public void AProtectedEntryIsNeverMarkedAndACustomRuleMarksWhatMatches()
    {
        string root = MakeResults();
        Ui.Run(form =>
        {
            List<FileEntry> entries = Search(form, root);
            FileEntry ax = entries.First(e => e.FullPath.EndsWith(Path.Combine("a", "x.txt")));
            Select(form, ax);
            Click(form, "MarkAllMainMenuItem");
            Click(form, "ProtectMainMenuItem");
            Assert.Equal("a/deep/x.txt a/y.dat b/x.txt b/y.dat", Marked(form, entries, root));
            Click(form, "MarkByNameMenuItem");
            Click(form, "InvertMainMenuItem");
            Ui.Call(form, "SetEntryChecked", Enumerable.Range(0, Ui.Find<DataGridView>(form).RowCount).First(i => Ui.Call(form, "GetEntryAt", i) == ax), true);
            Assert.DoesNotContain("a/x.txt", Marked(form, entries, root).Split(' '));
            Click(form, "UnmarkProtectedMenuItem");
            Click(form, "MarkAllMainMenuItem");
            Assert.Contains("a/x.txt", Marked(form, entries, root).Split(' '));
            Clear(form);

            // custom rule: the dialog asks for a text in the name
            Application.Idle += FillRule;
            Click(form, "MarkCustomMenuItem");
            Application.Idle -= FillRule;
            Assert.Equal("a/y.dat b/y.dat", Marked(form, entries, root));
        });
    }

    private static void FillRule(object sender, EventArgs e)
    {
        FilterDialog dialog = Application.OpenForms.OfType<FilterDialog>().FirstOrDefault(f => f.Visible);
        if (dialog != null)
        {
            Ui.Get<TextBox>(dialog, "patternBox").Text = "y.dat";
            dialog.DialogResult = DialogResult.OK;
        }
    }
}
