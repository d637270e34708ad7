/*
 * Builds and maintains the row model behind the virtual results grid, and gathers the form's
 * translation texts and keyboard shortcuts. Entries mirrors the grid row by row: an optional
 * GridRow at row 0 when AllowSave is set, then a GroupRow header per visible group, each followed
 * by one ItemRow per file entry unless the group is collapsed. LoadRows fills Entries through
 * AddGroupRows and measures column widths along the way. SyncRows and ClearRows keep
 * ResultsGrid.RowCount in step with Entries, and ReloadRows rebuilds everything while keeping
 * selection and scroll position. Search, checking, pinning, status and progress helpers read rows
 * through GetEntryAt and GetGroupAt.
 */
using System;

internal sealed partial class MainForm : System.Windows.Forms.Form, IPathPickerHost, IFilterable, ISessionAware {

    /// <summary>
    /// Sends key/text pairs to the sink from the drop-down menus, the standalone menu items, the
    /// toolbar, the grid and search context menus, the status bar, the grid columns and the
    /// translated controls. A column counts only when its Tag holds a key. Its header text goes
    /// under that key, and any tooltip goes under the key plus the looked-up suffix.
    /// </summary>
    public void CollectTranslations(IStringSink sink) {
        // The top-level drop-downs go first. The standalone menu items that follow are collected
        // the same way, since each item's own sub-items are walked by CollectTranslationKeys.
        foreach (System.Windows.Forms.ToolStripDropDownItem menu in new System.Windows.Forms.ToolStripDropDownItem[] {
        FileMenu, OptionsMenu, HelpMenu }) {
            CollectTranslationKeys(menu, sink);
        }
        foreach (System.Windows.Forms.ToolStripItem item in new System.Windows.Forms.ToolStripItem[] {
        ToolsMenu, FileActionsDropDown, UnmarkMenu, MarkMenu }) {
            CollectTranslationKeys(item, sink);
        }
        for (int i = 0; i < MainToolStrip.Items.Count; i++) {
            CollectTranslationKeys(MainToolStrip.Items[i], sink);
        }
        for (int i = 0; i < GridMenu.Items.Count; i++) {
            CollectTranslationKeys(GridMenu.Items[i], sink);
        }
        CollectTranslationKeys(ExtraMenuItem, sink);
        for (int i = 0; i < StatusBar.Items.Count; i++) {
            // Status bar items are added by Tag and Text directly rather than through
            // CollectTranslationKeys.
            sink.Add(StatusBar.Items[i].Tag as string, StatusBar.Items[i].Text);
        }
        for (int i = 0; i < ResultsGrid.ColumnCount; i++) {
            string key = ResultsGrid.Columns[i].Tag as string;
            if (!TextUtil.IsEmpty(key)) {
                sink.Add(key, ResultsGrid.Columns[i].HeaderText);
                if (TextUtil.HasText(ResultsGrid.Columns[i].ToolTipText)) {
                    sink.Add(key + StringLookup.Get(513), ResultsGrid.Columns[i].ToolTipText);
                }
            }
        }
        for (int i = 0; i < SearchMenu.Items.Count; i++) {
            CollectTranslationKeys(SearchMenu.Items[i], sink);
        }
        // Controls whose Tag ends with the same suffix used for column tooltip keys are left out
        // of this pass.
        foreach (System.Windows.Forms.Control control in GetTranslatedControls()) {
            if (!TextUtil.OrEmpty(control.Tag as string).EndsWith(StringLookup.Get(513), System.StringComparison.OrdinalIgnoreCase)) {
                sink.Add(control.Tag as string, control.Text);
            }
        }
        sink.Add(SecondaryOptionBox.Tag as string, SecondaryOptionBox.Text);
        sink.Add(PrimaryOptionBox.Tag as string, PrimaryOptionBox.Text);
    }

    /// <summary>
    /// Builds the list shown for shortcut editing. It collects entries from the top menu, the
    /// standalone menus and the grid menu, then filters and de-duplicates them. Next it inserts the
    /// stored partner entry for each base key, and finally fills in each description from the
    /// current translations.
    /// </summary>
    public System.Collections.Generic.List<ShortcutEntry> GetShortcuts() {
        System.Collections.Generic.List<ShortcutEntry> entries = new System.Collections.Generic.List<ShortcutEntry>();
        foreach (System.Windows.Forms.ToolStripItem item in System.Linq.Enumerable.OfType<System.Windows.Forms.ToolStripItem>(TopMenu.Items)) {
            CollectShortcuts(item, entries);
        }
        foreach (System.Windows.Forms.ToolStripItem item in new System.Windows.Forms.ToolStripItem[] {
        ToolsMenu, FileActionsDropDown, UnmarkMenu, MarkMenu }) {
            CollectShortcuts(item, entries);
        }
        for (int i = 0; i < GridMenu.Items.Count; i++) {
            CollectShortcuts(GridMenu.Items[i], entries);
        }
        string[] excluded = new string[] {
            StringLookup.Get(729)};
        // The first filter keeps entries that ShortcutPredicate accepts against every excluded
        // string. The second drops keys beginning with "-" or "+". Distinct then relies on
        // ShortcutEntry's own equality.
        entries = System.Linq.Enumerable.ToList<ShortcutEntry>(System.Linq.Enumerable.Distinct<ShortcutEntry>(System.Linq.Enumerable.Where<ShortcutEntry>(System.Linq.Enumerable.Where<ShortcutEntry>(entries, (ShortcutEntry entry) => {
            MainForm.ShortcutPredicate predicate = new MainForm.ShortcutPredicate();
            predicate.Entry = entry;
            return System.Linq.Enumerable.All<string>(excluded, new System.Func<string, bool>(predicate.Accepts));
        }), (ShortcutEntry entry) => {
            return !entry.Key.StartsWith("-") && !entry.Key.StartsWith("+");
        })));
        // The partner is looked up in the stored Shortcuts list, not in the collected entries, and
        // is inserted right after its base entry. Example: with [A, B] and a stored A-plus-suffix
        // entry, the list becomes [A, A+suffix, B]. At i = 1 the key ends with the suffix, so
        // nothing more is inserted for it.
        for (int i = 0; i < entries.Count; i++) {
            ShortcutEntry current = entries[i];
            if (!current.Key.EndsWith(StringLookup.Get(730))) {
                string pairedKey = current.Key + StringLookup.Get(730);
                ShortcutEntry paired = System.Linq.Enumerable.FirstOrDefault<ShortcutEntry>(Shortcuts, (ShortcutEntry other) => {
                    return other.Key == pairedKey;
                });
                if (paired != null) {
                    entries.Insert(i + 1, paired);
                }
            }
        }
        // Falls back to the default table when no current translation is loaded.
        System.Collections.Generic.Dictionary<string, string> translations = Translations.Current ?? Translations.Fallback;
        foreach (ShortcutEntry shortcut in entries) {
            if (!shortcut.Key.EndsWith(StringLookup.Get(730))) {
                // Base keys that start with the looked-up prefix keep whatever description they
                // already carry.
                if (!shortcut.Key.StartsWith(StringLookup.Get(727))) {
                    shortcut.Description = TextUtil.AsText(Translations.Find(translations, shortcut.Key, null, null));
                }
            } else {
                // A partner key takes its description from the base key, found by dropping the
                // last two characters. The looked-up suffix is added only when a text was found.
                shortcut.Description = TextUtil.AsText(Translations.Find(translations, shortcut.Key.Substring(0, shortcut.Key.Length - 2), null, null));
                if (TextUtil.HasText(shortcut.Description)) {
                    shortcut.Description += StringLookup.Get(731);
                }
            }
        }
        return entries;
    }

