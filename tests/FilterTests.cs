using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>J9 Filter results and J10 Find, on the results of the form's own search of a temp folder.</summary>
public class FilterTests
{
    private static readonly string X = new string('x', 300), Y = new string('y', 400), N = new string('n', 500), B = new string('b', 3000);

    /// <summary>The grid's entry rows, in order, as paths below <paramref name="root"/>, once the grid reloaded.</summary>
    private static string Rows(MainForm form, string root)
    {
        Assert.True(Ui.WaitFor(() => !Ui.Get<ScanSession>(form, "Session").NeedsRefresh, 5));
        DataGridView grid = Ui.Find<DataGridView>(form);
        return string.Join(" ", Enumerable.Range(0, grid.RowCount).Select(row => Ui.Call(form, "GetEntryAt", row) as FileEntry)
            .Where(entry => entry != null).Select(entry => entry.FullPath.Substring(root.Length + 1).Replace('\\', '/')).OrderBy(path => path, StringComparer.Ordinal));
    }

    /// <summary>Clicks the filter box the filter row draws for <paramref name="column"/> (a real click: the grid reads Cursor.Position).</summary>
    private static void ClickFilterBox(MainForm form, string column)
    {
        Ui.Get<Button>(form, "CloseFilterButton").PerformClick();
        DataGridView grid = Ui.Find<DataGridView>(form);
        int index = Ui.Get<DataGridViewColumn>(form, column).Index;
        Dictionary<int, Rectangle> boxes = Ui.Get<Dictionary<int, Rectangle>>(form, "CellBounds");
        Assert.True(Ui.WaitFor(() => boxes.ContainsKey(index), 5));
        Point point = grid.PointToScreen(new Point(boxes[index].X + boxes[index].Width / 2, boxes[index].Y + boxes[index].Height / 2));
        Xdo($"mousemove {point.X} {point.Y} click 1");
        Assert.True(Ui.WaitFor(() => Ui.Get<Panel>(form, "FilterPanel").Visible, 5));
        // The pointer goes back to the corner, so it rests over no window of the later tests.
        Xdo("mousemove 0 0");
    }

    private static void Xdo(string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
        {
            process.WaitForExit();
        }
    }

    [Fact]
    public void FilterBarNarrowsTheSearchedResultsFiltersAddUpAndClearFiltersBringsThemBack()
    {
        string root = Ui.MakeTree(("a/x.bin", X), ("b/x.bin", X), ("c/x copy.bin", X), ("a/y.txt", Y), ("c/y.txt", Y), ("a/big.dat", B), ("b/big.dat", B));
        string all = "a/big.dat a/x.bin a/y.txt b/big.dat b/x.bin c/x copy.bin c/y.txt";
        Ui.Run(form =>
        {
            ScanSession session = Ui.Search(form, root);
            DataGridView grid = Ui.Find<DataGridView>(form);
            ToolStripButton filterButton = Ui.Get<ToolStripButton>(form, "FilterButton");
            try
            {
                // The filter button shows the filter row (row 0) above the groups.
                filterButton.PerformClick();
                Assert.Equal(1 + 3 + 7, grid.RowCount);
                Assert.Same(Ui.Get<UserPreferences>(form, "Preferences"), Ui.Get<List<GridRow>>(form, "Entries")[0].Item);

                // Name: the group of x.bin keeps its two copies, the others go with none left.
                ClickFilterBox(form, "FileNameColumn");
                Ui.Get<TextBox>(form, "FilterTextBox").Text = "X.BIN";
                Assert.Equal("a/x.bin b/x.bin", Rows(form, root));
                Assert.Equal(5, session.FilteredEntries.Count());
                Assert.Equal(1 + 1 + 2, grid.RowCount);
                // The narrowed group stays one copy, with its collapsed state, from reload to reload.
                session.GetVisibleGroups()[0].IsCollapsed = true;
                Ui.Call(form, "ReloadRows", false);
                Assert.True(session.GetVisibleGroups()[0].IsCollapsed);
                Ui.Get<ToolStripMenuItem>(form, "ClearFiltersMenuItem").PerformClick();
                Assert.Equal(all, Rows(form, root));

                // Size over 0.3 KB (307 bytes), then also a name with "y": the filters add up.
                ClickFilterBox(form, "SizeColumn");
                Ui.Get<ComboBox>(form, "FilterKindBox").SelectedItem = ">";
                Ui.Get<ComboBox>(form, "FilterUnitBox").SelectedIndex = 1;
                Ui.Get<NumericUpDown>(form, "FilterSizeBox").Value = 0.3m;
                Assert.Equal("a/big.dat a/y.txt b/big.dat c/y.txt", Rows(form, root));
                ClickFilterBox(form, "FileNameColumn");
                Ui.Get<TextBox>(form, "FilterTextBox").Text = "y";
                Assert.Equal("a/y.txt c/y.txt", Rows(form, root));
                // Hiding the filter row shows all; showing it again applies the filters it shows.
                filterButton.PerformClick();
                Assert.Equal(all, Rows(form, root));
                Assert.False(Ui.Get<Panel>(form, "FilterPanel").Visible);
                filterButton.PerformClick();
                Assert.Equal("a/y.txt c/y.txt", Rows(form, root));
                Ui.Get<ToolStripMenuItem>(form, "ClearFiltersMenuItem").PerformClick();
                Assert.Equal(all, Rows(form, root));
                Assert.Equal(1 + 3 + 7, grid.RowCount);
            }
            finally
            {
                if (filterButton.Checked)
                {
                    filterButton.PerformClick();
                }
            }
        });
    }

