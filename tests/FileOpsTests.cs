using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>J6 Act on marked files: the grid menu's delete, move and link on the results of a search, with their prompts.</summary>
public class FileOpsTests
{
    private static ScanSession Session(MainForm form) => Ui.Get<ScanSession>(form, "Session");

    /// <summary>Searches <paramref name="root"/> through the form's own OpenPaths and waits for the groups in the grid.</summary>
    private static void Search(MainForm form, string root)
    {
        AppPaths.Current.Search.ActiveProfile.MinSize = 0;
        Ui.Call(form, "OpenPaths", new[] { root }, null, null);
        Assert.True(Ui.WaitFor(() => Session(form).Results.Job?.IsFinished == true && !Session(form).SearchFinished && Shown(form, root).Length > 0));
    }

    /// <summary>The entries in the grid's rows, as paths below <paramref name="root"/> ("a/x.txt"), sorted.</summary>
    private static string[] Shown(MainForm form, string root)
    {
        DataGridView grid = Ui.Find<DataGridView>(form);
        return Enumerable.Range(0, grid.RowCount).Select(i => Ui.Call(form, "GetEntryAt", i) as FileEntry).Where(e => e != null)
            .Select(e => Relative(root, e.FullPath)).OrderBy(p => p, StringComparer.Ordinal).ToArray();
    }

    private static string Relative(string root, string path) => path.StartsWith(root) ? path.Substring(root.Length + 1).Replace('\\', '/') : path;

    /// <summary>Checks the entries at these paths below <paramref name="root"/> (and unchecks the others).</summary>
    private static void Check(MainForm form, string root, params string[] paths)
    {
        ScanSession session = Session(form);
        List<FileEntry> entries = session.GetAllGroups().SelectMany(g => g).ToList();
        session.SetCheckedRange(new HashSet<FileEntry>(entries), false);
        session.SetCheckedRange(new HashSet<FileEntry>(entries.Where(e => paths.Contains(Relative(root, e.FullPath)))), true);
        Ui.Call(form, "ReloadRows", false);
    }

