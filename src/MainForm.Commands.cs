/*
 * Builds the side toolbar from menu items, keeps it in step with them, and handles many of the
 * main form's commands: keyboard navigation and shortcuts in the results grid, column sorting,
 * opening result files and the recent-files list, update prompts, command-line startup, the find
 * form and font size. Each toolbar button is a copy whose Tag refers back to its source menu item.
 * RefreshToolbarState reads that Tag to copy Enabled, Available, text and tooltips across, so the
 * toolbar follows the menu items. OnGridKeyDown tries its special keys first and then falls back
 * to matching GridMenu shortcut keys. Opening a file from the dialog, a recent-file entry or the
 * command line ends in OpenFile, which runs a FileOpenContext through InvokeOnUi.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
	/// <summary>
	/// Turns a menu item into a toolbar item. A separator becomes a new separator. A menu item with
	/// subitems becomes a drop-down button that holds copies of those subitems, unless it is
	/// MarkFolderMenuItem or UnmarkFolderMenuItem. Anything else becomes an image-only menu item.
	/// Every copy keeps its source in Tag, so _itemClickHandler and RefreshToolbarState can reach
	/// the original item.
	/// </summary>
	private ToolStripItem BuildToolbarButton(ToolStripItem? source)
	{
		TypeConverter keysConverter = TypeDescriptor.GetConverter(typeof(Keys));
		if (source is ToolStripSeparator)
		{
			return new ToolStripSeparator();
		}
		ToolStripItem button = null;
		// The mark and unmark folder items stay plain buttons even when they have subitems,
		// because RefreshToolbarState gives them their own text built from the current entry.
		if (source is ToolStripMenuItem { DropDownItems: var dropDownItems } menuItem && dropDownItems.Count > 0 && menuItem != MarkFolderMenuItem && menuItem != UnmarkFolderMenuItem)
		{
			ToolStripDropDownButton dropDownButton = new ToolStripDropDownButton(source.Text, source.Image, _itemClickHandler);
			// The hover handler is created once and kept in EventHolder.RefreshRequested, so every
			// drop-down button built here shares one delegate instance.
			EventHandler hoverHandler = EventHolder.RefreshRequested;
			if (hoverHandler == null)
			{
				hoverHandler = new EventHandler(ShowDropDownOnHover);
				EventHolder.RefreshRequested = hoverHandler;
			}
			dropDownButton.MouseHover += hoverHandler;
			int lastIndex = menuItem.DropDownItems.Count - 1;
			for (int i = 0; i <= lastIndex; i++)
			{
				ToolStripItem subItem = menuItem.DropDownItems[i];
				ToolStripMenuItem copy = new ToolStripMenuItem(subItem.Text, subItem.Image, _itemClickHandler)
				{
					Tag = subItem
				};
				string text = TextUtil.AsText(subItem.Text);
				if (subItem is ToolStripMenuItem { ShortcutKeys: var subShortcut } subMenuItem && subShortcut != Keys.None)
				{
					// The tooltip becomes the item text, then lookup string 765, then the shortcut
					// as text from the Keys converter, then a closing parenthesis. For example, a
					// Ctrl+O shortcut makes the tooltip end in "Ctrl+O)".
					text = text + StringLookup.Get(765) + keysConverter.ConvertToString(subMenuItem.ShortcutKeys) + ")";
					copy.ShortcutKeys = subMenuItem.ShortcutKeys;
				}
				// Ampersands mark mnemonic letters in menu text, so they are stripped before the
				// text is shown as a tooltip.
				copy.ToolTipText = text.Replace("&", string.Empty);
				copy.AutoToolTip = true;
				copy.Available = subItem.Available;
				dropDownButton.DropDownItems.Add(copy);
			}
			button = dropDownButton;
		}
		if (button == null)
		{
			button = new ToolStripMenuItem(source.Text, source.Image, _itemClickHandler);
		}
		button.Tag = source;
		// A null ToolTipText falls back to the item text. For top-level items the shortcut is
		// appended after lookup string 732 rather than 765.
		string toolTip = source.ToolTipText ?? TextUtil.AsText(source.Text);
		if (source is ToolStripMenuItem { ShortcutKeys: var shortcutKeys } shortcutItem && shortcutKeys != Keys.None)
		{
			toolTip = toolTip + StringLookup.Get(732) + keysConverter.ConvertToString(shortcutItem.ShortcutKeys) + ")";
		}
		button.ToolTipText = toolTip.Replace("&", string.Empty);
		button.DisplayStyle = ToolStripItemDisplayStyle.Image;
		button.Available = source.Available;
		button.AutoToolTip = true;
		return button;
	}

	/// <summary>
	/// Opens a drop-down button's list when the mouse hovers over it, but only if the list has
	/// items. Any other sender is ignored.
	/// </summary>
	private static void ShowDropDownOnHover(object? sender, EventArgs e)
	{
		if (sender is not ToolStripDropDownButton button)
		{
			return;
		}
		ToolStripItemCollection dropDownItems = button.DropDownItems;
		if (dropDownItems != null && dropDownItems.Count > 0)
		{
			button.ShowDropDown();
		}
	}

	/// <summary>
	/// Copies a menu item and one level of its subitems. Unlike BuildToolbarButton, it copies
	/// tooltips unchanged and copies the top-level shortcut even when that shortcut is None. Items
	/// nested below the subitems are not copied.
	/// </summary>
	private ToolStripItem CloneMenuItemWithSubitems(ToolStripItem? source)
	{
		if (source is ToolStripSeparator)
		{
			return new ToolStripSeparator();
		}
		ToolStripMenuItem copy = new ToolStripMenuItem(source.Text, source.Image, _itemClickHandler)
		{
			Tag = source,
			ToolTipText = source.ToolTipText,
			Available = source.Available
		};
		if (source is ToolStripMenuItem sourceMenuItem)
		{
			copy.ShortcutKeys = sourceMenuItem.ShortcutKeys;
			int lastIndex = sourceMenuItem.DropDownItems.Count - 1;
			for (int i = 0; i <= lastIndex; i++)
			{
				ToolStripItem subItem = sourceMenuItem.DropDownItems[i];
				ToolStripMenuItem subCopy = new ToolStripMenuItem(subItem.Text, subItem.Image, _itemClickHandler)
				{
					Tag = subItem,
					ToolTipText = subItem.ToolTipText
				};
				if (subItem is ToolStripMenuItem { ShortcutKeys: var subShortcut } subMenuItem && subShortcut != Keys.None)
				{
					subCopy.ShortcutKeys = subMenuItem.ShortcutKeys;
				}
				subCopy.Available = subItem.Available;
				copy.DropDownItems.Add(subCopy);
			}
		}
		return copy;
	}

	/// <summary>
	/// Brings the toolbar and related controls in line after UpdateMenuStates has set the menu
	/// items. It does nothing while selectionEventsEnabled is false, as happens during the
	/// deselection loop in SelectRowByIndex.
	/// </summary>
	private void RefreshToolbarState()
	{
		if (!selectionEventsEnabled)
		{
			return;
		}
		UpdateMenuStates();
		TypeConverter keysConverter = TypeDescriptor.GetConverter(typeof(Keys));
		int lastIndex = SideToolStrip.Items.Count - 1;
		for (int i = 0; i <= lastIndex; i++)
		{
			ToolStripItem toolbarItem = SideToolStrip.Items[i];
			if (toolbarItem.Tag is ToolStripItem menuItem)
			{
				// A mirrored item is enabled only when its menu item is enabled and available and
				// the grid has rows past FirstDataRow. When RowCount equals FirstDataRow, every
				// mirrored item is disabled.
				toolbarItem.Enabled = menuItem.Enabled && ResultsGrid.RowCount > FirstDataRow && menuItem.Available;
				toolbarItem.Available = menuItem.Available;
				toolbarItem.Text = menuItem.Text;
				toolbarItem.ToolTipText = menuItem.ToolTipText;
				string text = TextUtil.AsText(menuItem.Tag);
				if (toolbarItem.Enabled)
				{
					toolbarItem.Text = menuItem.Text;
					// A menu item whose Tag text is empty or "1" gives its toolbar copy the menu
					// text plus the shortcut as tooltip while enabled, and clears text and tooltip
					// while disabled. Any other Tag value keeps the menu item's own tooltip.
					if (TextUtil.IsEmpty(text) || text == "1")
					{
						toolbarItem.ToolTipText = menuItem.Text;
						if (menuItem is ToolStripMenuItem { ShortcutKeys: var shortcutKeys } shortcutItem && shortcutKeys != Keys.None)
						{
							toolbarItem.ToolTipText = toolbarItem.ToolTipText + StringLookup.Get(765) + keysConverter.ConvertToString(shortcutItem.ShortcutKeys) + ")";
						}
					}
				}
				else if (TextUtil.IsEmpty(text) || text == "1")
				{
					toolbarItem.Text = null;
					toolbarItem.ToolTipText = null;
				}
			}
		}
		FileEntry currentEntry = Session.CurrentEntry;
		// The copies of MarkFolderMenuItem and UnmarkFolderMenuItem get a text formatted with the
		// current entry's Location. When the copy is disabled or there is no current entry, the
		// text is empty.
		ToolStripItem entryActionItem = SideToolStrip.Items.OfType<ToolStripItem>().FirstOrDefault((ToolStripItem item) => item.Tag == MarkFolderMenuItem);
		if (entryActionItem != null)
		{
			string actionText = string.Empty;
			if (entryActionItem.Enabled && currentEntry != null)
			{
				actionText = TextUtil.Format(Resources.Text284, currentEntry.Location);
			}
			entryActionItem.ToolTipText = actionText;
			entryActionItem.Text = actionText;
			if (entryActionItem is ToolStripDropDownButton actionDropDown)
			{
				// A drop-down button built for this item loses its copied subitems, so it acts as
				// a single button.
				actionDropDown.DropDownItems.Clear();
			}
		}
		ToolStripItem entryFolderItem = SideToolStrip.Items.OfType<ToolStripItem>().FirstOrDefault((ToolStripItem item) => item.Tag == UnmarkFolderMenuItem);
		if (entryFolderItem != null)
		{
			string folderText = string.Empty;
			if (entryFolderItem.Enabled && currentEntry != null)
			{
				folderText = TextUtil.Format(Resources.Text309, currentEntry.Location);
			}
			entryFolderItem.ToolTipText = folderText;
			entryFolderItem.Text = folderText;
			if (entryFolderItem is ToolStripDropDownButton folderDropDown)
			{
				folderDropDown.DropDownItems.Clear();
			}
		}
		bool hasRows = ResultsGrid.RowCount > FirstDataRow;
		ModeDropDown.Enabled = hasRows;
		highlightButton.Enabled = hasRows;
		GroupModeBox.Enabled = hasRows;
		selectionButton.Enabled = hasRows;
		FileActionsDropDown.Enabled = hasRows;
		// premiumButton needs both the registration check and at least one data row.
		premiumButton.Enabled = AvailabilityRules.IsAllowed(Registration) && hasRows;
		if (FileActionsDropDown.Enabled)
		{
			ToolStripItemCollection dropDownItems = FileActionsDropDown.DropDownItems;
			int lastDropDownIndex = dropDownItems.Count - 1;
			for (int j = 0; j <= lastDropDownIndex; j++)
			{
				ToolStripItem dropDownItem = dropDownItems[j];
				if (dropDownItem.Tag is ToolStripItem sourceItem)
				{
					dropDownItem.Enabled = sourceItem.Enabled;
				}
			}
		}
		FindMenuItem.Enabled = ResultsGrid.RowCount > FirstDataRow;
		// The find form is hidden once the grid holds no data rows.
		if (Finder != null && ResultsGrid.RowCount == FirstDataRow)
		{
			Finder.Visible = false;
		}
		SearchReportMenuItem.Enabled = Session.Statistics.Count > 0;
		// With no filtered entries, the filter item is unchecked and disabled and
		// Session.ShowFilteredOnly is cleared, so the filtered-only view cannot stay on with
		// nothing to show.
		if (filteredEntries.Any())
		{
			filterMenuItem.Enabled = true;
		}
		else
		{
			filterMenuItem.Checked = false;
			Session.ShowFilteredOnly = false;
			filterMenuItem.Enabled = false;
		}
		// With hideDisabledTools set, each toolbar item's Available follows its Enabled state.
		// This runs only when rows exist, so an empty grid keeps the Available values set earlier.
		if (hideDisabledTools && hasRows)
		{
			ToolStripItemCollection tools = SideToolStrip.Items;
			int lastToolIndex = tools.Count - 1;
			for (int k = 0; k <= lastToolIndex; k++)
			{
				tools[k].Available = tools[k].Enabled;
			}
		}
		PrimaryOptionBox.Enabled = Session.OptionAvailable;
	}

	/// <summary>
	/// Flips MemoryLabel's visibility only when the event fires while Ctrl, Alt and Shift are all
	/// held. Any other modifier state does nothing.
	/// </summary>
	private void ToggleMemoryLabelOnChord(object? sender, EventArgs e)
	{
		Keys keys = Control.ModifierKeys;
		if ((keys & Keys.Control) != 0 && (keys & Keys.Alt) != 0 && (keys & Keys.Shift) != 0)
		{
			MemoryLabel.Visible = !MemoryLabel.Visible;
		}
	}

	/// <summary>
	/// Applies the clicked preset item, ignoring clicks on an item that is already checked. The
	/// default item calls PresetStore.Apply with null values. Any other item's text is split on
	/// '|', empty parts are dropped, and the rest go to PresetStore.Export. Only a nonempty result
	/// is applied and shown in the tooltip, joined with lookup string 766.
	/// </summary>
	private void OnLanguageItemClick(object? sender, EventArgs e)
	{
		if (!(sender is ToolStripMenuItem item) || item.Checked)
		{
			return;
		}
		if (VersionInfoHelper.AreSame(item, DefaultLanguageMenuItem))
		{
			PresetStore.Apply(null, TextUtil.AsText(DefaultLanguageMenuItem.Text));
		}
		else
		{
			Dictionary<string, string> values = PresetStore.Export(ListUtil.Without(TextUtil.AsText(item.Text).Split(new char[1] { '|' }), string.Empty));
			if (values.Count > 0)
			{
				PresetStore.Apply(values, TextUtil.AsText(item.Text));
				item.ToolTipText = DictionaryUtil.Join<string, string>(values, StringLookup.Get(766), null);
			}
		}
		// The check mark moves to the clicked item even when Export returned nothing. A null
		// SelectedLanguageItem is treated as the default item, so the default item loses its
		// check.
		if (SelectedLanguageItem == null)
		{
			SelectedLanguageItem = DefaultLanguageMenuItem;
		}
		SelectedLanguageItem.Checked = false;
		item.Checked = true;
		SelectedLanguageItem = item;
	}

	private bool InSelectionChange
	{
		get
		{
			return inSelectionChange;
		}
		set
		{
			inSelectionChange = value;
		}
	}

	/// <summary>
	/// Keys are tried in a fixed order: Ctrl navigation, Home/End scrolling, Space marking, keypad
	/// plus and minus, the letter sequence, Ctrl+F and F3, and finally the GridMenu shortcuts for
	/// anything still unhandled.
	/// </summary>
	private void OnGridKeyDown(object? sender, KeyEventArgs e)
	{
		Keys keys = Control.ModifierKeys;
		if (keys == Keys.Control)
		{
			// Ctrl+PageUp or Ctrl+Home selects row 0, and Ctrl+PageDown or Ctrl+End selects the
			// last row. Both record the row in jumpRowIndex.
			if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Home)
			{
				jumpRowIndex = 0;
				SelectRowByIndex(jumpRowIndex);
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.Next || e.KeyCode == Keys.End)
			{
				jumpRowIndex = ResultsGrid.RowCount - 1;
				SelectRowByIndex(ResultsGrid.RowCount - 1);
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.Up)
			{
				if (ResultsGrid.CurrentCell != null)
				{
					// Ctrl+Up finds the current row's group row, searches upward for the previous
					// group row, and selects the row just after it. For example, with group rows
					// at 5 and 12 and the current row at 14, groupRow is 12, the loop finds 5, and
					// row 6 is selected. With no earlier group row, the selection stays where it
					// is.
					int groupRow = FindGroupRowIndex(ResultsGrid.CurrentCell.RowIndex);
					for (int row = groupRow - 1; row >= FirstDataRow; row--)
					{
						if (IsGroupRow(row))
						{
							SelectRowByIndex(row + 1);
							break;
						}
					}
					e.Handled = true;
					return;
				}
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.Down)
			{
				if (ResultsGrid.CurrentCell != null)
				{
					// Ctrl+Down scans forward to the next group row and selects the row after it.
					// If there is no later group row, nothing changes. A group row in last place
					// selects nothing, because SelectRowByIndex ignores indexes past the end.
					int row = ResultsGrid.CurrentCell.RowIndex + 1;
					int rowCount = ResultsGrid.RowCount;
					while (row < rowCount)
					{
						if (!IsGroupRow(row))
						{
							row++;
							continue;
						}
						SelectRowByIndex(row + 1);
						break;
					}
					e.Handled = true;
					return;
				}
				e.Handled = true;
				return;
			}
		}
		if (e.KeyCode == Keys.Home && keys == Keys.None)
		{
			ResultsGrid.HorizontalScrollingOffset = 0;
			return;
		}
		if (e.KeyCode == Keys.End && keys == Keys.None)
		{
			ResultsGrid.HorizontalScrollingOffset = int.MaxValue;
			return;
		}
		if (e.KeyCode == Keys.Space)
		{
			// With one selected row, Space on a group row without Ctrl checks every entry if none
			// is checked and unchecks them all otherwise. On any other row it toggles the entry's
			// check, or with Ctrl pins or unpins an entry row. With several selected rows and no
			// Ctrl, all selected items are toggled through Session.ToggleMarks.
			if (ResultsGrid.SelectedRows.Count == 1)
			{
				DataGridViewRow currentRow = ResultsGrid.CurrentRow;
				if (currentRow == null)
				{
					return;
				}
				if (IsGroupRow(currentRow.Index))
				{
					if ((keys & Keys.Control) == 0 && GetGroupOfRow(currentRow) is EntryGroup { } group)
					{
						bool isMarked = group.Any((FileEntry entry) => entry.IsChecked);
						SetGroupChecked(currentRow.Index, !isMarked);
						e.Handled = true;
					}
				}
				else if ((keys & Keys.Control) == 0)
				{
					SetEntryChecked(currentRow.Index, !IsEntryChecked(currentRow.Index));
					e.Handled = true;
				}
				else if (IsEntryRow(currentRow.Index))
				{
					SetEntryPinned(currentRow.Index, !IsEntryPinned(currentRow.Index));
					e.Handled = true;
				}
			}
			else if ((keys & Keys.Control) == 0)
			{
				HashSet<FileEntry> selectedEntries = GetSelectedItems(true).ToHashSet();
				Session.ToggleMarks(selectedEntries, MarkChange.Toggle);
				e.Handled = true;
			}
			// A Space that was handled stops here. An unhandled one, such as Ctrl+Space with
			// several rows selected, goes on to the menu shortcuts.
			if (e.Handled)
			{
				return;
			}
		}
		bool resetKeySequence = true;
		// On a group row, keypad minus collapses the group and keypad plus expands it. If the
		// group is already in that state, the key stays unhandled and goes on to the menu
		// shortcuts.
		if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract)
		{
			DataGridViewRow currentRow = ResultsGrid.CurrentRow;
			if (currentRow != null && IsGroupRow(currentRow.Index))
			{
				if (e.KeyCode == Keys.Subtract && !IsGroupCollapsed(currentRow.Index))
				{
					SetGroupCollapsed(currentRow.Index, true);
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Add && IsGroupCollapsed(currentRow.Index))
				{
					SetGroupCollapsed(currentRow.Index, false);
					e.Handled = true;
				}
			}
		}
		else if ((keys & Keys.Shift) == 0)
		{
			int keyValue = e.KeyValue;
			// Letter keys A to Z (key values 65 to 90) pressed without Shift feed KeySequence. It
			// is a window as long as lookup string 772: when full, its oldest character is dropped
			// before the new one is added. When the window equals that string, DebugMenu is shown.
			// Any other key clears the window below.
			if (keyValue >= 65 && keyValue <= 90)
			{
				resetKeySequence = false;
				if (KeySequence.Length == StringLookup.Get(772).Length)
				{
					KeySequence.Remove(0, 1);
				}
				KeySequence.Append((char)e.KeyValue);
				if (KeySequence.Length == StringLookup.Get(772).Length && KeySequence.ToString() == StringLookup.Get(772))
				{
					DebugMenu.Visible = true;
					e.Handled = true;
					return;
				}
			}
		}
		if (e.KeyData == (Keys.F | Keys.Control))
		{
			ShowFindForm();
			e.Handled = true;
		}
		if (e.KeyData == Keys.F3)
		{
			if (Finder != null && Finder.Visible)
			{
				Finder.FindNext();
			}
			e.Handled = true;
		}
		if (resetKeySequence)
		{
			KeySequence.Remove(0, KeySequence.Length);
		}
		// For a key still unhandled, the first enabled and available GridMenu item, or subitem of
		// one, whose ShortcutKeys equal KeyData is clicked. The e.Handled checks stop the loops,
		// so at most one item is clicked.
		int lastMenuIndex = GridMenu.Items.Count - 1;
		for (int i = 0; i <= lastMenuIndex && !e.Handled; i++)
		{
			if (!(GridMenu.Items[i] is ToolStripMenuItem { Enabled: not false, Available: not false } menuItem))
			{
				continue;
			}
			if (menuItem.ShortcutKeys == e.KeyData)
			{
				menuItem.PerformClick();
				e.Handled = true;
				continue;
			}
			int lastSubIndex = menuItem.DropDownItems.Count - 1;
			for (int j = 0; j <= lastSubIndex; j++)
			{
				if (!e.Handled && menuItem.DropDownItems[j] is ToolStripMenuItem { Enabled: not false, Available: not false, ShortcutKeys: var shortcutKeys } subMenuItem && shortcutKeys == e.KeyData)
				{
					subMenuItem.PerformClick();
					e.Handled = true;
				}
			}
		}
	}

	/// <summary>
	/// Makes the given row the only selected row and puts the current cell in its first column.
	/// Indexes at or past Rows.Count are ignored. Deselection runs with selectionEventsEnabled
	/// false. The flag is set again before the new row is selected, so that selection is processed,
	/// and the finally block restores it if something throws.
	/// </summary>
	private void SelectRowByIndex(int rowIndex)
	{
		if (ResultsGrid.Rows.Count <= rowIndex)
		{
			return;
		}
		try
		{
			selectionEventsEnabled = false;
			foreach (DataGridViewRow row in ResultsGrid.SelectedRows.OfType<DataGridViewRow>())
			{
				row.Selected = false;
			}
			selectionEventsEnabled = true;
			ResultsGrid.Rows[rowIndex].Selected = true;
			ResultsGrid.CurrentCell = ResultsGrid.Rows[rowIndex].Cells[0];
		}
		finally
		{
			selectionEventsEnabled = true;
		}
	}

	/// <summary>
	/// Math.Min(0, Width) is 0 for any width, since a width is never negative, so the visible
	/// progress bar ends up 50 pixels narrower than StatusBar. The five status items are shown only
	/// while the progress bar is hidden.
	/// </summary>
	private void OnPanelResize(object? sender, EventArgs e)
	{
		if (ScanProgressBar.Visible)
		{
			ScanProgressBar.Width = Math.Min(0, ScanProgressBar.Width);
			ScanProgressBar.Width += StatusBar.Width - 50;
		}
		int lastIndex = new ToolStripItem[5] { LeftStatusLabel, FilesCaptionLabel, RightStatusLabel, SizeLabel, FilesCountLabel }.Length - 1;
		for (int i = 0; i <= lastIndex; i++)
		{
			new ToolStripItem[5] { LeftStatusLabel, FilesCaptionLabel, RightStatusLabel, SizeLabel, FilesCountLabel }[i].Visible = !ScanProgressBar.Visible;
		}
	}

	/// <summary>
	/// A column that already shows a sort glyph flips its order, and requestedOrder is ignored.
	/// Only an unsorted column takes requestedOrder. The sorted column's header turns bold, and
	/// every other sortable column loses its glyph and header font. Session.Sorting is keyed
	/// through ColumnKinds, which must contain the column.
	/// </summary>
	private void OnColumnSortChanged(DataGridViewColumn sortColumn, SortOrder requestedOrder)
	{
		SortOrder order = requestedOrder;
		if (sortColumn.HeaderCell.SortGlyphDirection != SortOrder.None)
		{
			order = ((sortColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending) ? SortOrder.Ascending : SortOrder.Descending);
		}
		sortColumn.HeaderCell.SortGlyphDirection = order;
		sortColumn.HeaderCell.Style.Font = FontUtil.WithStyle(ResultsGrid.Font, FontStyle.Bold);
		foreach (DataGridViewColumn column in ResultsGrid.Columns)
		{
			if (column.SortMode != DataGridViewColumnSortMode.NotSortable && column != sortColumn)
			{
				column.HeaderCell.SortGlyphDirection = SortOrder.None;
				column.HeaderCell.Style.Font = null;
			}
		}
		Session.Sorting = new System.ValueTuple<ColumnKind, SortOrder>(ColumnKinds[sortColumn], order);
	}

	/// <summary>
	/// Takes the file name from the open dialog when the sender is LoadResultsMenuItem. For any
	/// other ToolStripItem it uses the item's text, which is how the recent-file entries built by
	/// RebuildRecentFilesMenu work.
	/// </summary>
	private void OnOpenFileRequested(object? sender, EventArgs e)
	{
		try
		{
			string fileName = null;
			if (sender == LoadResultsMenuItem)
			{
				DialogResult dialogResult = DialogResult.Cancel;
				try
				{
					dialogResult = OpenResultsDialog.ShowDialog();
				}
				catch (Exception dialogError)
				{
					// If the dialog throws, the error is logged and the dialog is shown again with
					// AutoUpgradeEnabled off. A second failure goes to the outer catch, which logs
					// it and shows its message.
					ErrorLog.Log(dialogError, StringLookup.Get(777));
					OpenResultsDialog.AutoUpgradeEnabled = false;
					dialogResult = OpenResultsDialog.ShowDialog();
				}
				if (dialogResult == DialogResult.OK)
				{
					fileName = OpenResultsDialog.FileName;
				}
			}
			else if (sender is ToolStripItem item)
			{
				fileName = item.Text;
			}
			if (TextUtil.HasText(fileName))
			{
				// The current results and the icon cache are cleared and a garbage collection is
				// forced before the new file is loaded.
				ResetResults();
				ClearIconCache();
				GC.Collect();
				OpenFile(fileName);
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Log(ex, StringLookup.Get(778));
			MessageBox.Show(ex.Message);
		}
	}

	/// <summary>
	/// Moves the name to the front of RecentFiles. Existing matches are removed first, ignoring
	/// case, and i-- keeps the item after a removed one from being skipped. For example, adding "b"
	/// to ["a","B","c"] gives ["b","a","c"]. The list is then cut to 8 entries.
	/// </summary>
	private void AddToRecentFiles(string fileName)
	{
		if (TextUtil.IsEmpty(fileName))
		{
			return;
		}
		try
		{
			for (int i = 0; i < RecentFiles.Count; i++)
			{
				if (RecentFiles[i].Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
				{
					RecentFiles.RemoveAt(i--);
				}
			}
			RecentFiles.Insert(0, fileName);
			while (RecentFiles.Count > 8)
			{
				RecentFiles.RemoveAt(8);
			}
			RebuildRecentFilesMenu();
		}
		catch (Exception ex)
		{
			ErrorLog.Log(ex, StringLookup.Get(779));
		}
	}

	private void RebuildRecentFilesMenu()
	{
		RecentMenuItem.DropDownItems.Clear();
		// Iterates over a copy because paths to missing files are removed from RecentFiles inside
		// the loop.
		string[] recentFiles = RecentFiles.ToArray();
		foreach (string path in recentFiles)
		{
			if (File.Exists(path))
			{
				RecentMenuItem.DropDownItems.Add(path, null, OnOpenFileRequested);
			}
			else
			{
				RecentFiles.Remove(path);
			}
		}
		// The Recent menu is disabled when none of the listed files still exist.
		RecentMenuItem.Enabled = RecentMenuItem.DropDownItems.Count > 0;
	}

	/// <summary>
	/// Narrows the file name, folder and, if visible, source columns in proportion to their widths
	/// so that the visible columns fit the grid. A negative excess widens them instead. For
	/// example, with a visible total of 1100, a grid width of 1000, a name column of 300 and a
	/// folder column of 200, the excess is 100 and the flexible width 500. The name column loses 60
	/// and becomes 240; the folder column loses 40 and becomes 160. Integer division rounds toward
	/// zero.
	/// </summary>
	private void ResizeColumnsToFit()
	{
		if (DetailsColumn.Visible)
		{
			ResultsGrid.AutoResizeColumn(DetailsColumn.Index, DataGridViewAutoSizeColumnMode.ColumnHeader);
		}
		int excess = VisibleColumns.Aggregate(0, (int total, DataGridViewColumn column) => column.Width + total) - ResultsGrid.Width;
		int flexibleWidth = FileNameColumn.Width + FolderColumn.Width + (SourceColumn.Visible ? SourceColumn.Width : 0);
		// A column never gets narrower than its minimum width (the grid refuses that).
		FileNameColumn.Width = Math.Max(FileNameColumn.MinimumWidth, FileNameColumn.Width - FileNameColumn.Width * excess / flexibleWidth);
		FolderColumn.Width = Math.Max(FolderColumn.MinimumWidth, FolderColumn.Width - FolderColumn.Width * excess / flexibleWidth);
		if (SourceColumn.Visible)
		{
			SourceColumn.Width = Math.Max(SourceColumn.MinimumWidth, SourceColumn.Width - SourceColumn.Width * excess / flexibleWidth);
		}
	}

	/// <summary>
	/// Renames the entry at rowIndex through Session.Rename, passing the group whose group row
	/// heads that row.
	/// </summary>
	private void UpdateCellValue(int rowIndex, string value)
	{
		FileEntry entry = GetEntryAt(rowIndex);
		EntryGroup group = GetGroupAt(FindGroupRowIndex(rowIndex));
		Session.Rename(group, entry, value);
	}

	public void OnCheckForUpdates(object? sender, EventArgs e)
	{
		ToolActions.CheckForUpdates();
	}

	/// <summary>
	/// Does nothing without a DownloadUrl, and calls ConfirmAndClose if the update is already
	/// downloaded. A single change line that starts with lookup string 79 is shown as it is.
	/// Otherwise, if any change has visible text, the message is heading Text64, a blank line, then
	/// each change prefixed with lookup string 780. If every change is blank, the message is empty.
	/// Answering Yes sets restartPending and starts BeginReload(false).
	/// </summary>
	private void OfferUpdate()
	{
		if (Controller.DownloadUrl == null)
		{
			return;
		}
		if (Controller.IsUpdateDownloaded())
		{
			ConfirmAndClose();
			return;
		}
		string newVersion = Controller.NewVersion;
		string message;
		IList<string> changes = Controller.Changes;
		if (changes.Count == 1 && changes[0].StartsWith(StringLookup.Get(79), StringComparison.Ordinal))
		{
			message = changes[0];
		}
		else
		{
			StringBuilder stringBuilder = new StringBuilder(256);
			if (changes.Any((string change) => TextUtil.HasText(change.Trim())))
			{
				int count = changes.Count;
				stringBuilder.AppendLine(Resources.Text64);
				stringBuilder.AppendLine();
				for (int i = 0; i < count; i++)
				{
					stringBuilder.Append(StringLookup.Get(780));
					stringBuilder.AppendLine(changes[i]);
				}
			}
			message = stringBuilder.ToString();
		}
		string caption = TextUtil.Format(Resources.Text63, newVersion) + paragraphBreak + Resources.Text65;
		if (UpdatePrompt.ShowUpdate(message, caption, newVersion, Controller.DownloadUrl) == DialogResult.Yes)
		{
			restartPending = true;
			BeginReload(false);
		}
	}

	/// <summary>
	/// Runs an update check when DailyRefresh is set and at least 24 hours have passed since
	/// LastRefresh. It also runs when LastRefresh lies in the future, which gives a negative
	/// elapsed time.
	/// </summary>
	private void CheckDailyRefresh()
	{
		if (Paths.DailyRefresh)
		{
			TimeSpan elapsed = DateTime.Now - Paths.LastRefresh;
			if (elapsed.Ticks < 0 || elapsed.TotalHours >= 24.0)
			{
				RunUpdateCheck(null);
			}
		}
	}

	/// <summary>
	/// Reads the trimmed command line. Index 0 is the program path, so a single argument means
	/// there is nothing to do. A help option shows HelpForm, and processing then goes on.
	/// </summary>
	private void ProcessCommandLineArgs()
	{
		string[] args = Environment.GetCommandLineArgs().Select((string arg) => arg.Trim()).ToArray();
		if (args.Length <= 1)
		{
			return;
		}
		string startFile = string.Empty;
		string firstArg = args[1];
		if (new string[5] { "?", StringLookup.Get(781), StringLookup.Get(782), StringLookup.Get(783), StringLookup.Get(784) }.Any((string arg) => arg == firstArg))
		{
			HelpForm helpForm = new HelpForm();
			helpForm.ShowDialog();
		}
		// A first argument that names an existing file, or ends with lookup string 785, is opened
		// directly, and every later argument is ignored.
		if (args[1].EndsWith(StringLookup.Get(785), StringComparison.Ordinal) || File.Exists(args[1]))
		{
			OpenFile(args[1]);
			return;
		}
		List<string> folders = new List<string>();
		bool cancelled = false;
		string profileName = string.Empty;
		int lastIndex = args.Length - 1;
		// Options are read with their following value. The loop stops before the last argument, so
		// args[i + 1] always exists and a trailing option without a value is ignored. Each value
		// is also examined as an option on the next pass.
		for (int i = 1; i < lastIndex; i++)
		{
			string option = args[i];
			if (option.Equals(StringLookup.Get(786), StringComparison.OrdinalIgnoreCase))
			{
				// The folder value loses surrounding quotes and asterisks and is split on ';', so
				// a value of "a;b" adds two folders.
				string[] paths = args[i + 1].Trim().Trim(new char[2] { '"', '*' }).Split(new char[1] { ';' })
					.ToArray();
				folders.AddRange(paths);
				continue;
			}
			if (option.Equals(StringLookup.Get(787), StringComparison.OrdinalIgnoreCase) || option.Equals(StringLookup.Get(788), StringComparison.OrdinalIgnoreCase))
			{
				profileName = args[i + 1];
				// For an unknown profile, the user is shown the known profile names, and answering
				// No cancels the scan.
				if (Paths.Search.Profiles.Find(profileName) == null)
				{
					string profileList = TextUtil.Join(Paths.Search.Profiles.Items.Select((SearchProfile profile) => "'" + profile.Name + "'"), StringLookup.Get(236));
					if (MessageBox.Show(TextUtil.Format(Resources.Text162, profileName) + paragraphBreak + TextUtil.Format(Resources.Text163, profileList) + paragraphBreak + Resources.Text164, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					{
						cancelled = true;
					}
				}
				continue;
			}
			if (!option.Equals(StringLookup.Get(789), StringComparison.OrdinalIgnoreCase) && !option.Equals(StringLookup.Get(790), StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}
			// The start-file option is read only while ScanSession.IsAvailable. If the named file
			// does not exist, an error is shown.
			if (ScanSession.IsAvailable)
			{
				string fileArg = args[i + 1];
				if (File.Exists(fileArg))
				{
					startFile = fileArg;
				}
				else
				{
					ShowError(StringLookup.Get(791) + fileArg + StringLookup.Get(792));
				}
			}
		}
		// A scan starts only when at least one folder was given and the user did not cancel.
		if (folders.Count > 0 && !cancelled)
		{
			OpenPaths(folders.ToArray(), profileName, startFile);
		}
	}

	/// <summary>
	/// Runs the update check between BeginCheck and EndCheck. The prerelease check is added only
	/// while DebugMenu is available and an unexpired license exists.
	/// </summary>
	private void RunUpdateCheck(object? state)
	{
		Controller.BeginCheck(state, updateProgress, ShowOperationResult);
		LicenseInfo license = ScanSession.GetLicense();
		if (DebugMenu.Available && license != null && !license.IsExpired())
		{
			Controller.CheckPrerelease(updateProgress);
		}
		Controller.EndCheck();
	}

	/// <summary>
	/// Packs the form and the file name into a FileOpenContext and runs its RunWithProgress through
	/// InvokeOnUi.
	/// </summary>
	private void OpenFile(string fileName)
	{
		FileOpenContext context = new FileOpenContext();
		context.owner = this;
		context.fileName = fileName;
		InvokeOnUi(new Action(context.RunWithProgress));
	}

	private void OnFindMenuClick(object? sender, EventArgs e)
	{
		ShowFindForm();
	}

	/// <summary>
	/// Does nothing while FindMenuItem is disabled, which RefreshToolbarState sets when the grid
	/// has no data rows. The first call creates the form at the right edge of this form, at the
	/// status bar's height, and makes it an owned form. Later calls hide it and show it again.
	/// </summary>
	private void ShowFindForm()
	{
		if (!FindMenuItem.Enabled)
		{
			return;
		}
		if (Finder == null)
		{
			Finder = new FindForm();
			Finder.Location = new Point(base.Location.X + base.Size.Width - Finder.Size.Width, base.Location.Y + StatusBar.Location.Y);
			AddOwnedForm(Finder);
		}
		else
		{
			Finder.Visible = false;
			Finder.Show();
		}
		Finder.Show();
	}

	/// <summary>
	/// Fades the find form to 70 percent opacity while it is visible but not the active form.
	/// </summary>
	private void UpdateFindFormOpacity(object? sender, EventArgs e)
	{
		if (Finder != null && Finder.Visible && ActiveForm != Finder)
		{
			Finder.Opacity = 0.7;
		}
	}

	/// <summary>
	/// Disposes every ToolTip component of the form, and any exception raised while doing so is
	/// ignored.
	/// </summary>
	private void DisposeToolTips()
	{
		try
		{
			foreach (ToolTip toolTip in Components.Components.OfType<ToolTip>())
			{
				toolTip.Dispose();
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Opens the sender's drop-down list as soon as it starts opening.
	/// </summary>
	private void OnDropDownOpening(object? sender, EventArgs e)
	{
		(sender as ToolStripDropDownItem)?.ShowDropDown();
	}

	private void ToggleSummaryWindow(object? sender, EventArgs e)
	{
		// A new panel is created when none exists, it was disposed or its handle is zero.
		if (ColumnView == null || ColumnView.IsDisposed || ColumnView.Handle == IntPtr.Zero)
		{
			ColumnView = new ColumnPanel();
		}
		// A visible panel is hidden. A hidden one is filled from Session.Statistics and shown.
		if (ColumnView.Visible)
		{
			ColumnView.Hide();
		}
		else
		{
			ColumnView.ShowStatistics(Session.Statistics);
		}
	}

	/// <summary>
	/// Returns the position of the form's current font in FormFonts.
	/// </summary>
	public int GetCurrentFontIndex()
	{
		return VersionInfoHelper.IndexOf(FormFonts, base.Font);
	}

	public void SetFontSize(int index)
	{
		// Clamps the index, so -3 gives the first size and 99 the last. FormFonts, ToolboxFonts and
		// FontMenuItems must line up index for index.
		index = Math.Min(Math.Max(index, 0), FormFonts.Length - 1);
		// Choosing the size that is already active changes nothing.
		if (index == GetCurrentFontIndex())
		{
			return;
		}
		// The toolbox-size font is used for line numbers, the top menu, the status bar and the
		// side strip. The form font comes from FormFonts.
		Font font = (LineNumberFont = ToolboxFonts[index]);
		TopMenu.Font = (StatusBar.Font = (SideToolStrip.Font = font));
		FilterPanel.Visible = false;
		base.Font = FormFonts[index];
		headerFont = FontUtil.WithStyle(ResultsGrid.Font, FontStyle.Bold);
		int lastIndex = FontMenuItems.Length - 1;
		for (int i = 0; i <= lastIndex; i++)
		{
			FontMenuItems[i].Checked = false;
			FontMenuItems[i].Font = ToolboxFonts[i];
		}
		FontMenuItems[index].Checked = true;
		ApplyBoldHeaderFonts();
		// Preview, Filter and ColumnView are released and set to null. ToggleSummaryWindow creates
		// a new panel on its next use.
		Preview?.Release();
		Preview = null;
		Filter?.Close();
		Filter = null;
		ColumnView?.Dispose();
		ColumnView = null;
		UpdateRowMetrics();
	}

	private void OnFontSizeMenuClick(object? sender, EventArgs e)
	{
		if (!(sender is ToolStripMenuItem item) || item.Checked)
		{
			return;
		}
		// A negative index from IndexOf is raised to 0, so the first size is used.
		int index = Math.Max(VersionInfoHelper.IndexOf(FontMenuItems, item), 0);
		SetFontSize(index);
	}

	/// <summary>
	/// Checks or unchecks the entries above the first selected row, from row 1 up to but not
	/// including it. When the item's Tag text contains lookup string 794, it uses the rows below it
	/// to the end instead. Rows without an entry are skipped. Items whose Tag equals that of
	/// MarkExtraMenuItem1 or MarkExtraMenuItem2 mark; others unmark. For example, with row 5
	/// selected and the above variant, rows 1 to 4 are used.
	/// </summary>
	private void OnMarkAboveOrBelowClick(object? sender, EventArgs e)
	{
		if (!(sender is ToolStripItem item))
		{
			return;
		}
		DataGridViewRow contextRow = FirstSelectedRow;
		if (contextRow == null)
		{
			return;
		}
		bool mark = item.Tag == MarkExtraMenuItem1.Tag || item.Tag == MarkExtraMenuItem2.Tag;
		HashSet<FileEntry> entries = new HashSet<FileEntry>();
		int row = 1;
		int endRow = contextRow.Index;
		if (TextUtil.AsText(item.Tag).Contains(StringLookup.Get(794)))
		{
			row = contextRow.Index + 1;
			endRow = ResultsGrid.RowCount;
		}
		while (row < endRow)
		{
			FileEntry entry = GetEntryAt(row);
			if (entry != null)
			{
				entries.Add(entry);
			}
			row++;
		}
		if (entries.Count > 0)
		{
			Session.SetCheckedRange(entries, mark);
		}
	}

	/// <summary>
	/// The button image and highlightEnabled follow the button's Checked state, and the view state
	/// is then saved.
	/// </summary>
	private void OnHighlightToggled(object? sender, EventArgs e)
	{
		highlightButton.Image = ((!highlightButton.Checked) ? IconSet.HighlightOff : IconSet.HighlightOn);
		highlightEnabled = highlightButton.Checked;
		SaveViewState();
	}

	/// <summary>
	/// Passes a clicked mode item to ApplyModeSelection; other senders are ignored.
	/// </summary>
	private void OnToolMenuClick(object? sender, EventArgs e)
	{
		if (sender is ToolStripMenuItem toolStripMenuItem)
		{
			ApplyModeSelection(toolStripMenuItem);
		}
	}
}
