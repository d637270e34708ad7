using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Asks for one new name for the entries of a group: shows their current names, offers the most
/// common one to edit, and whether every entry is renamed or only the checked ones.
/// </summary>
internal class RenameDialog : Form
{
    private readonly TextBox nameBox = new TextBox { Width = 360 };

    /// <summary>No text of the program's own fits this box, so it has none.</summary>
    private readonly CheckBox applyToAllBox = new CheckBox { Text = string.Empty, AutoSize = true, Checked = true };

    /// <param name="names">The current names of the entries.</param>
    public RenameDialog(List<string> names)
    {
        DialogStyle.Apply(this);
        Text = StringLookup.Get(820).Replace("&", string.Empty);

        ListBox namesBox = new ListBox { Width = 360, Height = 120, IntegralHeight = false };
        namesBox.Items.AddRange(names.Cast<object>().ToArray());
        namesBox.SelectedIndexChanged += delegate
        {
            if (namesBox.SelectedItem != null)
            {
                nameBox.Text = namesBox.SelectedItem.ToString();
            }
        };
        nameBox.Text = names.GroupBy(name => name).OrderByDescending(group => group.Count()).Select(group => group.Key).FirstOrDefault() ?? string.Empty;

        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, AutoSize = true };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
        buttons.Controls.AddRange(new Control[] { ok, cancel });
        FlowLayoutPanel layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        layout.Controls.AddRange(new Control[] { namesBox, nameBox, applyToAllBox, buttons });
        Controls.Add(layout);
        AcceptButton = ok;
        CancelButton = cancel;
        ok.Click += delegate
        {
            NewName = nameBox.Text.Trim();
            ApplyToAll = applyToAllBox.Checked;
        };
        Shown += delegate { nameBox.Focus(); nameBox.SelectAll(); };
    }

    /// <summary>The name chosen (empty until OK).</summary>
    public string NewName { get; private set; } = string.Empty;

    /// <summary>Rename every entry of the group, not only the checked ones.</summary>
    public bool ApplyToAll { get; private set; }
}
