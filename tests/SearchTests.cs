using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>J3 Search for duplicates: the search the form starts (StartScan, OpenPaths) and the groups it shows.</summary>
public class SearchTests
{
    private static readonly string X = new string('x', 300), Y = new string('y', 400), Z = new string('z', 300);

    /// <summary>Search settings as the path picker leaves them: these places, the default profile with no minimum size.</summary>
    private static SearchSettings Settings(params string[] places)
    {
        SearchSettings settings = new SearchSettings();
        settings.ActiveProfile.MinSize = 0;
        settings.Paths = places;
        return settings;
    }

    /// <summary>Starts the search with the form's own StartScan and waits until it ended and the form took its last page.</summary>
    private static ScanSession Search(MainForm form, SearchSettings settings, Action whileRunning = null)
    {
        Ui.Call(form, "StartScan", settings);
        whileRunning?.Invoke();
        return Finished(form);
    }

    private static ScanSession Finished(MainForm form)
    {
        ScanSession session = Ui.Get<ScanSession>(form, "Session");
        Assert.True(Ui.WaitFor(() => session.Results.Job.IsFinished && !Ui.Get<ToolStripProgressBar>(form, "ScanProgressBar").Available));
        return session;
    }

    /// <summary>Each group as its files' paths below <paramref name="root"/>, sorted.</summary>
    private static string[] Groups(ScanSession session, string root) => session.GetAllGroups()
        .Select(g => string.Join(" ", g.Select(e => e.FullPath.Substring(root.Length + 1).Replace('\\', '/')).OrderBy(p => p, StringComparer.Ordinal)))
        .OrderBy(g => g, StringComparer.Ordinal).ToArray();

    /// <summary>A zip archive of the files in <paramref name="folder"/> (through reflection: the tests do not reference System.IO.Compression).</summary>
    private static void Zip(string folder, string archive) => Type.GetType("System.IO.Compression.ZipFile, System.IO.Compression.FileSystem, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
        .GetMethod("CreateFromDirectory", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { folder, archive });

    [Fact]
    public void NewSearchShowsEachSetOfCopiesAsAGroupAndDroppedFoldersReplaceThem()
    {
        string root = Ui.MakeTree(("a/x.bin", X), ("b/x.bin", X), ("b/deep/x copy.bin", X), ("a/y.bin", Y), ("c/y.bin", Y), ("c/z.bin", Z),
            ("a/x.tmp", X), ("a/small.bin", "tiny"), ("c/small.bin", "tiny"), ("skip/x.bin", X));
        Zip(Ui.MakeTree(("in/x.bin", X)), Path.Combine(root, "arch.zip"));
        SearchSettings settings = Settings(Path.Combine(root, "*"), "-" + Path.Combine(root, "skip"), Path.Combine(root, "arch.zip"));
        settings.ActiveProfile.MinSize = 100;
        settings.ActiveProfile.ExcludeMasks = new[] { "*.tmp" };
        string dropped = Ui.MakeTree(("one/y.bin", Y), ("two/y.bin", Y));
        Ui.Run(form =>
        {
            DataGridView grid = Ui.Find<DataGridView>(form);
            ScanSession session = Search(form, settings);
            Assert.Equal(new[] { "a/x.bin arch.zip/in/x.bin b/deep/x copy.bin b/x.bin", "a/y.bin c/y.bin" }, Groups(session, root));
            Assert.Equal(Ui.Get<int>(form, "FirstDataRow") + 2 + 6, grid.RowCount);
            Assert.Equal(300L * 4 + 400 * 2, ScanSession.ComputeTotals(session.GetAllGroups()).TotalBytes);
            Assert.Contains(Path.Combine(root, "*"), Ui.Get<TextBox>(form, "LogBox").Text);
            Assert.Equal(Ui.Get<string>(form, "FormTitle"), form.Text);

            // Dropping folders searches them (each with its sub-folders) in place of the results,
            // with the active profile (here not the default one, whose minimum size is 512 KB).
            SearchProfile active = AppPaths.Current.Search.ActiveProfile.CopyAs("no minimum");
            active.MinSize = 0;
            AppPaths.Current.Search.Profiles.Add(active);
            AppPaths.Current.Search.ActiveProfile = active;
            Ui.Call(form, "OpenPaths", new[] { dropped }, string.Empty, string.Empty);
            Assert.True(Ui.WaitFor(() => session.Results.Job.IsFinished && session.GetAllGroups().Count == 1 && grid.RowCount == Ui.Get<int>(form, "FirstDataRow") + 3));
            Assert.Equal(new[] { "one/y.bin two/y.bin" }, Groups(Finished(form), dropped));
        });
    }

    [Fact]
    public void PlacesMasksLimitsAndTheFreeComparisonLimit()
    {
        string root = Ui.MakeTree(("top/a.dat", Y), ("top/b.dat", Y), ("top/sub/e3.dat", ""), ("top/a.txt", X), ("top/b.txt", X),
            ("top/e1.dat", ""), ("top/e2.dat", ""), ("top/p1.dat", X + "1"), ("top/p2.dat", X + "2"));
        SearchSettings settings = Settings(Path.Combine(root, "top"));
        settings.ActiveProfile.IncludeMasks = new[] { "*.dat" };
        settings.ActiveProfile.MaxSize = 350;
        settings.nog = 300;
        Ui.Run(form =>
        {
            // Without "\*" a folder gives only its own files; only *.dat, at most 350 bytes (no y files);
            // empty files count; past the limit of the free version files are compared in part.
            ScanSession session = Search(form, settings);
            Assert.Equal(new[] { "top/e1.dat top/e2.dat", "top/p1.dat top/p2.dat" }, Groups(session, root));
            Assert.True(session.GetAllGroups().Single(g => g[0].Size > 0).All(e => e.IsPartial));

            settings.ActiveProfile.CheckEmpty = false;
            settings.nog = long.MaxValue;
            Assert.Empty(Groups(Search(form, settings), root));
        });
    }

    [Fact]
    public void CancelStopsTheSearchAndAnUnreadableFileCountsAsAnError()
    {
        string root = Ui.MakeTree(Enumerable.Range(0, 300).SelectMany(i => new[] { ($"a/{i}.bin", X + i), ($"b/{i}.bin", X + i) }).ToArray());
        string locked = Path.Combine(root, "a", "0.bin");
        Ui.Run(form =>
        {
            ScanSession session = Search(form, Settings(Path.Combine(root, "*")), () => Ui.Call(form, "CancelScan"));
            Assert.InRange(session.GetAllGroups().Count, 0, 299);

            using (new FileStream(locked, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Search(form, Settings(Path.Combine(root, "*")));
            }
            Assert.Equal(299, session.GetAllGroups().Count);
            Assert.Equal(1, ScanSession.ComputeTotals(session.GetAllGroups()).ErrorCount);
            Ui.Get<ToolStripButton>(form, "ReportButton").PerformClick();
            ListView statistics = Ui.Find<ListView>(Ui.Get<ColumnPanel>(form, "ColumnView"));
            Assert.Equal("1", statistics.Items[statistics.Items.Count - 1].SubItems[3].Text);
            Assert.Contains(locked, Ui.Get<object>(form, "Errors").ToString());
            Assert.Contains(locked, Ui.Get<TextBox>(form, "LogBox").Text);
            Assert.Equal(StringLookup.Get(740), Ui.Get<ToolStripStatusLabel>(form, "LeftStatusLabel").Text);
        });
    }
}
