using System.Windows.Forms;

/// <summary>Asks for a name (used for search profiles).</summary>
internal class NameDialog : Form
{
    private readonly TextBox _nameBox = new TextBox();

    /// <param name="initial">The name shown at first.</param>
    /// <param name="prompt">A line shown above the box; none when empty.</param>
    public NameDialog(string initial, string prompt)
    {
        DialogStyle.Apply(this);

        FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        Button ok = new Button { Text = DialogResult.OK.ToString(), DialogResult = DialogResult.OK, AutoSize = true };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);

        TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill };
        if (!string.IsNullOrEmpty(prompt))
        {
            layout.Controls.Add(new Label { Text = prompt, AutoSize = true });
        }
        _nameBox.Text = initial ?? string.Empty;
        _nameBox.Width = 300;
        layout.Controls.Add(_nameBox);
        layout.Controls.Add(buttons);
        Controls.Add(layout);

        AcceptButton = ok;
        CancelButton = cancel;
    }

    /// <summary>The name entered.</summary>
    public string EnteredName => _nameBox.Text.Trim();
}
