using System;
using System.Drawing;
using System.Globalization;
using System.Media;
using System.Windows.Forms;

/// <summary>
/// The find window, owned by the results window (an <see cref="IFilterable"/>): a text and the
/// columns it is looked for in; finds the next matching row and marks or unmarks matches.
/// </summary>
internal class FindForm : Form
{
    private readonly TextBox searchBox = new TextBox { Width = 260 };

    /// <summary>The file name column (IFilterable's "path" flag, MainForm's FileNameColumn).</summary>
    private readonly CheckBox nameBox = new CheckBox { Text = StringLookup.Get(662), AutoSize = true, Checked = true };

    /// <summary>The folder column (IFilterable's "name" flag, MainForm's FolderColumn).</summary>
    private readonly CheckBox folderBox = new CheckBox { Text = StringLookup.Get(388), AutoSize = true };

    private readonly CheckBox sourceBox = new CheckBox { Text = StringLookup.Get(660), AutoSize = true };

    /// <summary>How many rows the last mark all / unmark all changed.</summary>
    private readonly Label countLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };

    public FindForm()
    {
        MainForm.ApplyMainIconAndFont(this);
        Text = StringLookup.Get(851);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Padding = new Padding(6);

        Button findButton = CreateButton(StringLookup.Get(851), delegate { FindNext(); });
        Button markButton = CreateButton(StringLookup.Get(592), delegate { Report(Host?.CheckAndFindNext(true)); });
        Button unmarkButton = CreateButton(StringLookup.Get(598), delegate { Report(Host?.CheckAndFindNext(false)); });
        Button markAllButton = CreateButton(StringLookup.Get(666), delegate { ShowCount(Host?.CheckAllMatches(true)); });
        Button unmarkAllButton = CreateButton(StringLookup.Get(668), delegate { ShowCount(Host?.CheckAllMatches(false)); });

        FlowLayoutPanel columns = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        columns.Controls.AddRange(new Control[] { nameBox, folderBox, sourceBox });
        FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        buttons.Controls.AddRange(new Control[] { findButton, markButton, unmarkButton, markAllButton, unmarkAllButton, countLabel });
        FlowLayoutPanel layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        layout.Controls.AddRange(new Control[] { searchBox, columns, buttons });
        Controls.Add(layout);
        AcceptButton = findButton;

        searchBox.TextChanged += delegate { ApplySearch(); };
        nameBox.CheckedChanged += delegate { ApplySearch(); };
        folderBox.CheckedChanged += delegate { ApplySearch(); };
        sourceBox.CheckedChanged += delegate { ApplySearch(); };
        // The results window makes an inactive find window see-through; active it is solid again.
        Activated += delegate { Opacity = 1.0; };
        KeyPreview = true;
        KeyDown += delegate (object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Hide();
                e.Handled = true;
            }
            else if (e.KeyData == Keys.F3)
            {
                FindNext();
                e.Handled = true;
            }
        };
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

    /// <summary>The results window that owns this window.</summary>
    private IFilterable Host => Owner as IFilterable;

    /// <summary>Selects the next row that matches the search (F3), after the selected row.</summary>
    public void FindNext()
    {
        ApplySearch();
        Report(Host?.FindNext(0, true));
    }

    private void ApplySearch()
    {
        Host?.SetSearch(searchBox.Text, nameBox.Checked, folderBox.Checked, sourceBox.Checked);
    }

    /// <summary>No further match (-1): a beep, as a text box does at its end.</summary>
    private static void Report(int? row)
    {
        if (row < 0)
        {
            SystemSounds.Beep.Play();
        }
    }

    private void ShowCount(int? count)
    {
        countLabel.Text = count?.ToString(CultureInfo.CurrentCulture) ?? string.Empty;
        if (count == 0)
        {
            SystemSounds.Beep.Play();
        }
    }

    private Button CreateButton(string text, EventHandler click)
    {
        Button button = new Button { Text = text, AutoSize = true, MinimumSize = new Size(70, 0) };
        button.Click += delegate (object sender, EventArgs e)
        {
            ApplySearch();
            click(sender, e);
        };
        return button;
    }
}