    /// <summary>
    /// Stores a copy of the list as Shortcuts, which GetShortcuts and the tooltips read later. It
    /// then assigns each item's keys from a name-to-keys dictionary. ToDictionary throws on a
    /// duplicate key, so every Key in the list must be unique. The same three item sets as in
    /// GetShortcuts are walked.
    /// </summary>
    public void SetShortcuts(System.Collections.Generic.IList<ShortcutEntry> shortcuts) {
        Shortcuts = System.Linq.Enumerable.ToList<ShortcutEntry>(shortcuts);
        System.Collections.Generic.Dictionary<string, System.Windows.Forms.Keys> keysByName = System.Linq.Enumerable.ToDictionary<ShortcutEntry, string, System.Windows.Forms.Keys>(shortcuts, 
        (ShortcutEntry entry) => {
            return entry.Key;
        }, (ShortcutEntry entry) => {
            return entry.Shortcut;
        });
        foreach (System.Windows.Forms.ToolStripItem item in System.Linq.Enumerable.OfType<System.Windows.Forms.ToolStripItem>(TopMenu.Items)) {
            ApplyShortcuts(item, keysByName);
        }
        foreach (System.Windows.Forms.ToolStripItem item in new System.Windows.Forms.ToolStripItem[] {
        ToolsMenu, FileActionsDropDown, UnmarkMenu, MarkMenu }) {
            ApplyShortcuts(item, keysByName);
        }
        for (int i = 0; i < GridMenu.Items.Count; i++) {
            ApplyShortcuts(GridMenu.Items[i], keysByName);
        }
        // Runs after Shortcuts is replaced, so the tooltips show the new keys.
        RefreshShortcutToolTips();
    }

    private void RefreshShortcutToolTips() {
        UpdateToolTips(Shortcuts);
    }

    /// <summary>
    /// For each toolbar button, ApplyTranslation runs first. When the button then has tooltip text,
    /// the text of its own shortcut is appended, followed by that of its partner key. Each is
    /// appended only if it exists and is not Keys.None. Example: a button keyed "X" with tooltip
    /// "Open" and an entry whose ShortcutText is "Ctrl+O" ends as "Open", the looked-up separator,
    /// "Ctrl+O" and ")".
    /// </summary>
    private void UpdateToolTips(System.Collections.Generic.List<ShortcutEntry> shortcuts) {
        System.Collections.Generic.Dictionary<string, string> translations = Translations.Current ?? Translations.Fallback;
        foreach (System.Windows.Forms.ToolStripButton button in System.Linq.Enumerable.OfType<System.Windows.Forms.ToolStripButton>(MainToolStrip.Items)) {
            ApplyTranslation(translations, button);
            string key = TextUtil.AsText(button.Tag);
            if (TextUtil.HasText(button.ToolTipText)) {
                ShortcutEntry shortcut = System.Linq.Enumerable.FirstOrDefault<ShortcutEntry>(shortcuts, (ShortcutEntry entry) => {
                    return entry.Key == key;
                });
                if (shortcut != null && shortcut.Shortcut != System.Windows.Forms.Keys.None) {
                    button.ToolTipText = button.ToolTipText + StringLookup.Get(732) + shortcut.ShortcutText + ")";
                }
                string pairedKey = key + StringLookup.Get(730);
                shortcut = System.Linq.Enumerable.FirstOrDefault<ShortcutEntry>(shortcuts, (ShortcutEntry entry) => {
                    return entry.Key == pairedKey;
                });
                if (shortcut != null && shortcut.Shortcut != System.Windows.Forms.Keys.None) {
                    button.ToolTipText = button.ToolTipText + StringLookup.Get(732) + shortcut.ShortcutText + ")";
                }
            }
        }
    }

    /// <summary>
    /// Empties the rows and resets loading counters. Before clearing, it remembers the group shown
    /// at the top of the grid so LoadRows can scroll back to it. FindGroupRowIndex walks up from
    /// the first displayed row to that group's header, and the id stored is the GroupId of the
    /// group's first entry. Pass refresh = false when LoadRows follows, because LoadRows calls
    /// SyncRows itself.
    /// </summary>
    private void ClearRows(bool refresh = true) {
        TopGroupIdToRestore = 0;
        if (FirstDisplayedRow > 0) {
            int groupRow = FindGroupRowIndex(FirstDisplayedRow);
            EntryGroup group = GetGroupAt(groupRow);
            if (group != null && group.Count > 0) {
                TopGroupIdToRestore = group[0].GroupId;
            }
        }
        Entries.Clear();
        ResultsGrid.RowCount = 0;
        ToolTipCache.Clear();
        Preview?.Hide();
        ThumbnailLoader.Instance().CancelPending();
        // LoadRows starts its group loop at ProcessedGroups, so it must be zero before a fresh
        // load.
        ProcessedGroups = 0;
        LoadedCount = 0;
        IsLoaded = false;
        if (refresh) {
            SyncRows();
        }
    }

    /// <summary>
    /// Goes beyond ClearRows by also dropping the aggregate statistics, cached number texts, totals
    /// and the thumbnail cache. It is used when a new scan begins.
    /// </summary>
    private void ResetResults() {
        ClearRows(true);
        AggregateStats = default;
        NumberTexts.Clear();
        ResetTotals();
        ThumbnailLoader.Instance().Clear();
    }

    private System.Collections.Generic.IList<EntryGroup> GetAllGroups() {
        return Session.GetAllGroups();
    }

