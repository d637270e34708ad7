using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The statistics window of the results: for each part of the results (file type) the counts and
/// sizes the status bar shows for all of them, and a last line with the sums.
/// </summary>
internal class ColumnPanel : Form
{
    private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };

    public ColumnPanel()
    {
        MainForm.ApplyMainIconAndFont(this);
        Text = StringLookup.Get(913);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(640, 320);
        // The same labels as the status bar's totals tooltip.
        list.Columns.Add(StringLookup.Get(800), 120);
        list.Columns.Add(Resources.Text180, 80, HorizontalAlignment.Right);
        list.Columns.Add(Resources.Text181, 80, HorizontalAlignment.Right);
        list.Columns.Add(Resources.Text182, 70, HorizontalAlignment.Right);
        list.Columns.Add(Resources.Text183, 70, HorizontalAlignment.Right);
        list.Columns.Add(Resources.Text184, 90, HorizontalAlignment.Right);
        list.Columns.Add(TextUtil.Format(Resources.Text185, string.Empty).Trim(), 90, HorizontalAlignment.Right);
        Controls.Add(list);
        FormClosing += delegate (object sender, FormClosingEventArgs e)
        {
            // The results window toggles this window and shows it again; closing it hides it.
            if (e.CloseReason == CloseReason.UserClosing && Visible)
            {
                e.Cancel = true;
                Hide();
            }
        };
    }

    /// <summary>Shows the window with the totals of each part of the results.</summary>
    public void ShowStatistics(Dictionary<string, ScanTotals> statistics)
    {
        list.BeginUpdate();
        list.Items.Clear();
        ScanTotals sum = default;
        foreach (KeyValuePair<string, ScanTotals> part in statistics.OrderBy(pair => pair.Key, System.StringComparer.CurrentCultureIgnoreCase))
        {
            list.Items.Add(CreateItem(part.Key, part.Value));
            sum = sum.Merge(part.Value);
        }
        ListViewItem total = CreateItem(string.Empty, sum);
        total.Font = new Font(list.Font, FontStyle.Bold);
        list.Items.Add(total);
        list.EndUpdate();
        if (!Visible)
        {
            Show();
        }
        Activate();
    }

    private static ListViewItem CreateItem(string name, ScanTotals totals)
    {
        return new ListViewItem(new[]
        {
            name,
            totals.TotalCount.ToString("N0", CultureInfo.CurrentCulture),
            totals.DuplicateFilesCount.ToString("N0", CultureInfo.CurrentCulture),
            totals.ErrorCount.ToString("N0", CultureInfo.CurrentCulture),
            totals.FailedCount.ToString("N0", CultureInfo.CurrentCulture),
            SizeFormatter.Format(totals.TotalBytes),
            SizeFormatter.Format(totals.TotalBytes - totals.RemainBytes),
        });
    }
}
