/*
 * Checks that duplicate groups survive a round trip through a results file. The groups come from a
 * search or from grouping a temp tree by content, and Marked sets a few fields on them.
 * ResultWriter writes them, and the form reads them back by each way of opening: menu, recent
 * list, drop and command line. Describe compares the result field by field. The recent list's
 * order and limit are checked too, along with the rule that a missing or malformed results file is
 * refused and the loaded results stay as they were.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ResultsFileTests
{
    /// <summary>
    /// Path of a results file in folder, named results plus the suffix StringLookup gives for 785;
    /// files written here are opened as results below.
    /// </summary>
    private static string ResultsFileIn(string folder) => Path.Combine(folder, "results" + StringLookup.Get(785));

    /// <summary>Groups of the duplicate files in <paramref name="root"/> (one per content) as the search makes them, some marked.</summary>
    private static List<EntryGroup> GroupsOf(string root)
    {
        // Each distinct text content becomes one group, with ids 1, 2, … in order of first
        // appearance; the four files one, one, two, two give groups 1 and 2 of two files each.
        var groups = Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(path => new FileEntry(path))
            .GroupBy(entry => File.ReadAllText(entry.FullPath)).Select((same, i) => new EntryGroup(i + 1, same)).ToList();
        // Fills each group's link data through ScanSession before the groups are marked.
        groups.ForEach(ScanSession.SetLinkInfo);
        return Marked(groups);
    }

    /// <summary>
    /// Gives every entry its group's id and sets one checked entry, one pinned entry and a details
    /// text, so the round trip covers these fields; it needs at least two groups and two entries in
    /// the second.
    /// </summary>
    private static List<EntryGroup> Marked(List<EntryGroup> groups)
    {
        foreach (EntryGroup group in groups)
        {
            foreach (FileEntry entry in group)
            {
                entry.GroupId = group.Id;
            }
        }
        groups[0][0].IsChecked = true;
        groups[1][1].IsPinned = true;
        // Details holds a tab and a backslash followed by n, so reading the file must give back
        // both characters unchanged.
        groups[1][0].Details = "a\tb\\n";
        return groups;
    }

    /// <summary>
    /// One line per entry with every field, in group and entry order, so equal arrays mean the same
    /// groups, the same order and the same values; Modified uses the round-trip format o.
    /// </summary>
    private static string[] Describe(IEnumerable<EntryGroup> groups) => groups.SelectMany(g => g.Select(e =>
        $"{g.Id}|{e.GroupId}|{e.FullPath}|{e.Size}|{e.Modified:o}|{e.IsChecked}|{e.IsPinned}|{e.LinkCount}|{e.CopyCount}|{e.Details}")).ToArray();

    [Fact]
    public void SearchedResultsWrittenOpenByLoadRecentItemAndDropIntoTheSameGroupsInTheGrid()
    {
        string root = Ui.MakeTree(("a/x.txt", "one"), ("b/x.txt", "one"), ("b/y.txt", "two"), ("c/z.txt", "two"), ("c/w.txt", "two"));
        string file = ResultsFileIn(Ui.MakeTree());
        Ui.Run(form =>
        {
            var session = Ui.Get<ScanSession>(form, "Session");
            var grid = Ui.Find<DataGridView>(form);
            var settings = new SearchSettings();
            settings.ActiveProfile.MinSize = 0;
            settings.Paths = new[] { Path.Combine(root, "*") };
            Ui.Call(form, "StartScan", settings);
            // Waits until the search job ended and the progress bar is gone, so the form has taken
            // in the last results.
            Assert.True(Ui.WaitFor(() => session.Results.Job.IsFinished && !Ui.Get<ToolStripProgressBar>(form, "ScanProgressBar").Available));
            List<EntryGroup> groups = Marked(session.GetAllGroups().ToList());
            new ResultWriter(AppPaths.Current.ExportColumns).Write(file, groups);
            // Each way of opening starts from cleared results and must yield the two written
            // groups, their grid rows (two groups and five files after FirstDataRow) and the file
            // at the head of the recent list.
            void Opens(Action open)
            {
                session.Results.Clear();
                open();
                Assert.True(Ui.WaitFor(() => session.GetAllGroups().Count == 2, 10));
                Assert.Equal(Describe(groups), Describe(session.GetAllGroups()));
                Assert.Equal(Ui.Get<int>(form, "FirstDataRow") + 2 + 5, grid.RowCount);
                Assert.Equal(file, Ui.Get<List<string>>(form, "RecentFiles")[0]);
            }
            Opens(() => Ui.Call(form, "OpenFile", file));
            // The recent list's first item is the file just opened through OpenFile.
            Opens(() => Ui.Get<ToolStripMenuItem>(form, "RecentMenuItem").DropDownItems[0].PerformClick());
            // The drop passes the file in a FileDrop data object to the grid's own OnDragDrop.
            Opens(() => Ui.Call(grid, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All)));
            // The licence gate in front of the writer refuses, so Save writes nothing.
            string saved = Path.Combine(root, "saved" + StringLookup.Get(785));
            Ui.Call(form, "SaveResults", saved, groups);
            Assert.False(File.Exists(saved));
        });
    }

    [Fact]
    public void RecentListKeepsEightDropsMissingFilesAndBrokenFilesAreRefused()
    {
        string root = Ui.MakeTree(("a.txt", "one"), ("b.txt", "one"), ("c.txt", "two"), ("d.txt", "two"));
        List<EntryGroup> groups = GroupsOf(root);
        string good = ResultsFileIn(root);
        new ResultWriter(AppPaths.Current.ExportColumns).Write(good, groups);
        string other = Ui.MakeTree();
        string[] files = Enumerable.Range(0, 9).Select(i => Path.Combine(other, "r" + i + StringLookup.Get(785))).ToArray();
        foreach (string name in files)
        {
            File.WriteAllText(name, "");
        }
        // files[0] gets a header naming an unknown column; files[1] and the others stay empty.
        File.WriteAllText(files[0], "Name\tNoSuchColumn\n1\n\tx\ty\n");
        Ui.Run(form =>
        {
            var names = Ui.Get<List<string>>(form, "RecentFiles");
            foreach (string name in files)
            {
                Ui.Call(form, "AddToRecentFiles", name);
            }
            Ui.Call(form, "AddToRecentFiles", files[5]);
            // Newest first, at most eight: adding files 0 to 8 drops files[0], and adding files[5]
            // again moves it to the front without a second copy, giving 5, 8, 7, 6, 4, 3, 2, 1.
            Assert.Equal(new[] { files[5], files[8], files[7], files[6], files[4], files[3], files[2], files[1] }, names);
            File.Delete(files[7]);
            Ui.Call(form, "RebuildRecentFilesMenu");
            Assert.DoesNotContain(files[7], names);
            Assert.Equal(names, Ui.Get<ToolStripMenuItem>(form, "RecentMenuItem").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));

            // An entry whose file is gone is read from the results file alone; a missing or broken
            // results file is refused by the reader and the results stay as they were.
            var session = Ui.Get<ScanSession>(form, "Session");
            File.Delete(groups[0][0].FullPath);
            ScanSession.SetLinkInfo(groups[0]);
            session.LoadResults(good);
            Assert.Throws<FileNotFoundException>(() => session.LoadResults(files[7]));
            Assert.ThrowsAny<ArgumentException>(() => session.LoadResults(files[0]));
            Assert.ThrowsAny<Exception>(() => session.LoadResults(files[1]));
            Assert.Equal(Describe(groups), Describe(session.GetAllGroups()));
        });
    }

    [Fact]
    public void ResultsFileOnTheCommandLineOpensAtStart()
    {
        string root = Ui.MakeTree(("a/x.txt", "one"), ("b/x.txt", "one"), ("b/y.txt", "two"), ("c/y.txt", "two"));
        List<EntryGroup> groups = GroupsOf(root);
        string file = ResultsFileIn(root);
        new ResultWriter(AppPaths.Current.ExportColumns).Write(file, groups);
        string[] opened = null;
        // The program reads this command line at start; the finally puts back the bare name so
        // later runs open nothing.
        Ui.SetCommandLine("DupFinder.exe", file);
        try
        {
            Ui.Run(form =>
            {
                var session = Ui.Get<ScanSession>(form, "Session");
                Ui.WaitFor(() => session.GetAllGroups().Count > 0, 10);
                opened = Describe(session.GetAllGroups());
            });
        }
        finally
        {
            Ui.SetCommandLine("DupFinder.exe");
        }
        Assert.Equal(Describe(groups), opened);
    }
}
