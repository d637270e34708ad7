using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Asks for a folder: a path box that can be typed into (e.g. a network share) and a button that
/// browses for a folder.
/// </summary>
internal class FolderDialog : Form
{
    /// <summary>Where browsing starts (CSIDL numbers).</summary>
    internal enum StartFolder
    {
        Desktop = 0,
        Network = 18,
    }

    private readonly Label _descriptionLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(400, 0) };
    private readonly TextBox _pathBox = new TextBox { Width = 360 };

    public FolderDialog()
    {
        DialogStyle.Apply(this);

        Button browse = new Button { Text = "...", AutoSize = true };
        browse.Click += OnBrowseClick;
        FlowLayoutPanel pathRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        pathRow.Controls.Add(_pathBox);
        pathRow.Controls.Add(browse);

        FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        Button ok = new Button { Text = DialogResult.OK.ToString(), AutoSize = true };
        ok.Click += OnOkClick;
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);

        TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill };
        layout.Controls.Add(_descriptionLabel);
        layout.Controls.Add(pathRow);
        layout.Controls.Add(buttons);
        Controls.Add(layout);

        AcceptButton = ok;
        CancelButton = cancel;
    }

    /// <summary>The text above the path box.</summary>
    public string Description
    {
        get => _descriptionLabel.Text;
        set => _descriptionLabel.Text = value;
    }

    /// <summary>Whether browsing offers a button for a new folder.</summary>
    public bool ShowNewFolderButton;

    /// <summary>Whether the path may be typed.</summary>
    public bool AllowTyping;

    /// <summary>Whether OK needs the path to be an existing folder.</summary>
    public bool MustExist;

    /// <summary>The path shown at first, and the chosen one.</summary>
    public string SelectedPath
    {
        get => _pathBox.Text.Trim();
        set => _pathBox.Text = value ?? string.Empty;
    }

    /// <summary>Where browsing starts when the path box names no folder.</summary>
    public StartFolder RootFolder;

    protected override void OnLoad(EventArgs e)
    {
        _pathBox.ReadOnly = !AllowTyping;
        base.OnLoad(e);
    }

    private void OnBrowseClick(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = Description, ShowNewFolderButton = ShowNewFolderButton })
        {
            if (Directory.Exists(SelectedPath))
            {
                dialog.SelectedPath = SelectedPath;
            }
            else if (Enum.IsDefined(typeof(Environment.SpecialFolder), (int)RootFolder))
            {
                dialog.RootFolder = (Environment.SpecialFolder)(int)RootFolder;
            }
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                SelectedPath = dialog.SelectedPath;
            }
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        if (MustExist && !Directory.Exists(SelectedPath))
        {
            _pathBox.Focus();
            _pathBox.SelectAll();
            return;
        }
        DialogResult = DialogResult.OK;
    }
}
