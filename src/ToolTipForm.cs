using System.Drawing;
using System.Windows.Forms;

/// <summary>A small window that shows a text next to the pointer and grows to fit it.</summary>
internal class ToolTipForm : Form
{
    private readonly Label tipLabel = new Label();

    public ToolTipForm()
    {
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        MainForm.ApplyMainIconAndFont(this);
        tipLabel.AutoSize = true;
        tipLabel.UseMnemonic = false;
        tipLabel.MaximumSize = new Size(600, 0);
        tipLabel.Padding = new Padding(4);
        Controls.Add(tipLabel);
        FormClosing += delegate (object sender, FormClosingEventArgs e)
        {
            // The results window keeps this window and shows it again; it only closes with its owner.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        };
    }

    /// <summary>The pointer is over the shown window.</summary>
    public bool IsMouseHovering => Visible && Bounds.Contains(Cursor.Position);

    public string TipText
    {
        get => tipLabel.Text;
        set => tipLabel.Text = value;
    }
}
