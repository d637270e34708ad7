/*
 * Handles mouse clicks, tooltips, selection changes and menu commands for the results grid of the
 * main form. Clicks are routed by row. Row -1 is the column header, row 0 is a filter row when
 * AllowSave is set, and the remaining rows hold grouped file entries whose glyphs in the tree
 * column toggle collapse, checks or pins. Menu handlers find out which item fired by comparing Tag
 * objects, then hand the action to Session, which owns the selected nodes, the check marks and the
 * file operations. The delete, copy and resolution paths gather checked entries and confirm with
 * the user before calling Session.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

#region class MainForm

/// <summary>
/// The form showing results of search.
/// </summary>
internal sealed partial class MainForm
     : Form, IPathPickerHost, IFilterable, ISessionAware
{
    #region message functions

    #region dataGridView MouseDown

    /// <summary>
    /// Dispatches a grid click by row, then by column. Clicks on the header and filter rows always
    /// return early, and only left clicks go on to the data-row handling below.
    /// </summary>
    private void OnCellMouseClick(object sender,
        DataGridViewCellMouseEventArgs e)
    {
        // DataGridView reports -1 as the row index for the column header row.
        if (e.RowIndex < 0)
        {
            /***
             * Header row.
             */

            if (e.Button == MouseButtons.Right)
            {
                // Screen coordinates are taken, so the menu opens at the pointer whatever the
                // grid's scroll position.
                Point pos = Cursor.Position;
                
                // The column menu is rebuilt before each showing, so its items reflect the columns
                // as they are now.
                BuildColumnMenu();
                ColumnMenu.Show(pos.X, pos.Y);
            }

            return;
        }

        // Row 0 acts as the filter row only when AllowSave is set. Every click on it returns
        // inside this block, whatever the button.
        if (AllowSave && e.RowIndex == 0)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click anywhere in the filter row opens FilterMenu.
                FilterMenu.Show(Cursor.Position);
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // The logo is drawn in the first cell of the row, at LogoBox's place (PaintHeaderCell).
                Rectangle bounds = new Rectangle(PointUtil.Add(
                    ResultsGrid.GetCellDisplayRectangle(0, 0, false).Location, LogoBox.Location),
                    LogoBox.ClientRectangle.Size);

                // PointToClient turns the screen cursor into grid client coordinates, the same
                // space as GetCellDisplayRectangle.
                if (bounds.Contains(ResultsGrid.PointToClient(Cursor.Position)))
                {
                    FilterMenu.Show(Cursor.Position);
                    return;
                }
            }

            // A column with no CellBounds entry yields an empty Rectangle, whose Contains is false
            // for every point, so the click opens nothing.
            Rectangle filterBounds =
                DictionaryUtil.GetValueOrDefault(CellBounds,
                    e.ColumnIndex, default(Rectangle));
            Point point = ResultsGrid.PointToClient(
                Cursor.Position);
            if (filterBounds.Contains(point))
            {
                // EntryForColumn can return null; then the click in the filter area has no effect.
                ColumnInfo filter = EntryForColumn(
                    e.ColumnIndex);
                if (filter != null)
                    ShowEditor(filter,
                        ResultsGrid.Columns[e.ColumnIndex].HeaderText);
            }

            return;
        }

        // From here on only left clicks on data rows are handled.
        if (e.Button != MouseButtons.Left) return;

        // The details tip describes the first selected node, not necessarily the clicked row. If
        // that node has no Details, control falls through to hide the tooltip.
        if (e.ColumnIndex == DetailsColumn.Index)
        {
            FileEntry entry = Session.SelectedNodes.FirstOrDefault();
            if (entry?.Details != null)
            {
                // The tooltip form is created once and reused. AddOwnedForm ties it to the main
                // form so it stays above it.
                if (_toolTip == null)
                {
                    _toolTip = new ToolTipForm();
                    _toolTip.Text = TranslationEntry.GetText(
                        Translations.Lookup(StringLookup.Get(719), null, null));
                    AddOwnedForm(_toolTip);
                }

                // While the mouse is over the tooltip, it keeps its place. Otherwise it is moved
                // 20 px off the cursor and clamped. For example, if the form's bottom is 800 and
                // the tip's bottom 850, Top is raised by 50, then clamped so it is never above 0.
                if (!_toolTip.IsMouseHovering)
                {
                    _toolTip.Hide();
                    _toolTip.Location = 
                        PointUtil.Offset(Cursor.Position, 20);

                    if (_toolTip.Bottom > this.Bottom)
                        _toolTip.Top -= _toolTip.Bottom - this.Bottom;
                    if (_toolTip.Top < 0)
                        _toolTip.Top = 0;
                }

                _toolTip.Show();
                // The text is set on every click, so the tip always reflects the current first
                // selected node.
                _toolTip.TipText = string.Format(
                    StringLookup.Get(750),
                        entry.FullPath, EndOfLine,
                        EndOfLine,
                        entry.Details);
                return;
            }
        }

        // Any other left click closes an open tooltip. The null check covers the case where none
        // was ever created.
        _toolTip?.Hide();

        if (e.ColumnIndex == TreeColumn.Index)
        {
            // HitTestGlyph tells which glyph of the tree cell was hit. Any result not listed here
            // does nothing.
            switch (HitTestGlyph(e))
            {
                case HitBlock.GroupExpander:
                    {
                        // GetGroupAt returns null when the row is not a group row, in which case
                        // nothing changes.
                        EntryGroup group = 
                            GetGroupAt(e.RowIndex);
                        
                        if (group != null)
                            SetGroupCollapsed(e.RowIndex,
                                                  !group.IsCollapsed);
                    }
                    break;

                case HitBlock.GroupCheckGlyph:
                    {
                        EntryGroup group =
                            GetGroupAt(e.RowIndex);
                        
                        if (group != null)
                        {
                            // Passes !isChecked. A group with any checked entry gets false, and a
                            // group with none gets true. For example, 1 checked of 3 gives false.
                            bool isChecked = group.Any(
                                entry => entry.IsChecked);
                            
                            SetGroupChecked(e.RowIndex,
                                                      !isChecked);
                        }
                    }
                    break;

                case HitBlock.EntryPinMarker:
                    {
                        // IsEntryPinned reads the current state and SetEntryPinned applies its
                        // negation.
                        this.SetEntryPinned(e.RowIndex, !this.IsEntryPinned(e.RowIndex));
                    }
                    break;

                case HitBlock.EntryCheckGlyph:
                    // The toggle acts on the selected nodes, not on the clicked row. With one
                    // node, holding Shift passes true as the last argument. With several, each
                    // node flips on its own and that flag is always false.
                    if (Session.SelectedNodes.Count == 1)
                    {
                        FileEntry entry = Session.SelectedNodes.First();
                        Session.SetChecked(
                            !entry.IsChecked, entry, null,
                            ModifierKeys == Keys.Shift);
                    }
                    else
                    {
                        foreach (FileEntry entry in Session.SelectedNodes)
                        {
                            Session.SetChecked(
                                !entry.IsChecked, entry, null, false);
                        }
                    }
                    break;
            }
        }
        else if (e.ColumnIndex == FileNameColumn.Index)
        {
            FileEntry entry = GetEntryAt(e.RowIndex);
            // Only double clicks right of the first 16 px of the cell open a file, and directories
            // are never opened this way.
            if (entry != null && !entry.IsDirectory &&
                    e.X > 16 &&
                    e.Clicks == 2)
            {
                // CancelEdit followed by EndEdit drops any pending cell edit before the file is
                // opened.
                ResultsGrid.CancelEdit();
                ResultsGrid.EndEdit();
                Session.OpenOnDoubleClick(entry);
            }
        }
        else if (e.ColumnIndex == FolderColumn.Index ||
            e.ColumnIndex == SourceColumn.Index)
        {
            // The folder and source columns react to double clicks only.
            if (e.Clicks != 2)
                return;

            FileEntry entry = GetEntryAt(e.RowIndex);
            if (entry != null)
            {
                // The text passed along is the location shown in the clicked column: the entry's
                // own location or its source location.
                string originalName = e.ColumnIndex == FolderColumn.Index
                ? entry.Location.ToString()
                : entry.SourceLocation.ToString();
                Session.OpenFolderOnDoubleClick(entry, originalName);
            }
        }
    }

    #endregion

    #region dataGridView GetHitMessageAt

    /// <summary>
    /// Returns the tooltip for a cell position, mirroring the areas the click handler reacts to. An
    /// empty string means no tip. Data rows are tested first, then the header row (-1), then the
    /// filter row (0 with AllowSave).
    /// </summary>
    private string GetCellTooltip(DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex >= FirstDataRow)
        {
            if (e.ColumnIndex == TreeColumn.Index)
            {
                switch (HitTestGlyph(e))
                {
                    case HitBlock.GroupExpander: return Resources.Text31;
                    case HitBlock.GroupCheckGlyph: return Resources.Text32;
                    case HitBlock.EntryPinMarker:
                        // The pin tip depends only on AppPaths.FlagEnabled, not on whether this
                        // row is pinned.
                        return 
                        AppPaths.FlagEnabled
                        ? Resources.Text34 : Resources.Text35;
                    case HitBlock.EntryCheckGlyph: return Resources.Text33;

                    default:
                        return string.Empty;
                }
            }

            FileEntry entry = GetEntryAt(e.RowIndex);
            if (entry == null)
                return string.Empty;

            if (e.ColumnIndex == FileNameColumn.Index)
            {
                int x = e.X;

                // Ranges are exclusive. For example, x = 20 gives the protected text when
                // IsProtected is set, x = 24 gives nothing, x = 25 gives Text39, and any x up to
                // 16 gives nothing.
                if (x > 16 && x < 24)
                {
                    if (entry.IsProtected)
                        return StringLookup.Get(752) + Resources.Text41;
                }
                else if (e.X > 24)
                {
                    return Resources.Text39;
                }

                return string.Empty;
            }

            if (e.ColumnIndex == FolderColumn.Index)
                return Resources.Text40;

            if (e.ColumnIndex == SourceColumn.Index)
            {
                // The source column shows a tip only when the location is available to link.
                if (entry.Location.IsAvailableToLink)
                    return Resources.Text40;
                return string.Empty;
            }
        }
        else if (e.RowIndex == -1)
        {
            /***
             * On header row.
             ***/
            DataGridViewColumn column =
                ResultsGrid.Columns[e.ColumnIndex];

            // Near either edge of a resizable column the resize tip wins. For example, with width
            // 100 and e.X = 95, 100 - 95 = 5 is under 6, so Text37 is returned.
            if (column.Resizable == DataGridViewTriState.True &&
                (e.X < 5 || column.Width - e.X < 5 + 1))
            {
                return Resources.Text37;
            }

            // Any other header position shows Text36, except on the size column.
            if (e.ColumnIndex != SizeColumn.Index)
            {
                return Resources.Text36;
            }

            return string.Empty;
        }
        else if (e.RowIndex == 0 && AllowSave)
        {
            // In the filter row, a tip appears only inside the column's CellBounds area.
            Rectangle bounds =
                DictionaryUtil.GetValueOrDefault(CellBounds,
                e.ColumnIndex, default(Rectangle));
            Point point = ResultsGrid.PointToClient(
                Cursor.Position);
            if (bounds.Contains(point))
            {
                return Resources.Text38;
            }
        }
        return string.Empty;
    }

    #endregion

    #region data Grid View SelectionChanged

    /// <summary>
    /// Brings Session.SelectedNodes, the mark and unmark menu items and the toolbar in line with
    /// the grid selection.
    /// </summary>
    private void RefreshSelectionState(bool suppressReselect)
    {
        // Only when row 0 is the first selected row, AllowSave is set and _rowIndex is 1, and only
        // when some frame on the current call stack has a method name containing the looked-up
        // text, is row 1 reselected after 200 ms. Passing suppressReselect as true skips this.
        if (!suppressReselect && FirstSelectedRow != null &&
            FirstSelectedRow.Index == 0 &&
            AllowSave && _rowIndex == 1)
        {
            StackFrame[] callStack = new StackTrace().GetFrames()
                ?? Array.Empty<StackFrame>();
            bool calledFromLookedUpMethod = callStack.Any(frame => frame.GetMethod()?
                .Name.Contains(StringLookup.Get(2230)) ?? false);
            if (calledFromLookedUpMethod)
            {
                // The continuation is not bound to the UI thread, so SelectRowByIndex is run
                // through InvokeOnUi.
                Task.Delay(TimeSpan.FromMilliseconds(200))
                .ContinueWith((task) =>
                {
                    InvokeOnUi(() =>
                    {
                        SelectRowByIndex(1);
                        return;
                    });
                    return;
                });
            }
        }

        // Header rows are deselected only when more than one row is selected, so a lone header
        // selection stays. The rows are first copied to an array because changing Selected alters
        // SelectedRows during the loop.
        if (ResultsGrid.SelectedRows.Count > 1)
        {
            DataGridViewRow[] selectedRows = 
            (from DataGridViewRow row
                in ResultsGrid.SelectedRows
             select row).ToArray();
            foreach (DataGridViewRow row in selectedRows)
            {
                if (IsHeaderRow(row.Index))
                    row.Selected = false;
            }
        }

        // currentEntry is null when the first selected row holds no entry. All entry-based menu
        // items are then hidden.
        FileEntry currentEntry =
            GetEntryOfRow(FirstSelectedRow);
        
        Session.SelectedNodes = GetSelectedItems(false);
        
        bool isAvailable = currentEntry != null;
        MarkFirstMenuItem.Available = isAvailable;
        MarkFirstMainMenuItem.Available = isAvailable;
        MarkInFolderMenuItem.Available = isAvailable;
        MarkFolderMenuItem.Available = isAvailable;
        MarkInFolderTreeMenuItem.Available = isAvailable;
        UnmarkIndexMenuItem.Available = isAvailable;
        UnmarkIndexMainMenuItem.Available = isAvailable;
        UnmarkInFolderMenuItem.Available = isAvailable;
        UnmarkFolderMenuItem.Available = isAvailable;
        UnmarkInFolderTreeMenuItem.Available = isAvailable;
        // The four extra mark and unmark items are always available, whatever the selection.
        MarkExtraMenuItem1.Available = true;
        MarkExtraMenuItem2.Available = true;
        UnmarkExtraMenuItem1.Available = true;
        UnmarkExtraMenuItem2.Available = true;
        if (currentEntry != null)
        {
            // The menu texts embed the current entry's extension. Without an entry they keep their
            // old text but are hidden.
            string text = TextUtil.Format(
                Resources.Text287, currentEntry.Extension);
            MarkFirstMenuItem.Text = text;
            MarkFirstMainMenuItem.Text = text;

            text = TextUtil.Format(
                Resources.Text310, currentEntry.Extension);
            UnmarkIndexMenuItem.Text = text;
            UnmarkIndexMainMenuItem.Text = text;
        }

        RefreshToolbarState();
    }

    #endregion

    #region menu SortMode Click

    /// <summary>
    /// Copies the two option boxes into the session's view settings.
    /// </summary>
    private void SaveViewOptions(object sender, EventArgs e)
    {
        Session.HideSourceColumn =
        SecondaryOptionBox.Checked;
        Session.HideOrdinaryFiles =
            PrimaryOptionBox.Checked;
    }

    #endregion

    #region menu states

    /// <summary>
    /// Recomputes which menu items are enabled, available or visible from the visible entries,
    /// groups, grid rows and selection.
    /// </summary>
    private void UpdateMenuStates()
    {
        bool hasEntries = _visibleEntries.Any();
        // A grid with a single row counts as having no rows, so no groups are read.
        bool hasRows = ResultsGrid.RowCount > 1;
        IList<EntryGroup> groups;
        if (!hasRows)
            groups = Array.Empty<EntryGroup>();
        else
            groups = GetVisibleGroups();

        // anyMarked checks the entries of all visible groups together, flattened into one
        // sequence.
        bool anyMarked = hasEntries &&
            ListUtil.Flatten(groups).Any(entry => entry.IsChecked);

        ProcessMenuItem.Enabled = hasEntries;
        // Delete needs at least one visible entry that is not read-only, and permanent delete
        // follows the same state.
        DeleteMenuItem.Enabled = hasEntries &&
            _visibleEntries.Any(entry => !entry.IsReadOnly);
        DeletePermanentMenuItem.Enabled = DeleteMenuItem.Enabled;
        groupItem.Enabled = hasEntries;
        CopyInfoMenuItem.Enabled = hasEntries || ResultsGrid.SelectedRows.Count > 0;
        // Each apply item is enabled only when something is checked and CurrentChoice matches that
        // item. The alternate item also needs profiles enabled.
        applyItem.Enabled = (anyMarked && CurrentChoice == MenuChoice.Primary) & hasEntries;
        applyAlternateItem.Visible = SessionContext.ProfilesSupported;
        applyAlternateItem.Enabled = (anyMarked && CurrentChoice == MenuChoice.Alternate &&
                                      SessionContext.ProfilesEnabled) & hasEntries;
        // Link items consider only entries with a nonzero FileId. The first needs a link count
        // above 1, the second an entry already linked.
        LinkMenuItem.Enabled = _visibleEntries.Any(entry =>
            entry.FileId > 0u && entry.LinkCount > 1);
        LinkMarkedMenuItem.Available = LinkMarkedMenuItem.Enabled = _visibleEntries.Any(entry =>
            entry.FileId > 0u && entry.IsLinked);
        // Compacting needs an uncompressed entry whose source FileAccessHelper treats as a
        // directory entry and that is larger than the cluster size of its root. For example, with
        // 4096-byte clusters, 4097 bytes qualifies and 4096 does not.
        compactItem.Enabled = _visibleEntries.Any(entry =>
            !entry.IsCompressed &&
            FileAccessHelper.IsDirectoryEntry(entry.SourceLocation) &&
            entry.Size > SessionContext.GetClusterSize(entry.SourceLocation.GetRoot().GetPath()));

        // Details need exactly one node and one row. RenameGroupMenuItem takes its place when one row is
        // selected but not one node.
        OpenMenuItem.Available = OpenLocationMenuItem.Available =
            Session.SelectedNodes.Count == 1 && ResultsGrid.SelectedRows.Count == 1;
        RenameGroupMenuItem.Available = !OpenMenuItem.Available && ResultsGrid.SelectedRows.Count == 1;
        PropertiesMenuItem.Available = OpenMenuItem.Available;
        // The separator and the mark and unmark submenus are always hidden here.
        filterSeparator.Available = MarkSubmenuItem.Available = UnmarkSubmenuItem.Available = false;
        // The images are cleared when the item is disabled, which is a separate state from being
        // unavailable.
        if (!OpenMenuItem.Enabled)
        {
            OpenMenuItem.Image = OpenLocationMenuItem.Image = null;
        }

        // Collapse-all is enabled if any visible group is expanded, and expand-all if any is
        // collapsed.
        collapseAllItem.Enabled = hasRows && groups.Any(group => !group.IsCollapsed);
        expandAllItem.Enabled = hasRows && groups.Any(group => group.IsCollapsed);

        ModeDropDown.Visible = SessionContext.ProfilesSupported;
        profileMenuItem.Visible = ModeDropDown.Visible;
        ModeStopMenuItem.Enabled = SessionContext.ProfilesEnabled;
        themeMenuItem.Enabled = hasRows;
        layoutMenuItem.Enabled = hasRows;
        UpdateStatusText();

        // Theme and layout items are shown only while a scan runs, and enabled only when the grid
        // has rows.
        bool isRunning = ScanSession.IsRunning;
        themeMenuItem.Visible = isRunning;
        layoutMenuItem.Visible = isRunning;
    }

    /// <summary>
    /// Refreshes the language item text unless _statusKey equals the looked-up key. The text
    /// combines the translation for the item's Tag key with its fallback-language entry. When
    /// ModeStopMenuItem is disabled, its text gets a hint added.
    /// </summary>
    private void UpdateStatusText()
    {
        if (_statusKey != StringLookup.Get(517))
        {
            string key = TextUtil.AsText(LanguageMenuItem.Tag);
            TranslationEntry current = Translations.Lookup(key, null, null);
            TranslationEntry fallback = Translations.Find(Translations.Fallback, key, null, null);
            LanguageMenuItem.Text = string.Format(StringLookup.Get(28), current, fallback);
        }

        if (!ModeStopMenuItem.Enabled)
        {
            TranslationEntry caption = Translations.Lookup(
                TextUtil.AsText(ModeStopMenuItem.Tag), null, null);
            string hint = Resources.Text178;
            ModeStopMenuItem.Text = string.Format(StringLookup.Get(753), caption, hint);
        }
    }

    /// <summary>
    /// Rebuilds the folder mark and unmark submenus. Each keeps its first fixed item and gains one
    /// item per target folder.
    /// </summary>
    private void RebuildFilterMenus()
    {
        KeepFirstDropDownItem(MarkFolderMenuItem);
        KeepFirstDropDownItem(UnmarkFolderMenuItem);

        FileEntry current = Session.CurrentEntry;
        if (current != null)
        {
            MarkFolderMenuItem.Text = TextUtil.Format(Resources.Text284, current.Location);
            UnmarkFolderMenuItem.Text = TextUtil.Format(Resources.Text309, current.Location);
            MarkFolderOnlyMenuItem.Text = TextUtil.Format(Resources.Text281, current.Location);
            UnmarkFolderOnlyMenuItem.Text = TextUtil.Format(Resources.Text307, current.Location);

            // Targets start with the ancestors of the current entry's location. Each further
            // selected node adds its own location if it is related to the current one and not yet
            // listed, then its ancestors not already present. Except also drops repeats, so the
            // list stays free of duplicates.
            List<ItemFlags> targets = KeyCollector.GetAncestors(current.Location).ToList();
            if (Session.SelectedNodes.Count > 1)
            {
                foreach (FileEntry entry in Session.SelectedNodes.Skip(1))
                {
                    if (ItemFlags.AreRelated(current.Location, entry.Location) &&
                        !targets.Contains(entry.Location))
                    {
                        targets.Add(entry.Location);
                    }

                    List<ItemFlags> extra = KeyCollector.GetAncestors(entry.Location)
                        .Except(targets).ToList();
                    targets.AddRange(extra);
                }
            }

            foreach (ItemFlags target in targets)
            {
                try
                {
                    // Items are added only to submenus that are enabled. An exception for one
                    // target is ignored and the loop goes on with the next.
                    if (MarkFolderMenuItem.Enabled)
                    {
                        ToolStripItem item = MarkFolderMenuItem.DropDownItems.Add(
                            TextUtil.Format(Resources.Text284, target));
                        item.Click += OnMarkInTreeClick;
                        // A null target yields a bare "+" or "-" tag. OnMarkInTreeClick then falls
                        // back to the parent folder of the current entry when the rest normalizes
                        // to empty.
                        item.Tag = "+" + target?.ToString();
                    }

                    if (UnmarkFolderMenuItem.Enabled)
                    {
                        ToolStripItem item = UnmarkFolderMenuItem.DropDownItems.Add(
                            TextUtil.Format(Resources.Text309, target));
                        item.Click += OnMarkInTreeClick;
                        item.Tag = "-" + target?.ToString();
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Removes every dropdown item but the first. With zero or one item nothing changes. The same
    /// first item object is added back, so its handlers and Tag stay.
    /// </summary>
    private static void KeepFirstDropDownItem(ToolStripMenuItem menu)
    {
        if (menu.DropDownItems.Count > 1)
        {
            ToolStripItem first = menu.DropDownItems[0];

            menu.DropDownItems.Clear();
            menu.DropDownItems.Add(first);
        }
    }

    #endregion

    #region menu PathFiltering Opening Items Clicked

    /// <summary>
    /// Shared by the collapse-all and expand-all items. Any sender whose Tag is not
    /// collapseAllItem's expands every visible group. ReloadRows then redraws the grid.
    /// </summary>
    private void OnCollapseAllClick(object sender,
                                   EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        // object == compares references, so an item counts as "collapse all" only when it shares the
        // very Tag instance of collapseAllItem. The same rule holds for every Tag comparison in this
        // file.
        bool collapse = collapseAllItem.Tag == tsm.Tag;
        foreach (EntryGroup group in GetVisibleGroups())
            group.IsCollapsed = collapse;
        ReloadRows(false);
    }

    /// <summary>
    /// Places ClearLogButton 34 px left of LogBox's right edge and 2 px from the top, so it follows
    /// the log box's width.
    /// </summary>
    private void PositionClearLogButton(object sender,
                                      EventArgs e)
    {
        ClearLogButton.Location =
            new Point(LogBox.Right - 34, 2);
    }

    private void ApplyFilterChoice(object sender,
                                   EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        // Only filterOnItem's Tag turns on filtered-only display. Any other item turns it off.
        Session.SetShowFilteredOnly(tsm.Tag == filterOnItem.Tag);
    }

    private void ClearFilters(object sender,
        EventArgs e)
    {
        Session.ClearFilters();
    }

    private void OnMarkInSourceClick(object sender,
                              EventArgs e)
    {
        // The grid menu is closed first, even when the sender turns out not to be a ToolStripItem.
        GridMenu.Hide();
        
        if (!(sender is ToolStripItem tsm))
            return;

        string value = TextUtil.AsText(tsm.Tag);
        // A Tag of "1" or the looked-up text marks, and any other Tag unmarks, items in the
        // current entry's source location.
        bool mark = value == "1" ||
                     value == StringLookup.Get(755);

        FileEntry entry =
            Session.CurrentEntry;

        if (entry != null)
        {
            ItemFlags source = entry.SourceLocation;
            Session.MarkInSource(mark, source);
        }
    }

    private void OnMarkInTreeClick(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        string value = TextUtil.AsText(tsm.Tag);
        // "+" prefixed tags, "1" or the looked-up text include, while "-" prefixed or other tags
        // exclude.
        bool include = value == StringLookup.Get(756) ||
                       value == "1" ||
                       value.StartsWith("+");

        FileEntry entry = Session.CurrentEntry;
        string pattern = string.Empty;
        // Prefixed tags carry their own path after the sign. Other tags use the current entry's
        // source path. An empty pattern leaves the marks untouched.
        if (value.StartsWith("+") || value.StartsWith("-"))
        {
            pattern = PathHelper.Normalize(value.Substring(1));
            if (TextUtil.IsEmpty(pattern) && entry != null)
                pattern = PathHelper.ToText(entry.Location.GetParent().GetPath());
        }
        else if (entry != null)
        {
            pattern = entry.SourceLocation.GetPath();
        }

        if (!TextUtil.IsEmpty(pattern))
            Session.MarkInTree(include, pattern);
    }

    private void OnMarkOfTypeClick(
        object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        // Marks or unmarks by the current entry's extension. Only a Tag of "1" marks.
        bool mark = TextUtil.AsText(tsm.Tag) == "1";

        FileEntry entry = 
            Session.CurrentEntry;

        if (entry != null)
        {
            Session.MarkOfType(
            mark, entry.Extension);
        }
    }

    private void OnMarkFoldersOrFilesClick(
        object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        // Example: UnmarkGroup2MenuItem gives mark false, folders false and files true, so
        // MarkFiles(false) runs. MarkGroup1MenuItem gives mark and folders true, so
        // MarkFolders(true) runs.
        bool mark = tsm.Tag == MarkGroup1MenuItem.Tag ||
            tsm.Tag == MarkGroup2MenuItem.Tag;
        bool folders = tsm.Tag == MarkGroup1MenuItem.Tag ||
            tsm.Tag == UnmarkGroup1MenuItem.Tag;
        // && binds tighter than ||: files are affected by MarkGroup2MenuItem (when not a folder item)
        // or by UnmarkGroup2MenuItem. Folder items take priority and return early.
        bool files = !folders && tsm.Tag == MarkGroup2MenuItem.Tag ||
                        tsm.Tag == UnmarkGroup2MenuItem.Tag;

        if (folders)
        {
            Session.MarkFolders(mark);
            return;
        }

        if (files)
        {
            Session.MarkFiles(mark);
        }
    }

    private void ClearMarks(object sender, EventArgs e)
    {
        Session.ClearMarks();
    }

    private void OnMarkSimilarClick(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        // Each of these handlers passes true for its named item's Tag and false for any other item
        // sharing the handler.
        Session.MarkSimilar(tsm.Tag == MarkSimilarMainMenuItem.Tag);
    }

    private void OnMarkNewerClick(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        Session.MarkNewer(tsm.Tag == MarkNewerMenuItem.Tag);
    }

    private void OnMarkOlderClick(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        Session.MarkOlder(MarkOlderMenuItem.Tag == tsm.Tag);
    }

    private void OnMarkByRuleClick(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        MarkByRule(tsm.Tag == MarkRuleMenuItem.Tag);
    }

    /// <summary>
    /// Deletes or moves the checked entries of the visible groups after confirmation. Fully checked
    /// groups are confirmed group by group, then the whole set is confirmed once more.
    /// </summary>
    private void ConfirmAndDelete(
        object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        FinishEditing();
        bool applyToRest = false;
        List<FileEntry> deleteCandidates = new List<FileEntry>();
        // moveMode is true only for the item sharing DeleteMenuItem's Tag.
        bool moveMode = tsm.Tag == DeleteMenuItem.Tag;

        try
        {
            DialogResult response =
                DialogResult.None;

            // A group whose entries are all checked is confirmed separately. Once the dialog's
            // "rest too" box (applyToRest) is set, later fully checked groups reuse the last answer
            // without asking: No skips them, Yes includes them. Cancel ends the whole operation
            // with nothing removed.
            foreach (EntryGroup group in GetVisibleGroups())
            {
                bool skip = false;
                // Empty groups need no confirmation and contribute nothing.
                if (group.Count > 0)
                {
                    if (group.Count(entry => entry.IsChecked) == group.Count)
                    {
                        if (applyToRest)
                            skip = response == DialogResult.No;

                        FileEntry first = group[0];
                        StringBuilder sb = new StringBuilder(256);
                        sb.AppendLine(Resources.Text103);
                        // The message lists at most 5 paths, each shortened to 65 characters. For
                        // example, a group of 7 shows 5 paths plus one extra line.
                        for (int i = 0; i < Math.Min(5, group.Count); i++)
                        {
                            sb.AppendLine(SessionContext.ShortenPath(PathHelper.ToText(group[i].FullPath), 65));
                        }
                        if (group.Count > 5)
                            sb.AppendLine(StringLookup.Get(757));
                        sb.AppendLine();
                        sb.AppendLine(Resources.Text105);
                        if (!applyToRest)
                        {
                            // Before asking, the grid selects the row of the group's first entry
                            // so the user sees which group is meant, and _rowIndex is set to one
                            // less than that row.
                            for (int i = 0; i < Entries.Count; i++)
                            {
                                if (VersionInfoHelper.AreSame(GetEntryAt(i), first))
                                {
                                    ResultsGrid.ClearSelection();
                                    ResultsGrid.Rows[i].Selected = true;
                                    _rowIndex = i - 1;
                                    break;
                                }
                            }

                            response = LegacyMessageDialogs.Show(
                                sb.ToString(),
                                AppInfo.Title,
                                Resources.Text106,
                                ref applyToRest,
                                null,
                                MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Exclamation);
                            if (response == DialogResult.Cancel)
                                return;

                            if (response == DialogResult.No)
                                skip = true;
                        }
                    }
                }

                // Groups that are not fully checked add their checked entries without a question.
                // For each container only one entry is kept. OrderBy on the bool puts false first,
                // so an entry whose location is not available to link is preferred over a linkable
                // one.
                var filtered =
                    group.Where(entry => entry.IsChecked)
                    .ToLookup(entry => entry.Container)
                    .Select(container => container.OrderBy(entry => entry.Location.IsAvailableToLink).First())
                    .ToList();
                if (!skip && filtered.Count > 0)
                    deleteCandidates.AddRange(filtered);
            }

            // With nothing checked, the method returns without any dialog.
            if (deleteCandidates.Count == 0)
                return;

            // Move mode always uses the recycle bin and shows no check box text. The user's choice
            // is written back only after Yes and outside move mode, so No, or move mode, leaves the
            // stored setting as it was.
            bool isRecycle = Paths.UseRecycleBin | moveMode;
            string checkText = !moveMode ? Resources.Text107 : string.Empty;
            DialogResult confirm =
                LegacyMessageDialogs.Show(string.Format(CultureInfo.CurrentCulture, Resources.Text28,
                     deleteCandidates.Count),
                     AppInfo.Title,
                     checkText,
                     ref isRecycle,
                     Resources.Text108,
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question);
            if (DialogResult.Yes != confirm)
                return;

            if (!moveMode)
                Paths.UseRecycleBin = isRecycle;
            // Session receives the final candidates together with the move flag and the recycle
            // choice from the dialog.
            Session.RemoveListedRows(
                deleteCandidates, moveMode, isRecycle);
        }
        catch (Exception ex)
        {
            // Any failure is logged and its message shown. Nothing is retried here.
            ErrorLog.Log(ex, StringLookup.Get(758));
            ShowError(ex.Message);
        }
    }

    #endregion

    #region copy paths

    /// <summary>
    /// Picks the copy format from the sender's Tag. An unknown item sets all three flags false, so
    /// paths are gathered but nothing reaches the clipboard. Errors are only logged.
    /// </summary>
    private void HandleCopyCommand(object sender, EventArgs e)
    {
        if (!(sender is ToolStripItem tsm))
            return;

        bool asFileList = tsm.Tag == CopyNameMenuItem.Tag;
        bool asText = tsm.Tag == CopyFullPathMenuItem.Tag;
        bool asFolders = tsm.Tag == CopyPathMenuItem.Tag;

        try
        {
            CopyRowsToClipboard(asFileList, asText,
                asFolders);
        }
        catch (Exception ex)
        {
            ErrorLog.Log(ex, StringLookup.Get(759));
        }
    }

    /// <summary>
    /// Copies checked entries from every grid row. If none are checked, it copies the selected
    /// nodes instead.
    /// </summary>
    private void CopyRowsToClipboard(bool asFileList, bool asText,
                                     bool asFolders)
    {
        StringCollection paths = new StringCollection();
        try
        {
            for (int i = 0; i < ResultsGrid.RowCount; i++)
            {
                FileEntry entry = GetEntryAt(i);
                if (entry != null && entry.IsChecked)
                {
                    paths.Add(PathHelper.ToText(entry.FullPath));
                }
            }
        }
        catch (NullReferenceException exc)
        {
            // A null reference while reading rows is rethrown with the row count in the message,
            // for the log in HandleCopyCommand.
            throw new Exception(
                string.Format(StringLookup.Get(760), ResultsGrid?.RowCount), exc);
        }

        try
        {
            if (paths.Count == 0)
            {
                foreach (FileEntry entry in Session.SelectedNodes)
                {
                    paths.Add(PathHelper.ToText(entry.FullPath));
                }
            }
        }
        catch (NullReferenceException exc)
        {
            throw new Exception(string.Format(
                        StringLookup.Get(761),
                            Session.SelectedNodes.Count),
                            exc);
        }

        if (paths.Count <= 0)
            return;

        try
        {
            if (asFileList)
            {
                // Walks backwards so RemoveAt does not shift items not yet visited. Empty paths
                // and paths of 260 or more characters are left out of the file list.
                for (int i = paths.Count - 1; i >= 0; i--)
                {
                    if (TextUtil.IsEmpty(paths[i]) ||
                        paths[i].Length >= 260)
                    {
                        paths.RemoveAt(i);
                    }
                }

                // If every path was removed, the clipboard is left as it was.
                if (paths.Count > 0)
                    Clipboard.SetFileDropList(paths);
                return;
            }

            if (asText)
            {
                Clipboard.SetText(
                    TextUtil.Join(paths.OfType<string>(), EndOfLine),
                    TextDataFormat.UnicodeText);
                return;
            }

            if (asFolders)
            {
                // Writes each distinct directory once, sorted, one per line.
                Clipboard.SetText(TextUtil.Join(ListUtil.Sorted(paths.OfType<string>()
                    .Select(path => PathHelper.GetDirectory(path, true)).Distinct())
                    .ToList(), EndOfLine),
                    TextDataFormat.UnicodeText);
            }
        }
        catch (Exception ex)
        {
            // Clipboard failures are logged and shown to the user instead of being thrown to the
            // caller.
            ErrorLog.Log(ex, StringLookup.Get(762));
            MessageBox.Show(ex.Message);
        }
    }

    #endregion

    #region removal and resolutions

    /// <summary>
    /// Asks whether to remove. The question text depends on AppPaths.FlagEnabled and embeds the
    /// mode drop-down text.
    /// </summary>
    private void ConfirmAndRemove(object sender,
                                  EventArgs e)
    {
        FinishEditing();
        string question = TextUtil.Format(
            AppPaths.FlagEnabled ? Resources.Text29 : Resources.Text30,
            ModeDropDown.Text);
        DialogResult answer;
        bool remember = Paths.RemoveOption;
        // Without a shared profile a plain box is shown, and remember keeps the stored
        // RemoveOption. With one, the dialog's check box can change it.
        if (!SharedProfile.IsShared(Registration))
        {
            answer = MessageBox.Show(question, AppInfo.Title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        else
        {
            answer = LegacyMessageDialogs.Show(question,
                AppInfo.Title,
                Resources.Text71,
                ref remember,
                Resources.Text72,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        if (DialogResult.No == answer)
            return;

        // The possibly changed option is stored before it is read back in ApplyResolutions.
        Paths.RemoveOption = remember;
        ApplyResolutions(null);
    }

    /// <summary>
    /// Passes the map along with the stored remove option. ConfirmAndRemove passes null, and
    /// ShowResolutionDialog passes a map keyed by full path.
    /// </summary>
    private void ApplyResolutions(
        Dictionary<string, Resolution> resolutions)
    {
        Session.ApplyResolutions(resolutions, Paths.RemoveOption);
    }

    /// <summary>
    /// Clears cached tooltips, reloads entries and rows from the result, then offers conflict
    /// resolution. Any exception is shown in a message box.
    /// </summary>
    private void ShowOperationResult(ProgressSession.OperationResult result)
    {
        ToolTipCache.Clear();
        try
        {
            LoadEntries(result.Entries);
            ReloadRows(false);
            ShowResolutionDialog(result);
        }
        catch (Exception exc)
        {
            MessageBox.Show(exc.Message);
        }
    }

    private void ShowResolutionDialog(ProgressSession.OperationResult result)
    {
        if (result.Conflicts.Count <= 0)
            return;

        // Conflicts with a null key or value are dropped before the dialog sees them.
        List<ConflictItem> conflicts = result.Conflicts
            .Where(conflict => conflict.Key != null && conflict.Value != null)
            .Select(conflict => new ConflictItem(conflict.Key, conflict.Value))
            .ToList();
        using ResolutionDialog dialog = new ResolutionDialog(conflicts);
        if (dialog.ShowDialog() != DialogResult.OK)
            return;

        // Every conflict goes into the map, including those left at None, and a repeated path
        // keeps its last choice. The map is applied only if at least one choice is not None.
        bool nothingChosen = true;
        Dictionary<string, Resolution> resolutions =
            new Dictionary<string, Resolution>(conflicts.Count);
        foreach (ConflictItem conflict in conflicts)
        {
            if (conflict.Choice != Resolution.None)
                nothingChosen = false;
            resolutions[PathHelper.ToText(conflict.Entry.FullPath)] = conflict.Choice;
        }

        if (!nothingChosen)
            ApplyResolutions(resolutions);
    }

    /// <summary>
    /// The filter dialog is created once and reused, so it keeps its state between calls. Its mode
    /// is reset each time, and cancelling leaves the current filter as it was.
    /// </summary>
    private void ShowFilterDialog(object sender, EventArgs e)
    {
        if (Filter == null)
            Filter = new FilterDialog();

        Filter.SetMode(FilterMode.Default);
        if (Filter.ShowFor(GetVisibleGroups(), SourceColumn.Visible) != DialogResult.OK)
            return;

        Session.ApplyFilter(new Func<FileEntry, bool>(Filter.Matches),
            Filter.Description);
    }

    #endregion

    #endregion

    #region Context Menu and Menu Strip of results view.

    /// <summary>
    /// Insert menu strip content of
    /// the view appearance.
    /// </summary>
    private void RebuildContextMenu()
    {
        // The side toolbar gets the pin button, then one button for each top-level menu item of
        // GridMenu except these six. OfType skips separators and other non-menu items.
        ToolStripMenuItem[] excluded = new[]
        {
            OpenMenuItem, OpenLocationMenuItem, MoreMenuItem,
            PropertiesMenuItem, RenameGroupMenuItem, ProtectMenuItem
        };

        SideToolStrip.Items.Clear();
        SideToolStrip.Items.Add(PinButton);
        foreach (ToolStripMenuItem item in
                 from ToolStripMenuItem item in
                     GridMenu.Items.OfType<ToolStripMenuItem>()
                 .Except(excluded)
                 select item)
        {
            SideToolStrip.Items.Add(BuildToolbarButton(item));
        }
    }

    #endregion
}
#endregion
