using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>The cell edit state, the filter panel, the column order, the hover popup and help.</summary>
internal sealed partial class MainForm
{
	/// <summary>Set by the rename menu item for the one BeginEdit it starts; otherwise cell edits are refused.</summary>
	private bool AllowEdit;

	/// <summary>True while a grid cell is being edited.</summary>
	private bool EditActive;

	/// <summary>True once the cell being edited changed its value.</summary>
	private bool EditChanged;

	/// <summary>Set while the window is minimized, so the active task is restarted when it comes back.</summary>
	private bool WasMinimized;

	/// <summary>The running file operation whose progress the status timer shows; null when none runs.</summary>
	private ProgressSession ActiveTask;

	/// <summary>The checked (marked) entries of all groups.</summary>
	private List<FileEntry> MarkedEntries => GetAllGroups().SelectMany((EntryGroup group) => group).Where((FileEntry entry) => entry.IsChecked).ToList();

	/// <summary>Ends an edit in progress in the grid, so its value is pushed before an operation runs.</summary>
	private void FinishEditing()
	{
		if (ResultsGrid.IsCurrentCellInEditMode)
		{
			ResultsGrid.EndEdit();
		}
	}

	/// <summary>The column filter of a grid column (the filter row, row 0, shows them).</summary>
	private ColumnInfo EntryForColumn(int columnIndex)
	{
		if (columnIndex < 0 || columnIndex >= ResultsGrid.ColumnCount)
		{
			return null;
		}
		ColumnKind kind;
		return ColumnKinds.TryGetValue(ResultsGrid.Columns[columnIndex], out kind) ? Preferences.GetColumn(kind) : null;
	}

	/// <summary>The column filters that currently filter something.</summary>
	private IEnumerable<ColumnInfo> GetActiveFilters()
	{
		return Preferences.GetColumns().Where((ColumnInfo column) => column.Kind != EntryKind.None && column.Value != null && TextUtil.HasText(column.Value.ToString()));
	}

	/// <summary>Text of the status column, which shows the size of an entry or of each file of a group,
	/// followed by the entry's state detail when it has one.</summary>
	private string FormatStatus(object size, object detail = null)
	{
		string text = SizeFormatter.Format(Convert.ToInt64(size));
		return TextUtil.HasText(detail as string) ? text + " " + detail : text;
	}

	private void HideFilterPanel()
	{
		FilterPanel.Visible = false;
	}

	/// <summary>Keeps the filter bar as wide as the grid's cell area without the scroll bars.</summary>
	private void UpdateFilterLayout()
	{
		if (FilterPanel.Visible)
		{
			FilterPanel.Width = ResultsGrid.DisplayRectangle.Width;
		}
	}

	/// <summary>Remembers window state, bounds and screen for RestoreLayout at the next start; only once the
	/// window was shown and restored, so the designer size never replaces the saved one.</summary>
	private void UpdateLayoutState()
	{
		if (!_windowRealized || WindowState == FormWindowState.Minimized)
		{
			return;
		}
		Paths.MainWindow.State = WindowState;
		if (WindowState == FormWindowState.Normal)
		{
			Paths.MainWindow.Bounds = Bounds;
		}
		Paths.MainWindow.Monitor = Screen.FromControl(this).DeviceName;
	}

	/// <summary>Puts every column back at its designer position.</summary>
	private void ResetColumnOrder()
	{
		foreach (DataGridViewColumn column in ResultsGrid.Columns)
		{
			column.DisplayIndex = column.Index;
		}
		Paths.ColumnOrder = string.Empty;
	}

	/// <summary>Shows the hover popup for the current entry, or hides it.</summary>
	private void UpdatePopup(bool show)
	{
		FileEntry entry = show ? Session.CurrentEntry : null;
		if (entry == null)
		{
			PopupService.Instance().HidePopup();
			return;
		}
		PopupService.Instance().Owner = this;
		PopupService.Instance().ShowFor(entry, Cursor.Position);
	}

	private void OnCloseFilterClick(object sender, EventArgs e)
	{
		HideFilterPanel();
	}

	/// <summary>The value box's text is the filter value when the filter takes free text.</summary>
	private void OnFilterValueChanged(object sender, EventArgs e)
	{
		if (selectedEntry == null)
		{
			return;
		}
		string text = FilterValueBox.Text;
		if (TextUtil.AsText(selectedEntry.Value) != text)
		{
			selectedEntry.Value = text;
			ApplyFilters();
		}
	}

	private void OnHelpClick(object sender, EventArgs e)
	{
		new HelpForm().ShowDialog();
	}
}