    /// <summary>
    /// Rebuilds Entries and the grid rows from the session's visible groups. The optional box stays
    /// disabled while this runs. Failures are logged and swallowed. In every case, including the
    /// early return for zero rows, the finally block turns measuring off, syncs rows, updates
    /// commands, marks the form loaded and refreshes the status.
    /// </summary>
    private void LoadRows(bool measureColumns = true) {
        SecondaryOptionBox.Enabled = false;
        try {
            DetailsColumn.Visible = false;
            ExtraColumn.Visible = false;
            // The pooled group list is read only to decide column visibility, and the flattened
            // entry list is handed back to its pool straight away.
            using (PooledList<EntryGroup> pooled = Results.RentGroups()) {
                System.Collections.Generic.List<EntryGroup> groups = pooled.List;
                System.Collections.Generic.List<FileEntry> entries = ListPool<FileEntry>.Shared.RentAndAddRange(ListUtil.Flatten<FileEntry>(groups));
                bool hasSource = System.Linq.Enumerable.Any<ItemFlags>(System.Linq.Enumerable.Select<FileEntry, ItemFlags>(entries, (FileEntry entry) => {
                    return entry.Location;
                }), (ItemFlags location) => {
                    return location.HasSource;
                });
                bool needsSeparator = System.Linq.Enumerable.Any<FileEntry>(entries, (FileEntry entry) => {
                    return entry.NeedsSeparator;
                });
                ListPool<FileEntry>.Shared.Return(ref entries);
                SecondaryOptionBox.Enabled = hasSource;
                // The source column shows only when some entry has a source and the box is
                // unchecked.
                SourceColumn.Visible = !SecondaryOptionBox.Checked & hasSource;
                if (needsSeparator) {
                    DetailsColumn.Visible = true;
                }
                LastColumn.DisplayIndex = ResultsGrid.Columns.Count - 1;
                groups = Session.GetVisibleGroups();
                // One row per visible group header plus every entry of each expanded group, after
                // the rows before FirstDataRow. Example: FirstDataRow 1, one expanded group of 3
                // and one collapsed group of 2 give 1 + 2 + 3 = 6. Empty groups are counted here
                // but get no rows, and the grid is trimmed after the loop.
                int rowCount = FirstDataRow + groups.Count + System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select<EntryGroup, int>(System.Linq.Enumerable.Where<EntryGroup>(groups, (EntryGroup group) => {
                    return !group.IsCollapsed;
                }), (EntryGroup group) => {
                    return group.Count;
                }));
                // The old top row is kept and the grid is scrolled back to FirstDataRow before the
                // row count changes. The old position is restored, clamped, once the rows are
                // added.
                int firstRow = FirstDisplayedRow;
                if (ResultsGrid.RowCount > FirstDataRow) {
                    FirstDisplayedRow = FirstDataRow;
                }
                // Shrinking goes through zero so the grid drops all old rows before taking the new
                // count.
                if (ResultsGrid.RowCount > rowCount) {
                    ResultsGrid.RowCount = 0;
                }
                ResultsGrid.RowCount = rowCount;
                if (rowCount > Entries.Capacity) {
                    Entries.Capacity = rowCount;
                }
                // With AllowSave, row 0 is a frozen settings row at the default height, and its
                // GridRow takes the first slot in Entries. Otherwise row 0 is unfrozen and given
                // the template height.
                if (AllowSave) {
                    ResultsGrid.Rows[0].Frozen = true;
                    ResultsGrid.Rows[0].Height = DefaultRowHeight;
                    Entries.Add(new GridRow(Preferences));
                }
                else if (ResultsGrid.RowCount > 0) {
                    ResultsGrid.Rows[0].Frozen = false;
                    ResultsGrid.Rows[0].Height = ResultsGrid.RowTemplate.Height;
                }
                if (rowCount == 0) {
                    return;
                }
                if (measureColumns) {
                    // Two slots more than the column count so indexes up to ColumnCount + 1 stay
                    // in range. MeasuredWidths holds the widest measured pixel width per column,
                    // MeasuredLengths the text length last measured, so shorter texts skip the
                    // costly MeasureText call.
                    MeasuredWidths = new int[ResultsGrid.ColumnCount + 2];
                    MeasuredLengths = new int[ResultsGrid.ColumnCount + 2];
                    // Widths are seeded from the preferred cell sizes of the last grid row.
                    // AddGroupRows then raises them while it measures texts.
                    System.Windows.Forms.DataGridViewRow lastRow = ResultsGrid.Rows[ResultsGrid.RowCount - 1];
                    MeasuredWidths[FileNameColumn.Index] = lastRow.Cells[FileNameColumn.Index].PreferredSize.Width;
                    MeasuredWidths[GroupCountColumn.Index] = lastRow.Cells[GroupCountColumn.Index].PreferredSize.Width;
                    MeasuredWidths[FolderColumn.Index] = lastRow.Cells[FolderColumn.Index].PreferredSize.Width;
                    MeasuredWidths[SourceColumn.Index] = lastRow.Cells[SourceColumn.Index].PreferredSize.Width;
                    MeasuredWidths[LinkCountColumn.Index] = lastRow.Cells[LinkCountColumn.Index].PreferredSize.Width;
                    MeasuredWidths[CopyCountColumn.Index] = lastRow.Cells[CopyCountColumn.Index].PreferredSize.Width;
                    MeasuredWidths[SizeColumn.Index] = lastRow.Cells[SizeColumn.Index].PreferredSize.Width;
                }
                int nextRow = FirstDataRow;
                // Groups with no entries are skipped and do not advance ProcessedGroups. When the
                // remembered top group comes up, its header row becomes the row to scroll to.
                for (int groupIndex = ProcessedGroups; groupIndex < groups.Count; groupIndex++) {
                    EntryGroup group = groups[groupIndex];
                    if (group.Count > 0) {
                        if (TopGroupIdToRestore > 0 && group.Id == TopGroupIdToRestore) {
                            firstRow = nextRow;
                            TopGroupIdToRestore = 0;
                        }
                        nextRow = AddGroupRows(nextRow, group, false);
                        ProcessedGroups++;
                    }
                }
                // Removes the rows reserved for empty groups that AddGroupRows never filled.
                if (nextRow < ResultsGrid.RowCount) {
                    ResultsGrid.RowCount = nextRow;
                }
                if (ResultsGrid.RowCount > FirstDataRow) {
                    // Clamps the saved top row to the last row. Example: firstRow 40 with 30 rows
                    // becomes 29.
                    if (ResultsGrid.RowCount <= firstRow) {
                        firstRow = ResultsGrid.RowCount - 1;
                    }
                    if (firstRow >= 0) {
                        FirstDisplayedRow = firstRow;
                    }
                }
                if (measureColumns && ResultsGrid.RowCount > FirstDataRow) {
                    // MeasuredLengths doubles as the row index of the widest preview during
                    // measuring, so the Count column is re-measured on that actual row after all
                    // groups were added.
                    MeasuredWidths[LinkCountColumn.Index] = ResultsGrid[LinkCountColumn.Index, MeasuredLengths[LinkCountColumn.Index]].PreferredSize.Width;
                    // Column 0 is not resized, and the other columns only ever grow to their
                    // measured width.
                    for (int column = 1; column < ResultsGrid.ColumnCount; column++) {
                        if (MeasuredWidths[column] > ResultsGrid.Columns[column].Width) {
                            ResultsGrid.Columns[column].Width = MeasuredWidths[column];
                        }
                    }
                }
                if (!hasSource) {
                    SecondaryOptionBox.Checked = false;
                }
                ResizeColumnsToFit();
                NumberRows();
            }
            return;
        }
        catch (System.Exception ex) {
            ErrorLog.Log(ex, StringLookup.Get(733));
            return;
        }
        finally {
            // Both arrays are reset even on failure so AddGroupRows stops measuring; an empty
            // MeasuredWidths is the signal that measuring is off.
            MeasuredWidths = MeasuredLengths = System.Array.Empty<int>();
            SyncRows();
            UpdateCommandStates();
            IsLoaded = true;
            RefreshStatus(true);
        }
    }

    /// <summary>
    /// Writes a running number into the header cell of each entry row, restarting at every row that
    /// is not an entry, such as a group header. Example: header, entry, entry, header, entry gives
    /// "1", "2", then "1".
    /// </summary>
    private void NumberRows() {
        int number = 0;
        for (int i = 0; i < Entries.Count; i++) {
            if (IsEntryRow(i)) {
                Entries[i].HeaderText = IntToString(number = number + 1);
            }
            else {
                number = 0;
            }
        }
    }

    /// <summary>
    /// Rebuilds the rows while keeping the user's place. It records the selected row's group or
    /// entry, the group or entry at the top row and the horizontal scroll offset. After ClearRows
    /// and LoadRows it finds those objects again through the snapshot predicates, then maps them
    /// back to row indexes by reference. A top group takes precedence over a top entry, and a
    /// selected group over a selected entry. The selected row also sets the scroll position when
    /// the top row could not be found.
    /// </summary>
    private void ReloadRows(bool measureColumns = false) {
        MainForm.SelectionSnapshot snapshot = new MainForm.SelectionSnapshot();
        int scrollOffset = ResultsGrid.HorizontalScrollingOffset;
        int firstRow = FirstDisplayedRow;
        snapshot.SelectedGroup = null;
        snapshot.SelectedEntry = null;
        snapshot.TopGroup = null;
        snapshot.TopEntry = null;
        System.Windows.Forms.DataGridViewRow selectedRow = FirstSelectedRow;
        if (selectedRow != null) {
            snapshot.SelectedGroup = GetGroupOfRow(selectedRow);
            snapshot.SelectedEntry = GetEntryOfRow(selectedRow);
        }
        if (firstRow >= 0) {
            snapshot.TopGroup = GetGroupOfRow(ResultsGrid.Rows[firstRow]);
            snapshot.TopEntry = GetEntryOfRow(ResultsGrid.Rows[firstRow]);
        }
        // Passes refresh = false because LoadRows already syncs rows in its finally block.
        ClearRows(false);
        LoadRows(measureColumns);
        System.Collections.Generic.List<EntryGroup> groups = GetVisibleGroups();
        if (ResultsGrid.RowCount > 0) {
            firstRow = -1;
            if (snapshot.TopGroup != null) {
                EntryGroup topGroup = System.Linq.Enumerable.FirstOrDefault<EntryGroup>(groups, snapshot.IsTopGroup);
                if (topGroup != null) {
                    int groupIndex = IndexOfGroup(topGroup);
                    if (groupIndex >= 0) {
                        firstRow = groupIndex;
                    }
                }
            }
            else if (snapshot.TopEntry != null) {
                FileEntry topEntry = System.Linq.Enumerable.FirstOrDefault<FileEntry>(ListUtil.Flatten<FileEntry>(groups), snapshot.IsTopEntry);
                if (topEntry != null) {
                    int entryIndex = IndexOfEntry(topEntry);
                    if (entryIndex >= 0) {
                        // The entry's group must also have a header row before its row is used as
                        // the top row.
                        EntryGroup owner = FindGroupOf(topEntry);
                        if (owner != null && IndexOfGroup(owner) >= 0) {
                            firstRow = entryIndex;
                        }
                    }
                }
            }
            if (snapshot.SelectedGroup != null) {
                EntryGroup selectedGroup = System.Linq.Enumerable.FirstOrDefault<EntryGroup>(groups, snapshot.IsSelectedGroup);
                if (selectedGroup != null) {
                    int groupIndex = IndexOfGroup(selectedGroup);
                    if (groupIndex >= 0) {
                        if (firstRow < 0) {
                            firstRow = groupIndex;
                        }
                        SelectRowByIndex(groupIndex);
                    }
                }
            }
            else if (snapshot.SelectedEntry != null) {
                FileEntry selectedEntry = System.Linq.Enumerable.FirstOrDefault<FileEntry>(ListUtil.Flatten<FileEntry>(groups), snapshot.IsSelectedEntry);
                if (selectedEntry != null) {
                    int entryIndex = IndexOfEntry(selectedEntry);
                    if (entryIndex >= 0) {
                        SelectRowByIndex(entryIndex);
                        if (firstRow < 0) {
                            EntryGroup owner = FindGroupOf(selectedEntry);
                            if (owner != null && IndexOfGroup(owner) >= 0) {
                                firstRow = entryIndex;
                            }
                        }
                    }
                }
            }
            // Row 0 is never set as the top row here; a new top is clamped to the last row.
            if (firstRow > 0) {
                if (ResultsGrid.RowCount <= firstRow) {
                    firstRow = ResultsGrid.RowCount - 1;
                }
                FirstDisplayedRow = firstRow;
            }
            ResultsGrid.HorizontalScrollingOffset = scrollOffset;
        }
    }

    /// <summary>
    /// Writes one group into Entries starting at rowIndex and returns the next free row index. It
    /// writes a header row, then, unless the group is collapsed, one ItemRow per entry with its
    /// colours, markers and column measurements. RowCount grows when the rows do not fit. With
    /// replace = false, which LoadRows passes, entry rows are inserted and push later Entries down.
    /// With replace = true they overwrite existing slots.
    /// </summary>
    private int AddGroupRows(int rowIndex, EntryGroup group, bool replace) {
        if (group.Count == 0) {
            return rowIndex;
        }
        int entryRows = ((!group.IsCollapsed) ? group.Count : 0);
        if (rowIndex + entryRows + 1 > ResultsGrid.RowCount) {
            ResultsGrid.RowCount = rowIndex + entryRows + 1;
        }
        bool isHighlighted = group[0].IsHighlighted;
        GroupRow headerRow = new GroupRow(group);
        // The header is appended when Entries is still short and overwrites the slot otherwise.
        if (Entries.Count <= rowIndex) {
            Entries.Add(headerRow);
        }
        else {
            Entries[rowIndex] = headerRow;
        }
        // The plain header style is created once and shared by all header rows. Highlighted
        // groups, judged by their first entry, get a second style on top.
        if (_cellStyle == null) {
            TextStyle style = new TextStyle();
            style.BackColor = GroupBackColor;
            style.Font = headerFont;
            _cellStyle = style;
        }
        Entries[rowIndex].AddStyle(_cellStyle);
        if (isHighlighted) {
            Entries[rowIndex].AddStyle(new TextStyle {
                BackColor = HighlightedGroupBackColor,
                Font = headerFont
            });
        }
        rowIndex++;
        if (group.IsCollapsed) {
            return rowIndex;
        }
        int stripe = 0;
        int band = 0;
        int groupId = group[0].GroupId;
        System.Drawing.Color[] palette = _colorsDifference;
        if (isHighlighted) {
            palette = _colorsDifference2;
        }
        // The stripe palette holds colour pairs; each pair is one band, giving Length / 2 bands.
        // With 6 colours there are 3 bands and lastBand is 2, the last band index before wrapping to
        // 0.
        int lastBand = palette.Length / 2 - 1;
        // The stripe flips between 0 and 1 whenever an entry's content differs from the previous
        // entry. A change of GroupId moves to the next band, wrapping after lastBand, and restarts
        // the stripe at 0. Example with 6 colours, GroupIds 7, 7, 9 and contents a, b, b: the
        // entries get colour indexes 0, 1 and 2.
        for (int i = 0; i < group.Count; i++) {
            FileEntry entry = group[i];
            if (i > 0 && !entry.HasSameContent(group[i - 1])) {
                stripe = (stripe + 1) & 1;
            }
            if (groupId != group[i].GroupId) {
                groupId = group[i].GroupId;
                band++;
                if (band > lastBand) {
                    band = 0;
                }
                stripe = 0;
            }
            int colorIndex = stripe + band * 2;
            if (replace && Entries.Count > rowIndex) {
                Entries[rowIndex] = new ItemRow(entry);
            }
            else {
                Entries.Insert(rowIndex, new ItemRow(entry));
            }
            GridRow row = Entries[rowIndex];
            // Entries with a source get a blue-violet folder cell. When they share their source
            // with the previous entry, they are marked "1" and greyed.
            if (entry.Location.HasSource) {
                TextStyle nameStyle = row.GetCellStyle(FolderColumn.Index, true);
                if (nameStyle != null) {
                    nameStyle.ForeColor = System.Drawing.Color.BlueViolet;
                }
                if (i > 0 && entry.HasSameSource(group[i - 1])) {
                    row.HeaderText = "1";
                    row.GetRowStyle().ForeColor = System.Drawing.Color.Gray;
                }
            }
            if (entry.IsDashed) {
                row.GetCellStyle(FileNameColumn.Index, true).ForeColor = DashColor;
            }
            // No background is set when the first colour matches the grid's default, which saves a
            // row style for those rows.
            if (colorIndex != 0 || !(palette[colorIndex] == ResultsGrid.DefaultCellStyle.BackColor)) {
                Entries[rowIndex].GetRowStyle().BackColor = palette[colorIndex];
            }
            if (MeasuredWidths.Length != 0) {
                // A text is measured only when it is at least as long as the last one measured for
                // its column, and the widest pixel width, padding included, is kept. Example:
                // names of length 10 then 8 mean the second is not measured. The size column uses
                // a strict greater-than.
                if (entry.Name.Length >= MeasuredLengths[FileNameColumn.Index]) {
                    int width = System.Windows.Forms.TextRenderer.MeasureText(entry.Name, FileNameColumn.DefaultCellStyle.Font ?? ResultsGrid.DefaultCellStyle.Font).Width + FileNameColumn.DefaultCellStyle.Padding.Horizontal;
                    MeasuredWidths[FileNameColumn.Index] = Math.Max(MeasuredWidths[FileNameColumn.Index], width);
                    MeasuredLengths[FileNameColumn.Index] = entry.Name.Length;
                }
                string location = entry.Location.ToString();
                if (location.Length >= MeasuredLengths[FolderColumn.Index]) {
                    int width = System.Windows.Forms.TextRenderer.MeasureText(location, FolderColumn.DefaultCellStyle.Font ?? ResultsGrid.DefaultCellStyle.Font).Width + FolderColumn.DefaultCellStyle.Padding.Horizontal;
                    MeasuredWidths[FolderColumn.Index] = Math.Max(MeasuredWidths[FolderColumn.Index], width);
                    MeasuredLengths[FolderColumn.Index] = location.Length;
                }
                if (entry.Location.HasSource) {
                    string sourceLocation = entry.SourceLocation.ToString();
                    if (sourceLocation.Length >= MeasuredLengths[SourceColumn.Index]) {
                        int width = System.Windows.Forms.TextRenderer.MeasureText(sourceLocation, SourceColumn.DefaultCellStyle.Font ?? ResultsGrid.DefaultCellStyle.Font).Width + SourceColumn.DefaultCellStyle.Padding.Horizontal;
                        MeasuredWidths[SourceColumn.Index] = Math.Max(MeasuredWidths[SourceColumn.Index], width);
                        MeasuredLengths[SourceColumn.Index] = sourceLocation.Length;
                    }
                }
                // The preview width is taken as given, without MeasureText.
                if (entry.PreviewWidth > MeasuredWidths[LinkCountColumn.Index]) {
                    MeasuredWidths[LinkCountColumn.Index] = entry.PreviewWidth;
                    MeasuredLengths[LinkCountColumn.Index] = rowIndex;
                }
                string status = FormatStatus(entry.Size);
                if (status.Length > MeasuredLengths[SizeColumn.Index]) {
                    int width = System.Windows.Forms.TextRenderer.MeasureText(status, SizeColumn.DefaultCellStyle.Font ?? ResultsGrid.DefaultCellStyle.Font).Width + SizeColumn.DefaultCellStyle.Padding.Horizontal;
                    MeasuredWidths[SizeColumn.Index] = Math.Max(MeasuredWidths[SizeColumn.Index], width);
                    MeasuredLengths[SizeColumn.Index] = status.Length;
                }
                // The modified column is measured once, from the number of the first entry
                // measured.
                if (MeasuredWidths[ModifiedColumn.Index] == 0) {
                    int width = System.Windows.Forms.TextRenderer.MeasureText(entry.Number.ToString(System.Globalization.CultureInfo.CurrentCulture), ModifiedColumn.DefaultCellStyle.Font ?? ResultsGrid.DefaultCellStyle.Font).Width + ModifiedColumn.DefaultCellStyle.Padding.Horizontal;
                    MeasuredWidths[ModifiedColumn.Index] = width;
                }
            }
            rowIndex++;
        }
        return rowIndex;
    }

    /// <summary>
    /// Ignores rows outside the data area and calls that are not a change. Otherwise it flips the
    /// group's flag and rebuilds the whole grid through ReloadRows.
    /// </summary>
    private void SetGroupCollapsed(int rowIndex, bool collapsed) {
        if (rowIndex < FirstDataRow || rowIndex >= ResultsGrid.RowCount) {
            return;
        }
        EntryGroup group = GetGroupAt(rowIndex);
        if (group != null && group.IsCollapsed != collapsed) {
            group.IsCollapsed = collapsed;
            ReloadRows();
        }
    }

    private bool IsGroupRow(int rowIndex) {
        return GetGroupAt(rowIndex) != null;
    }

    private GroupRow GetGroupRow(int rowIndex) {
        if (rowIndex < 0 || rowIndex >= Entries.Count) {
            return null;
        }
        return Entries[rowIndex] as GroupRow;
    }

    /// <summary>
    /// A row maps to a group only when its Item is an EntryGroup. Out-of-range indexes give null,
    /// so callers may pass any index.
    /// </summary>
    private EntryGroup GetGroupAt(int rowIndex) {
        if (rowIndex < 0 || rowIndex >= Entries.Count) {
            return null;
        }
        return Entries[rowIndex].Item as EntryGroup;
    }

    private EntryGroup FindGroupOf(FileEntry entry) {
        return GroupUtil.FindGroup(GetVisibleGroups(), entry);
    }

    private EntryGroup GetGroupOfRow(System.Windows.Forms.DataGridViewRow row) {
        if (row == null) {
            return null;
        }
        return GetGroupAt(row.Index);
    }

    private FileEntry GetEntryOfRow(System.Windows.Forms.DataGridViewRow row) {
        if (row == null) {
            return null;
        }
        return GetEntryAt(row.Index);
    }

    /// <summary>
    /// Returns the row's FileEntry, or null for headers, the settings row and indexes out of range.
    /// The Is… and Set… helpers below rely on this to ignore rows that are not entries.
    /// </summary>
    private FileEntry GetEntryAt(int rowIndex) {
        if (rowIndex < 0 || rowIndex >= Entries.Count) {
            return null;
        }
        return Entries[rowIndex].Item as FileEntry;
    }

    /// <summary>
    /// Linear scan by reference over Entries; -1 means the entry has no row, for example when its
    /// group is collapsed.
    /// </summary>
    private int IndexOfEntry(FileEntry entry) {
        for (int i = 0; i < Entries.Count; i++) {
            if (Entries[i].Item == entry) {
                return i;
            }
        }
        return -1;
    }

    private int IndexOfGroup(EntryGroup group) {
        for (int i = 0; i < Entries.Count; i++) {
            if (Entries[i].Item == group) {
                return i;
            }
        }
        return -1;
    }

    private bool IsGroupCollapsed(int rowIndex) {
        EntryGroup group = GetGroupAt(rowIndex);
        if (group != null) {
            return group.IsCollapsed;
        }
        return false;
    }

    private bool IsEntryRow(int rowIndex) {
        return GetEntryAt(rowIndex) != null;
    }

    private bool IsEntryChecked(int rowIndex) {
        FileEntry entry = GetEntryAt(rowIndex);
        if (entry != null) {
            return entry.IsChecked;
        }
        return false;
    }

    /// <summary>
    /// Checking goes through the session, which owns the checked state and its totals.
    /// </summary>
    private void SetEntryChecked(int rowIndex, bool isChecked) {
        FileEntry entry = GetEntryAt(rowIndex);
        if (entry == null) {
            return;
        }
        Session.SetChecked(isChecked, entry, null, false);
    }

    private void SetGroupChecked(int rowIndex, bool isChecked) {
        EntryGroup group = GetGroupAt(rowIndex);
        if (group != null) {
            Session.SetGroupChecked(group, isChecked);
        }
    }

    private bool IsEntryPinned(int rowIndex) {
        FileEntry entry = GetEntryAt(rowIndex);
        if (entry != null) {
            return entry.IsPinned;
        }
        return false;
    }

    private bool IsEntryProtected(int rowIndex) {
        FileEntry entry = GetEntryAt(rowIndex);
        if (entry != null) {
            return entry.IsProtected;
        }
        return false;
    }

    /// <summary>
    /// After the session updates the pin, the tree cell of every pinned entry in the same group is
    /// repainted. The scan starts below the group header and stops at the first row that is not an
    /// entry, the next header or the end.
    /// </summary>
    private void SetEntryPinned(int rowIndex, bool pinned) {
        FileEntry entry = GetEntryAt(rowIndex);
        if (entry == null) {
            return;
        }
        ApplyPinned(entry, pinned);
        for (int i = FindGroupRowIndex(rowIndex) + 1; i < ResultsGrid.RowCount; i++) {
            FileEntry other = GetEntryAt(i);
            if (other == null) {
                break;
            }
            if (other.IsPinned) {
                ResultsGrid.InvalidateCell(TreeColumn.Index, i);
            }
        }
    }

    private void ApplyPinned(FileEntry entry, bool pinned) {
        Session.SetPinned(entry, pinned);
    }

    /// <summary>
    /// Updates the size label and applies the visible groups. When Entries and the grid disagree on
    /// the row count, the grid is resized to Entries and the scroll position is kept. Example: top
    /// row 50 with 20 rows left moves to row 19.
    /// </summary>
    private void SyncRows() {
        UpdateSizeLabel();
        ApplyItems(GetVisibleGroups(), false);
        if (Entries.Count == ResultsGrid.RowCount) {
            return;
        }
        int firstRow = FirstDisplayedRow;
        if (ResultsGrid.RowCount > FirstDataRow) {
            FirstDisplayedRow = FirstDataRow;
        }
        ResultsGrid.RowCount = Entries.Count;
        if (firstRow > FirstDataRow && ResultsGrid.RowCount > FirstDataRow) {
            FirstDisplayedRow = ((firstRow >= ResultsGrid.RowCount) ? (ResultsGrid.RowCount - 1) : firstRow);
        }
    }

    /// <summary>
    /// Sets every command's enabled state from one session snapshot. Busy disables scanning,
    /// settings and loading. Checked count enables actions on checked files. The tri-state values
    /// enable "all" commands unless everything is already checked or marked, and "none" commands
    /// unless nothing is.
    /// </summary>
    private void UpdateCommandStates() {
        ScanSession.SelectionState state = Session.GetState();
        FilesCountLabel.Text = state.CheckedCount.ToString();
        SizeLabel.Text = SizeFormatter.Format(state.CheckedSize);
        bool isBusy = state.IsBusy;
        NewSearchButton.Enabled = !isBusy;
        SearchNewMenuItem.Enabled = !isBusy;
        SelectAllMenuItem.Enabled = !isBusy && (state.CheckedState != System.Windows.Forms.CheckState.Checked);
        MarkAllMenuItem.Enabled = !isBusy && (state.MarkedState != System.Windows.Forms.CheckState.Checked);
        OptionsToolButton.Enabled = !isBusy;
        OptionsMenu.Enabled = !isBusy;
        ProfilesMenuItem.Enabled = !isBusy;
        ProfilesToolButton.Enabled = !isBusy;
        ImportMenuItem.Enabled = !isBusy;
        LoadResultsMenuItem.Enabled = !isBusy;
        PathsMenuItem.Enabled = !isBusy;
        DeletePermanentMenuItem.Enabled = !isBusy && state.CanDelete;
        UndoMenuItem.Enabled = !isBusy && state.CanRestore;
        SettingsMenuItem.Enabled = !isBusy;
        LanguageMenuItem.Enabled = !isBusy;
        ForwardMenuItem.Enabled = state.CanGoForward;
        bool hasChecked = state.CheckedCount > 0;
        ActionsToolButton.Enabled = hasChecked;
        ActionsMenuItem.Enabled = hasChecked;
        UncheckAllToolButton.Enabled = state.CheckedState != System.Windows.Forms.CheckState.Unchecked;
        UncheckAllMenuItem.Enabled = state.CheckedState != System.Windows.Forms.CheckState.Unchecked;
        UnmarkAllToolButton.Enabled = state.MarkedState != System.Windows.Forms.CheckState.Unchecked;
        UnmarkAllMenuItem.Enabled = state.MarkedState != System.Windows.Forms.CheckState.Unchecked;
        SaveResultsToolButton.Enabled = hasChecked;
        SaveMenuItem.Enabled = hasChecked;
        ExportHiddenMenuItem.Enabled = hasChecked;
        CopyToolButton.Enabled = hasChecked;
        CopyMenuItem.Enabled = hasChecked;
        MoveMenuItem.Enabled = hasChecked;
        InvertMenuItem.Enabled = hasChecked;
        DeleteToolButton.Enabled = state.CanDelete;
        DeleteMenuItem.Enabled = state.CanDelete;
        // This scans all entries on each call to see whether any has more than one link.
        LinkMenuItem.Enabled = System.Linq.Enumerable.Any<FileEntry>(AllEntries, (FileEntry entry) => {
            return entry.LinkCount > 1;
        });
        RenameMenuItem.Enabled = hasChecked;
        RestoreMenuItem.Enabled = state.CanRestore && hasChecked;
        SelectByMenuItem.Enabled = hasChecked;
        SortMenuItem.Enabled = hasChecked;
        filterMenuItem.Enabled = hasChecked;
        BackMenuItem.Enabled = state.CanGoBack;
        UpdateFilterButtons();
    }

    private void UpdateSizeLabel() {
        long scannedBytes = ScannedStats.TotalBytes;
        long totalBytes = TotalStats.TotalBytes;
        // Shows "scanned/total" when a total is known, and only the scanned size when the total is
        // zero.
        ScannedSizeLabel.Text = ((totalBytes != 0L) ? (SizeFormatter.Format(scannedBytes) + "/" + SizeFormatter.Format(totalBytes)) : SizeFormatter.Format(scannedBytes));
        if (scannedBytes != 0L) {
            // The welcome picture and text are hidden once any bytes have been scanned; ClearLog
            // shows them again.
            WelcomePicture.Visible = false;
            WelcomeLabel.Visible = false;
        }
    }

    private System.Collections.Generic.List<EntryGroup> GetVisibleGroups() {
        return Session.GetVisibleGroups();
    }

    /// <summary>
    /// Walks upward from rowIndex, raised to FirstDataRow first, to the nearest group header. When
    /// none is found it returns FirstDataRow. Example: headers at rows 1 and 5 and rowIndex 7 give
    /// 5.
    /// </summary>
    private int FindGroupRowIndex(int rowIndex) {
        if (rowIndex < FirstDataRow) {
            rowIndex = FirstDataRow;
        }
        while (rowIndex >= 0) {
            if (IsGroupRow(rowIndex)) {
                return rowIndex;
            }
            rowIndex--;
        }
        return FirstDataRow;
    }

    public void AddLogLine(string line) {
        // Calls from other threads are re-posted to the UI thread and re-enter this method there.
        if (!UiDispatcher.CheckAccess()) {
            InvokeOnUi(delegate {
                AddLogLine(line);
            });
            return;
        }
        LogLines.Add(line);
        RefreshLogBox();
    }

    private void AddLogLines(System.Collections.Generic.IEnumerable<string> lines) {
        LogLines.AddRange(lines);
        RefreshLogBox();
    }

    private void CancelScan() {
        Session.Cancel();
    }

    /// <summary>
    /// Does nothing when the path is empty or the registration is missing or invalid. The path is
    /// added to recent files only when writing did not throw, and errors are logged rather than
    /// raised.
    /// </summary>
    private void SaveResults(string path, System.Collections.Generic.List<EntryGroup> groups) {
        if (TextUtil.IsEmpty(path) || Registration == null || !LicenseChecker.IsValid(Registration)) {
            return;
        }
        try {
            new ResultWriter(Session.Options.ExportColumns).Write(path, groups);
            AddToRecentFiles(path);
        }
        catch (System.Exception ex) {
            ErrorLog.Log(ex, StringLookup.Get(734));
        }
    }

    /// <summary>
    /// A null search text becomes empty. The flag array is reallocated only when it is shorter than
    /// the column count. After the three flags are set the grid is invalidated so every cell
    /// repaints.
    /// </summary>
    public void SetSearch(string text, bool inPath, bool inName, bool inSource) {
        SearchText = text ?? string.Empty;
        if (SearchableColumns.Length < ResultsGrid.ColumnCount) {
            SearchableColumns = new bool[ResultsGrid.ColumnCount];
        }
        SearchableColumns[FileNameColumn.Index] = inPath;
        SearchableColumns[FolderColumn.Index] = inName;
        SearchableColumns[SourceColumn.Index] = inSource;
        ResultsGrid.Invalidate();
    }

    /// <summary>
    /// Returns the row index of the next entry matching the search, or -1. A startRow of 0 means
    /// the row after the first selected row, or row 1 with no selection, and a startRow at or past
    /// the end means row 1. Example: 10 entries, selection at row 4, startRow 0 searches rows 5 to
    /// 9 before wrapping. With select, the match becomes the only selected row and the view scrolls
    /// to put it five rows below the top.
    /// </summary>
    public int FindNext(int startRow, bool select) {
        if (TextUtil.IsEmpty(SearchText) || Entries.Count == 0) {
            return -1;
        }
        if (startRow >= Entries.Count) {
            startRow = 1;
        }
        else if (startRow == 0) {
            startRow = ((ResultsGrid.SelectedRows.Count <= 0) ? 1 : (ResultsGrid.SelectedRows[0].Index + 1));
        }
        for (int i = startRow; i < Entries.Count; i++) {
            if (MatchesSearch(GetEntryAt(i))) {
                if (select) {
                    ResultsGrid.ClearSelection();
                    ResultsGrid.Rows[i].Selected = true;
                    FirstDisplayedRow = i - 5;
                }
                return i;
            }
        }
        // No match up to the end: the search wraps to row 1 and goes on from there.
        return startRow > 1 ? FindNext(Entries.Count, select) : -1;
    }

    /// <summary>
    /// Non-entry rows never match. Each enabled column adds one case-insensitive test. The name
    /// test trims the search text, and the source test applies only to entries that have a source.
    /// </summary>
    private bool MatchesSearch(FileEntry entry) {
        if (entry == null) {
            return false;
        }
        if (SearchableColumns[FileNameColumn.Index] && entry.Name.IndexOf(TextUtil.TrimOrEmpty(SearchText), System.StringComparison.OrdinalIgnoreCase) >= 0) {
            return true;
        }
        if (SearchableColumns[FolderColumn.Index] && entry.Location.ContainsText(SearchText, true)) {
            return true;
        }
        if (SearchableColumns[SourceColumn.Index] && entry.Location.HasSource && entry.SourceLocation.ContainsText(SearchText, true)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks or unchecks the selected row if it matches the search, then selects the next match
    /// after it. With no selection the search starts at row 1.
    /// </summary>
    public int CheckAndFindNext(bool isChecked) {
        int rowIndex = 0;
        if (ResultsGrid.SelectedRows.Count > 0) {
            rowIndex = ResultsGrid.SelectedRows[0].Index;
            if (MatchesSearch(GetEntryAt(rowIndex))) {
                SetEntryChecked(rowIndex, isChecked);
            }
        }
        return FindNext(rowIndex + 1, true);
    }

    /// <summary>
    /// Walks all matches with FindNext without selecting. The loop ends when FindNext returns -1 or
    /// wraps to a row that is not after the previous one. Example: matches at rows 3 and 8 give 3,
    /// 8, then a wrap back to 3, which ends the loop. The HashSet drops the repeat, and all matches
    /// are changed in one session call.
    /// </summary>
    public int CheckAllMatches(bool isChecked) {
        int row = 0;
        int previousRow = -1;
        System.Collections.Generic.HashSet<FileEntry> matches = new System.Collections.Generic.HashSet<FileEntry>();
        while (row >= 0 && previousRow < row) {
            previousRow = row;
            row = FindNext(row + 1, false);
            FileEntry entry = GetEntryAt(row);
            if (entry != null) {
                matches.Add(entry);
            }
        }
        if (matches.Count > 0) {
            Session.SetCheckedRange(matches, isChecked);
        }
        return matches.Count;
    }

    /// <summary>
    /// Hides the progress bar, clears the percentage, restores the plain window title and clears
    /// the taskbar progress.
    /// </summary>
    public void ResetProgress() {
        ScanProgressBar.Visible = false;
        ScanProgressBar.Value = 0;
        ProgressLabel.Text = string.Empty;
        this.Text = FormTitle;
        TaskbarProgress.SetState(this.Handle, TaskbarProgress.ProgressState.NoProgress);
    }

    /// <summary>
    /// Takes progress in thousandths. A negative value only seeds the label with zero percent. A
    /// style change also switches the taskbar state, to indeterminate for marquee. An unchanged
    /// value returns early. Otherwise the value is clamped to the bar's maximum and shown as a
    /// tenth of itself in percent in the label and the window title. Example: 456 shows 45.6 in the
    /// looked-up format followed by "%".
    /// </summary>
    public void ShowProgress(int permille, System.Windows.Forms.ProgressBarStyle style) {
        if (TextUtil.IsBlank(ProgressLabel.Text)) {
            ProgressLabel.Text = 0.ToString(StringLookup.Get(735), System.Globalization.CultureInfo.CurrentCulture) + "%";
        }
        if (permille >= 0) {
            try {
                ScanProgressBar.Visible = true;
                if (ScanProgressBar.Style != style) {
                    ScanProgressBar.Style = style;
                    TaskbarProgress.ProgressState state = TaskbarProgress.ProgressState.Normal;
                    if (style == System.Windows.Forms.ProgressBarStyle.Marquee) {
                        state = TaskbarProgress.ProgressState.Indeterminate;
                    }
                    TaskbarProgress.SetState(this.Handle, state);
                }
            }
            catch (System.Exception ex) {
                ErrorLog.Log(ex, StringLookup.Get(736));
            }
            if (permille == ScanProgressBar.Value) {
                return;
            }
            try {
                permille = System.Math.Min(permille, ScanProgressBar.Maximum);
                ScanProgressBar.Value = permille;
                TaskbarProgress.SetValue(this.Handle, (ulong)permille, 1000uL);
                ProgressLabel.Text = ((double)permille * 0.1).ToString(StringLookup.Get(735), System.Globalization.CultureInfo.CurrentCulture) + "%";
                OnPanelResize(null, null);
                this.Text = ProgressLabel.Text + " " + FormTitle;
            }
            catch (System.Exception ex) {
                ErrorLog.Log(ex, StringLookup.Get(737));
            }
        }
    }

    /// <summary>
    /// Releases the preview and drops the reference so the next use starts afresh.
    /// </summary>
    private void ClosePreview() {
        Preview?.Release();
        Preview = null;
    }

    /// <summary>
    /// Ignored once the form is closed. The path picker is created on first use and reused after
    /// that. A scan starts only when the dialog returns OK; otherwise the main form is brought back
    /// to the front.
    /// </summary>
    private void OnScanClick(object sender, System.EventArgs e) {
        if (IsClosed) {
            return;
        }
        FinishEditing();
        if (PathPicker == null) {
            PathPicker = new PathPickerForm(Paths.Search);
        }
        PathPicker.ShowForm(Results.CanContinue);
        if (PathPicker.DialogResult == System.Windows.Forms.DialogResult.OK) {
            StartScan(Paths.Search);
        }
        else {
            this.BringToFront();
        }
    }

    private void StartScan(SearchSettings profile) {
        Session.Start(profile, System.Array.Empty<string>());
    }

    /// <summary>
    /// Clears the log and all results, then forces a garbage collection after the old results are
    /// dropped. It records the order of the status panels by their Tag values, restarts the refresh
    /// timer and starts a progress session for the current job.
    /// </summary>
    public void PrepareNewScan() {
        ClearLog();
        ResetResults();
        System.GC.Collect();
        object[] panelTags = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<System.Windows.Forms.Control>(ToolContainer.ContentPanel.Controls), (System.Windows.Forms.Control control) => {
            return control.Tag;
        }));
        Paths.StatusPanelOrder = panelTags;
        RefreshTimer.Interval = RefreshInterval;
        RefreshTimer.Enabled = true;
        ActiveTask = new ProgressSession(Results.Job);
        ShowProgress((ProgressInfo)null);
        PlaceholderLabel.Visible = false;
    }

    /// <summary>
    /// Empties both the stored lines and the log box, and shows the welcome picture and an empty
    /// welcome label again.
    /// </summary>
    private void ClearLog() {
        LogLines.Clear();
        LogBox.Clear();
        WelcomePicture.Visible = true;
        WelcomeLabel.Visible = true;
        WelcomeLabel.Text = string.Empty;
    }

    /// <summary>
    /// Null or empty path lists are ignored. The session call is handed to InvokeOnUi so it runs on
    /// the UI thread.
    /// </summary>
    private void OpenPaths(string[] paths, string profileName, string startFile) {
        if (ListUtil.IsNullOrEmpty(paths)) {
            return;
        }
        InvokeOnUi(delegate {
            Session.OpenPaths(paths, profileName, startFile);
        });
    }
}
