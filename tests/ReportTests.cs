/*
 * Covers the statistics, preview and log views, the update check and plugin files dropped on the
 * grid. ClosingMessageBoxes runs an action under a 50 ms timer that closes every modal form that
 * opens and collects its private string fields as the box's text. Tests then assert on those
 * texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ReportTests
{
    /// <summary>Runs <paramref name="action"/> and closes each message box it opens, returning their texts.</summary>
    private static List<string> ClosingMessageBoxes(Action action)
    {
        var texts = new List<string>();
        // Any modal form counts, not only message boxes, so the action must not depend on another
        // dialog's answer.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                // The list is copied first, because closing a box removes it from OpenForms during
                // the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Mono's message box draws its text itself: it is one of the box's string fields.
                    texts.AddRange(box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => t != null));
                    box.Close();
                }
            };
            timer.Start();
            action();
            // The condition never holds, so this waits the full second and leaves room for boxes
            // that open after the action returns.
            Ui.WaitFor(() => false, 1);
        }
        return texts;
    }

    [Fact]
    public void SearchedFolderShowsItsStatisticsPreviewAndLogAndClearLogEmptiesTheLog()
    {
        // Traced: three 400-byte .bin copies total 1200 bytes, of which 400 remain once one copy
        // is kept. u.txt has no copy, so only a/x.txt and b/x.txt count, giving 2 files and 1
        // extra copy.
        string x = new string('x', 300), y = new string('y', 400);
        string root = Ui.MakeTree(("a/x.txt", x), ("b/x.txt", x), ("a/y.bin", y), ("b/y.bin", y), ("c/y.bin", y), ("u.txt", "unique"));
        Ui.Run(form =>
        {
            ScanSession session = Ui.Search(form, root);

            // The statistics window: a line per file type and the sums.
            Ui.Get<ToolStripButton>(form, "ReportButton").PerformClick();
            var panel = Ui.Get<ColumnPanel>(form, "ColumnView");
            Assert.True(panel.Visible);
            string[] Line(int i) => Ui.Find<ListView>(panel).Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(c => c.Text).ToArray();
            Assert.Equal(3, Ui.Find<ListView>(panel).Items.Count);
            Assert.Equal(new[] { ".bin", "3", "2" }, Line(0));
            Assert.Equal(new[] { ".txt", "2", "1" }, Line(1));
            // The sum line has an empty type, with 3 + 2 = 5 files and 2 + 1 = 3 extra copies.
            Assert.Equal(new[] { string.Empty, "5", "3" }, Line(2));
            ScanTotals bin = session.Statistics[".bin"];
            Assert.Equal(new[] { 1200L, 400L }, new[] { bin.TotalBytes, bin.RemainBytes });

            // The preview window shows the selected entry: a text file as its text.
            var grid = Ui.Find<DataGridView>(form);
            // Group rows have no FileEntry, so the as-cast gives null and they are skipped.
            int row = Enumerable.Range(0, grid.RowCount).First(i => (Ui.Call(form, "GetEntryAt", i) as FileEntry)?.Extension == ".txt");
            grid.CurrentCell = grid.Rows[row].Cells[Ui.Get<DataGridViewColumn>(form, "FolderColumn").Index];
            Ui.Get<ToolStripButton>(form, "PreviewButton").PerformClick();
            string shown = Ui.Find<TextBox>(Ui.Get<PreviewForm>(form, "Preview")).Text;
            Assert.Contains(((FileEntry)Ui.Call(form, "GetEntryAt", row)).FullPath, shown);
            Assert.Contains(x, shown);

            // The log holds the search's lines; Clear log empties and hides it, also after the refresh timer ticked.
            var log = Ui.Get<TextBox>(form, "LogBox");
            var split = Ui.Get<SplitContainer>(form, "MainSplit");
            Assert.Contains(root, log.Text);
            Assert.False(split.Panel2Collapsed);
            Ui.Get<Button>(form, "ClearLogButton").PerformClick();
            // Two seconds let the refresh timer tick, which must not refill or reopen the log.
            Ui.WaitFor(() => false, 2);
            Assert.Equal(string.Empty, log.Text);
            Assert.True(split.Panel2Collapsed);
        });
    }

    [Fact]
    public void UpdateCheckOffersANewerVersionOfTheFeedAndNoneForTheSameVersion()
    {
        string folder = Ui.MakeTree(("setup.bin", "installer"));
        string feed = Path.Combine(folder, "feed.txt");
        Version current = typeof(MainController).Assembly.GetName().Version;
        // Raising only the revision makes the feed's version just one step above the running one.
        var newer = new Version(current.Major, current.Minor, current.Build, current.Revision + 1);
        Ui.Run(form =>
        {
            // feed.txt has not been written yet at this point, so the first check is expected to
            // fail to read it.
            AppPaths.Current.UpdateFeed = new Uri(feed).AbsoluteUri;
            var menuItem = Ui.Get<ToolStripMenuItem>(form, "CheckUpdatesMenuItem");
            var button = Ui.Get<ToolStripButton>(form, "UpdateButton");
            var controller = Ui.Get<MainController>(form, "Controller");
            var errors = new List<string>();
            // Assert.Single below needs exactly one error per failed check, so the list is cleared
            // after each.
            controller.ErrorOccurred += errors.Add;

            // The menu's check against a feed that can't be read shows its error and nothing else.
            List<string> failed = ClosingMessageBoxes(() =>
            {
                menuItem.PerformClick();
                Assert.True(Ui.WaitFor(() => menuItem.Enabled, 10));
            });
            Assert.Contains(failed, text => text.Contains(Assert.Single(errors)));
            Assert.DoesNotContain(failed, text => text.Contains(Resources.Text67));
            errors.Clear();

            // The daily check (no state) against the same version: nothing offered.
            File.WriteAllText(feed, "version=" + current + "\nurl=" + Path.Combine(folder, "setup.bin"));
            DateTime lastCheck = AppPaths.Current.LastRefresh;
            Ui.Call(form, "RunUpdateCheck", (object)null);
            // LastRefresh moving forward is the only sign that the background check finished.
            Assert.True(Ui.WaitFor(() => AppPaths.Current.LastRefresh > lastCheck, 10));
            Assert.False(button.Visible);
            Assert.Null(controller.NewVersion);

            // The menu's check against a newer version: the update button offers it.
            File.WriteAllText(feed, "version=" + newer + "\nurl=" + Path.Combine(folder, "setup.bin") + "\nchange=one\nchange=two");
            menuItem.PerformClick();
            Assert.True(Ui.WaitFor(() => menuItem.Enabled, 10));
            Assert.True(button.Visible);
            Assert.Equal(Resources.Text61, button.Text);
            Assert.Equal(newer.ToString(), controller.NewVersion);
            Assert.Equal(new[] { "one", "two" }, controller.Changes);

            // A feed that can't be read reports its error and keeps the offer found before.
            File.Delete(feed);
            List<string> boxes = ClosingMessageBoxes(() =>
            {
                menuItem.PerformClick();
                Assert.True(Ui.WaitFor(() => menuItem.Enabled, 10));
            });
            Assert.Contains(boxes, text => text.Contains(Assert.Single(errors)));
            // The failed read must leave the version found before in place.
            Assert.Equal(newer, controller.NewerVersion);
        });
    }

    [Fact]
    public void PluginDroppedOnTheGridIsCopiedUnlessTooLargeOrAlreadyThere()
    {
        string plugin = StringLookup.Get(616);
        string folder = Ui.MakeTree(("small" + plugin, "new"));
        // One byte over a million, which the drop is expected to refuse with the size message.
        File.WriteAllBytes(Path.Combine(folder, "large" + plugin), new byte[1000001]);
        Ui.Run(form =>
        {
            var grid = Ui.Find<DataGridView>(form);
            // Builds a file drop of one path and calls the grid's drop handler directly, returning
            // the texts of any boxes it shows.
            List<string> Drop(string name) => ClosingMessageBoxes(() => Ui.Call(grid, "OnDragDrop",
                new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(folder, name) }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy)));

            Assert.Empty(Drop("small" + plugin));
            Assert.Equal("new", File.ReadAllText(Path.Combine(AppPaths.PluginFolder, "small" + plugin)));

            Assert.Contains(Drop("large" + plugin), text => text.Contains(Resources.Text179));
            Assert.False(File.Exists(Path.Combine(AppPaths.PluginFolder, "large" + plugin)));

            // The source now differs, yet the copy must keep "new", so a plugin that is already
            // there is not overwritten.
            File.WriteAllText(Path.Combine(folder, "small" + plugin), "changed");
            Drop("small" + plugin);
            Assert.Equal("new", File.ReadAllText(Path.Combine(AppPaths.PluginFolder, "small" + plugin)));
        });
    }
}
