using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>J4 Browse results: the grid on the groups a search of a temp folder produced.</summary>
public class GridTests
{
    /// <summary>Real input through the X server (ModifierKeys and Cursor.Position come from it under Mono).</summary>
    private static void Xdo(string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
        {
            process.WaitForExit();
        }
        Ui.WaitFor(() => false, 1);
    }

    private static void Click(DataGridView grid, Point point, int button = 1)
    {
        Point screen = grid.PointToScreen(point);
        Xdo($"mousemove {screen.X} {screen.Y}");
        Xdo($"click {button}");
    }

    private static Point Middle(Rectangle bounds) => new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

    private static EntryGroup GroupAt(MainForm form, int row) => (EntryGroup)Ui.Call(form, "GetGroupAt", row);

    [Fact]
    public void SearchResultsTotalSortMoveByKeysCollapseHideColumnsAndRegroup()
    {
        string root = Ui.MakeTree(("a/big.bin", "0123456789"), ("b/big.bin", "0123456789"), ("b/big2.bin", "0123456789"),
            ("a/small.txt", "xy"), ("c/small.txt", "xy"), ("c/single.txt", "only"));
        Ui.Run(form =>
        {
            DataGridView grid = Ui.Find<DataGridView>(form);
            SearchProfile profile = AppPaths.Current.Search.ActiveProfile;
            long minSize = profile.MinSize;
            profile.MinSize = 1;
            Ui.Call(form, "OpenPaths", new[] { root }, string.Empty, string.Empty);
            Assert.True(Ui.WaitFor(() => grid.RowCount == 7 && !ScanSession.IsRunning));
            profile.MinSize = minSize;
            Assert.Equal(new long[] { 2, 10 }, new[] { 0, 3, 4 }.Select(row => GroupAt(form, row)).Where(group => group != null).Select(group => group[0].Size).OrderBy(size => size));

            // Totals: 5 files, 3 copies beyond the first of each group, 34 bytes of which 22 can go.
            ToolStripStatusLabel left = Ui.Get<ToolStripStatusLabel>(form, "LeftStatusLabel");
            Assert.Contains(Resources.Text180 + " 5", left.ToolTipText);
            Assert.Contains(Resources.Text181 + " 3", left.ToolTipText);
            Assert.Equal(SizeFormatter.Format(34) + "/" + SizeFormatter.Format(22), Ui.Get<ToolStripStatusLabel>(form, "RightStatusLabel").Text);

            // Header clicks on the size column sort the groups by size: it starts descending, so
            // ascending first, then each click turns the order.
            DataGridViewColumn status = Ui.Get<DataGridViewColumn>(form, "SizeColumn");
            Point header = Middle(grid.GetCellDisplayRectangle(status.Index, -1, false));
            foreach (long first in new long[] { 2, 10, 2 })
            {
                Click(grid, header);
                Assert.True(Ui.WaitFor(() => GroupAt(form, 0)?[0].Size == first, 5));
            }
            Assert.Equal(SortOrder.Ascending, status.HeaderCell.SortGlyphDirection);

            // Ctrl+Down goes to the first entry of the next group, Ctrl+Up back to that of the first.
            Ui.Call(form, "SelectRowByIndex", 1);
            Xdo("key ctrl+Down");
            Assert.Equal(4, grid.CurrentCell.RowIndex);
            Xdo("key ctrl+Up");
            Assert.Equal(1, grid.CurrentCell.RowIndex);

            // The expander glyph collapses the first group: its entries' rows go; keypad + brings them back.
            Click(grid, new Point(4, Middle(grid.GetCellDisplayRectangle(0, 0, false)).Y));
            Assert.True(GroupAt(form, 0).IsCollapsed);
            Assert.Equal(5, grid.RowCount);
            Assert.NotNull(GroupAt(form, 1));
            Ui.Call(form, "SelectRowByIndex", 0);
            Xdo("key KP_Add");
            Assert.Equal(7, grid.RowCount);

            // The column menu (right click on a header) hides a column.
            DataGridViewColumn count = Ui.Get<DataGridViewColumn>(form, "LinkCountColumn");
            Click(grid, Middle(grid.GetCellDisplayRectangle(count.Index, -1, false)), 3);
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(form, "ColumnMenu");
            Assert.True(menu.Visible);
            menu.Items.OfType<ToolStripMenuItem>().Single(item => item.Tag == count).PerformClick();
            Assert.False(count.Visible);

            // Group mode 1 groups the same entries by folder: a, b and c.
            Ui.Get<ComboBox>(form, "GroupModeBox").SelectedIndex = 1;
            Assert.True(Ui.WaitFor(() => grid.RowCount == 8, 5));
            Assert.Equal(3, Enumerable.Range(0, 8).Count(row => GroupAt(form, row) != null));
            // The totals still count the copies of each content; mode 0 brings the search's groups back.
            Assert.Equal(SizeFormatter.Format(34) + "/" + SizeFormatter.Format(22), Ui.Get<ToolStripStatusLabel>(form, "RightStatusLabel").Text);
            Ui.Get<ComboBox>(form, "GroupModeBox").SelectedIndex = 0;
            Assert.True(Ui.WaitFor(() => grid.RowCount == 7, 5));
        });
    }
}
