using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>The totals and status of the results, and tests on the selected rows.</summary>
internal sealed partial class MainForm
{
    /// <summary>RefreshTimer interval while a scan runs (the designer value).</summary>
    private const int RefreshInterval = 1000;

    /// <summary>Groups of the current result list that LoadRows has already turned into rows.</summary>
    private int ProcessedGroups;

    /// <summary>True once LoadRows has built the rows; ClearRows resets it.</summary>
    private bool IsLoaded;

    /// <summary>Bytes scanned so far and bytes to scan in total, shown as "scanned/total".</summary>
    private ScanTotals ScannedStats;
    private ScanTotals TotalStats;

    /// <summary>Row that was selected before the delete confirmation asked about its group.</summary>
    private int _rowIndex;

    /// <summary>Culture name of the language in use; its menu item shows the translated name and the fallback.</summary>
    private string _statusKey;

    /// <summary>Window with the details of an entry, opened from the separator column.</summary>
    private ToolTipForm _toolTip;

    private static readonly System.Drawing.Color GroupBackColor = System.Drawing.SystemColors.Control;
    private static readonly System.Drawing.Color HighlightedGroupBackColor = System.Drawing.Color.LightSkyBlue;

    /// <summary>Not shown in the grid; LoadRows only hides it.</summary>
    private readonly DataGridViewTextBoxColumn ExtraColumn = new DataGridViewTextBoxColumn();

    // Commands the window has no place for; the code only enables or shows them.
    private readonly ToolStripButton OptionsToolButton = new ToolStripButton();
    private readonly ToolStripButton ProfilesToolButton = new ToolStripButton();
    private readonly ToolStripButton ActionsToolButton = new ToolStripButton();
    private readonly ToolStripButton UncheckAllToolButton = new ToolStripButton();
    private readonly ToolStripButton UnmarkAllToolButton = new ToolStripButton();
    private readonly ToolStripButton SaveResultsToolButton = new ToolStripButton();
    private readonly ToolStripButton CopyToolButton = new ToolStripButton();
    private readonly ToolStripButton DeleteToolButton = new ToolStripButton();
    private readonly ToolStripMenuItem SelectAllMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem UncheckAllMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem ProfilesMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem PathsMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem UndoMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem RestoreMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem BackMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem ForwardMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem ActionsMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem SelectByMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem SortMenuItem = new ToolStripMenuItem();
    // Collapse all / expand all groups (OnCollapseAllClick); the window has no items for them.
    private readonly ToolStripMenuItem collapseAllItem = new ToolStripMenuItem { Tag = true };
    private readonly ToolStripMenuItem expandAllItem = new ToolStripMenuItem { Tag = false };
    private readonly ToolStripMenuItem groupItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem applyItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem applyAlternateItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem compactItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem profileMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem themeMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem layoutMenuItem = new ToolStripMenuItem();
    private readonly ToolStripMenuItem filterOnItem = new ToolStripMenuItem();
    private readonly ToolStripSeparator filterSeparator = new ToolStripSeparator();
    private readonly ToolStripStatusLabel ScannedSizeLabel = new ToolStripStatusLabel();
    private readonly PictureBox WelcomePicture = new PictureBox();
    private readonly Label WelcomeLabel = new Label();

    /// <summary>All entries of the groups the grid shows.</summary>
    private IEnumerable<FileEntry> _visibleEntries => GetVisibleGroups().SelectMany((EntryGroup group) => group);

    /// <summary>All entries of all result groups.</summary>
    private IEnumerable<FileEntry> AllEntries => GetAllGroups().SelectMany((EntryGroup group) => group);

    private void ResetTotals()
    {
        ScannedStats = default;
        TotalStats = default;
    }

    /// <summary>Writes the totals of the shown groups into the status bar.</summary>
    private void RefreshStatus(bool showBalloon)
    {
        ApplyItems(GetVisibleGroups(), showBalloon);
    }

    /// <summary>Header rows (the filter row) never stay in a selection of several rows.</summary>
    private bool IsHeaderRow(int rowIndex)
    {
        return rowIndex >= 0 && rowIndex < FirstDataRow;
    }

    /// <summary>Tells whether an entry's key differs from one excluded key.</summary>
    private sealed class ShortcutPredicate
    {
        public ShortcutEntry Entry;

        public bool Accepts(string excludedKey)
        {
            return Entry.Key != excludedKey;
        }
    }

    /// <summary>Selected and top row of the grid, kept as objects across a reload.</summary>
    private sealed class SelectionSnapshot
    {
        public EntryGroup SelectedGroup;
        public FileEntry SelectedEntry;
        public EntryGroup TopGroup;
        public FileEntry TopEntry;

        public bool IsTopGroup(EntryGroup group) => group == TopGroup;

        public bool IsTopEntry(FileEntry entry) => entry == TopEntry;

        public bool IsSelectedGroup(EntryGroup group) => group == SelectedGroup;

        public bool IsSelectedEntry(FileEntry entry) => entry == SelectedEntry;
    }
}
