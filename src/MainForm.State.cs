using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class MainForm
{
    // RefreshToolbarState does nothing while this is off: until the constructor is done, and
    // briefly in SelectRowByIndex.
    private bool selectionEventsEnabled;
    private bool hideDisabledTools;
    private bool highlightEnabled;
    private bool inSelectionChange;
    private bool restartPending;
    private int jumpRowIndex;
    private bool paintLinked = true;
    private bool paintCollapser = true;

    /// <summary>Set when the window starts closing; background icon loading stops then.</summary>
    private bool IsClosed;

    private static readonly Color DashColor = Color.Gray;

    private ToolStripMenuItem SelectedLanguageItem;

    // Tool buttons and the filtered-only item that the window has no place for; they only carry state.
    private readonly ToolStripButton highlightButton = new ToolStripButton { CheckOnClick = true };
    private readonly ToolStripButton selectionButton = new ToolStripButton();
    private readonly ToolStripButton premiumButton = new ToolStripButton();
    private readonly ToolStripMenuItem filterMenuItem = new ToolStripMenuItem { CheckOnClick = true };

    private string paragraphBreak => EndOfLine + EndOfLine;

    private IEnumerable<FileEntry> filteredEntries => Session.FilteredEntries;

    private bool IsRowVisible(int rowIndex) => rowIndex >= 0 && rowIndex < ResultsGrid.RowCount && ResultsGrid.Rows[rowIndex].Displayed;

    private void RestoreTitle() => Text = FormTitle;

    private void SaveViewState() => Paths.Save();

    /// <summary>Progress of the update check, in percent; the bar goes away when the check is done.</summary>
    private void updateProgress(int percent) => InvokeOnUi(() => { if (percent >= 100) ResetProgress(); else ShowProgress(percent * 10, ProgressBarStyle.Continuous); });

    private bool IsSearchTextVisible(int rowIndex) => Finder != null && Finder.Visible && IsRowVisible(rowIndex);
}
