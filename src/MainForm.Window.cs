using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The window's title, error box, language items, fallback icon, view mode and placement.
/// </summary>
internal sealed partial class MainForm
{
    /// <summary>
    /// Product name and version, built in InitializeMenuItems. The UI timer and the progress
    /// display put it back into Text.
    /// </summary>
    private string FormTitle = string.Empty;

    // Items the start-up code sets up but InitializeComponent does not create; no menu shows
    // them, so they only carry their font, check mark and state.
    private readonly ToolStripMenuItem HighlightedItem1 = new ToolStripMenuItem();
    private readonly ToolStripMenuItem HighlightedItem2 = new ToolStripMenuItem();
    private readonly ToolStripMenuItem HighlightedItem3 = new ToolStripMenuItem();
    private readonly ToolStripMenuItem ShowLogMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem DefaultViewMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem AutoExpandMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem ClassicDialogsMenuItem = new ToolStripMenuItem();
    private readonly ComboBox FileCountModeBox = new ComboBox();
    private readonly TextBox PathInputBox = new TextBox();

    private bool AutoExpand;

    // Single-entry caches of the cell text formatters in MainForm.cs.
    private static readonly SingleEntryCache<long, string> groupNumberCache = new SingleEntryCache<long, string>();
    private static readonly SingleEntryCache<DateTime, string> lastDateEntry = new SingleEntryCache<DateTime, string>();
    private readonly SingleEntryCache<int, string> lastIntEntry = new SingleEntryCache<int, string>();
    private static long lastPairGroupNumber;
    private static long lastPairSimilar;

    /// <summary>
    /// Remembers one key and its value. Key is null until Set is first called, so no key matches
    /// an empty cache.
    /// </summary>
    private sealed class SingleEntryCache<TKey, TValue> where TKey : struct
    {
        public TKey? Key { get; private set; }

        public TValue Value { get; private set; }

        public void Set(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }

    /// <summary>
    /// Shows an error text to the user. Safe to call from any thread.
    /// </summary>
    public void ShowError(string message)
    {
        if (InvokeRequired)
        {
            InvokeOnUi(() => ShowError(message));
            return;
        }

        MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Leaves the language menu with the items InitializeComponent puts there (the default
    /// language and the separator), so a repeated InitializeMenuItems does not list a language
    /// twice.
    /// </summary>
    private void InitializeLanguageItems()
    {
        int first = LanguageMenuItem.DropDownItems.IndexOf(LanguageSeparator) + 1;
        while (LanguageMenuItem.DropDownItems.Count > first)
        {
            LanguageMenuItem.DropDownItems.RemoveAt(first);
        }
    }

    /// <summary>
    /// The icon of the program file, used when the icon resource is missing.
    /// </summary>
    private Icon LoadFallbackIcon()
    {
        return Icon.ExtractAssociatedIcon(Application.ExecutablePath);
    }

    /// <summary>
    /// The font the item is drawn with; an item without a font of its own has its owner's.
    /// </summary>
    private static Font GetItemFont(ToolStripItem item)
    {
        return item.Font;
    }

    /// <summary>
    /// Checks the chosen view item and clears the other view items.
    /// </summary>
    private void SelectViewMode(ToolStripMenuItem item)
    {
        foreach (ToolStripMenuItem viewItem in new[] { DefaultViewMenuItem })
        {
            viewItem.Checked = viewItem == item;
        }
    }

    /// <summary>
    /// Puts the saved view toggles back on their menu items, and the saved font size.
    /// </summary>
    private void LoadViewSettings()
    {
        FlagMenuItem.Checked = AppPaths.FlagEnabled;
        SetFontSize(Paths.FontSize);
    }

    /// <summary>
    /// Width in pixels of a thin window border, as drawn around the filter panel's boxes.
    /// </summary>
    private static int GetBorderSize()
    {
        return SystemInformation.BorderSize.Height;
    }

    /// <summary>
    /// Moves the window onto the screen whose device name was saved. An empty or unknown name
    /// leaves the window where it is.
    /// </summary>
    private void MoveToMonitor(string monitor)
    {
        if (string.IsNullOrEmpty(monitor))
        {
            return;
        }

        Screen screen = Screen.AllScreens.FirstOrDefault(s => s.DeviceName == monitor);
        if (screen == null || screen.DeviceName == Screen.FromControl(this).DeviceName)
        {
            return;
        }

        StartPosition = FormStartPosition.Manual;
        Location = screen.WorkingArea.Location;
    }

    /// <summary>
    /// Opens the log pane under the grid.
    /// </summary>
    private void ShowLogMenuItem_Click(object sender, EventArgs e)
    {
        MainSplit.Panel2Collapsed = false;
    }

    /// <summary>After a check the user asked for found a newer version: the update button says so (its TextChanged sets the tooltip).</summary>
    private void ShowUpdateAvailable()
    {
        UpdateButton.Text = Resources.Text61;
    }
}
