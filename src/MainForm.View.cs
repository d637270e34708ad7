/*
 * Drives the results view of the main form. It pages scan result groups into the grid, queues icon
 * loading on a background task, copies new session messages into the log box, and builds status
 * bar text and tooltips from scan totals. Cell painting branches by column. The tree column draws
 * expander, check glyphs, pin markers and dashed same-file links, and stores their rectangles on
 * the row objects. HitTestGlyph tests the cursor against those stored rectangles, so a glyph can
 * only be hit after it has been painted. PaintTreeConnectors and PaintRangeBracket draw brackets
 * and arrows across several rows, anchored to FirstDisplayedRow when a group starts above the
 * visible area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
	/// <summary>
	/// 初始化视图状态。
	/// </summary>
	private void InitializeView()
	{
		// Any failure while restoring title, options or log is logged and shown in an error box
		// instead of propagating to the caller.
		try
		{
			RestoreTitle();
			// The option boxes read from Session, so a null session throws here and lands in the
			// catch below.
			PrimaryOptionBox.Checked = Session.HideOrdinaryFiles;
			SecondaryOptionBox.Checked = Session.HideSourceColumn;
			RefreshTimer.Enabled = false;
			TopGroupIdToRestore = 0;
			// Copies any messages already collected in Results into the log box.
			SyncLogLines();
		}
		catch (Exception ex)
		{
			ErrorLog.Log(ex, StringLookup.Get(432));
			MessageBox.Show(ex.Message, StringLookup.Get(433), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// 加载列表中最新的一页。
	/// </summary>
	private void LoadNextPage()
	{
		// Re-entry guard: a call arriving while a page is loading is dropped, not queued.
		if (IsLoading)
		{
			return;
		}

		ScanSession session = Session;
		// A page loads only after a search or a duplicate-removal pass has finished; with both
		// flags false there is nothing new to page in.
		if (session == null || (!session.SearchFinished && !session.RemoveDuplicateFinished))
		{
			return;
		}

		IsLoading = true;
		try
		{
			// 重置加载状态。
			if (session.RemoveDuplicateFinished)
			{
				// After duplicate removal the loaded pages are stale, so paging restarts at offset
				// zero and totals are rebuilt from scratch.
				LoadedCount = 0;
				AggregateStats = default(ScanTotals);
			}
			// Both flags are cleared before fetching, so each finished pass triggers at most one
			// page load.
			session.RemoveDuplicateFinished = session.SearchFinished = false;

			// 获取最新的页数据。
			using (PooledList<EntryGroup> page = Results.GetPagedItems(LoadedCount))
			{
				// LoadedCount is the offset passed to GetPagedItems. For example, with 200 groups
				// loaded and a page of 50 returned, LoadedCount becomes 250 for the next call.
				List<EntryGroup> items = page.List;
				if (items.Count > 0)
				{
					// This page's totals are merged into the running totals rather than recomputed
					// over every loaded group.
					ScanTotals pageTotals = ScanSession.ComputeTotals(items);
					AggregateStats = AggregateStats.Merge(pageTotals);
					LoadedCount += items.Count;
					LoadIconsForItems(items);
					UpdateStatus(AggregateStats, false);
				}
			}
		}
		finally
		{
			// Cleared in finally so an exception during paging cannot leave the guard set and
			// block all later loads.
			IsLoading = false;
		}
	}

	/// <summary>
	/// Integer division truncates toward zero. RoundDownTo(1234, 100) gives 12 * 100 = 1200, a
	/// negative value such as -1234 gives -1200, and a step of zero throws DivideByZeroException.
	/// </summary>
	private static int RoundDownTo(int value, int step)
	{
		return value / step * step;
	}

	private void ShowProgress(ProgressInfo progress)
	{
		if (progress != null)
		{
			// Restarts the stopwatch and resets the counter so both measure only the new
			// operation; a null progress still shows the label.
			progress.Watch.Restart();
			progress.Counter = 1L;
		}
		StatusTimer.Enabled = true;
		ProgressLabel.Visible = true;
		ProgressLabel.Text = TextUtil.Format(Resources.Text205, "-");
	}

	private void HideProgress()
	{
		// Undoes ShowProgress: the timer is turned off and the label is hidden and emptied.
		StatusTimer.Enabled = false;
		ProgressLabel.Visible = false;
		ProgressLabel.Text = string.Empty;
	}

	/// <summary>
	/// 添加的数据在图标加载后显示。
	/// </summary>
	/// <param name="items"></param>
	private void LoadIconsForItems(IList<EntryGroup> items)
	{
		// Nothing is queued while a flush runs or after close. PaintCell still requests icons
		// itself through FileIconForFilename and GetLocationIcon.
		if (IsFlushing || IsClosed)
		{
			return;
		}

		// Flattens the groups into a rented list of single entries. Blank paths and paths already
		// in IconCacheByName are filtered out, and UnionWith keeps each path once even when it
		// repeats across groups.
		List<FileEntry> entries = ListPool<FileEntry>.Shared.RentAndAddRange(ListUtil.Flatten<FileEntry>(items));

		// 筛选掉已经开始获取图标的项。
		IEnumerable<string> filePaths = from path in (from entry in entries select entry.FullPath) where !TextUtil.IsBlank(path) && !IconCacheByName.ContainsKey(path) select path;

		// 加入获取图标队列。
		PendingNames.UnionWith(filePaths);
		// Shared entries are skipped for location keys; PaintCell draws a looked-up file-name icon
		// for them instead of a location icon.
		IEnumerable<ItemFlags> keys = from entry in entries where !entry.IsShared && !IconCacheByKey.ContainsKey(entry.Location) select entry.Location;
		PendingKeys.UnionWith(keys);
		// The deferred queries over entries have already been enumerated by UnionWith, so the list
		// can go back to the pool now.
		ListPool<FileEntry>.Shared.Return(ref entries);

		// No new names or keys, so no background task is started.
		if (PendingNames.Count == 0 && PendingKeys.Count == 0)
		{
			return;
		}

		// Set before the task starts, so a second call meanwhile returns at the top guard instead
		// of adding to sets that are being enumerated.
		IsFlushing = true;
		BackgroundTasks.RunWithFaultLogging(() =>
		{
			try
			{
				// IsClosed is checked on each iteration, so closing the form mid-flush stops work
				// after the current icon.
				foreach (string path in PendingNames)
				{
					if (IsClosed)
					{
						return;
					}

					// 从磁盘中对该图标做缓存。
					FileIconForFilename(path);
				}

				// Location icons are fetched only after all name icons.
				foreach (ItemFlags key in PendingKeys)
				{
					if (IsClosed)
					{
						return;
					}

					GetLocationIcon(key);
				}
			}
			finally
			{
				// Runs on normal end, early return after close, or an exception, so the next call
				// always starts with empty sets and the flag cleared.
				PendingNames.Clear();
				PendingKeys.Clear();
				IsFlushing = false;
			}
		});
	}

	/// <summary>
	/// 同步日志行。
	/// </summary>
	private void SyncLogLines()
	{
		// LogLines mirrors Results.Messages by count; equal counts mean every message has already
		// been copied.
		if (LogLines.Count == Results.Messages.Count)
		{
			// 没有需要载入的数据，已全部完成。
			return;
		}

		// The snapshot is requested from offset LogLines.Count, the number already copied, and its
		// lines are appended after them.
		using (PooledList<string> newLines = Results.Messages.GetSnapshotRentedList(LogLines.Count))
		{
			LogLines.AddRange(newLines.List);
			// The text box is rebuilt only when new lines arrived.
			RefreshLogBox();
		}
	}

	/// <summary>
	/// 重新加载界面中的日志文本框。
	/// </summary>
	private void RefreshLogBox()
	{
		try
		{
			string displayText = LogLines.Count <= 1000 ?
				TextUtil.Join(LogLines, EndOfLine)
				: TextUtil.Join(LogLines.Skip(LogLines.Count - 1000), EndOfLine);
			LogBox.Text = displayText;
			// Moving the caret to the end and scrolling keeps the newest line in view.
			LogBox.SelectionStart = displayText.Length;
			LogBox.ScrollToCaret();
		}
		catch (Exception ex)
		{
			// Errors are logged and not rethrown.
			ErrorLog.Log(ex, StringLookup.Get(738));
		}
	}

	/// <summary>
	/// 根据结果集刷新状态栏文本。
	/// </summary>
	/// <param name="scanResults"></param>
	/// <param name="showTooltipBalloon"></param>
	private void ApplyItems(IEnumerable<EntryGroup> scanResults, bool showTooltipBalloon)
	{
		// Recomputes totals over the whole given set, unlike LoadNextPage, which merges per-page
		// totals.
		ScanTotals state = ScanSession.ComputeTotals(scanResults);
		UpdateStatus(state, showTooltipBalloon);
	}

	/// <summary>
	/// 根据统计信息刷新状态栏文本。
	/// </summary>
	/// <param name="state"></param>
	/// <param name="showTooltipBalloon"></param>
	private void UpdateStatus(ScanTotals state, bool showTooltipBalloon)
	{
		// One of three formats is picked: default, with errors, or with failures. Each gets the
		// same four values.
		string format = StringLookup.Get(739);
		StringBuilder tooltipBuilder = new StringBuilder(180);
		StatusFormatter.AppendField(tooltipBuilder, Resources.Text180, state.TotalCount, null, null);
		StatusFormatter.AppendField(tooltipBuilder, Resources.Text181, state.DuplicateFilesCount, null, null);
		// The error field is added when either count is positive, so a failure-only result also
		// shows an error count of zero.
		if (state.ErrorCount > 0 || state.FailedCount > 0)
		{
			StatusFormatter.AppendField(tooltipBuilder, Resources.Text182, state.ErrorCount, null, null);
			format = StringLookup.Get(740);
			if (state.FailedCount > 0)
			{
				StatusFormatter.AppendField(tooltipBuilder, Resources.Text183, state.FailedCount, null, null);
				format = StringLookup.Get(741);
			}
		}

		// The byte fields start on a new line after the counts.
		tooltipBuilder.AppendLine();
		StatusFormatter.AppendField(tooltipBuilder, Resources.Text184, SizeFormatter.Format(state.TotalBytes), null, null);
		// The second size is TotalBytes minus RemainBytes. With 10 GB total and 7 GB remaining, it
		// formats 3 GB.
		tooltipBuilder.AppendFormat(Resources.Text185, SizeFormatter.Format(state.TotalBytes - state.RemainBytes));

		string tooltipText = tooltipBuilder.ToString();
		// Both halves of the status bar share the same tooltip text.
		LeftStatusLabel.ToolTipText = tooltipText;
		RightStatusLabel.ToolTipText = tooltipText;
		LeftStatusLabel.Text = TextUtil.Format(format, state.TotalCount, state.DuplicateFilesCount, state.ErrorCount, state.FailedCount);
		// Total size and the difference, joined by a slash.
		RightStatusLabel.Text =
			SizeFormatter.Format(state.TotalBytes) + "/" +
			SizeFormatter.Format(state.TotalBytes - state.RemainBytes);

		// A popup appears only on request and when something was counted.
		if (showTooltipBalloon && state.TotalCount > 0)
		{
			// The previous tip is disposed before a new one is made, so at most one of these
			// exists. Passing Components adds the new tip to that container.
			BalloonTip?.Dispose();
			BalloonTip = new ToolTip(Components) { IsBalloon = false };
			try
			{
				// Shown 40 pixels above PrimaryOptionBox's top-left for 6000 ms; a show failure is
				// logged and ignored.
				BalloonTip.Show(tooltipText, PrimaryOptionBox, 0, -40, 6000);
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex, StringLookup.Get(742));
			}
		}
	}

	/// <summary>
	/// 绘制结果列表控件的单元格。
	/// </summary>
	private void PaintCell(DataGridViewCellPaintingEventArgs e)
	{
		// Rows past the end of Entries get no custom paint, and Handled stays false, so the grid
		// draws them itself.
		GridRow row = Entries.Count > e.RowIndex ? Entries[e.RowIndex] : null;
		if (row == null || e.CellStyle == null || e.Graphics == null)
		{
			return;
		}

		int columnIndex = e.ColumnIndex;
		// The tree column has its own painter.
		if (columnIndex == TreeColumn.Index)
		{
			PaintTreeCell(e, row);
			return;
		}

		// Style comes from the cell, else the row, else the default; empty colors in it fall back
		// to the grid's cell style.
		TextStyle style = row.GetCellStyle(columnIndex, false) ?? row.GetRowStyle(false) ?? TextStyle.Default;
		bool isRowSelected = (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;

		FileEntry item = GetEntryAt(e.RowIndex);

		// 选定的行使用固定的颜色。
		Graphics g = e.Graphics;
		Rectangle bounds = e.CellBounds;

		Color bgColor = style.BackColor.IsEmpty ? e.CellStyle.BackColor : style.BackColor;
		Color fgColor = style.ForeColor.IsEmpty ? e.CellStyle.ForeColor : style.ForeColor;
		// Selection colors override both the style and the grid colors.
		bgColor = isRowSelected ? e.CellStyle.SelectionBackColor : bgColor;
		fgColor = isRowSelected ? e.CellStyle.SelectionForeColor : fgColor;

		Brush bgBrush = GetBrush(bgColor);
		string currentCellText = TextUtil.TrimOrEmpty(e.FormattedValue);

		// The background goes first, so the highlight and text drawn after it sit on top.
		GraphicsUtil.FillRectangle(g, bgBrush, bounds);

		// Text starts 3 pixels in plus padding and extends to the cell's right and bottom edges.
		int left = bounds.X + 3 + e.CellStyle.Padding.Left,
			top = bounds.Y + 3 + e.CellStyle.Padding.Top;
		Rectangle textBounds = new Rectangle(left, top, bounds.Right - left, bounds.Bottom - top);

		if (TextUtil.HasText(currentCellText))
		{
			TextFormatFlags cellStyleFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine |
			TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;

			if (item != null)
			{
				// In the name and size columns, shared entries use dark blue and last-accessed
				// entries use blue. This overrides the selection foreground as well.
				if (columnIndex == FileNameColumn.Index || columnIndex == SizeColumn.Index)
				{
					if (item.IsShared)
					{
						fgColor = Color.DarkBlue;
					}
					else if (item.IsLastAccessed)
					{
						fgColor = Color.Blue;
					}
				}
			}

			// Count columns are centered horizontally.
			if (columnIndex == LinkCountColumn.Index || columnIndex == CopyCountColumn.Index)
			{
				cellStyleFlags |= TextFormatFlags.HorizontalCenter;
			}

			Font font = style.Font ?? e.CellStyle.Font;

			IDeviceContext context = g;

			// Highlights only when search text is set, the column is flagged in SearchableColumns
			// (the length check guards a shorter array), and the row passes IsSearchTextVisible.
			if (TextUtil.HasText(SearchText) && SearchableColumns.Length > columnIndex && SearchableColumns[columnIndex] && IsSearchTextVisible(e.RowIndex))
			{
				// Case-insensitive, first match only; later matches in the cell are not
				// highlighted.
				int index = currentCellText.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase);
				if (index >= 0)
				{
					// 搜索文本提前后续绘制。
					Rectangle searchTextBounds = textBounds;
					// The highlight is sized to the measured match and shifted right by the
					// measured width of the text before it, using the same font and flags. For
					// cell "report.txt" and search "port", the offset is the width of "re".
					searchTextBounds.Size = TextRenderer.MeasureText(
						context, currentCellText.Substring(index, SearchText.Length), font, textBounds.Size, cellStyleFlags);
					searchTextBounds.Offset(
						TextRenderer.MeasureText(context, currentCellText.Substring(0, index), font, textBounds.Size, cellStyleFlags).Width, 0);
					// Yellow on unselected rows, green on selected rows.
					Brush highlightBrush = GetBrush(!isRowSelected ? Color.Yellow : Color.Green);
					GraphicsUtil.FillRectangle(g, highlightBrush, searchTextBounds);
				}
			}
			// Text is drawn after the highlight so it stays readable over it.
			GraphicsUtil.DrawText(context, currentCellText, font, textBounds, fgColor, cellStyleFlags);

			// 共享的文件用标签着重，防止误解为结果不正确。
			if (columnIndex == FolderColumn.Index && item != null && item.IsShared)
			{
				// Shared entries get a location label in dark magenta in the folder column.
				GraphicsUtil.DrawText(context, TextSelector.GetLocationText(item), font,
					textBounds, Color.DarkMagenta, cellStyleFlags);
			}
		}

		if (columnIndex == FileNameColumn.Index)
		{
			if (TextUtil.HasText(currentCellText) && item != null)
			{
				// The icon is used only inside the using, before its handle is disposed.
				using (IconHandle lazyIcon = FileIconForFilename(item.FullPath))
				{
					Icon shellIcon = lazyIcon.Icon;
					if (shellIcon != null)
					{
						// Centers the icon vertically: a 22-pixel cell and a 16-pixel icon give an
						// offset of 3.
						int verticalOffset = (bounds.Height - shellIcon.Height) / 2;
						GraphicsUtil.DrawIcon(g, shellIcon, bounds.X + 2, bounds.Y + verticalOffset);
						if (item.HasOverlay && OverlayIcon != null)
						{
							// The overlay is placed one icon width to the right of the cell's left
							// edge.
							GraphicsUtil.DrawIcon(g, OverlayIcon, bounds.X + shellIcon.Width, bounds.Y + verticalOffset);
						}

						if (item.IsLinked && BadgeImage != null)
						{
							// 绘制快捷方式小图标。
							GraphicsUtil.DrawImage(g, BadgeImage, bounds.X, bounds.Y + verticalOffset + 6, 10, 10);
						}
					}
				}
			}
			// Handled is set even when nothing was drawn, so the grid does not paint its default
			// content over the custom background.
			e.Handled = true;
		}
		else
		{
			if (TextUtil.HasText(currentCellText) && item != null)
			{
				if (columnIndex == FolderColumn.Index)
				{
					Icon fileIcon = null;
					if (item.IsShared)
					{
						// Shared entries show the icon for a fixed looked-up file name instead of
						// a location icon.
						using (IconHandle lazyIcon = FileIconForFilename(StringLookup.Get(91)))
						{
							fileIcon = lazyIcon.Icon;
						}
					}
					else
					{
						using (IconHandle lazyIcon = GetLocationIcon(item.Location))
						{
							fileIcon = lazyIcon.Icon;
						}
					}
					if (fileIcon != null)
					{
						int verticalOffset = (bounds.Height - fileIcon.Height) / 2;
						GraphicsUtil.DrawIcon(g, fileIcon, bounds.X, bounds.Y + verticalOffset);
						if (item.Location.IsLink && BadgeImage != null)
						{
							GraphicsUtil.DrawImage(g, BadgeImage, bounds.X, bounds.Y + verticalOffset + 6, 10, 10);
						}
					}
				}
				else if (columnIndex == SourceColumn.Index)
				{
					using (IconHandle lazyIcon = GetLocationIcon(item.SourceLocation))
					{
						Icon folderIcon = lazyIcon.Icon;
						if (folderIcon != null)
						{
							int verticalOffset = (bounds.Height - folderIcon.Height) / 2;
							GraphicsUtil.DrawIcon(g, folderIcon, bounds.X, bounds.Y + verticalOffset);
						}
					}
				}
			}
			e.Handled = true;
		}

		// The separators below need a backing entry.
		if (item == null)
		{
			return;
		}

		// Draws a left edge line on the details column.
		if (columnIndex == DetailsColumn.Index)
		{
			GraphicsUtil.DrawLine(e.Graphics, Pens.DarkGray, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom - 1);
		}

		// 对于一个分组，绘制末行的底线。
		if (e.RowIndex < ResultsGrid.RowCount - 1)
		{
			// 获取下一行数据。如果不属于此分组则绘制底线。
			FileEntry nextRow = GetEntryAt(e.RowIndex + 1);
			// A black bottom line closes a group when the next row belongs to another group. The
			// last grid row, or a row followed by no entry, gets no line.
			if (nextRow != null && nextRow.GroupId != item.GroupId)
			{
				GraphicsUtil.DrawLine(e.Graphics, Pens.Black, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
			}
		}
	}

	/// <summary>
	/// 绘制行首单元格。
	/// </summary>
	/// <param name="e"></param>
	/// <param name="row"></param>
	private void PaintTreeCell(DataGridViewCellPaintingEventArgs e, GridRow row)
	{
		if (e.CellStyle == null || e.Graphics == null)
		{
			return;
		}
		// Same style fallback as PaintCell: cell, then row, then default.
		TextStyle style = row.GetCellStyle(e.ColumnIndex, false) ?? row.GetRowStyle(false) ?? TextStyle.Default;

		bool isRowSelected = (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
		Rectangle bounds = e.CellBounds;
		Color bgColor = style.BackColor.IsEmpty ? e.CellStyle.BackColor : style.BackColor;

		// 获取数据画刷，然后清空被占用的区域。
		Brush bgBrush = GetBrush(isRowSelected ? e.CellStyle.SelectionBackColor : bgColor);
		GraphicsUtil.FillRectangle(e.Graphics, bgBrush, bounds);

		// When the grid is scrolled sideways, a gray right border separates the tree column from
		// the scrolled cells.
		if (ResultsGrid.HorizontalScrollingOffset != 0)
		{
			GraphicsUtil.DrawLine(e.Graphics, Pens.Gray, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom);
		}

		GroupRow folderRow = GetGroupRow(e.RowIndex);

		if (folderRow != null)
		{
			Bitmap image = !folderRow.Group.IsCollapsed ? ExpandedGlyph : CollapsedGlyph;
			int verticalOffset = (bounds.Height - image.Height) / 2;
			// ExpanderBounds is stored so HitTestGlyph can test clicks against where the glyph was
			// last painted.
			folderRow.ExpanderBounds = new Rectangle(bounds.X, bounds.Y + verticalOffset, image.Width, image.Height);
			GraphicsUtil.DrawImage(e.Graphics, image, folderRow.ExpanderBounds);
			PaintGroupGlyph(folderRow, e);
			e.Handled = true;
			return;
		}

		// Rows that are neither group rows nor item rows are left to the grid's default painting.
		ItemRow itemRow = Entries[e.RowIndex] as ItemRow;
		if (itemRow == null)
		{
			return;
		}

		itemRow.ResetLocationBounds();
		FileEntry item = GetEntryAt(e.RowIndex);

		if (item != null)
		{
			// On the first paint of a row in a duplicate chain, walks upward while the previous
			// entry is in the same chain and caches the start row under DuplicateIndex. For
			// example, if rows 7 to 9 form chain 3 and row 9 is painted first, GroupStartRows[3]
			// becomes 7.
			if (item.DuplicateIndex > 0 && !DictionaryUtil.ContainsKey(GroupStartRows, item.DuplicateIndex))
			{
				int startRow = e.RowIndex;
				while (item.IsSameChain(GetEntryAt(startRow - 1)))
				{
					--startRow;
				}
				GroupStartRows[item.DuplicateIndex] = startRow;
			}
			if (IsRowVisible(e.RowIndex))
			{
				Image image = null;
				// With paintLinked, a non-duplicate entry gets a start marker; otherwise, with
				// paintCollapser, a non-link location gets an end marker. IsPinned picks the on or
				// off image, and MarkerBounds records where it was drawn.
				if (paintLinked && item.DuplicateIndex == 0U)
				{
					image = item.IsPinned ? StartMarkerOn : StartMarkerOff;
				}
				else if (paintCollapser && !item.Location.IsLink)
				{
					image = item.IsPinned ? EndMarkerOn : EndMarkerOff;
				}
				if (image != null)
				{
					int markerTop = bounds.Y + (bounds.Height - image.Height) / 2;
					Rectangle markerBounds = new Rectangle(bounds.X, markerTop, image.Width, image.Height);
					GraphicsUtil.DrawImage(e.Graphics, image, markerBounds);
					itemRow.MarkerBounds = markerBounds;
				}
			}

			// Filled or plain glyph normally; linked entries use the checked or unchecked images
			// instead.
			Bitmap rightArrow = item.IsChecked ? FilledGlyph : PlainGlyph;
			if (item.IsLinked)
			{
				rightArrow = item.IsChecked ? CheckedGlyph : UncheckedGlyph;
			}
			if (item.DuplicateIndex > 0 && rightArrow != null)
			{
				FileEntry neighbor = GetEntryAt(e.RowIndex - 1);
				// When the row above is the same file, a dashed connector replaces the glyph. It
				// runs down to mid-height, then right to the edge, and on to the bottom when the
				// row below is also the same file. Nulling rightArrow skips the glyph and its
				// bounds.
				if (item.IsSameFile(neighbor))
				{
					// The pen is created once and reused on later paints.
					if (DashPen == null)
					{
						// 初始化颜色。
						DashPen = new Pen(DashColor);
					}
					DashPen.DashStyle = DashStyle.Dash;
					// The line's x is half a glyph width in from the right edge, where the glyph
					// would otherwise sit.
					int midX = bounds.Right - rightArrow.Width / 2;
					GraphicsUtil.DrawLine(e.Graphics, DashPen, midX, bounds.Y, midX, bounds.Y + bounds.Height / 2);
					GraphicsUtil.DrawLine(e.Graphics, DashPen, midX, bounds.Y + bounds.Height / 2, bounds.Right, bounds.Y + bounds.Height / 2);

					neighbor = GetEntryAt(e.RowIndex + 1);
					if (item.IsSameFile(neighbor))
					{
						GraphicsUtil.DrawLine(e.Graphics, DashPen, midX, bounds.Y + bounds.Height, midX, bounds.Y + bounds.Height / 2);
					}
					rightArrow = null;
				}
			}
			if (rightArrow != null)
			{
				int verticalOffset = (bounds.Height - rightArrow.Height) / 2;
				// Glyph bounds are 1 pixel in from the right edge and saved for HitTestGlyph.
				itemRow.GlyphBounds = new Rectangle(bounds.Right - rightArrow.Width - 1, bounds.Y + verticalOffset, rightArrow.Width, rightArrow.Height);
				GraphicsUtil.DrawImage(e.Graphics, rightArrow, itemRow.GlyphBounds);
			}

			// 对于一个分组，绘制末行的底线。
			if (e.RowIndex < ResultsGrid.RowCount - 1)
			{
				// 获取下一行数据。如果不属于此分组则绘制底线。
				FileEntry nextRow = GetEntryAt(e.RowIndex + 1);
				if (nextRow != null && nextRow.GroupId != item.GroupId)
				{
					GraphicsUtil.DrawLine(e.Graphics, Pens.Black, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
				}
			}

			GridRow noteRow = Entries[e.RowIndex];
			if (TextUtil.HasText(noteRow.HeaderText))
			{
				// Note text starts after the start marker's width and stops before the glyph when
				// one is drawn; "right" is a width here.
				int left = bounds.X + StartMarkerOn.Width;
				int top = bounds.Y + 3 + e.CellStyle.Padding.Top + 2;
				int right = bounds.Right - left;
				if (rightArrow != null)
				{
					right = bounds.Right - rightArrow.Width - 1 - left;
				}
				Rectangle textBounds = new Rectangle(left, top, right, bounds.Bottom - top);
				GraphicsUtil.DrawText(e.Graphics, noteRow.HeaderText, NoteFont, textBounds, Color.Gray, TextFormatFlags.Default);
			}
		}
		e.Handled = true;
	}

	/// <summary>
	/// 完成一个单元格绘制中的错误提醒绘制。
	/// </summary>
	/// <param name="e"></param>
	/// <param name="ex"></param>
	private void PaintErrorCell(DataGridViewCellPaintingEventArgs e, Exception ex)
	{
		// Fallback paint for a failed cell: plain background and a red message. Its own errors are
		// only logged, so a failing cell cannot throw out of painting.
		try
		{
			if (e.Graphics == null || e.CellStyle == null)
			{
				return;
			}
			Graphics g = e.Graphics;

			Rectangle bounds = e.CellBounds;
			GraphicsUtil.FillRectangle(e.Graphics, GetBrush(e.CellStyle.BackColor), bounds);

			int left = bounds.X + 3 + e.CellStyle.Padding.Left,
				top = bounds.Y + 3 + e.CellStyle.Padding.Top;
			Rectangle textBounds = new Rectangle(left, top, bounds.Right - left, bounds.Bottom - top);

			GraphicsUtil.DrawText(g, StringLookup.Get(745) + ex.Message, ResultsGrid.Font, textBounds, Color.Red, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
		}
		catch (Exception error)
		{
			ErrorLog.Log(error, StringLookup.Get(746));
		}
	}

	/// <summary>
	/// 第一行的绘制文本框。
	/// </summary>
	/// <param name="e"></param>
	private void PaintHeaderCell(DataGridViewCellPaintingEventArgs e)
	{
		// Set before the null checks, so the default header never paints, even when nothing custom
		// is drawn.
		e.Handled = true;
		if (e.Graphics == null || e.CellStyle == null)
		{
			return;
		}
		Graphics g = e.Graphics;
		IDeviceContext context = g;
		Color headerBgColor = Color.WhiteSmoke;
		Brush bgBrush = GetBrush(headerBgColor);
		Rectangle bounds = e.CellBounds;
		GraphicsUtil.FillRectangle(g, bgBrush, bounds);

		int columnIndex = e.ColumnIndex;
		// Columns after the first draw a filter box; column 0 draws the logo.
		if (columnIndex > 0)
		{
			ColumnInfo filter = EntryForColumn(columnIndex);
			if (filter == null)
			{
				return;
			}

			string text = string.Empty;
			// The kind label appears only when the filter has both a kind and a value.
			if (!PathUtil.IsEmpty(filter.Kind) && !filter.HasNoValue)
			{
				// 显示搜索文本。
				text = PathUtil.GetKindName(filter.Kind);
			}
			string valueText = TextUtil.TrimOrEmpty(filter.Value);

			int left = bounds.X + 3, top = bounds.Y + 3;
			Rectangle textBounds = new Rectangle(left, top, bounds.Right - left, bounds.Bottom - top - 3);
			Font cellStyleFont = e.CellStyle.Font;
			Color foreColor = Color.Black;
			using Font lineFont = new Font(cellStyleFont.FontFamily, 8F, FontStyle.Bold);

			// Pads the kind label with a space on each side.
			text = " " + text + " ";

			Size kindSize = TextRenderer.MeasureText(
				context, text, lineFont, textBounds.Size,
				TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
			// If the label is not narrower than the cell, it is dropped and kindSize becomes
			// empty, so the box takes the full text width.
			if (kindSize.Width < bounds.Width)
			{
				GraphicsUtil.DrawText(context, text, lineFont, textBounds, Color.DarkBlue, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
			}
			else
			{
				kindSize = Size.Empty;
			}

			// The box starts right after the label and is narrowed by the label width plus 5. With
			// a text width of 97 and a 40-pixel label, it starts 40 pixels right and is 52 wide.
			Rectangle lineBounds = RectUtil.GrowWidth(RectUtil.WithLocation(textBounds, PointUtil.OffsetX(textBounds.Location, kindSize.Width)), -kindSize.Width - 5);

			// 灰色突出显示。
			Brush lineBackBrush = TextUtil.IsEmpty(valueText) || PathUtil.IsEmpty(filter.Kind) ? Brushes.GhostWhite : Brushes.White;

			// Ghost white when the value or kind is empty, white otherwise.
			GraphicsUtil.FillRectangle(g, lineBackBrush, lineBounds);
			GraphicsUtil.DrawRectangle(g, Pens.DarkGray, lineBounds);

			GraphicsUtil.DrawText(context, StringLookup.Get(747) + valueText, cellStyleFont, lineBounds, foreColor, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
			// Records the drawn filter box for this column index.
			CellBounds[columnIndex] = lineBounds;

			return;
		}

		// 最左一列，第一行。
		if (LogoBox.Image != null)
		{
			// Draws the logo at LogoBox's location, offset from the cell's top-left corner.
			GraphicsUtil.DrawImage(g, LogoBox.Image, PointUtil.Add(e.CellBounds.Location, LogoBox.Location));
		}
	}

	/// <summary>
	/// 绘制同一分组中的项之间的联系。
	/// </summary>
	/// <param name="rowIndex"></param>
	/// <param name="g"></param>
	private void PaintTreeConnectors(int rowIndex, Graphics g)
	{
		try
		{
			// Does nothing for rows without an entry or with DuplicateIndex 0.
			FileEntry first = GetEntryAt(rowIndex);
			// 非重复行的组号为0。
			if (first == null || first.DuplicateIndex == 0U)
			{
				return;
			}

			List<FileEntry> groupItems = ListPool<FileEntry>.Shared.Rent();
			int nextIndex = rowIndex;
			FileEntry current = first;
			// Collects consecutive rows from rowIndex downward until IsSameChain fails.
			while (first.IsSameChain(current))
			{
				if (current != null)
				{
					groupItems.Add(current);
				}
				nextIndex++;
				current = GetEntryAt(nextIndex);
			}

			// Neighbors are chain members that are not the same file as the first entry. Any
			// neighbor widens the bracket from 5 to 10 pixels and moves the marker into the first
			// row.
			List<FileEntry> neighbors = ListPool<FileEntry>.Shared.RentAndAddRange(groupItems.Where(entry => !first.IsSameFile(entry)));
			int count = groupItems.Count;
			// Spans the chain's rows less 4 pixels: 3 rows of 22 give 62.
			int height = ResultsGrid.RowTemplate.Height * count - 4;
			Rectangle intersectionBounds = Rectangle.Empty;
			Rectangle firstCell;
			// When the group starts above the first displayed row, the position is anchored at
			// FirstDisplayedRow and shifted upward by the number of hidden rows.
			if (FirstDisplayedRow <= rowIndex)
			{
				firstCell = ResultsGrid.GetCellDisplayRectangle(TreeColumn.Index, rowIndex, false);
			}
			else
			{
				// 需要固定在开始行处。
				intersectionBounds = firstCell = ResultsGrid.GetCellDisplayRectangle(TreeColumn.Index, FirstDisplayedRow, false);
				// intersectionBounds keeps the first visible cell for clipping. For a group
				// starting at row 10 with row 12 first displayed and rows 22 high, the offset is
				// -44.
				firstCell.Offset(0, (rowIndex - FirstDisplayedRow) * firstCell.Height);
			}

			// A bracket is drawn only for chains of two or more rows.
			if (count > 1)
			{
				int indent = 5;
				if (neighbors.Any())
				{
					indent = 10;
				}
				int top = firstCell.Top + 2;
				int right = firstCell.Right - 17;
				int left = right - indent;
				int bottom = top + height;
				int middle = top + height / 2;
				// Top arm, down to a left-pointing notch at mid-height, then down to the bottom
				// arm.
				Point[] points = new Point[] {
					new Point(right, top), new Point(left, top),
					new Point(left, middle - 4), new Point(left - 4, middle), new Point(left, middle + 4),
					new Point(left, bottom), new Point(right, bottom) };

				if (intersectionBounds.Height > 0)
				{
					// If the bracket lies wholly above the visible top, nothing is drawn; the
					// lists are returned before the early exit.
					if (points.Last().Y < intersectionBounds.Y)
					{
						ListPool<FileEntry>.Shared.Return(ref neighbors);
						ListPool<FileEntry>.Shared.Return(ref groupItems);
						return;
					}

					// Walking from the end, each point above the visible top is pulled down to it,
					// keeping the x of the point after it. The hidden part collapses onto the top
					// edge of the first visible row.
					for (int i = points.Length - 1; i >= 1; i--)
					{
						if (points[i - 1].Y < intersectionBounds.Y)
						{
							points[i - 1] = points[i].Y == intersectionBounds.Y
								? points[i]
								: new Point(points[i].X, intersectionBounds.Y);
						}
					}
				}
				GraphicsUtil.DrawLines(g, Pens.Green, points);
			}

			if (first.HasMarker && paintLinked)
			{
				Bitmap marker = first.IsPinned ? StartMarkerOn : StartMarkerOff;
				ItemRow itemRow = (ItemRow)Entries[rowIndex];
				if (!neighbors.Any())
				{
					// Without neighbors, the marker is centered on the bracket's mid-height. With
					// an even count, the second row gets the same bounds, so a click on either row
					// hits it.
					itemRow.MarkerBounds = new Rectangle(firstCell.Left, firstCell.Top + (height / 2 + 2) - marker.Height / 2, marker.Width, marker.Height);
					GraphicsUtil.DrawImage(g, marker, itemRow.MarkerBounds);
					if (count % 2 == 0)
					{
						((ItemRow)Entries[rowIndex + 1]).MarkerBounds = itemRow.MarkerBounds;
					}
				}
				else
				{
					// With neighbors, the marker is centered in the first row's own cell.
					Rectangle cell = ResultsGrid.GetCellDisplayRectangle(TreeColumn.Index, rowIndex, false);
					int markerTop = cell.Y + (cell.Height - marker.Height) / 2;
					itemRow.MarkerBounds = new Rectangle(cell.X, markerTop, marker.Width, marker.Height);
					GraphicsUtil.DrawImage(g, marker, itemRow.MarkerBounds);
				}
			}

			// 显示结果集中的项到其关联项的直接画线。
			foreach (FileEntry item in neighbors)
			{
				// For each neighbor, finds another member that is the same file and draws an arrow
				// bracket between their rows; list indexes plus rowIndex give grid rows.
				FileEntry match = groupItems.FirstOrDefault(other => other != item && item.IsSameFile(other));
				if (match != null)
				{
					int pivot = groupItems.IndexOf(match);
					int position = groupItems.IndexOf(item);
					PaintRangeBracket(pivot + rowIndex, position + rowIndex, g);
				}
			}

			// Pooled lists go back to the pool on the normal path.
			ListPool<FileEntry>.Shared.Return(ref neighbors);
			ListPool<FileEntry>.Shared.Return(ref groupItems);
		}
		catch (Exception ex)
		{
			ErrorLog.Log(ex, StringLookup.Get(748));
		}
	}

	/// <summary>
	/// 绘制用直接线连接的项。
	/// </summary>
	/// <param name="pivot"></param>
	/// <param name="current"></param>
	/// <param name="g"></param>
	private void PaintRangeBracket(int pivot, int current, Graphics g)
	{
		try
		{
			FileEntry pivotEntry = GetEntryAt(pivot);
			// Only duplicate entries get a bracket.
			if (pivotEntry == null || pivotEntry.DuplicateIndex == 0U)
			{
				return;
			}

			// Both end rows count as spanned. For example, pivot 5 and current 8 span 4 rows,
			// so the height is 3 row heights.
			int spannedRows = Math.Abs(current - pivot) + 1;
			// Both end rows count as spanned; the bracket starts at the upper of the two rows.
			int topRow = Math.Min(pivot, current);
			int rowHeight = ResultsGrid.RowTemplate.Height;
			int height = rowHeight * (spannedRows - 1);

			Rectangle firstCell;
			if (FirstDisplayedRow <= topRow)
			{
				firstCell = ResultsGrid.GetCellDisplayRectangle(TreeColumn.Index, topRow, false);
			}
			else
			{
				// 需要固定在开始行处。
				firstCell = ResultsGrid.GetCellDisplayRectangle(TreeColumn.Index, FirstDisplayedRow, false);
				firstCell.Offset(0, (topRow - FirstDisplayedRow) * firstCell.Height);
			}

			// Equal rows draw nothing.
			if (spannedRows <= 1)
			{
				return;
			}

			// Ends sit at row centers, with a 6-pixel-wide bracket 16 pixels in from the right
			// edge.
			int centerTop = firstCell.Top + rowHeight / 2;
			int centerBottom = centerTop + height;
			int displayX = firstCell.Right - 16;
			int left = displayX - 6;
			Point[] points = new Point[] {
						new Point(displayX,centerTop),new Point(left,centerTop),
						new Point(left, centerBottom),new Point(displayX,centerBottom) };

			using (Pen pen = (Pen)Pens.BlueViolet.Clone())
			{
				// The path runs from the top row to the bottom row, so this cap choice always puts
				// the arrowhead on the pivot's row.
				if (topRow == current)
				{
					pen.CustomEndCap = CreateArrowCap();
				}
				else
				{
					pen.CustomStartCap = CreateArrowCap();
				}
				GraphicsUtil.DrawLines(g, pen, points);
			}
		}
		catch (Exception error)
		{
			ErrorLog.Log(error, StringLookup.Get(749));
		}
	}

	/// <summary>
	/// 获取箭头线帽。
	/// </summary>
	/// <returns></returns>
	private CustomLineCap CreateArrowCap()
	{
		// Built once and cached in ArrowCap. The stroke path is a closed triangle from the origin,
		// 2 units on each side.
		if (ArrowCap == null)
		{
			GraphicsPath path = new GraphicsPath();
			int size = 2;
			Point[] points = new Point[] { Point.Empty, new Point(size, -size), new Point(-size, -size), Point.Empty };
			path.AddLines(points);
			ArrowCap = new CustomLineCap(null, path);
		}
		return ArrowCap;
	}

	/// <summary>
	/// 绘制分组的选择标志。
	/// </summary>
	/// <param name="row"></param>
	/// <param name="e"></param>
	private void PaintGroupGlyph(GroupRow row, DataGridViewCellPaintingEventArgs e)
	{
		EntryGroup group = row?.Group;
		if (group == null)
		{
			return;
		}
		// Group state comes from the first entry, and any disagreeing entry makes it mixed;
		// expects at least one entry.
		bool isChecked = group[0].IsChecked;
		bool isMixed = group.Any(entry => entry.IsChecked != isChecked);
		Bitmap glyph = PlainGlyph;
		if (isMixed)
		{
			glyph = MixedGlyph;
		}
		else if (isChecked)
		{
			glyph = FilledGlyph;
		}
		DataGridViewColumn column = ResultsGrid.Columns[TreeColumn.Index];
		int verticalOffset = (e.CellBounds.Height - glyph.Height) / 2;
		// x comes from the tree column's width, two glyph widths from its right edge, not from
		// CellBounds.X.
		row.GlyphBounds = new Rectangle(column.Width - 2 * glyph.Width, e.CellBounds.Y + verticalOffset, glyph.Width, glyph.Height);
		GraphicsUtil.DrawImage(e.Graphics, glyph, row.GlyphBounds);
	}

	/// <summary>
	/// 将鼠标点转换为方形编号状态。
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	private HitBlock HitTestGlyph(DataGridViewCellMouseEventArgs e)
	{
		// A negative row index is the header row.
		if (e.RowIndex < 0)
		{
			return HitBlock.Default;
		}

		if (e.ColumnIndex != TreeColumn.Index)
		{
			return HitBlock.Default;
		}
		// Uses the live cursor converted to grid client coordinates, because the bounds stored
		// during painting come from CellBounds in that same space, not the cell-relative
		// e.Location.
		Point clientPoint = ResultsGrid.PointToClient(Cursor.Position);
		if (IsGroupRow(e.RowIndex))
		{
			GroupRow groupRow = (GroupRow)Entries[e.RowIndex];
			// The check glyph is tested before the expander.
			if (groupRow.GlyphBounds.Contains(clientPoint))
			{
				return HitBlock.GroupCheckGlyph;
			}
			if (groupRow.ExpanderBounds.Contains(clientPoint))
			{
				// 每组头部。
				return HitBlock.GroupExpander;
			}
		}
		else
		{
			ItemRow fileRow = (ItemRow)Entries[e.RowIndex];
			if (fileRow.GlyphBounds.Contains(clientPoint))
			{
				return HitBlock.EntryCheckGlyph;
			}
			// Marker bounds may be shared with the row above, as set in PaintTreeConnectors.
			if (fileRow.MarkerBounds.Contains(clientPoint))
			{
				return HitBlock.EntryPinMarker;
			}
		}
		return HitBlock.Default;
	}
}