    [Fact]
    public void FindSelectsEachMatchInTurnWrapsOnF3AndCheckAllChecksExactlyTheMatches()
    {
        string root = Ui.MakeTree(("a/note.txt", N), ("b/note2.txt", N), ("c/note.txt", N), ("a/x.bin", X), ("b/x.bin", X));
        Ui.Run(form =>
        {
            ScanSession session = Ui.Search(form, root);
            DataGridView grid = Ui.Find<DataGridView>(form);
            FileEntry Selected() => Ui.Call(form, "GetEntryAt", grid.SelectedRows[0].Index) as FileEntry;
            // The larger notes first: the x.bin rows come after the last match, so going on from it must wrap.
            session.Sorting = (ColumnKind.Status, SortOrder.Descending);
            Assert.True(Ui.WaitFor(() => !session.NeedsRefresh, 5));
            List<FileEntry> notes = Enumerable.Range(0, grid.RowCount).Select(row => Ui.Call(form, "GetEntryAt", row) as FileEntry)
                .Where(entry => entry != null && entry.Name.StartsWith("note")).ToList();
            Assert.Equal(3, notes.Count);
            Assert.True(Ui.Call(form, "GetEntryAt", grid.RowCount - 1) is FileEntry last && last.Name == "x.bin");
            Ui.Call(form, "SelectRowByIndex", 0);

            Ui.Call(form, "OnFindMenuClick", null, EventArgs.Empty);
            FindForm finder = Ui.Get<FindForm>(form, "Finder");
            Assert.True(finder.Visible);
            Ui.Find<TextBox>(finder).Text = "NOTE";
            finder.FindNext();
            Assert.Same(notes[0], Selected());
            foreach (FileEntry next in new[] { notes[1], notes[2], notes[0] })
            {
                Ui.Call(form, "OnGridKeyDown", grid, new KeyEventArgs(Keys.F3));
                Assert.Same(next, Selected());
            }

            Button checkAll = finder.Controls.Cast<Control>().SelectMany(Controls).OfType<Button>().Single(button => button.Text == StringLookup.Get(666));
            checkAll.PerformClick();
            Assert.Equal(notes.OrderBy(entry => entry.FullPath), session.GetAllGroups().SelectMany(group => group).Where(entry => entry.IsChecked).OrderBy(entry => entry.FullPath));
        });
    }

    private static IEnumerable<Control> Controls(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Controls));

    [Fact]
    public void ColumnFiltersCompareByType()
    {
        // Dates by the day, numbers as numbers (10 > 9, though "10" < "9"), texts without case; no kind lets all through.
        DateTime day = new DateTime(2024, 5, 6, 13, 0, 0);
        Assert.True(new TextEntry { Kind = EntryKind.Equal, Value = day }.Matches(day.Date.AddHours(1)));
        Assert.True(new TextEntry { Kind = EntryKind.Less, Value = day }.Matches(day.AddDays(-1)));
        Assert.False(new TextEntry { Kind = EntryKind.Greater, Value = day }.Matches(day.AddHours(5)));
        Assert.True(new TextEntry { Kind = EntryKind.Greater, Value = "9" }.Matches(10L));
        Assert.True(new TextEntry { Kind = EntryKind.Equal, Value = ".TXT" }.Matches(".txt"));
        Assert.True(new TextEntry { Value = "zzz" }.Matches("abc"));
        LinkedEntry name = new LinkedEntry { Value = " Note " };
        Assert.True(name.Matches("my note.txt"));
        name.Kind = EntryKind.Equal;
        name.Clear();
        Assert.Equal(EntryKind.Contains, name.Kind);
        Assert.Null(name.Value);
    }
}
