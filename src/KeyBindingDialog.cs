using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Lets the user change the shortcut keys of the commands: select a command, then press the new
/// keys in the box below the list (Delete or Backspace alone removes the shortcut). Keys taken
/// from another command are removed there. The result is <see cref="Shortcuts"/>.
/// </summary>
internal class KeyBindingDialog : Form
{
    private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

    private readonly TextBox keysBox = new TextBox { Dock = DockStyle.Bottom, ReadOnly = true, ShortcutsEnabled = false };

    public KeyBindingDialog(List<ShortcutEntry> shortcuts)
    {
        MainForm.ApplyMainIconAndFont(this);
        Text = StringLookup.Get(1013).Replace("&", string.Empty);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(520, 460);
        Shortcuts = new List<ShortcutEntry>(shortcuts);

        list.Columns.Add(string.Empty, 300);
        list.Columns.Add(string.Empty, 160);
        foreach (ShortcutEntry entry in Shortcuts)
        {
            list.Items.Add(CreateItem(entry));
        }
        list.SelectedIndexChanged += delegate { keysBox.Text = SelectedIndex >= 0 ? KeysText(Shortcuts[SelectedIndex]) : string.Empty; };
        keysBox.KeyDown += OnKeysBoxKeyDown;

        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, AutoSize = true };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        Controls.Add(list);
        Controls.Add(keysBox);
        Controls.Add(buttons);
        // No accept/cancel buttons: Enter and Escape may be the keys being set.
    }

    /// <summary>The edited shortcuts, in the order given.</summary>
    public List<ShortcutEntry> Shortcuts { get; }

    private int SelectedIndex => list.SelectedIndices.Count > 0 ? list.SelectedIndices[0] : -1;

    private void OnKeysBoxKeyDown(object sender, KeyEventArgs e)
    {
        e.Handled = true;
        e.SuppressKeyPress = true;
        int index = SelectedIndex;
        Keys key = e.KeyCode;
        // Wait for a key that is not only a modifier.
        if (index < 0 || key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu || key == Keys.LWin || key == Keys.RWin)
        {
            return;
        }
        Keys keys = (key == Keys.Delete || key == Keys.Back) && e.Modifiers == Keys.None ? Keys.None : e.KeyData;
        if (keys != Keys.None)
        {
            for (int i = 0; i < Shortcuts.Count; i++)
            {
                if (i != index && Shortcuts[i].Shortcut == keys)
                {
                    SetShortcut(i, Keys.None);
                }
            }
        }
        SetShortcut(index, keys);
        keysBox.Text = KeysText(Shortcuts[index]);
    }

    private void SetShortcut(int index, Keys keys)
    {
        ShortcutEntry old = Shortcuts[index];
        Shortcuts[index] = new ShortcutEntry(old.Key, keys, old.Description);
        list.Items[index].SubItems[1].Text = KeysText(Shortcuts[index]);
    }

    private static ListViewItem CreateItem(ShortcutEntry entry)
    {
        return new ListViewItem(new[] { TextUtil.OrEmpty(entry.Description).Replace("&", string.Empty), KeysText(entry) });
    }

    /// <summary>The keys as the user reads them; nothing for a command without a shortcut.</summary>
    private static string KeysText(ShortcutEntry entry) => entry.Shortcut == Keys.None ? string.Empty : entry.ShortcutText;
}