    /// <summary>Clicks a grid menu item, answering the dialogs it opens in turn, and waits for the operation to end.</summary>
    private static void Click(MainForm form, string item, params Action<Form>[] answers)
    {
        var queue = new Queue<Action<Form>>(answers);
        var answered = new HashSet<Form>();
        Exception failure = null;
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                if (dialog != null)
                {
                    answered.Add(dialog);
                    try
                    {
                        queue.Dequeue()(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure ??= ex;
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            Ui.Get<ToolStripMenuItem>(form, item).PerformClick();
            // An operation shows the progress bar until its result is in the grid.
            Ui.WaitFor(() => queue.Count == 0 && !Ui.Get<ToolStripProgressBar>(form, "ScanProgressBar").Available, 30);
        }
        if (failure != null)
        {
            throw new Exception("answering a dialog", failure);
        }
        Assert.Empty(queue);
    }

    private static IEnumerable<T> All<T>(Control parent) where T : Control
        => parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().SelectMany(All<T>));

    /// <summary>Answers a message dialog: sets its check box (when it has one and <paramref name="check"/> is given) and presses the button.</summary>
    private static Action<Form> Answer(DialogResult button, bool? check = null) => dialog =>
    {
        if (check.HasValue)
        {
            All<CheckBox>(dialog).Single().Checked = check.Value;
        }
        dialog.DialogResult = button;
    };

    [Fact]
    public void DeleteRemovesMarkedCopiesFromDiskAndGridOrSendsThemToTheTrash()
    {
        string root = Ui.MakeTree(("a/x.txt", "x"), ("b/x.txt", "x"), ("c/x.txt", "x"), ("a/y.txt", "yy"), ("b/y.txt", "yy"));
        string dataHome = Ui.MakeTree();
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        Ui.Run(form =>
        {
            Search(form, root);
            Assert.Equal(new[] { "a/x.txt", "a/y.txt", "b/x.txt", "b/y.txt", "c/x.txt" }, Shown(form, root));

            // for good (the recycle-bin box unticked): the files go, and the group left with one copy
            Check(form, root, "b/x.txt", "c/x.txt");
            Click(form, "DeletePermanentMenuItem", Answer(DialogResult.Yes, false));
            Assert.False(File.Exists(Path.Combine(root, "b/x.txt")) || File.Exists(Path.Combine(root, "c/x.txt")));
            Assert.True(File.Exists(Path.Combine(root, "a/x.txt")));
            Assert.Equal(new[] { "a/y.txt", "b/y.txt" }, Shown(form, root));

            // every copy of a group checked: the warning; No leaves the group out, so nothing is asked or deleted
            Check(form, root, "a/y.txt", "b/y.txt");
            Click(form, "DeleteMenuItem", Answer(DialogResult.No));
            Assert.True(File.Exists(Path.Combine(root, "a/y.txt")) && File.Exists(Path.Combine(root, "b/y.txt")));

            // to the recycle bin: the file and the record of where it was
            Check(form, root, "b/y.txt");
            Click(form, "DeleteMenuItem", Answer(DialogResult.Yes));
            Assert.False(File.Exists(Path.Combine(root, "b/y.txt")));
            Assert.Equal("yy", File.ReadAllText(Path.Combine(dataHome, "Trash/files/y.txt")));
            Assert.Contains("Path=" + Path.Combine(root, "b/y.txt") + "\n", File.ReadAllText(Path.Combine(dataHome, "Trash/info/y.txt.trashinfo")));
            Assert.Empty(Shown(form, root));
        });
    }

    [Fact]
    public void MoveIntoTheChosenFolderAndANameClashReachesTheResolutionDialog()
    {
        string root = Ui.MakeTree(("a/x.txt", "x"), ("b/x.txt", "x"), ("a/y.dat", "yy"), ("b/y.dat", "yy"));
        string target = Ui.MakeTree(("x.txt", "other"));
        Ui.Run(form =>
        {
            Search(form, root);
            Check(form, root, "a/x.txt", "b/y.dat");
            Click(form, "MoveMenuItem",
                dialog =>
                {
                    All<TextBox>(dialog).Single().Text = target;
                    All<Button>(dialog).First(b => b.DialogResult == DialogResult.OK).PerformClick();
                },
                dialog =>
                {
                    // the one clash: keep both, so the entry goes beside the file in its way
                    DataGridView conflicts = All<DataGridView>(dialog).Single();
                    Assert.Equal(1, conflicts.RowCount);
                    Assert.Equal(Path.Combine(root, "a", "x.txt"), conflicts.Rows[0].Cells[1].Value);
                    Assert.Equal(Path.Combine(target, "x.txt"), conflicts.Rows[0].Cells[4].Value);
                    conflicts.Rows[0].Cells[0].Value = true;
                    conflicts.Rows[0].Cells[3].Value = true;
                    All<Button>(dialog).First(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
            Assert.Equal("other", File.ReadAllText(Path.Combine(target, "x.txt")));
            Assert.Equal("x", File.ReadAllText(Path.Combine(target, "x (2).txt")));
            Assert.Equal("yy", File.ReadAllText(Path.Combine(target, "y.dat")));
            Assert.False(File.Exists(Path.Combine(root, "a/x.txt")) || File.Exists(Path.Combine(root, "b/y.dat")));
            Assert.Equal(new[] { Path.Combine(target, "x (2).txt"), Path.Combine(target, "y.dat"), "a/y.dat", "b/x.txt" }, Shown(form, root));
        });
    }

    [Fact]
    public void LinkLeavesOneFileWithTwoNamesAndAFailureLeavesTheEntry()
    {
        string root = Ui.MakeTree(("a/x.txt", "x"), ("b/x.txt", "x"), ("a/y.txt", "yy"), ("b/y.txt", "yy"));
        Ui.Run(form =>
        {
            Search(form, root);
            Check(form, root, "b/x.txt", "b/y.txt");
            // b/y.txt vanishes before the link is made: that one fails, the other is linked
            File.Delete(Path.Combine(root, "b/y.txt"));
            Click(form, "LinkMenuItem", Answer(DialogResult.Yes));
            HardLink.GetInfo(Path.Combine(root, "a/x.txt"), out ulong _, out ulong kept, out int links);
            HardLink.GetInfo(Path.Combine(root, "b/x.txt"), out ulong _, out ulong linked, out int _);
            Assert.Equal(kept, linked);
            Assert.Equal(2, links);
            Assert.Contains(Path.Combine(root, "b/y.txt"), Session(form).Failures.ToString());
            Assert.Equal(new[] { "a/x.txt", "a/y.txt", "b/x.txt", "b/y.txt" }, Shown(form, root));
        });
    }

    [Fact]
    public void ProcessRemovesAMarkedCopyOnlyWhileTheKeptFileIsOnDisk()
    {
        string root = Ui.MakeTree(("a/x.txt", "x"), ("b/x.txt", "x"), ("a/y.txt", "yy"), ("b/y.txt", "yy"));
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Ui.MakeTree());
        Ui.Run(form =>
        {
            Search(form, root);
            Check(form, root, "b/x.txt", "b/y.txt");
            // the kept a/y.txt goes after the search: its marked copy stays (a failure), the other is removed
            File.Delete(Path.Combine(root, "a/y.txt"));
            Click(form, "ProcessMenuItem", Answer(DialogResult.Yes));
            Assert.False(File.Exists(Path.Combine(root, "b/x.txt")));
            Assert.True(File.Exists(Path.Combine(root, "b/y.txt")));
            Assert.Contains(Path.Combine(root, "b/y.txt"), Session(form).Failures.ToString());
        });
    }
}
