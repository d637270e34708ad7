using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Edits the user's tool list of the grid menu: one item a line, in menu order; blank lines are
/// dropped. The list given in is not changed: the result is <see cref="Items"/>.
/// </summary>
internal class RecentListDialog : Form
{
    private readonly TextBox itemsBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, WordWrap = false };

    public RecentListDialog(List<MenuItemModel> items)
    {
        MainForm.ApplyMainIconAndFont(this);
        Text = StringLookup.Get(834).Replace("&", string.Empty);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(420, 320);
        Items = new List<MenuItemModel>(items ?? new List<MenuItemModel>());
        itemsBox.Text = string.Join(Environment.NewLine, Items.Select(item => item.Text));

        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, AutoSize = true };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        Controls.Add(itemsBox);
        Controls.Add(buttons);
        CancelButton = cancel;
        ok.Click += delegate { Items = ReadItems(); };
        Shown += delegate { itemsBox.Select(itemsBox.TextLength, 0); };
    }

    /// <summary>The edited list (the list given in, until OK).</summary>
    public List<MenuItemModel> Items { get; private set; }

    /// <summary>The lines as items; an item whose text is unchanged is kept as it was.</summary>
    private List<MenuItemModel> ReadItems()
    {
        List<MenuItemModel> result = new List<MenuItemModel>();
        List<MenuItemModel> unused = new List<MenuItemModel>(Items);
        foreach (string line in itemsBox.Lines.Select(line => line.Trim()).Where(line => line.Length > 0))
        {
            MenuItemModel item = unused.FirstOrDefault(old => old.Text == line);
            if (item != null)
            {
                unused.Remove(item);
            }
            else
            {
                item = new MenuItemModel { Text = line };
            }
            result.Add(item);
        }
        return result;
    }
}
