/*
 * Builds the main window's results grid, menus, filter bar, status bar and timers, and wires their
 * events to handlers, many of which forward to Session.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
	private void InitializeComponent()
	{
		this.components = new Container();
		DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
		this.ResultsGrid = new ResultsGridView();
		this.TreeColumn = new DataGridViewTextBoxColumn();
		this.FileNameColumn = new DataGridViewTextBoxColumn();
		this.ExtensionColumn = new DataGridViewTextBoxColumn();
		this.FolderColumn = new DataGridViewTextBoxColumn();
		this.SourceColumn = new DataGridViewTextBoxColumn();
		this.SizeColumn = new DataGridViewTextBoxColumn();
		this.LinkCountColumn = new DataGridViewTextBoxColumn();
		this.CopyCountColumn = new DataGridViewTextBoxColumn();
		this.ModifiedColumn = new DataGridViewTextBoxColumn();
		this.DetailsColumn = new DataGridViewTextBoxColumn();
		this.GroupCountColumn = new DataGridViewTextBoxColumn();
		this.LastColumn = new DataGridViewTextBoxColumn();
		this.GridMenu = new ContextMenuStrip(this.components);
		this.OpenMenuItem = new ToolStripMenuItem();
		this.OpenLocationMenuItem = new ToolStripMenuItem();
		this.RenameMenuItem = new ToolStripMenuItem();
		this.RenameGroupMenuItem = new ToolStripMenuItem();
		this.MarkSubmenuItem = new ToolStripMenuItem();
		this.UnmarkSubmenuItem = new ToolStripMenuItem();
		this.InvertSubmenuItem = new ToolStripMenuItem();
		this.GridSeparator1 = new ToolStripSeparator();
		this.OpenWithMenuItem = new ToolStripMenuItem();
		this.OpenWithOtherMenuItem = new ToolStripMenuItem();
		this.GridSeparator2 = new ToolStripSeparator();
		this.EditMenuItem = new ToolStripMenuItem();
		this.GridSeparator3 = new ToolStripSeparator();
		this.CopyMenuItem = new ToolStripMenuItem();
		this.CopyAllMenuItem = new ToolStripMenuItem();
		this.LinkMenuItem = new ToolStripMenuItem();
		this.LinkMarkedMenuItem = new ToolStripMenuItem();
		this.GridSeparator4 = new ToolStripSeparator();
		this.DeleteMenuItem = new ToolStripMenuItem();
		this.DeletePermanentMenuItem = new ToolStripMenuItem();
		this.MoveMenuItem = new ToolStripMenuItem();
		this.ProcessMenuItem = new ToolStripMenuItem();
		this.MoreMenuItem = new ToolStripMenuItem();
		this.MoreSettingsMenuItem = new ToolStripMenuItem();
		this.GridSeparator5 = new ToolStripSeparator();
		this.CopyInfoMenuItem = new ToolStripMenuItem();
		this.CopyPathMenuItem = new ToolStripMenuItem();
		this.CopyFullPathMenuItem = new ToolStripMenuItem();
		this.CopyNameMenuItem = new ToolStripMenuItem();
		this.CopyTableMenuItem = new ToolStripMenuItem();
		this.GridSeparator6 = new ToolStripSeparator();
		this.MarkAllMenuItem = new ToolStripMenuItem();
		this.MarkFolderMenuItem = new ToolStripMenuItem();
		this.MarkFolderOnlyMenuItem = new ToolStripMenuItem();
		this.MarkFirstMenuItem = new ToolStripMenuItem();
		this.FindMenuItem = new ToolStripMenuItem();
		this.UnmarkAllMenuItem = new ToolStripMenuItem();
		this.UnmarkGroup1MenuItem = new ToolStripMenuItem();
		this.UnmarkGroup2MenuItem = new ToolStripMenuItem();
		this.UnmarkIndexMenuItem = new ToolStripMenuItem();
		this.MarkSimilarMenuItem = new ToolStripMenuItem();
		this.UnmarkFolderMenuItem = new ToolStripMenuItem();
		this.UnmarkFolderOnlyMenuItem = new ToolStripMenuItem();
		this.InvertMenuItem = new ToolStripMenuItem();
		this.ProtectMenuItem = new ToolStripMenuItem();
		this.GridSeparator7 = new ToolStripSeparator();
		this.PropertiesMenuItem = new ToolStripMenuItem();
		this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
		this.StatusBar = new StatusStrip();
		this.GroupsCaptionLabel = new ToolStripStatusLabel();
		this.LeftStatusLabel = new ToolStripStatusLabel();
		this.RightStatusLabel = new ToolStripStatusLabel();
		this.FilesCaptionLabel = new ToolStripStatusLabel();
		this.FilesCountLabel = new ToolStripStatusLabel();
		this.SizeLabel = new ToolStripStatusLabel();
		this.ErrorsCaptionLabel = new ToolStripStatusLabel();
		this.ErrorsLabel = new ToolStripStatusLabel();
		this.ScanProgressBar = new ToolStripProgressBar();
		this.HintLabel = new ToolStripStatusLabel();
		this.ElapsedCaptionLabel = new ToolStripStatusLabel();
		this.ElapsedLabel = new ToolStripStatusLabel();
		this.ProgressLabel = new ToolStripStatusLabel();
		this.MemoryLabel = new ToolStripStatusLabel();
		this.UiTimer = new System.Windows.Forms.Timer(this.components);
		this.SecondaryOptionBox = new CheckBox();
		this.LogBox = new TextBox();
		this.MainSplit = new SplitContainer();
		this.ToolContainer = new ToolStripContainer();
		this.PlaceholderLabel = new Label();
		this.GridPanel = new Panel();
		this.FilterPanel = new Panel();
		this.FilterMenu = new ContextMenuStrip(this.components);
		this.ClearFiltersMenuItem = new ToolStripMenuItem();
		this.LogoBox = new PictureBox();
		this.FilterContentPanel = new Panel();
		this.FilterLayout = new TableLayoutPanel();
		this.FilterCaptionLabel = new Label();
		this.FilterKindBox = new ComboBox();
		this.FilterTextBox = new TextBox();
		this.FilterSizePanel = new Panel();
		this.FilterSizeLayout = new TableLayoutPanel();
		this.FilterSizeBox = new NumericUpDown();
		this.FilterUnitBox = new ComboBox();
		this.FilterDatePicker = new DateTimePicker();
		this.FilterValueBox = new ComboBox();
		this.ApplyFilterButton = new Button();
		this.CloseFilterButton = new Button();
		this.SideToolStrip = new ToolStrip();
		this.PinButton = new ToolStripButton();
		this.ClearLogButton = new Button();
		this.PrimaryOptionBox = new CheckBox();
		this.SaveResultsDialog = new SaveFileDialog();
		this.OpenResultsDialog = new OpenFileDialog();
		this.NewSearchButton = new ToolStripButton();
		this.ToolSeparator1 = new ToolStripSeparator();
		this.SearchButton = new ToolStripButton();
		this.ToolSeparator2 = new ToolStripSeparator();
		this.UpdateButton = new ToolStripButton();
		this.MainToolStrip = new ToolStrip();
		this.ToolSeparator0 = new ToolStripSeparator();
		this.FilterButton = new ToolStripButton();
		this.ToolSeparator3 = new ToolStripSeparator();
		this.ModeLabel = new ToolStripLabel();
		this.ModeDropDown = new ToolStripDropDownButton();
		this.ModeStartMenuItem = new ToolStripMenuItem();
		this.ModeStopMenuItem = new ToolStripMenuItem();
		this.ToolSeparator4 = new ToolStripSeparator();
		this.ReportButton = new ToolStripButton();
		this.ToolSeparator5 = new ToolStripSeparator();
		this.PreviewButton = new ToolStripButton();
		this.HintToolTip = new ToolTip(this.components);
		this.TopMenu = new MenuStrip();
		this.FileMenu = new ToolStripMenuItem();
		this.SaveMenuItem = new ToolStripMenuItem();
		this.LoadResultsMenuItem = new ToolStripMenuItem();
		this.RecentMenuItem = new ToolStripMenuItem();
		this.ImportMenuItem = new ToolStripMenuItem();
		this.ExportHiddenMenuItem = new ToolStripMenuItem();
		this.FileSeparator1 = new ToolStripSeparator();
		this.PrintMenuItem = new ToolStripMenuItem();
		this.FileSeparator2 = new ToolStripSeparator();
		this.ExitMenuItem = new ToolStripMenuItem();
		this.MenuSeparator1 = new ToolStripSeparator();
		this.MarkMenu = new ToolStripMenuItem();
		this.MarkAllMainMenuItem = new ToolStripMenuItem();
		this.MarkGroup1MenuItem = new ToolStripMenuItem();
		this.MarkGroup2MenuItem = new ToolStripMenuItem();
		this.MarkInFolderMenuItem = new ToolStripMenuItem();
		this.MarkInFolderTreeMenuItem = new ToolStripMenuItem();
		this.MarkFirstMainMenuItem = new ToolStripMenuItem();
		this.MarkSimilarMainMenuItem = new ToolStripMenuItem();
		this.FindMainMenuItem = new ToolStripMenuItem();
		this.InvertMainMenuItem = new ToolStripMenuItem();
		this.MarkNewerMenuItem = new ToolStripMenuItem();
		this.MarkOlderMenuItem = new ToolStripMenuItem();
		this.MarkRuleMenuItem = new ToolStripMenuItem();
		this.MarkExtraMenuItem1 = new ToolStripMenuItem();
		this.MarkExtraMenuItem2 = new ToolStripMenuItem();
		this.MarkMoreMenuItem = new ToolStripMenuItem();
		this.UnmarkMenu = new ToolStripMenuItem();
		this.UnmarkAllMainMenuItem = new ToolStripMenuItem();
		this.UnmarkGroup1MainMenuItem = new ToolStripMenuItem();
		this.UnmarkGroup2MainMenuItem = new ToolStripMenuItem();
		this.UnmarkInFolderMenuItem = new ToolStripMenuItem();
		this.UnmarkInFolderTreeMenuItem = new ToolStripMenuItem();
		this.UnmarkIndexMainMenuItem = new ToolStripMenuItem();
		this.UnmarkSimilarMenuItem = new ToolStripMenuItem();
		this.UnmarkSimilarAllMenuItem = new ToolStripMenuItem();
		this.ProtectMainMenuItem = new ToolStripMenuItem();
		this.UnmarkRuleMenuItem = new ToolStripMenuItem();
		this.UnmarkProtectedMenuItem = new ToolStripMenuItem();
		this.UnmarkNewerMenuItem = new ToolStripMenuItem();
		this.UnmarkOlderMenuItem = new ToolStripMenuItem();
		this.UnmarkExtraMenuItem1 = new ToolStripMenuItem();
		this.UnmarkExtraMenuItem2 = new ToolStripMenuItem();
		this.UnmarkMoreMenuItem = new ToolStripMenuItem();
		this.ToolsMenu = new ToolStripMenuItem();
		this.MarkByNameMenuItem = new ToolStripMenuItem();
		this.MarkBySizeMenuItem = new ToolStripMenuItem();
		this.MarkByOriginMenuItem = new ToolStripMenuItem();
		this.MarkByDateMenuItem = new ToolStripMenuItem();
		this.MarkByTypeMenuItem = new ToolStripMenuItem();
		this.MarkByAgeMenuItem = new ToolStripMenuItem();
		this.MarkOldestMenuItem = new ToolStripMenuItem();
		this.MarkNewestMenuItem = new ToolStripMenuItem();
		this.MarkLargestMenuItem = new ToolStripMenuItem();
		this.MarkCustomMenuItem = new ToolStripMenuItem();
		this.FileActionsDropDown = new ToolStripDropDownButton();
		this.MenuSeparator2 = new ToolStripSeparator();
		this.OptionsMenu = new ToolStripMenuItem();
		this.LanguageMenuItem = new ToolStripMenuItem();
		this.DefaultLanguageMenuItem = new ToolStripMenuItem();
		this.LanguageSeparator = new ToolStripSeparator();
		this.UnitsMenuItem = new ToolStripMenuItem();
		this.UnitsAutoMenuItem = new ToolStripMenuItem();
		this.UnitsKbMenuItem = new ToolStripMenuItem();
		this.UnitsMbMenuItem = new ToolStripMenuItem();
		this.ConfirmMenuItem = new ToolStripMenuItem();
		this.FlagMenuItem = new ToolStripMenuItem();
		this.ShortcutsMenuItem = new ToolStripMenuItem();
		this.SettingsMenuItem = new ToolStripMenuItem();
		this.MenuSeparator3 = new ToolStripSeparator();
		this.HelpMenu = new ToolStripMenuItem();
		this.HelpContentsMenuItem = new ToolStripMenuItem();
		this.WebsiteMenuItem = new ToolStripMenuItem();
		this.OfferMenuItem = new ToolStripMenuItem();
		this.ContactMenuItem = new ToolStripMenuItem();
		this.CheckUpdatesMenuItem = new ToolStripMenuItem();
		this.HelpSeparator = new ToolStripSeparator();
		this.AboutMenuItem = new ToolStripMenuItem();
		this.DebugMenu = new ToolStripMenuItem();
		this.DebugTestMenuItem = new ToolStripMenuItem();
		this.DebugOtherMenuItem = new ToolStripMenuItem();
		this.BottomPanel = new Panel();
		this.DebugLabel = new Label();
		this.TickLabel = new Label();
		this.OptionsPanel = new Panel();
		this.GroupModeLayout = new TableLayoutPanel();
		this.GroupModeBox = new ComboBox();
		this.GroupModeLabel = new Label();
		this.LogMenu = new ContextMenuStrip(this.components);
		this.LogCopyMenuItem = new ToolStripMenuItem();
		this.DelayTimer = new System.Windows.Forms.Timer(this.components);
		this.CopyMenu = new ContextMenuStrip(this.components);
		this.CopyAllShortcutMenuItem = new ToolStripMenuItem();
		this.CopyOtherMenuItem = new ToolStripMenuItem();
		this.ExtraMenu = new ContextMenuStrip(this.components);
		this.ExtraMenuItem = new ToolStripMenuItem();
		this.SearchMenu = new ContextMenuStrip(this.components);
		this.SearchNewMenuItem = new ToolStripMenuItem();
		this.SearchFilterMenuItem = new ToolStripMenuItem();
		this.SearchFindMenuItem = new ToolStripMenuItem();
		this.SearchReportMenuItem = new ToolStripMenuItem();
		this.StatusTimer = new System.Windows.Forms.Timer(this.components);
		this.ColumnMenu = new ContextMenuStrip(this.components);
		((ISupportInitialize)this.ResultsGrid).BeginInit();
		this.GridMenu.SuspendLayout();
		this.StatusBar.SuspendLayout();
		((ISupportInitialize)this.MainSplit).BeginInit();
		this.MainSplit.Panel1.SuspendLayout();
		this.MainSplit.Panel2.SuspendLayout();
		this.MainSplit.SuspendLayout();
		this.ToolContainer.ContentPanel.SuspendLayout();
		this.ToolContainer.LeftToolStripPanel.SuspendLayout();
		this.ToolContainer.SuspendLayout();
		this.GridPanel.SuspendLayout();
		this.FilterPanel.SuspendLayout();
		this.FilterMenu.SuspendLayout();
		((ISupportInitialize)this.LogoBox).BeginInit();
		this.FilterContentPanel.SuspendLayout();
		this.FilterLayout.SuspendLayout();
		this.FilterSizePanel.SuspendLayout();
		this.FilterSizeLayout.SuspendLayout();
		((ISupportInitialize)this.FilterSizeBox).BeginInit();
		this.SideToolStrip.SuspendLayout();
		this.MainToolStrip.SuspendLayout();
		this.TopMenu.SuspendLayout();
		this.BottomPanel.SuspendLayout();
		this.OptionsPanel.SuspendLayout();
		this.GroupModeLayout.SuspendLayout();
		this.LogMenu.SuspendLayout();
		this.CopyMenu.SuspendLayout();
		this.ExtraMenu.SuspendLayout();
		this.SearchMenu.SuspendLayout();
		base.SuspendLayout();
		this.ResultsGrid.AllowDrop = true;
		this.ResultsGrid.AllowUserToAddRows = false;
		this.ResultsGrid.AllowUserToDeleteRows = false;
		this.ResultsGrid.AllowUserToOrderColumns = true;
		this.ResultsGrid.AllowUserToResizeRows = false;
		this.ResultsGrid.BackgroundColor = Color.Gainsboro;
		this.ResultsGrid.BorderStyle = BorderStyle.None;
		this.ResultsGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
		this.ResultsGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
		this.ResultsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
		dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle.BackColor = SystemColors.Control;
		dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
		this.ResultsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
		this.ResultsGrid.ColumnHeadersHeight = 22;
		this.ResultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.ResultsGrid.Columns.AddRange(new DataGridViewColumn[]
		{
			this.TreeColumn,
			this.FileNameColumn,
			this.ExtensionColumn,
			this.FolderColumn,
			this.SourceColumn,
			this.SizeColumn,
			this.LinkCountColumn,
			this.CopyCountColumn,
			this.ModifiedColumn,
			this.DetailsColumn,
			this.GroupCountColumn,
			this.LastColumn
		});
		dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor = Color.White;
		dataGridViewCellStyle2.Font = new Font(StringLookup.Get(544), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
		this.ResultsGrid.DefaultCellStyle = dataGridViewCellStyle2;
		this.ResultsGrid.Dock = DockStyle.Fill;
		this.ResultsGrid.EditMode = DataGridViewEditMode.EditOnF2;
		this.ResultsGrid.Location = new Point(2, 2);
		this.ResultsGrid.Name = "";
		dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = SystemColors.Control;
		dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
		this.ResultsGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
		this.ResultsGrid.RowHeadersVisible = false;
		this.ResultsGrid.RowHeadersWidth = 51;
		this.ResultsGrid.RowTemplate.Height = 18;
		this.ResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.ResultsGrid.Size = new Size(807, 346);
		this.ResultsGrid.StandardTab = true;
		this.ResultsGrid.TabIndex = 5;
		this.ResultsGrid.VirtualMode = true;
		this.ResultsGrid.CellBeginEdit += delegate(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!this.AllowEdit || this.IsGroupRow(e.RowIndex))
			{
				e.Cancel = true;
			}
			else
			{
				this.EditChanged = false;
				this.EditActive = true;
			}
		};
		this.ResultsGrid.CellEndEdit += delegate(object sender, DataGridViewCellEventArgs e)
		{
			this.EditActive = false;
			if (this.EditChanged && !this.ResultsGrid.VirtualMode)
			{
				if (e.ColumnIndex == this.FileNameColumn.Index)
				{
					string newName = this.ResultsGrid[e.ColumnIndex, e.RowIndex].Value as string;
					this.UpdateCellValue(e.RowIndex, newName + string.Empty);
					this.ResultsGrid.InvalidateColumn(e.ColumnIndex);
					this.ResultsGrid[e.ColumnIndex, e.RowIndex].Value = null;
					this.ResultsGrid.Rows[e.RowIndex].Selected = true;
				}
				else
				{
					this.ResultsGrid[e.ColumnIndex, e.RowIndex].Value = null;
				}
			}
		};
		this.ResultsGrid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (AllowSave && e.RowIndex == 0)
			{
				ColumnInfo columnInfo = this.EntryForColumn(this.FileNameColumn.Index);
				if (columnInfo != null && columnInfo.Kind != EntryKind.None && columnInfo.Value != null)
				{
					object value = columnInfo.Value;
					if (TextUtil.HasText(value.ToString()))
					{
						e.Value = columnInfo.Kind + " " + ((value != null) ? value.ToString() : null);
					}
				}
			}
			if (e.ColumnIndex == this.TreeColumn.Index)
			{
				e.Value = null;
			}
			else
			{
				FileEntry entry = this.GetEntryAt(e.RowIndex);
				if (entry != null)
				{
					if (e.ColumnIndex == this.FileNameColumn.Index)
					{
						e.Value = entry.Name;
					}
					else
					{
						if (e.ColumnIndex == this.ExtensionColumn.Index)
						{
							e.Value = entry.Extension;
						}
						else
						{
							if (e.ColumnIndex == this.FolderColumn.Index)
							{
								e.Value = entry.Location.ToString();
							}
							else
							{
								if (e.ColumnIndex == this.SizeColumn.Index)
								{
									e.Value = this.FormatStatus(entry.Size, entry.StateDetail);
								}
								else
								{
									if (e.ColumnIndex == this.LinkCountColumn.Index)
									{
										e.Value = ((!entry.IsDirectory) ? ((entry.LinkCount < 0) ? "-" : GetStringFromLong(entry.LinkCount)) : null);
									}
									else
									{
										if (e.ColumnIndex == this.CopyCountColumn.Index)
										{
											if (!entry.IsDirectory)
											{
												int copyCount = entry.CopyCount;
												e.Value = ((copyCount >= 0) ? GetStringFromLong(copyCount) : "?");
											}
											else
											{
												e.Value = null;
											}
										}
										else
										{
											if (e.ColumnIndex == this.ModifiedColumn.Index)
											{
												e.Value = ((!ValueChecks.IsUnset(entry.Modified)) ? GetStringFromDateTime(entry.Modified) : StringLookup.Get(769));
											}
											else
											{
												if (e.ColumnIndex == this.SourceColumn.Index)
												{
													if (entry.Location.HasSource)
													{
														string value = entry.SourceLocation.ToString();
														e.Value = value;
														if (value == StringLookup.Get(770))
														{
															e.Value = Resources.Text2;
														}
													}
												}
												else
												{
													if (e.ColumnIndex == this.DetailsColumn.Index)
													{
														if (entry.Details != null && TextUtil.HasText(entry.Details))
														{
															e.Value = entry.Details.Replace(StringLookup.Get(85), StringLookup.Get(771));
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					EntryGroup group = this.GetGroupAt(e.RowIndex);
					if (group != null && group.Count > 0)
					{
						if (e.ColumnIndex == this.FileNameColumn.Index)
						{
							string countText = this.GetCountText(group.Count);
							if (group.TotalSize >= Limits.GroupThreshold && group[0].IsPartial)
							{
								countText = countText + StringLookup.Get(732) + Resources.Text212 + ")";
							}
							e.Value = countText;
						}
						else
						{
							if (e.ColumnIndex == this.SizeColumn.Index)
							{
								e.Value = this.FormatStatus(group[0].Size);
							}
							else
							{
								if (e.ColumnIndex == this.GroupCountColumn.Index)
								{
									e.Value = GetStringFromLong(group.Count);
								}
							}
						}
					}
				}
			}
		};
		this.ResultsGrid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.OnCellMouseClick);
		this.ResultsGrid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.OnCellMouseClick);
		this.ResultsGrid.CellMouseEnter += delegate(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == this.FileNameColumn.Index)
			{
				FileEntry entry = this.GetEntryAt(e.RowIndex);
				if (entry != null)
				{
					if (entry.IsChecked)
					{
						PopupService.Instance().Owner = this;
						PopupService.Instance().ShowFor(entry, Cursor.Position);
					}
					else
					{
						this.UpdatePopup(false);
					}
				}
			}
		};
		this.ResultsGrid.CellMouseLeave += delegate(object sender, DataGridViewCellEventArgs e)
		{
			this.HintLabel.Text = string.Empty;
			PopupService.Instance().HidePopup();
		};
		this.ResultsGrid.CellMouseMove += delegate(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				this.HintLabel.Text = this.GetCellTooltip(e);
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex, StringLookup.Get(751));
			}
		};
		this.ResultsGrid.CellPainting += delegate(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				try
				{
					if (AllowSave && e.RowIndex == 0)
					{
						this.PaintHeaderCell(e);
					}
					else
					{
						this.PaintCell(e);
					}
				}
				catch (Exception ex)
				{
					ErrorLog.Log(ex, StringLookup.Get(744));
					this.PaintErrorCell(e, ex);
				}
			}
		};
		this.ResultsGrid.CellToolTipTextNeeded += delegate(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (this.IsEntryRow(e.RowIndex))
			{
				if (e.ColumnIndex > this.FileNameColumn.Index)
				{
					e.ToolTipText = TextUtil.AsText(this.ResultsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue);
				}
				else
				{
					FileEntry entry = this.GetEntryAt(e.RowIndex);
					if (entry != null)
					{
						(string cachedTip, DateTime cachedModified) = DictionaryUtil.GetValueOrDefault<string, ValueTuple<string, DateTime>>(this.ToolTipCache, PathHelper.ToText(entry.FullPath), default(ValueTuple<string, DateTime>));
						if (TextUtil.HasText(cachedTip) && cachedModified == entry.Modified)
						{
							e.ToolTipText = cachedTip;
						}
						else
						{
							try
							{
								if (TargetInspector.IsShortcut(entry.Extension))
								{
									string targetInfo = TargetInspector.Describe(entry);
									string tip = PathHelper.ToText(entry.FullPath) + this.EndOfLine;
									if (TextUtil.HasText(entry.Comment))
									{
										tip = string.Concat(new string[]
										{
											tip,
											".",
											TextUtil.Format(Resources.Text70, entry.Comment),
											this.EndOfLine
										});
									}
									if (entry.IsProtected)
									{
										tip = tip.TrimEnd(Array.Empty<char>()) + this.EndOfLine + StringLookup.Get(752) + Resources.Text41;
									}
									e.ToolTipText = (tip + this.EndOfLine + targetInfo).Trim();
								}
								else
								{
									e.ToolTipText = VersionInfoHelper.Describe(entry.VersionInfo, entry.Comment);
									if (entry.IsProtected)
									{
										e.ToolTipText = e.ToolTipText + this.EndOfLine + StringLookup.Get(752) + Resources.Text41;
									}
								}
								this.ToolTipCache[PathHelper.ToText(entry.FullPath)] = new ValueTuple<string, DateTime>(e.ToolTipText, entry.Modified);
							}
							catch
							{
								e.ToolTipText = PathHelper.ToText(entry.FullPath);
							}
						}
					}
				}
			}
		};
		this.ResultsGrid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
		{
			this.EditChanged = true;
		};
		this.ResultsGrid.CellValueNeeded += delegate(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.ColumnIndex == this.FileNameColumn.Index)
			{
				FileEntry entry = this.GetEntryAt(e.RowIndex);
				if (entry != null)
				{
					e.Value = entry.Name;
				}
			}
		};
		this.ResultsGrid.CellValuePushed += delegate(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.Value != null && this.EditActive)
			{
				string newName = e.Value as string;
				this.UpdateCellValue(e.RowIndex, newName);
				this.ResultsGrid.InvalidateColumn(e.ColumnIndex);
			}
		};
		this.ResultsGrid.ColumnHeaderMouseClick += delegate(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (Control.ModifierKeys != Keys.Control && e.Button == MouseButtons.Left)
			{
				if (e.ColumnIndex == this.SizeColumn.Index)
				{
					this.OnColumnSortChanged(this.SizeColumn, SortOrder.Descending);
				}
				else
				{
					if (ColumnHelper.IsOneOf(e.ColumnIndex, new int[]
					{
						this.CopyCountColumn.Index,
						this.LinkCountColumn.Index,
						this.FileNameColumn.Index,
						this.ExtensionColumn.Index,
						this.FolderColumn.Index,
						this.ModifiedColumn.Index,
						this.GroupCountColumn.Index
					}))
					{
						this.OnColumnSortChanged(this.ResultsGrid.Columns[e.ColumnIndex], SortOrder.Ascending);
					}
				}
			}
		};
		this.ResultsGrid.ColumnHeaderMouseDoubleClick += delegate(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (Control.ModifierKeys == Keys.Control && e.ColumnIndex != this.SizeColumn.Index && e.Button == MouseButtons.Left)
			{
				this.ResetColumnOrder();
			}
		};
		this.ResultsGrid.ColumnWidthChanged += delegate(object sender, DataGridViewColumnEventArgs e)
		{
			this.UpdateFilterLayout();
		};
		this.ResultsGrid.Scroll += delegate(object sender, ScrollEventArgs e)
		{
			if (e.NewValue == 0 || e.OldValue == 0)
			{
				this.ResultsGrid.InvalidateColumn(this.TreeColumn.Index);
			}
		};
		this.ResultsGrid.SelectionChanged += delegate(object sender, EventArgs e)
		{
			if (!this.InSelectionChange)
			{
				this.InSelectionChange = true;
				try
				{
					this.RefreshSelectionState(false);
				}
				finally
				{
					this.InSelectionChange = false;
				}
			}
		};
		this.ResultsGrid.DragDrop += delegate(object sender, DragEventArgs e)
		{
			string[] dropped;
			if (e.Data == null)
			{
				dropped = null;
			}
			else
			{
				dropped = (e.Data.GetData(DataFormats.FileDrop) as string[]);
			}
			string[] paths = dropped ?? Array.Empty<string>();
			if (paths.Length > 0)
			{
				string path = PathHelper.Normalize(paths.FirstOrDefault<string>());
				if (path.EndsWith(StringLookup.Get(785), StringComparison.OrdinalIgnoreCase) && File.Exists(path))
				{
					this.OpenFile(path);
				}
				else
				{
					if (path.EndsWith(StringLookup.Get(616), StringComparison.OrdinalIgnoreCase) && File.Exists(path))
					{
						FileInfo fileInfo = new FileInfo(path);
						if (fileInfo.Length > 1000000L)
						{
							MessageBox.Show(Resources.Text179);
						}
						else
						{
							string pluginPath = Path.Combine(AppPaths.PluginFolder, Path.GetFileName(path));
							if (!File.Exists(pluginPath))
							{
								try
								{
									Directory.CreateDirectory(AppPaths.PluginFolder);
									File.Copy(path, pluginPath);
									this.InitializeMenuItems();
								}
								catch (Exception ex)
								{
									ErrorLog.Log(ex, StringLookup.Get(793));
								}
							}
						}
					}
					else
					{
						this.OpenPaths(paths, string.Empty, string.Empty);
					}
				}
			}
		};
		this.ResultsGrid.DragOver += delegate(object sender, DragEventArgs e)
		{
			if (e.Data?.GetData(DataFormats.FileDrop) is string[])
			{
				e.Effect = DragDropEffects.All;
			}
		};
		this.ResultsGrid.Paint += delegate(object sender, PaintEventArgs e)
		{
			if (this.GroupStartRows.Count > 0)
			{
				if (FirstDataRow > 0)
				{
					Rectangle cellDisplayRectangle = this.ResultsGrid.GetCellDisplayRectangle(this.TreeColumn.Index, 0, false);
					e.Graphics.ExcludeClip(cellDisplayRectangle);
				}
				foreach (KeyValuePair<uint, int> groupStart in this.GroupStartRows)
				{
					this.PaintTreeConnectors(groupStart.Value, e.Graphics);
				}
				this.GroupStartRows.Clear();
			}
		};
		this.ResultsGrid.KeyDown += this.OnGridKeyDown;
		this.ResultsGrid.MouseClick += delegate(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo hitTestInfo = this.ResultsGrid.HitTest(e.X, e.Y);
				if (hitTestInfo.RowIndex >= FirstDataRow)
				{
					this.SelectRowByIndex(hitTestInfo.RowIndex);
				}
				this.GridMenu.Show(this.ResultsGrid, e.X, e.Y);
			}
		};
		this.TreeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
		dataGridViewCellStyle4.Padding = new Padding(0, 0, 16, 0);
		this.TreeColumn.DefaultCellStyle = dataGridViewCellStyle4;
		this.TreeColumn.FillWeight = 32f;
		this.TreeColumn.Frozen = true;
		this.TreeColumn.HeaderText = StringLookup.Get(714);
		this.TreeColumn.MinimumWidth = 50;
		this.TreeColumn.Name = "";
		this.TreeColumn.ReadOnly = true;
		this.TreeColumn.Resizable = DataGridViewTriState.False;
		this.TreeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.TreeColumn.ToolTipText = StringLookup.Get(799);
		this.TreeColumn.Width = 50;
		dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle5.Padding = new Padding(24, 0, 0, 0);
		this.FileNameColumn.DefaultCellStyle = dataGridViewCellStyle5;
		this.FileNameColumn.FillWeight = 69.92451f;
		this.FileNameColumn.HeaderText = StringLookup.Get(662);
		this.FileNameColumn.MinimumWidth = 6;
		this.FileNameColumn.Name = "";
		this.FileNameColumn.Resizable = DataGridViewTriState.True;
		this.FileNameColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.FileNameColumn.Width = 200;
		this.ExtensionColumn.HeaderText = StringLookup.Get(800);
		this.ExtensionColumn.MinimumWidth = 6;
		this.ExtensionColumn.Name = "";
		this.ExtensionColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.ExtensionColumn.ToolTipText = StringLookup.Get(801);
		this.ExtensionColumn.Width = 40;
		dataGridViewCellStyle6.Padding = new Padding(18, 0, 0, 0);
		this.FolderColumn.DefaultCellStyle = dataGridViewCellStyle6;
		this.FolderColumn.FillWeight = 89.77535f;
		this.FolderColumn.HeaderText = StringLookup.Get(388);
		this.FolderColumn.MinimumWidth = 6;
		this.FolderColumn.Name = "";
		this.FolderColumn.ReadOnly = true;
		this.FolderColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.FolderColumn.Width = 200;
		dataGridViewCellStyle7.Padding = new Padding(18, 0, 0, 0);
		this.SourceColumn.DefaultCellStyle = dataGridViewCellStyle7;
		this.SourceColumn.HeaderText = StringLookup.Get(660);
		this.SourceColumn.MinimumWidth = 6;
		this.SourceColumn.Name = "";
		this.SourceColumn.ReadOnly = true;
		this.SourceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.SourceColumn.ToolTipText = StringLookup.Get(802);
		this.SourceColumn.Visible = false;
		this.SourceColumn.Width = 200;
		this.SizeColumn.FillWeight = 101.744f;
		this.SizeColumn.HeaderText = StringLookup.Get(803);
		this.SizeColumn.MinimumWidth = 6;
		this.SizeColumn.Name = "";
		this.SizeColumn.ReadOnly = true;
		this.SizeColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.SizeColumn.ToolTipText = StringLookup.Get(804);
		this.SizeColumn.Width = 125;
		this.LinkCountColumn.HeaderText = StringLookup.Get(805);
		this.LinkCountColumn.MinimumWidth = 25;
		this.LinkCountColumn.Name = "";
		this.LinkCountColumn.ReadOnly = true;
		this.LinkCountColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.LinkCountColumn.ToolTipText = StringLookup.Get(806);
		this.LinkCountColumn.Width = 50;
		this.CopyCountColumn.HeaderText = StringLookup.Get(807);
		this.CopyCountColumn.MinimumWidth = 25;
		this.CopyCountColumn.Name = "";
		this.CopyCountColumn.ReadOnly = true;
		this.CopyCountColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.CopyCountColumn.ToolTipText = StringLookup.Get(808);
		this.CopyCountColumn.Width = 50;
		dataGridViewCellStyle8.Padding = new Padding(0, 0, 4, 0);
		this.ModifiedColumn.DefaultCellStyle = dataGridViewCellStyle8;
		this.ModifiedColumn.FillWeight = 132.0424f;
		this.ModifiedColumn.HeaderText = StringLookup.Get(53);
		this.ModifiedColumn.MinimumWidth = 6;
		this.ModifiedColumn.Name = "";
		this.ModifiedColumn.ReadOnly = true;
		this.ModifiedColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
		this.ModifiedColumn.ToolTipText = StringLookup.Get(809);
		this.ModifiedColumn.Width = 125;
		this.DetailsColumn.HeaderText = StringLookup.Get(810);
		this.DetailsColumn.MinimumWidth = 6;
		this.DetailsColumn.Name = "";
		this.DetailsColumn.ReadOnly = true;
		this.DetailsColumn.ToolTipText = StringLookup.Get(811);
		this.DetailsColumn.Visible = false;
		this.DetailsColumn.Width = 125;
		this.GroupCountColumn.HeaderText = StringLookup.Get(720);
		this.GroupCountColumn.MinimumWidth = 15;
		this.GroupCountColumn.Name = "";
		this.GroupCountColumn.ReadOnly = true;
		this.GroupCountColumn.Width = 50;
		this.LastColumn.HeaderText = StringLookup.Get(812);
		this.LastColumn.MinimumWidth = 15;
		this.LastColumn.Name = "";
		this.LastColumn.ReadOnly = true;
		this.LastColumn.Width = 125;
		this.GridMenu.ImageScalingSize = new Size(20, 20);
		this.GridMenu.Items.AddRange(new ToolStripItem[]
		{
			this.OpenMenuItem,
			this.OpenLocationMenuItem,
			this.RenameMenuItem,
			this.RenameGroupMenuItem,
			this.MarkSubmenuItem,
			this.UnmarkSubmenuItem,
			this.InvertSubmenuItem,
			this.GridSeparator1,
			this.OpenWithMenuItem,
			this.OpenWithOtherMenuItem,
			this.GridSeparator2,
			this.EditMenuItem,
			this.GridSeparator3,
			this.CopyMenuItem,
			this.CopyAllMenuItem,
			this.LinkMenuItem,
			this.LinkMarkedMenuItem,
			this.GridSeparator4,
			this.DeleteMenuItem,
			this.DeletePermanentMenuItem,
			this.MoveMenuItem,
			this.ProcessMenuItem,
			this.MoreMenuItem,
			this.GridSeparator5,
			this.CopyInfoMenuItem,
			this.GridSeparator6,
			this.MarkAllMenuItem,
			this.MarkFolderMenuItem,
			this.MarkFirstMenuItem,
			this.FindMenuItem,
			this.UnmarkAllMenuItem,
			this.UnmarkGroup1MenuItem,
			this.UnmarkGroup2MenuItem,
			this.UnmarkIndexMenuItem,
			this.MarkSimilarMenuItem,
			this.UnmarkFolderMenuItem,
			this.InvertMenuItem,
			this.ProtectMenuItem,
			this.GridSeparator7,
			this.PropertiesMenuItem
		});
		this.GridMenu.Name = "";
		this.GridMenu.Size = new Size(458, 904);
		this.GridMenu.Opening += delegate(object sender, CancelEventArgs e)
		{
			if (this.ResultsGrid.RowCount < 2)
			{
				e.Cancel = true;
			}
			this.UpdateMenuStates();
			this.RebuildFilterMenus();
			DataGridViewRow row = this.FirstSelectedRow;
			if (row == null)
			{
				e.Cancel = true;
			}
			else
			{
				if (this.IsEntryRow(row.Index))
				{
					FileEntry current = this.Session.CurrentEntry;
					try
					{
						using (IconHandle iconHandle = this.FileIconForFilename((current != null) ? current.Extension : null))
						{
							if (iconHandle.Icon != null)
							{
								Image oldImage = this.OpenMenuItem.Image;
								this.OpenMenuItem.Image = iconHandle.Icon.ToBitmap();
								oldImage?.Dispose();
							}
						}
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex, StringLookup.Get(754));
					}
					try
					{
						using Icon icon = ShellIcons.GetIcon(TextUtil.AsText((current != null) ? current.Location : null), false);
						if (icon != null)
						{
							Image oldImage = this.OpenLocationMenuItem.Image;
							this.OpenLocationMenuItem.Image = icon.ToBitmap();
							oldImage?.Dispose();
						}
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex, StringLookup.Get(754));
					}
				}
				else
				{
					if (row.Index < FirstDataRow)
					{
						e.Cancel = true;
					}
				}
			}
		};
		this.OpenMenuItem.Name = "";
		this.OpenMenuItem.Size = new Size(457, 26);
		this.OpenMenuItem.Tag = StringLookup.Get(813);
		this.OpenMenuItem.Text = StringLookup.Get(814);
		this.OpenMenuItem.Click += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current != null)
			{
				this.Session.Open(current);
			}
		};
		this.OpenLocationMenuItem.Name = "";
		this.OpenLocationMenuItem.Size = new Size(457, 26);
		this.OpenLocationMenuItem.Tag = StringLookup.Get(815);
		this.OpenLocationMenuItem.Text = StringLookup.Get(816);
		this.OpenLocationMenuItem.Click += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current != null)
			{
				this.Session.OpenLocation(current);
			}
		};
		this.RenameMenuItem.Image = IconSet.Rename;
		this.RenameMenuItem.Name = "";
		this.RenameMenuItem.Size = new Size(457, 26);
		this.RenameMenuItem.Tag = StringLookup.Get(817);
		this.RenameMenuItem.Text = StringLookup.Get(818);
		this.RenameMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.AllowEdit = true;
			// Only the name cell can be edited, and a right click makes the row's first cell current.
			this.ResultsGrid.CurrentCell = this.ResultsGrid.CurrentRow?.Cells[this.FileNameColumn.Index];
			this.ResultsGrid.BeginEdit(false);
			this.AllowEdit = false;
		};
		this.RenameGroupMenuItem.Name = "";
		this.RenameGroupMenuItem.ShortcutKeyDisplayString = "";
		this.RenameGroupMenuItem.Size = new Size(457, 26);
		this.RenameGroupMenuItem.Tag = StringLookup.Get(819);
		this.RenameGroupMenuItem.Text = StringLookup.Get(820);
		this.RenameGroupMenuItem.ToolTipText = StringLookup.Get(821);
		this.RenameGroupMenuItem.Click += delegate(object sender, EventArgs e)
		{
			DataGridViewRow row = this.FirstSelectedRow;
			if (row != null && this.IsGroupRow(row.Index))
			{
				EntryGroup group = this.GetGroupOfRow(row);
				if (group != null)
				{
					List<string> names = new List<string>(group.Count);
					names.AddRange(from entry in @group
					select entry.Name);
					using (RenameDialog renameDialog = new RenameDialog(names))
					{
						if (renameDialog.ShowDialog() == DialogResult.OK && TextUtil.HasText(renameDialog.NewName))
						{
							string name = renameDialog.NewName;
							bool applyToAll = renameDialog.ApplyToAll;
							IEnumerable<FileEntry> toRename = from candidate in @group
							where (applyToAll || candidate.IsChecked) && candidate.Name != name
							select candidate;
							foreach (FileEntry entry in toRename)
							{
								this.Session.Rename(group, entry, name);
							}
							this.ResultsGrid.InvalidateColumn(this.FileNameColumn.Index);
						}
					}
				}
			}
		};
		this.MarkSubmenuItem.Name = "";
		this.MarkSubmenuItem.Size = new Size(457, 26);
		this.MarkSubmenuItem.Tag = StringLookup.Get(592);
		this.MarkSubmenuItem.Text = StringLookup.Get(592);
		this.MarkSubmenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.OnSelectionFilterClicked(sender, e);
		};
		this.UnmarkSubmenuItem.Name = "";
		this.UnmarkSubmenuItem.Size = new Size(457, 26);
		this.UnmarkSubmenuItem.Tag = StringLookup.Get(598);
		this.UnmarkSubmenuItem.Text = StringLookup.Get(598);
		this.UnmarkSubmenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.OnSelectionFilterClicked(sender, e);
		};
		this.InvertSubmenuItem.Name = "";
		this.InvertSubmenuItem.Size = new Size(457, 26);
		this.InvertSubmenuItem.Tag = StringLookup.Get(457);
		this.InvertSubmenuItem.Text = StringLookup.Get(599);
		this.InvertSubmenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.OnSelectionFilterClicked(sender, e);
		};
		this.GridSeparator1.Name = "";
		this.GridSeparator1.Size = new Size(454, 6);
		this.OpenWithMenuItem.Image = IconSet.OpenFile;
		this.OpenWithMenuItem.Name = "";
		this.OpenWithMenuItem.Size = new Size(457, 26);
		this.OpenWithMenuItem.Tag = StringLookup.Get(822);
		this.OpenWithMenuItem.Text = StringLookup.Get(823);
		this.OpenWithMenuItem.Click += this.OnOpenWithClick;
		this.OpenWithOtherMenuItem.Image = IconSet.OpenFolder;
		this.OpenWithOtherMenuItem.Name = "";
		this.OpenWithOtherMenuItem.Size = new Size(457, 26);
		this.OpenWithOtherMenuItem.Tag = StringLookup.Get(824);
		this.OpenWithOtherMenuItem.Text = StringLookup.Get(825);
		this.OpenWithOtherMenuItem.Click += this.OnOpenWithClick;
		this.GridSeparator2.Name = "";
		this.GridSeparator2.Size = new Size(454, 6);
		this.EditMenuItem.Image = IconSet.Edit;
		this.EditMenuItem.Name = "";
		this.EditMenuItem.ShortcutKeys = (Keys.Control | Keys.E);
		this.EditMenuItem.Size = new Size(457, 26);
		this.EditMenuItem.Tag = StringLookup.Get(826);
		this.EditMenuItem.Text = StringLookup.Get(827);
		this.EditMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.Edit();
		};
		this.GridSeparator3.Name = "";
		this.GridSeparator3.Size = new Size(454, 6);
		this.CopyMenuItem.Image = IconSet.Copy;
		this.CopyMenuItem.ImageTransparentColor = Color.Lime;
		this.CopyMenuItem.Name = "";
		this.CopyMenuItem.ShortcutKeys = Keys.F5;
		this.CopyMenuItem.Size = new Size(457, 26);
		this.CopyMenuItem.Tag = StringLookup.Get(691);
		this.CopyMenuItem.Text = StringLookup.Get(828);
		this.CopyMenuItem.Click += this.OnCopyClick;
		this.CopyAllMenuItem.Image = IconSet.CopyAll;
		this.CopyAllMenuItem.Name = "";
		this.CopyAllMenuItem.Size = new Size(457, 26);
		this.CopyAllMenuItem.Tag = StringLookup.Get(706);
		this.CopyAllMenuItem.Text = StringLookup.Get(829);
		this.CopyAllMenuItem.Click += this.OnCopyClick;
		this.LinkMenuItem.Image = IconSet.Link;
		this.LinkMenuItem.ImageTransparentColor = Color.Lime;
		this.LinkMenuItem.Name = "";
		this.LinkMenuItem.ShortcutKeys = (Keys.Shift | Keys.F5);
		this.LinkMenuItem.Size = new Size(457, 26);
		this.LinkMenuItem.Tag = StringLookup.Get(693);
		this.LinkMenuItem.Text = StringLookup.Get(694);
		this.LinkMenuItem.Click += delegate(object sender, EventArgs e)
		{
			int count = this.MarkedEntries.Count((FileEntry entry) => entry.CopyCount > 1 && entry.IsChecked);
			if (count != 0)
			{
				this.FinishEditing();
				DialogResult dialogResult = MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Resources.Text44, count), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (DialogResult.No != dialogResult)
				{
					try
					{
						this.Session.CreateLinks();
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex, StringLookup.Get(763));
					}
				}
			}
		};
		this.LinkMarkedMenuItem.Image = IconSet.LinkMarked;
		this.LinkMarkedMenuItem.Name = "";
		this.LinkMarkedMenuItem.Size = new Size(457, 26);
		this.LinkMarkedMenuItem.Tag = StringLookup.Get(708);
		this.LinkMarkedMenuItem.Text = StringLookup.Get(830);
		this.LinkMarkedMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.FinishEditing();
			int count = this.MarkedEntries.Count((FileEntry entry) => entry.IsLinked && entry.IsChecked);
			if (count != 0)
			{
				DialogResult dialogResult = MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Resources.Text45, count), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (DialogResult.No != dialogResult)
				{
					this.Session.CreateLinks();
				}
			}
		};
		this.GridSeparator4.Name = "";
		this.GridSeparator4.Size = new Size(454, 6);
		this.DeleteMenuItem.Image = IconSet.Delete;
		this.DeleteMenuItem.ImageTransparentColor = Color.Lime;
		this.DeleteMenuItem.Name = "";
		this.DeleteMenuItem.ShortcutKeys = Keys.F8;
		this.DeleteMenuItem.Size = new Size(457, 26);
		this.DeleteMenuItem.Tag = StringLookup.Get(688);
		this.DeleteMenuItem.Text = StringLookup.Get(688);
		this.DeleteMenuItem.Click += this.ConfirmAndDelete;
		this.DeletePermanentMenuItem.Image = IconSet.DeletePermanent;
		this.DeletePermanentMenuItem.ImageTransparentColor = Color.Lime;
		this.DeletePermanentMenuItem.Name = "";
		this.DeletePermanentMenuItem.ShortcutKeys = (Keys.F8 | Keys.Alt);
		this.DeletePermanentMenuItem.Size = new Size(457, 26);
		this.DeletePermanentMenuItem.Tag = StringLookup.Get(689);
		this.DeletePermanentMenuItem.Text = StringLookup.Get(690);
		this.DeletePermanentMenuItem.Click += this.ConfirmAndDelete;
		this.MoveMenuItem.Image = IconSet.Move;
		this.MoveMenuItem.ImageTransparentColor = Color.Lime;
		this.MoveMenuItem.Name = "";
		this.MoveMenuItem.ShortcutKeys = Keys.F6;
		this.MoveMenuItem.Size = new Size(457, 26);
		this.MoveMenuItem.Tag = StringLookup.Get(831);
		this.MoveMenuItem.Text = StringLookup.Get(832);
		this.MoveMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.FinishEditing();
			List<FileEntry> entries = new List<FileEntry>();
			Dictionary<string, FileEntry> entriesByPath = new Dictionary<string, FileEntry>(this.MarkedEntries.Count);
			HashSet<string> sourceFolders = new HashSet<string>();
			foreach (EntryGroup group in this.GetVisibleGroups())
			{
				foreach (FileEntry entry in group)
				{
					sourceFolders.Add(entry.SourceLocation.ToString());
					if (entry.IsChecked && !entry.IsDirectory)
					{
						string path = PathHelper.ToText(entry.FullPath);
						if (DictionaryUtil.ContainsKey(entriesByPath, path))
						{
							if (entry.Location.HasSource)
							{
								continue;
							}
							entries.Remove(entriesByPath[path]);
						}
						entries.Add(entry);
						entriesByPath[path] = entry;
					}
				}
			}
			if (entries.Count > 0)
			{
				using (ExportDialog exportDialog = new ExportDialog(entries, ListUtil.Sorted<string>(sourceFolders).ToArray<string>()))
				{
					exportDialog.Font = this.Font;
					List<KeyValuePair<FileEntry, string>> targets = exportDialog.GetTargets();
					if (targets != null && targets.Count > 0)
					{
						this.Session.Transfer(targets, exportDialog.TargetMode, exportDialog.Overwrite, exportDialog.KeepStructure);
					}
				}
			}
		};
		this.ProcessMenuItem.ForeColor = Color.Blue;
		this.ProcessMenuItem.Image = IconSet.Process;
		this.ProcessMenuItem.Name = "";
		this.ProcessMenuItem.ShortcutKeys = Keys.F4;
		this.ProcessMenuItem.Size = new Size(457, 26);
		this.ProcessMenuItem.Tag = StringLookup.Get(697);
		this.ProcessMenuItem.Text = StringLookup.Get(697);
		this.ProcessMenuItem.Click += delegate(object sender, EventArgs e)
		{
			bool primaryChoice = Paths.PrimaryChoice;
			bool secondaryChoice = Paths.SecondaryChoice;
			string message = string.Format(CultureInfo.CurrentCulture, Resources.Text174, this.FilesCountLabel.Text);
			DialogResult dialogResult;
			if (Environment.OSVersion.Version >= new Version(6, 2))
			{
				dialogResult = MessageDialogs.Show(message, AppInfo.Title, Resources.Text243, ref secondaryChoice, Resources.Text244, Resources.Text175, ref primaryChoice, TextUtil.Replace(Resources.Text176, StringLookup.Get(243), Paths.ProcessInfo.Count), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
			else
			{
				dialogResult = LegacyMessageDialogs.Show(message, AppInfo.Title, Resources.Text175, ref primaryChoice, TextUtil.Replace(Resources.Text176, StringLookup.Get(243), Paths.ProcessInfo.Count), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
			if (DialogResult.Yes == dialogResult)
			{
				Paths.PrimaryChoice = primaryChoice;
				Paths.SecondaryChoice = secondaryChoice;
				this.Session.Process(primaryChoice, secondaryChoice);
			}
		};
		this.MoreMenuItem.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.MoreSettingsMenuItem
		});
		this.MoreMenuItem.Name = "";
		this.MoreMenuItem.Size = new Size(457, 26);
		this.MoreMenuItem.Tag = StringLookup.Get(729);
		this.MoreMenuItem.Text = StringLookup.Get(833);
		this.MoreSettingsMenuItem.Name = "";
		this.MoreSettingsMenuItem.Size = new Size(342, 22);
		this.MoreSettingsMenuItem.Tag = StringLookup.Get(583);
		this.MoreSettingsMenuItem.Text = StringLookup.Get(834);
		this.MoreSettingsMenuItem.Click += this.EditUserTools;
		this.GridSeparator5.Name = "";
		this.GridSeparator5.Size = new Size(454, 6);
		this.CopyInfoMenuItem.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.CopyPathMenuItem,
			this.CopyFullPathMenuItem,
			this.CopyNameMenuItem,
			this.CopyTableMenuItem
		});
		this.CopyInfoMenuItem.Image = IconSet.CopyPath;
		this.CopyInfoMenuItem.ImageTransparentColor = Color.Lime;
		this.CopyInfoMenuItem.Name = "";
		this.CopyInfoMenuItem.Size = new Size(457, 26);
		this.CopyInfoMenuItem.Tag = StringLookup.Get(762);
		this.CopyInfoMenuItem.Text = StringLookup.Get(835);
		this.CopyPathMenuItem.Image = IconSet.CopyPath;
		this.CopyPathMenuItem.ImageTransparentColor = Color.Lime;
		this.CopyPathMenuItem.Name = "";
		this.CopyPathMenuItem.ShortcutKeys = (Keys.Control | Keys.C);
		this.CopyPathMenuItem.Size = new Size(408, 22);
		this.CopyPathMenuItem.Tag = StringLookup.Get(836);
		this.CopyPathMenuItem.Text = StringLookup.Get(837);
		this.CopyPathMenuItem.ToolTipText = StringLookup.Get(838);
		this.CopyPathMenuItem.Click += this.HandleCopyCommand;
		this.CopyFullPathMenuItem.Image = IconSet.CopyFullPath;
		this.CopyFullPathMenuItem.ImageTransparentColor = Color.Lime;
		this.CopyFullPathMenuItem.Name = "";
		this.CopyFullPathMenuItem.ShortcutKeys = (Keys.Alt | Keys.Control | Keys.C);
		this.CopyFullPathMenuItem.Size = new Size(408, 22);
		this.CopyFullPathMenuItem.Tag = StringLookup.Get(839);
		this.CopyFullPathMenuItem.Text = StringLookup.Get(840);
		this.CopyFullPathMenuItem.ToolTipText = StringLookup.Get(841);
		this.CopyFullPathMenuItem.Click += this.HandleCopyCommand;
		this.CopyNameMenuItem.Image = IconSet.CopyName;
		this.CopyNameMenuItem.ImageTransparentColor = Color.Lime;
		this.CopyNameMenuItem.Name = "";
		this.CopyNameMenuItem.Size = new Size(408, 22);
		this.CopyNameMenuItem.Tag = StringLookup.Get(842);
		this.CopyNameMenuItem.Text = StringLookup.Get(843);
		this.CopyNameMenuItem.ToolTipText = StringLookup.Get(844);
		this.CopyNameMenuItem.Click += this.HandleCopyCommand;
		this.CopyTableMenuItem.Name = "";
		this.CopyTableMenuItem.Size = new Size(408, 22);
		this.CopyTableMenuItem.Tag = StringLookup.Get(845);
		this.CopyTableMenuItem.Text = StringLookup.Get(846);
		this.CopyTableMenuItem.Click += delegate(object sender, EventArgs e)
		{
			List<StringBuilder> lines = new List<StringBuilder>();
			StringBuilder stringBuilder = new StringBuilder(256);
			using (IEnumerator<DataGridViewColumn> enumerator = (from column in this.ResultsGrid.Columns.OfType<DataGridViewColumn>()
			select column).Skip(1).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DataGridViewColumn column = enumerator.Current;
					if (column.Visible)
					{
						stringBuilder.Append(column.HeaderText);
						stringBuilder.Append(";");
					}
				}
			}
			lines.Add(stringBuilder);
			foreach (DataGridViewRow row in this.ResultsGrid.Rows.OfType<DataGridViewRow>())
			{
				FileEntry entry = this.GetEntryAt(row.Index);
				if (entry != null)
				{
					if (entry.IsChecked)
					{
						StringBuilder line = new StringBuilder(256);
						using (IEnumerator<DataGridViewCell> enumerator2 = (from cell in row.Cells.OfType<DataGridViewCell>()
						select cell).Skip(1).GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								DataGridViewCell cell = enumerator2.Current;
								if (cell.Visible)
								{
									string cellText = TextUtil.AsText(cell.FormattedValue);
									if (cellText.Contains("\n"))
									{
										cellText = cellText.Replace(StringLookup.Get(85), StringLookup.Get(796)).Replace("\n", StringLookup.Get(796));
									}
									if (cellText.Contains(";"))
									{
										cellText = StringLookup.Get(797);
									}
									line.Append(cellText);
									line.Append(";");
								}
							}
						}
						lines.Add(line);
					}
				}
			}
			stringBuilder = new StringBuilder(lines.Sum((StringBuilder line) => line.Length + 1));
			foreach (StringBuilder line in lines)
			{
				line.Length--;
				stringBuilder.AppendLine(line.ToString());
			}
			try
			{
				Clipboard.SetText(stringBuilder.ToString(), TextDataFormat.UnicodeText);
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex, StringLookup.Get(798));
				MessageBox.Show(ex.Message);
			}
		};
		this.GridSeparator6.Name = "";
		this.GridSeparator6.Size = new Size(454, 6);
		this.MarkAllMenuItem.Image = IconSet.MarkAll;
		this.MarkAllMenuItem.Name = "";
		this.MarkAllMenuItem.ShortcutKeys = (Keys.Control | Keys.A);
		this.MarkAllMenuItem.Size = new Size(457, 26);
		this.MarkAllMenuItem.Tag = StringLookup.Get(665);
		this.MarkAllMenuItem.Text = StringLookup.Get(666);
		this.MarkAllMenuItem.Click += this.OnMarkAllClick;
		this.MarkFolderMenuItem.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.MarkFolderOnlyMenuItem
		});
		this.MarkFolderMenuItem.Image = IconSet.MarkFolder;
		this.MarkFolderMenuItem.Name = "";
		this.MarkFolderMenuItem.ShortcutKeys = (Keys.Control | Keys.D);
		this.MarkFolderMenuItem.Size = new Size(457, 26);
		this.MarkFolderMenuItem.Tag = StringLookup.Get(756);
		this.MarkFolderMenuItem.Text = StringLookup.Get(847);
		this.MarkFolderMenuItem.Click += this.OnMarkInTreeClick;
		this.MarkFolderOnlyMenuItem.Name = "";
		this.MarkFolderOnlyMenuItem.Size = new Size(265, 22);
		this.MarkFolderOnlyMenuItem.Tag = StringLookup.Get(755);
		this.MarkFolderOnlyMenuItem.Text = StringLookup.Get(848);
		this.MarkFolderOnlyMenuItem.Click += this.OnMarkInSourceClick;
		this.MarkFirstMenuItem.Image = IconSet.MarkFirst;
		this.MarkFirstMenuItem.Name = "";
		this.MarkFirstMenuItem.Size = new Size(457, 26);
		this.MarkFirstMenuItem.Tag = "1";
		this.MarkFirstMenuItem.Text = StringLookup.Get(849);
		this.MarkFirstMenuItem.Click += this.OnMarkOfTypeClick;
		this.FindMenuItem.Image = IconSet.Find;
		this.FindMenuItem.Name = "";
		this.FindMenuItem.ShortcutKeys = (Keys.Alt | Keys.Control | Keys.F);
		this.FindMenuItem.Size = new Size(457, 26);
		this.FindMenuItem.Tag = StringLookup.Get(850);
		this.FindMenuItem.Text = StringLookup.Get(851);
		this.FindMenuItem.Click += this.OnFindMenuClick;
		this.UnmarkAllMenuItem.Image = IconSet.UnmarkAll;
		this.UnmarkAllMenuItem.Name = "";
		this.UnmarkAllMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.A);
		this.UnmarkAllMenuItem.Size = new Size(457, 26);
		this.UnmarkAllMenuItem.Tag = StringLookup.Get(667);
		this.UnmarkAllMenuItem.Text = StringLookup.Get(668);
		this.UnmarkAllMenuItem.Click += this.OnMarkAllClick;
		this.UnmarkGroup1MenuItem.Image = IconSet.UnmarkGroup1;
		this.UnmarkGroup1MenuItem.Name = "";
		this.UnmarkGroup1MenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.D1);
		this.UnmarkGroup1MenuItem.Size = new Size(457, 26);
		this.UnmarkGroup1MenuItem.Tag = StringLookup.Get(852);
		this.UnmarkGroup1MenuItem.Text = StringLookup.Get(853);
		this.UnmarkGroup1MenuItem.Click += this.OnMarkFoldersOrFilesClick;
		this.UnmarkGroup2MenuItem.Image = IconSet.UnmarkGroup2;
		this.UnmarkGroup2MenuItem.Name = "";
		this.UnmarkGroup2MenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.D2);
		this.UnmarkGroup2MenuItem.Size = new Size(457, 26);
		this.UnmarkGroup2MenuItem.Tag = StringLookup.Get(854);
		this.UnmarkGroup2MenuItem.Text = StringLookup.Get(855);
		this.UnmarkGroup2MenuItem.Click += this.OnMarkFoldersOrFilesClick;
		this.UnmarkIndexMenuItem.Image = IconSet.UnmarkIndex;
		this.UnmarkIndexMenuItem.Name = "";
		this.UnmarkIndexMenuItem.Size = new Size(457, 26);
		this.UnmarkIndexMenuItem.Tag = "";
		this.UnmarkIndexMenuItem.Text = StringLookup.Get(856);
		this.UnmarkIndexMenuItem.Click += this.OnMarkOfTypeClick;
		this.MarkSimilarMenuItem.Image = IconSet.Similar;
		this.MarkSimilarMenuItem.Name = "";
		this.MarkSimilarMenuItem.ShortcutKeys = (Keys.Control | Keys.L);
		this.MarkSimilarMenuItem.Size = new Size(457, 26);
		this.MarkSimilarMenuItem.Tag = StringLookup.Get(857);
		this.MarkSimilarMenuItem.Text = StringLookup.Get(858);
		this.MarkSimilarMenuItem.Click += this.OnMarkSimilarClick;
		this.UnmarkFolderMenuItem.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.UnmarkFolderOnlyMenuItem
		});
		this.UnmarkFolderMenuItem.Image = IconSet.UnmarkFolder;
		this.UnmarkFolderMenuItem.Name = "";
		this.UnmarkFolderMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.D);
		this.UnmarkFolderMenuItem.Size = new Size(457, 26);
		this.UnmarkFolderMenuItem.Tag = StringLookup.Get(859);
		this.UnmarkFolderMenuItem.Text = StringLookup.Get(860);
		this.UnmarkFolderMenuItem.Click += this.OnMarkInTreeClick;
		this.UnmarkFolderOnlyMenuItem.Name = "";
		this.UnmarkFolderOnlyMenuItem.Size = new Size(280, 22);
		this.UnmarkFolderOnlyMenuItem.Tag = StringLookup.Get(861);
		this.UnmarkFolderOnlyMenuItem.Text = StringLookup.Get(862);
		this.UnmarkFolderOnlyMenuItem.Click += this.OnMarkInSourceClick;
		this.InvertMenuItem.Image = IconSet.Invert;
		this.InvertMenuItem.Name = "";
		this.InvertMenuItem.ShortcutKeys = (Keys.Control | Keys.I);
		this.InvertMenuItem.Size = new Size(457, 26);
		this.InvertMenuItem.Tag = StringLookup.Get(457);
		this.InvertMenuItem.Text = StringLookup.Get(599);
		this.InvertMenuItem.Click += this.OnInvertClick;
		this.ProtectMenuItem.Name = "";
		this.ProtectMenuItem.ShortcutKeys = (Keys.Alt | Keys.D1);
		this.ProtectMenuItem.Size = new Size(457, 26);
		this.ProtectMenuItem.Tag = StringLookup.Get(863);
		this.ProtectMenuItem.Text = StringLookup.Get(864);
		this.ProtectMenuItem.Visible = false;
		this.ProtectMenuItem.Click += this.OnProtectClick;
		this.GridSeparator7.Name = "";
		this.GridSeparator7.Size = new Size(454, 6);
		this.PropertiesMenuItem.Name = "";
		this.PropertiesMenuItem.Size = new Size(457, 26);
		this.PropertiesMenuItem.Tag = StringLookup.Get(645);
		this.PropertiesMenuItem.Text = StringLookup.Get(645);
		this.PropertiesMenuItem.Click += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current != null)
			{
				this.Session.ShowProperties(current);
			}
		};
		this.RefreshTimer.Interval = 1000;
		this.RefreshTimer.Tick += delegate(object sender, EventArgs e)
		{
			long elapsed = this.LoadTimer.ElapsedMilliseconds;
			if (elapsed < 10L)
			{
				this.LoadTimer.Restart();
			}
			else
			{
				this.TickLabel.Text = elapsed.ToString();
				this.SyncLogLines();
				if (!this.Results.Job.IsFinished)
				{
					int seconds = (int)this.Results.Job.Watch.Elapsed.TotalSeconds;
					this.ElapsedLabel.Text = TimeSpan.FromSeconds((double)seconds).ToString();
				}
				this.LoadNextPage();
				this.LoadTimer.Restart();
			}
		};
		this.StatusBar.ImageScalingSize = new Size(20, 20);
		this.StatusBar.Items.AddRange(new ToolStripItem[]
		{
			this.GroupsCaptionLabel,
			this.LeftStatusLabel,
			this.RightStatusLabel,
			this.FilesCaptionLabel,
			this.FilesCountLabel,
			this.SizeLabel,
			this.ErrorsCaptionLabel,
			this.ErrorsLabel,
			this.ScanProgressBar,
			this.HintLabel,
			this.ElapsedCaptionLabel,
			this.ElapsedLabel,
			this.ProgressLabel,
			this.MemoryLabel
		});
		this.StatusBar.Location = new Point(2, 589);
		this.StatusBar.Name = "";
		this.StatusBar.RenderMode = ToolStripRenderMode.Professional;
		this.StatusBar.Size = new Size(836, 34);
		this.StatusBar.TabIndex = 7;
		this.GroupsCaptionLabel.Name = "";
		this.GroupsCaptionLabel.Size = new Size(36, 29);
		this.GroupsCaptionLabel.Tag = StringLookup.Get(720);
		this.GroupsCaptionLabel.Text = StringLookup.Get(34);
		this.LeftStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
		this.LeftStatusLabel.BorderStyle = Border3DStyle.SunkenInner;
		this.LeftStatusLabel.Name = "";
		this.LeftStatusLabel.Size = new Size(26, 29);
		this.LeftStatusLabel.Text = StringLookup.Get(865);
		this.LeftStatusLabel.Click += this.RefreshRowsIfReady;
		this.LeftStatusLabel.MouseHover += this.RefreshRowsIfReady;
		this.RightStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
		this.RightStatusLabel.BorderStyle = Border3DStyle.SunkenInner;
		this.RightStatusLabel.Name = "";
		this.RightStatusLabel.Size = new Size(26, 29);
		this.RightStatusLabel.Text = StringLookup.Get(865);
		this.RightStatusLabel.Click += this.RefreshRowsIfReady;
		this.RightStatusLabel.MouseHover += this.RefreshRowsIfReady;
		this.FilesCaptionLabel.Name = "";
		this.FilesCaptionLabel.Size = new Size(60, 29);
		this.FilesCaptionLabel.Tag = StringLookup.Get(866);
		this.FilesCaptionLabel.Text = StringLookup.Get(867);
		this.FilesCountLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
		this.FilesCountLabel.BorderStyle = Border3DStyle.SunkenInner;
		this.FilesCountLabel.Name = "";
		this.FilesCountLabel.Size = new Size(26, 29);
		this.FilesCountLabel.Text = StringLookup.Get(865);
		this.SizeLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
		this.SizeLabel.BorderStyle = Border3DStyle.SunkenInner;
		this.SizeLabel.Name = "";
		this.SizeLabel.Size = new Size(26, 29);
		this.SizeLabel.Text = StringLookup.Get(865);
		this.ErrorsCaptionLabel.Name = "";
		this.ErrorsCaptionLabel.Size = new Size(101, 29);
		this.ErrorsCaptionLabel.Tag = StringLookup.Get(868);
		this.ErrorsCaptionLabel.Text = StringLookup.Get(869);
		this.ErrorsLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
		this.ErrorsLabel.BorderStyle = Border3DStyle.SunkenInner;
		this.ErrorsLabel.Name = "";
		this.ErrorsLabel.Size = new Size(26, 29);
		this.ErrorsLabel.Text = StringLookup.Get(865);
		this.ErrorsLabel.Click += delegate(object sender, EventArgs e)
		{
			this.ShowInfoBalloon(20000);
		};
		this.ErrorsLabel.MouseHover += delegate(object sender, EventArgs e)
		{
			this.ShowInfoBalloon(6000);
		};
		this.ScanProgressBar.AutoSize = false;
		this.ScanProgressBar.Maximum = 1000;
		this.ScanProgressBar.Name = "";
		this.ScanProgressBar.Size = new Size(201, 28);
		this.ScanProgressBar.Visible = false;
		this.ScanProgressBar.VisibleChanged += this.OnPanelResize;
		this.HintLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
		this.HintLabel.BorderStyle = Border3DStyle.SunkenOuter;
		this.HintLabel.ForeColor = Color.DarkBlue;
		this.HintLabel.Name = "";
		this.HintLabel.Size = new Size(352, 29);
		this.HintLabel.Spring = true;
		this.HintLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.HintLabel.Click += this.ToggleMemoryLabelOnChord;
		this.ElapsedCaptionLabel.Name = "";
		this.ElapsedCaptionLabel.Size = new Size(91, 29);
		this.ElapsedCaptionLabel.Tag = StringLookup.Get(870);
		this.ElapsedCaptionLabel.Text = StringLookup.Get(871);
		this.ElapsedLabel.AutoSize = false;
		this.ElapsedLabel.Name = "";
		this.ElapsedLabel.Size = new Size(51, 29);
		this.ElapsedLabel.Text = StringLookup.Get(872);
		this.ProgressLabel.Name = "";
		this.ProgressLabel.Size = new Size(15, 29);
		this.ProgressLabel.Text = "0";
		this.ProgressLabel.Visible = false;
		this.MemoryLabel.AccessibleName = StringLookup.Get(873);
		this.MemoryLabel.Name = "";
		this.MemoryLabel.Size = new Size(22, 29);
		this.MemoryLabel.Text = StringLookup.Get(865);
		this.MemoryLabel.TextAlign = ContentAlignment.MiddleRight;
		this.MemoryLabel.Visible = false;
		this.MemoryLabel.Click += this.ToggleMemoryLabelOnChord;
		this.UiTimer.Enabled = true;
		this.UiTimer.Interval = 500;
		this.UiTimer.Tick += delegate(object sender, EventArgs e)
		{
			if (this.Session.NeedsRefresh && this.ResultsGrid.RowCount > 0)
			{
				this.ReloadRows();
			}
			if (this.MemoryLabel.Visible)
			{
				int gen0Collections = GC.CollectionCount(0);
				if (gen0Collections != this.LastGen0Count)
				{
					this.MemoryLabel.Text = string.Format(CultureInfo.InvariantCulture, StringLookup.Get(743), new object[]
					{
						GC.CollectionCount(2),
						GC.CollectionCount(1),
						gen0Collections,
						GC.GetTotalMemory(false) / 1024L
					});
					this.LastGen0Count = gen0Collections;
				}
			}
			this.Text = this.FormTitle;
		};
		this.SecondaryOptionBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.SecondaryOptionBox.AutoSize = true;
		this.SecondaryOptionBox.Enabled = false;
		this.SecondaryOptionBox.FlatStyle = FlatStyle.Flat;
		this.SecondaryOptionBox.Location = new Point(3, 70);
		this.SecondaryOptionBox.Name = "";
		this.SecondaryOptionBox.Size = new Size(361, 20);
		this.SecondaryOptionBox.TabIndex = 8;
		this.SecondaryOptionBox.Tag = StringLookup.Get(874);
		this.SecondaryOptionBox.Text = StringLookup.Get(875);
		this.HintToolTip.SetToolTip(this.SecondaryOptionBox, StringLookup.Get(876));
		this.SecondaryOptionBox.UseVisualStyleBackColor = true;
		this.SecondaryOptionBox.CheckedChanged += this.SaveViewOptions;
		this.LogBox.BackColor = SystemColors.Window;
		this.LogBox.Dock = DockStyle.Fill;
		this.LogBox.Location = new Point(0, 0);
		this.LogBox.Multiline = true;
		this.LogBox.Name = "";
		this.LogBox.ReadOnly = true;
		this.LogBox.ScrollBars = ScrollBars.Vertical;
		this.LogBox.Size = new Size(836, 40);
		this.LogBox.TabIndex = 9;
		this.LogBox.TextChanged += delegate(object sender, EventArgs e)
		{
			bool logEmpty = this.LogLines.Count == 0;
			if (this.MainSplit.Panel2Collapsed && !logEmpty)
			{
				this.MainSplit.SplitterDistance = this.MainSplit.Height - 50;
			}
			this.MainSplit.Panel2Collapsed = logEmpty;
		};
		this.MainSplit.Dock = DockStyle.Fill;
		this.MainSplit.FixedPanel = FixedPanel.Panel1;
		this.MainSplit.Location = new Point(2, 77);
		this.MainSplit.Name = "";
		this.MainSplit.Orientation = Orientation.Horizontal;
		this.MainSplit.Panel1.Controls.Add(this.ToolContainer);
		this.MainSplit.Panel1MinSize = 300;
		this.MainSplit.Panel2.Controls.Add(this.ClearLogButton);
		this.MainSplit.Panel2.Controls.Add(this.LogBox);
		this.MainSplit.Panel2MinSize = 40;
		this.MainSplit.Size = new Size(836, 418);
		this.MainSplit.SplitterDistance = 375;
		this.MainSplit.SplitterWidth = 5;
		this.MainSplit.TabIndex = 10;
		this.ToolContainer.BottomToolStripPanel.RenderMode = ToolStripRenderMode.System;
		this.ToolContainer.BottomToolStripPanel.Tag = "B";
		this.ToolContainer.ContentPanel.Controls.Add(this.PlaceholderLabel);
		this.ToolContainer.ContentPanel.Controls.Add(this.GridPanel);
		this.ToolContainer.ContentPanel.Size = new Size(811, 350);
		this.ToolContainer.Dock = DockStyle.Fill;
		this.ToolContainer.LeftToolStripPanel.Controls.Add(this.SideToolStrip);
		this.ToolContainer.LeftToolStripPanel.RenderMode = ToolStripRenderMode.System;
		this.ToolContainer.LeftToolStripPanel.Tag = "L";
		this.ToolContainer.Location = new Point(0, 0);
		this.ToolContainer.Name = "";
		this.ToolContainer.RightToolStripPanel.RenderMode = ToolStripRenderMode.System;
		this.ToolContainer.RightToolStripPanel.Tag = "R";
		this.ToolContainer.Size = new Size(836, 375);
		this.ToolContainer.TabIndex = 7;
		this.ToolContainer.TopToolStripPanel.RenderMode = ToolStripRenderMode.System;
		this.ToolContainer.TopToolStripPanel.Tag = "T";
		this.PlaceholderLabel.AutoSize = true;
		this.PlaceholderLabel.Location = new Point(22, 30);
		this.PlaceholderLabel.Name = "";
		this.PlaceholderLabel.Size = new Size(44, 16);
		this.PlaceholderLabel.TabIndex = 6;
		this.PlaceholderLabel.Text = StringLookup.Get(877);
		this.PlaceholderLabel.Visible = false;
		this.GridPanel.Controls.Add(this.FilterPanel);
		this.GridPanel.Controls.Add(this.ResultsGrid);
		this.GridPanel.Dock = DockStyle.Fill;
		this.GridPanel.Location = new Point(0, 0);
		this.GridPanel.Name = "";
		this.GridPanel.Padding = new Padding(2);
		this.GridPanel.Size = new Size(811, 350);
		this.GridPanel.TabIndex = 8;
		this.FilterPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.FilterPanel.BackColor = SystemColors.Control;
		this.FilterPanel.ContextMenuStrip = this.FilterMenu;
		this.FilterPanel.Controls.Add(this.LogoBox);
		this.FilterPanel.Controls.Add(this.FilterContentPanel);
		this.FilterPanel.Location = new Point(2, 22);
		this.FilterPanel.Margin = new Padding(3, 0, 3, 3);
		this.FilterPanel.Name = "";
		this.FilterPanel.Size = new Size(787, 26);
		this.FilterPanel.TabIndex = 7;
		this.FilterPanel.Visible = false;
		this.FilterMenu.ImageScalingSize = new Size(20, 20);
		this.FilterMenu.Items.AddRange(new ToolStripItem[]
		{
			this.ClearFiltersMenuItem
		});
		this.FilterMenu.Name = "";
		this.FilterMenu.Size = new Size(164, 30);
		this.FilterMenu.Opening += delegate(object sender, CancelEventArgs e)
		{
			this.ClearFiltersMenuItem.Enabled = this.GetActiveFilters().Any<ColumnInfo>();
		};
		this.ClearFiltersMenuItem.Image = IconSet.ClearFilter;
		this.ClearFiltersMenuItem.Name = "";
		this.ClearFiltersMenuItem.Size = new Size(163, 26);
		this.ClearFiltersMenuItem.Tag = StringLookup.Get(878);
		this.ClearFiltersMenuItem.Text = StringLookup.Get(879);
		this.ClearFiltersMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.OnCloseFilterClick(sender, e);
			foreach (ColumnInfo columnInfo in this.Preferences.GetColumns())
			{
				columnInfo.Value = null;
				columnInfo.Kind = ((columnInfo is LinkedEntry) ? EntryKind.Contains : EntryKind.None);
			}
			this.ApplyFilters();
		};
		this.LogoBox.ContextMenuStrip = this.FilterMenu;
		this.LogoBox.Image = IconSet.Filter;
		this.LogoBox.Location = new Point(8, 0);
		this.LogoBox.Name = "";
		this.LogoBox.Padding = new Padding(0, 1, 0, 0);
		this.LogoBox.Size = new Size(26, 26);
		this.LogoBox.TabIndex = 4;
		this.LogoBox.TabStop = false;
		this.LogoBox.Click += delegate(object sender, EventArgs e)
		{
			ContextMenuStrip contextMenuStrip = this.LogoBox.ContextMenuStrip;
			if (contextMenuStrip != null)
			{
				contextMenuStrip.Show(Cursor.Position);
			}
		};
		this.FilterContentPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.FilterContentPanel.BackColor = Color.Transparent;
		this.FilterContentPanel.Controls.Add(this.FilterLayout);
		this.FilterContentPanel.Location = new Point(63, 0);
		this.FilterContentPanel.Margin = new Padding(3, 0, 3, 3);
		this.FilterContentPanel.Name = "";
		this.FilterContentPanel.Size = new Size(694, 26);
		this.FilterContentPanel.TabIndex = 0;
		this.FilterLayout.BackColor = Color.Transparent;
		this.FilterLayout.ColumnCount = 8;
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220f));
		this.FilterLayout.ContextMenuStrip = this.FilterMenu;
		this.FilterLayout.Controls.Add(this.FilterCaptionLabel, 0, 0);
		this.FilterLayout.Controls.Add(this.FilterKindBox, 1, 0);
		this.FilterLayout.Controls.Add(this.FilterTextBox, 2, 0);
		this.FilterLayout.Controls.Add(this.FilterSizePanel, 3, 0);
		this.FilterLayout.Controls.Add(this.FilterDatePicker, 5, 0);
		this.FilterLayout.Controls.Add(this.FilterValueBox, 4, 0);
		this.FilterLayout.Controls.Add(this.ApplyFilterButton, 7, 0);
		this.FilterLayout.Controls.Add(this.CloseFilterButton, 6, 0);
		this.FilterLayout.Dock = DockStyle.Fill;
		this.FilterLayout.Location = new Point(0, 0);
		this.FilterLayout.Margin = new Padding(25, 0, 3, 3);
		this.FilterLayout.Name = "";
		this.FilterLayout.RowCount = 1;
		this.FilterLayout.RowStyles.Add(new RowStyle());
		this.FilterLayout.Size = new Size(694, 26);
		this.FilterLayout.TabIndex = 0;
		this.FilterCaptionLabel.AutoSize = true;
		this.FilterCaptionLabel.Location = new Point(25, 1);
		this.FilterCaptionLabel.Margin = new Padding(25, 1, 10, 0);
		this.FilterCaptionLabel.Name = "";
		this.FilterCaptionLabel.Padding = new Padding(0, 4, 0, 0);
		this.FilterCaptionLabel.Size = new Size(52, 20);
		this.FilterCaptionLabel.TabIndex = 0;
		this.FilterCaptionLabel.Tag = StringLookup.Get(880);
		this.FilterCaptionLabel.Text = StringLookup.Get(880);
		this.FilterCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.FilterKindBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.FilterKindBox.FormattingEnabled = true;
		this.FilterKindBox.Location = new Point(90, 2);
		this.FilterKindBox.Margin = new Padding(3, 2, 3, 3);
		this.FilterKindBox.Name = "";
		this.FilterKindBox.Size = new Size(50, 21);
		this.FilterKindBox.TabIndex = 3;
		this.FilterKindBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null)
			{
				EntryKind kind = this.selectedEntry.Kinds.FirstOrDefault((EntryKind c) => PathUtil.GetKindName(c) == TextUtil.AsText(this.FilterKindBox.SelectedItem));
				if (this.selectedEntry.Kind != kind)
				{
					this.selectedEntry.Kind = kind;
					this.ApplyFilters();
				}
			}
		};
		this.FilterTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.FilterTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.FilterTextBox.Location = new Point(146, 2);
		this.FilterTextBox.Margin = new Padding(3, 2, 3, 3);
		this.FilterTextBox.MinimumSize = new Size(2, 21);
		this.FilterTextBox.Name = "";
		this.FilterTextBox.Size = new Size(50, 22);
		this.FilterTextBox.TabIndex = 1;
		this.FilterTextBox.Tag = StringLookup.Get(881);
		this.FilterTextBox.Text = StringLookup.Get(882);
		this.FilterTextBox.TextChanged += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null)
			{
				if (TextUtil.AsText(this.selectedEntry.Value) != this.FilterTextBox.Text)
				{
					this.selectedEntry.Value = this.FilterTextBox.Text;
					if (TextUtil.HasText(this.FilterTextBox.Text) && this.selectedEntry.Kind == EntryKind.None)
					{
						this.selectedEntry.Kind = EntryKind.Contains;
						this.FilterKindBox.SelectedItem = PathUtil.GetKindName(this.selectedEntry.Kind);
					}
					this.ApplyFilters();
				}
			}
		};
		this.FilterSizePanel.AutoSize = true;
		this.FilterSizePanel.Controls.Add(this.FilterSizeLayout);
		this.FilterSizePanel.Location = new Point(199, 0);
		this.FilterSizePanel.Margin = new Padding(0);
		this.FilterSizePanel.Name = "";
		this.FilterSizePanel.Size = new Size(145, 26);
		this.FilterSizePanel.TabIndex = 3;
		this.FilterSizeLayout.AutoSize = true;
		this.FilterSizeLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.FilterSizeLayout.ColumnCount = 2;
		this.FilterSizeLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterSizeLayout.ColumnStyles.Add(new ColumnStyle());
		this.FilterSizeLayout.Controls.Add(this.FilterSizeBox, 0, 0);
		this.FilterSizeLayout.Controls.Add(this.FilterUnitBox, 1, 0);
		this.FilterSizeLayout.Location = new Point(0, 0);
		this.FilterSizeLayout.Margin = new Padding(0);
		this.FilterSizeLayout.Name = "";
		this.FilterSizeLayout.RowCount = 1;
		this.FilterSizeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		this.FilterSizeLayout.Size = new Size(145, 26);
		this.FilterSizeLayout.TabIndex = 0;
		this.FilterSizeBox.BorderStyle = BorderStyle.FixedSingle;
		this.FilterSizeBox.DecimalPlaces = 3;
		this.FilterSizeBox.Location = new Point(2, 2);
		this.FilterSizeBox.Margin = new Padding(2, 2, 2, 0);
		this.FilterSizeBox.Maximum = new decimal(new int[]
		{
			1215752192,
			23,
			0,
			0
		});
		this.FilterSizeBox.Name = "";
		this.FilterSizeBox.Size = new Size(85, 22);
		this.FilterSizeBox.TabIndex = 1;
		this.FilterSizeBox.ThousandsSeparator = true;
		this.FilterSizeBox.ValueChanged += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null && this.FilterUnitBox.SelectedIndex >= 0)
			{
				decimal size = this.FilterSizeBox.Value;
				decimal[] unitSizes = new decimal[]
				{
					1m,
					1024m,
					1048576m,
					1073741824m
				};
				size *= unitSizes[Math.Min(this.FilterUnitBox.SelectedIndex, unitSizes.Length - 1)];
				long? currentSize = this.selectedEntry.Value as long?;
				decimal? currentValue = (currentSize != null) ? new decimal?((decimal)currentSize.GetValueOrDefault()) : null;
				if (currentValue != size)
				{
					this.selectedEntry.Value = (long)size;
					this.ApplyFilters();
				}
			}
		};
		this.FilterUnitBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.FilterUnitBox.FormattingEnabled = true;
		this.FilterUnitBox.Items.AddRange(new object[]
		{
			"B",
			StringLookup.Get(883),
			StringLookup.Get(884),
			StringLookup.Get(885)
		});
		this.FilterUnitBox.Location = new Point(92, 2);
		this.FilterUnitBox.Margin = new Padding(3, 2, 3, 3);
		this.FilterUnitBox.Name = "";
		this.FilterUnitBox.Size = new Size(50, 21);
		this.FilterUnitBox.TabIndex = 2;
		this.FilterUnitBox.Tag = StringLookup.Get(886);
		this.FilterUnitBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null && this.FilterUnitBox.SelectedIndex >= 0)
			{
				decimal[] unitSizes = new decimal[]
				{
					1m,
					1024m,
					1048576m,
					1073741824m
				};
				decimal unitSize = unitSizes[Math.Min(this.FilterUnitBox.SelectedIndex, unitSizes.Length - 1)];
				long size = (this.selectedEntry.Value as long?).GetValueOrDefault(0L);
				this.FilterSizeBox.DecimalPlaces = ((unitSize == decimal.One) ? 0 : 3);
				this.FilterSizeBox.Value = size / unitSize;
			}
		};
		this.FilterDatePicker.CustomFormat = StringLookup.Get(887);
		this.FilterDatePicker.Format = DateTimePickerFormat.Custom;
		this.FilterDatePicker.Location = new Point(423, 3);
		this.FilterDatePicker.MinDate = new DateTime(1980, 1, 1, 0, 0, 0, 0);
		this.FilterDatePicker.Name = "";
		this.FilterDatePicker.Size = new Size(138, 22);
		this.FilterDatePicker.TabIndex = 1;
		this.FilterDatePicker.ValueChanged += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null)
			{
				this.selectedEntry.Value = this.FilterDatePicker.Value;
				this.ApplyFilters();
			}
		};
		this.FilterValueBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.FilterValueBox.FormattingEnabled = true;
		this.FilterValueBox.Location = new Point(347, 2);
		this.FilterValueBox.Margin = new Padding(3, 2, 3, 3);
		this.FilterValueBox.Name = "";
		this.FilterValueBox.Size = new Size(70, 21);
		this.FilterValueBox.TabIndex = 1;
		this.FilterValueBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null && this.FilterValueBox.SelectedIndex >= 0)
			{
				if (!(this.selectedEntry is TextEntry))
				{
					this.selectedEntry.Value = TextUtil.AsText(this.FilterValueBox.SelectedItem);
					this.ApplyFilters();
				}
				else
				{
					this.OnFilterValueChanged(sender, e);
				}
			}
		};
		this.FilterValueBox.TextUpdate += this.OnFilterValueChanged;
		this.ApplyFilterButton.AutoSize = true;
		this.ApplyFilterButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.ApplyFilterButton.FlatStyle = FlatStyle.Flat;
		this.ApplyFilterButton.Image = IconSet.ApplyFilter;
		this.ApplyFilterButton.ImageAlign = ContentAlignment.TopLeft;
		this.ApplyFilterButton.Location = new Point(604, 2);
		this.ApplyFilterButton.Margin = new Padding(4, 2, 4, 3);
		this.ApplyFilterButton.Name = "";
		this.ApplyFilterButton.Size = new Size(92, 28);
		this.ApplyFilterButton.TabIndex = 4;
		this.ApplyFilterButton.Tag = StringLookup.Get(888);
		this.ApplyFilterButton.Text = StringLookup.Get(889);
		this.ApplyFilterButton.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.ApplyFilterButton.UseVisualStyleBackColor = true;
		this.ApplyFilterButton.SizeChanged += delegate(object sender, EventArgs e)
		{
			this.CloseFilterButton.Height = this.ApplyFilterButton.Height;
			this.FilterTextBox.MinimumSize = new Size(this.FilterTextBox.MinimumSize.Width, this.ApplyFilterButton.Height - 2);
			this.FilterKindBox.MinimumSize = new Size(0, this.ApplyFilterButton.Height);
			this.FilterDatePicker.MinimumSize = new Size(0, this.ApplyFilterButton.Height);
			this.FilterSizeBox.MinimumSize = new Size(0, this.ApplyFilterButton.Height);
		};
		this.ApplyFilterButton.Click += delegate(object sender, EventArgs e)
		{
			if (this.selectedEntry != null)
			{
				this.selectedEntry.Clear();
				this.ApplyFilters();
				this.UpdateCommandStates();
				this.HideFilterPanel();
			}
		};
		this.CloseFilterButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.CloseFilterButton.FlatStyle = FlatStyle.Flat;
		this.CloseFilterButton.Image = IconSet.CloseFilter;
		this.CloseFilterButton.Location = new Point(568, 2);
		this.CloseFilterButton.Margin = new Padding(4, 2, 4, 3);
		this.CloseFilterButton.Name = "";
		this.CloseFilterButton.Size = new Size(28, 23);
		this.CloseFilterButton.TabIndex = 5;
		this.HintToolTip.SetToolTip(this.CloseFilterButton, StringLookup.Get(553));
		this.CloseFilterButton.UseVisualStyleBackColor = true;
		this.CloseFilterButton.Click += this.OnCloseFilterClick;
		this.SideToolStrip.Dock = DockStyle.None;
		this.SideToolStrip.ImageScalingSize = new Size(20, 20);
		this.SideToolStrip.Items.AddRange(new ToolStripItem[]
		{
			this.PinButton
		});
		this.SideToolStrip.Location = new Point(0, 4);
		this.SideToolStrip.Name = "";
		this.SideToolStrip.RenderMode = ToolStripRenderMode.Professional;
		this.SideToolStrip.Size = new Size(25, 38);
		this.SideToolStrip.TabIndex = 6;
		this.PinButton.BackColor = SystemColors.Control;
		this.PinButton.CheckOnClick = true;
		this.PinButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.PinButton.Image = IconSet.Pin;
		this.PinButton.ImageTransparentColor = Color.Magenta;
		this.PinButton.Name = "";
		this.PinButton.Size = new Size(23, 24);
		this.PinButton.Tag = StringLookup.Get(890);
		this.PinButton.Text = StringLookup.Get(891);
		this.PinButton.CheckedChanged += delegate(object sender, EventArgs e)
		{
			bool pinned = this.PinButton.Checked;
			this.PinButton.Image = (pinned ? IconSet.PinActive : IconSet.Pin);
			this.Session.Pinned = pinned;
		};
		this.ClearLogButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.ClearLogButton.Image = IconSet.Close;
		this.ClearLogButton.Location = new Point(801, 2);
		this.ClearLogButton.Name = "";
		this.ClearLogButton.Size = new Size(14, 14);
		this.ClearLogButton.TabIndex = 10;
		this.ClearLogButton.UseVisualStyleBackColor = true;
		this.ClearLogButton.Click += delegate(object sender, EventArgs e)
		{
			this.LogLines.Clear();
			this.LogBox.Text = string.Empty;
			this.MainSplit.Panel2Collapsed = true;
		};
		this.PrimaryOptionBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.PrimaryOptionBox.AutoSize = true;
		this.PrimaryOptionBox.Enabled = false;
		this.PrimaryOptionBox.FlatStyle = FlatStyle.Flat;
		this.PrimaryOptionBox.Location = new Point(3, 47);
		this.PrimaryOptionBox.Name = "";
		this.PrimaryOptionBox.Size = new Size(231, 20);
		this.PrimaryOptionBox.TabIndex = 11;
		this.PrimaryOptionBox.Tag = StringLookup.Get(892);
		this.PrimaryOptionBox.Text = StringLookup.Get(893);
		this.HintToolTip.SetToolTip(this.PrimaryOptionBox, StringLookup.Get(894));
		this.PrimaryOptionBox.UseVisualStyleBackColor = true;
		this.PrimaryOptionBox.CheckedChanged += this.SaveViewOptions;
		this.SaveResultsDialog.DefaultExt = StringLookup.Get(895);
		this.SaveResultsDialog.Filter = StringLookup.Get(896);
		this.OpenResultsDialog.Filter = StringLookup.Get(897);
		this.NewSearchButton.Image = IconSet.NewSearch;
		this.NewSearchButton.ImageTransparentColor = Color.White;
		this.NewSearchButton.Name = "";
		this.NewSearchButton.Size = new Size(111, 24);
		this.NewSearchButton.Tag = StringLookup.Get(898);
		this.NewSearchButton.Text = StringLookup.Get(899);
		this.NewSearchButton.Click += this.OnScanClick;
		this.ToolSeparator1.Name = "";
		this.ToolSeparator1.Size = new Size(6, 27);
		this.SearchButton.Image = IconSet.Search;
		this.SearchButton.ImageTransparentColor = Color.Magenta;
		this.SearchButton.Name = "";
		this.SearchButton.Size = new Size(102, 24);
		this.SearchButton.Tag = StringLookup.Get(900);
		this.SearchButton.Text = StringLookup.Get(901);
		this.SearchButton.ToolTipText = StringLookup.Get(902);
		this.SearchButton.Click += this.OnFindMenuClick;
		this.SearchButton.MouseEnter += delegate(object sender, EventArgs e)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Keys));
			string shortcutText = "(" + converter.ConvertToString(Keys.Control | Keys.F) + ")";
			if (TextUtil.HasText(this.SearchButton.ToolTipText) && !this.SearchButton.ToolTipText.Contains(shortcutText))
			{
				this.SearchButton.ToolTipText += " " + shortcutText;
			}
		};
		this.ToolSeparator2.Name = "";
		this.ToolSeparator2.Size = new Size(6, 27);
		this.UpdateButton.Alignment = ToolStripItemAlignment.Right;
		this.UpdateButton.Image = IconSet.Update;
		this.UpdateButton.ImageTransparentColor = Color.White;
		this.UpdateButton.Name = "";
		this.UpdateButton.Size = new Size(181, 24);
		this.UpdateButton.Tag = StringLookup.Get(903);
		this.UpdateButton.Text = StringLookup.Get(904);
		this.UpdateButton.TextDirection = ToolStripTextDirection.Horizontal;
		this.UpdateButton.Click += delegate(object sender, EventArgs e)
		{
			this.OfferUpdate();
		};
		this.UpdateButton.TextChanged += delegate(object sender, EventArgs e)
		{
			if (this.UpdateButton.Text == Resources.Text61)
			{
				this.UpdateButton.ToolTipText = string.Format(CultureInfo.InvariantCulture, Resources.Text63, VersionInfoHelper.FormatDate(this.Controller.LastCheck));
			}
		};
		this.MainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
		this.MainToolStrip.ImageScalingSize = new Size(20, 20);
		this.MainToolStrip.Items.AddRange(new ToolStripItem[]
		{
			this.ToolSeparator0,
			this.NewSearchButton,
			this.ToolSeparator1,
			this.UpdateButton,
			this.FilterButton,
			this.ToolSeparator3,
			this.ModeLabel,
			this.ModeDropDown,
			this.ToolSeparator2,
			this.SearchButton,
			this.ToolSeparator4,
			this.ReportButton,
			this.ToolSeparator5,
			this.PreviewButton
		});
		this.MainToolStrip.Location = new Point(2, 50);
		this.MainToolStrip.Name = "";
		this.MainToolStrip.RenderMode = ToolStripRenderMode.Professional;
		this.MainToolStrip.Size = new Size(836, 27);
		this.MainToolStrip.TabIndex = 13;
		this.ToolSeparator0.Name = "";
		this.ToolSeparator0.Size = new Size(6, 27);
		this.FilterButton.CheckOnClick = true;
		this.FilterButton.Image = IconSet.Filter;
		this.FilterButton.ImageTransparentColor = Color.Magenta;
		this.FilterButton.Name = "";
		this.FilterButton.Size = new Size(131, 24);
		this.FilterButton.Tag = StringLookup.Get(905);
		this.FilterButton.Text = StringLookup.Get(906);
		this.FilterButton.CheckedChanged += this.OnFilterToggled;
		this.ToolSeparator3.Name = "";
		this.ToolSeparator3.Size = new Size(6, 27);
		this.ModeLabel.Name = "";
		this.ModeLabel.Size = new Size(108, 24);
		this.ModeLabel.Tag = StringLookup.Get(907);
		this.ModeLabel.Text = StringLookup.Get(908);
		this.ModeDropDown.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.ModeStartMenuItem,
			this.ModeStopMenuItem
		});
		this.ModeDropDown.ForeColor = Color.Blue;
		this.ModeDropDown.Image = IconSet.ModeStart;
		this.ModeDropDown.ImageTransparentColor = Color.Magenta;
		this.ModeDropDown.Name = "";
		this.ModeDropDown.Size = new Size(95, 24);
		this.ModeDropDown.Tag = StringLookup.Get(909);
		this.ModeDropDown.Text = StringLookup.Get(909);
		this.ModeStartMenuItem.ForeColor = Color.Blue;
		this.ModeStartMenuItem.Image = IconSet.ModeStart;
		this.ModeStartMenuItem.Name = "";
		this.ModeStartMenuItem.Size = new Size(130, 22);
		this.ModeStartMenuItem.Tag = StringLookup.Get(909);
		this.ModeStartMenuItem.Text = StringLookup.Get(909);
		this.ModeStartMenuItem.ToolTipText = resources.GetString(StringLookup.Get(910));
		this.ModeStartMenuItem.Click += this.OnToolMenuClick;
		this.ModeStopMenuItem.ForeColor = Color.Red;
		this.ModeStopMenuItem.Image = IconSet.ModeStop;
		this.ModeStopMenuItem.Name = "";
		this.ModeStopMenuItem.Size = new Size(130, 22);
		this.ModeStopMenuItem.Tag = StringLookup.Get(911);
		this.ModeStopMenuItem.Text = StringLookup.Get(911);
		this.ModeStopMenuItem.ToolTipText = resources.GetString(StringLookup.Get(912));
		this.ModeStopMenuItem.Click += this.OnToolMenuClick;
		this.ToolSeparator4.Name = "";
		this.ToolSeparator4.Size = new Size(6, 27);
		this.ReportButton.Image = IconSet.Report;
		this.ReportButton.ImageTransparentColor = Color.Magenta;
		this.ReportButton.Name = "";
		this.ReportButton.Size = new Size(54, 24);
		this.ReportButton.Tag = StringLookup.Get(913);
		this.ReportButton.Text = StringLookup.Get(913);
		this.ReportButton.Click += this.ToggleSummaryWindow;
		this.ToolSeparator5.Name = "";
		this.ToolSeparator5.Size = new Size(6, 27);
		this.PreviewButton.Image = IconSet.Preview;
		this.PreviewButton.ImageTransparentColor = Color.Magenta;
		this.PreviewButton.Name = "";
		this.PreviewButton.Size = new Size(83, 24);
		this.PreviewButton.Tag = StringLookup.Get(914);
		this.PreviewButton.Text = StringLookup.Get(914);
		this.PreviewButton.Click += delegate(object sender, EventArgs e)
		{
			if (this.Preview == null)
			{
				this.Preview = new PreviewForm(this.Session);
				this.Preview.Location = new Point(base.Location.X + base.Size.Width - this.Preview.Size.Width - 10, base.Location.Y + this.MainSplit.Location.Y);
				base.AddOwnedForm(this.Preview);
			}
			this.Preview.Show();
		};
		this.HintToolTip.IsBalloon = true;
		this.HintToolTip.ShowAlways = true;
		this.TopMenu.ImageScalingSize = new Size(20, 20);
		this.TopMenu.Items.AddRange(new ToolStripItem[]
		{
			this.FileMenu,
			this.MenuSeparator1,
			this.MarkMenu,
			this.UnmarkMenu,
			this.ToolsMenu,
			this.FileActionsDropDown,
			this.MenuSeparator2,
			this.OptionsMenu,
			this.MenuSeparator3,
			this.HelpMenu,
			this.DebugMenu
		});
		this.TopMenu.LayoutStyle = ToolStripLayoutStyle.Flow;
		this.TopMenu.Location = new Point(2, 0);
		this.TopMenu.Name = "";
		this.TopMenu.Padding = new Padding(4, 2, 0, 2);
		this.TopMenu.RenderMode = ToolStripRenderMode.Professional;
		this.TopMenu.Size = new Size(836, 50);
		this.TopMenu.TabIndex = 14;
		this.TopMenu.Text = StringLookup.Get(915);
		this.FileMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.SaveMenuItem,
			this.LoadResultsMenuItem,
			this.RecentMenuItem,
			this.ImportMenuItem,
			this.ExportHiddenMenuItem,
			this.FileSeparator1,
			this.PrintMenuItem,
			this.FileSeparator2,
			this.ExitMenuItem
		});
		this.FileMenu.Image = IconSet.FileMenu;
		this.FileMenu.ImageTransparentColor = Color.Magenta;
		this.FileMenu.Name = "";
		this.FileMenu.Size = new Size(59, 24);
		this.FileMenu.Tag = StringLookup.Get(42);
		this.FileMenu.Text = StringLookup.Get(42);
		this.FileMenu.DropDownOpening += delegate(object sender, EventArgs e)
		{
			bool flag = this.Session != null;
			if (flag)
			{
				for (int i = 0; i < this.FileMenu.DropDownItems.Count; i++)
				{
					bool available = this.FileMenu.DropDownItems[i].Available;
					if (available)
					{
						this.FileMenu.DropDownItems[i].Enabled = AvailabilityRules.IsAvailable(this.Session);
					}
				}
				this.UpdateCommandStates();
			}
		};
		this.SaveMenuItem.Enabled = false;
		this.SaveMenuItem.Image = IconSet.Save;
		this.SaveMenuItem.Name = "";
		this.SaveMenuItem.ShortcutKeys = (Keys.Control | Keys.S);
		this.SaveMenuItem.Size = new Size(206, 22);
		this.SaveMenuItem.Tag = StringLookup.Get(916);
		this.SaveMenuItem.Text = StringLookup.Get(917);
		this.SaveMenuItem.Click += delegate(object sender, EventArgs e)
		{
			bool dialogFailed = true;
			try
			{
				string filename = string.Format(CultureInfo.CurrentCulture, Resources.Text48, DateTime.Now);
				filename = Path.GetInvalidFileNameChars().Aggregate(filename, (string name, char invalid) => name.Replace(invalid, '_'));
				this.SaveResultsDialog.FilterIndex = 1;
				this.SaveResultsDialog.FileName = filename;
				DialogResult dialogResult = DialogResult.Cancel;
				try
				{
					dialogResult = this.SaveResultsDialog.ShowDialog();
					dialogFailed = false;
				}
				catch (Exception ex)
				{
					string errorText = ex.Message;
					if (ex.Message.Contains(StringLookup.Get(773)))
					{
						try
						{
							this.SaveResultsDialog.AutoUpgradeEnabled = false;
							dialogResult = this.SaveResultsDialog.ShowDialog();
							dialogFailed = false;
						}
						catch (Exception retryEx)
						{
							errorText = errorText + "/" + retryEx.Message;
						}
					}
					if (dialogFailed)
					{
						string tempFolder = Path.Combine(Path.GetTempPath(), StringLookup.Get(15));
						string fileName = Path.Combine(tempFolder, filename);
						using (PooledList<EntryGroup> groups = this.Results.RentGroups())
						{
							this.SaveResults(fileName, groups.List);
							MessageBox.Show(StringLookup.Get(774) + errorText + StringLookup.Get(775) + tempFolder + "\"");
						}
					}
				}
				if (dialogResult == DialogResult.OK)
				{
					using (PooledList<EntryGroup> groups = this.Results.RentGroups())
					{
						this.SaveResults(this.SaveResultsDialog.FileName, groups.List);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex, StringLookup.Get(776));
				MessageBox.Show(ex.Message);
			}
		};
		this.LoadResultsMenuItem.Image = IconSet.Open;
		this.LoadResultsMenuItem.Name = "";
		this.LoadResultsMenuItem.ShortcutKeys = (Keys.Control | Keys.O);
		this.LoadResultsMenuItem.Size = new Size(206, 22);
		this.LoadResultsMenuItem.Tag = StringLookup.Get(918);
		this.LoadResultsMenuItem.Text = StringLookup.Get(919);
		this.LoadResultsMenuItem.Click += this.OnOpenFileRequested;
		this.RecentMenuItem.Image = IconSet.Recent;
		this.RecentMenuItem.Name = "";
		this.RecentMenuItem.Size = new Size(206, 22);
		this.RecentMenuItem.Text = StringLookup.Get(920);
		this.RecentMenuItem.Click += delegate(object sender, EventArgs e)
		{
		};
		this.ImportMenuItem.Name = "";
		this.ImportMenuItem.Size = new Size(206, 22);
		this.ImportMenuItem.Text = StringLookup.Get(921);
		this.ImportMenuItem.Click += delegate(object sender, EventArgs e)
		{
		};
		this.ExportHiddenMenuItem.Name = "";
		this.ExportHiddenMenuItem.Size = new Size(206, 22);
		this.ExportHiddenMenuItem.Text = StringLookup.Get(922);
		this.ExportHiddenMenuItem.Visible = false;
		this.ExportHiddenMenuItem.Click += delegate(object sender, EventArgs e)
		{
		};
		this.FileSeparator1.Name = "";
		this.FileSeparator1.Size = new Size(203, 6);
		this.PrintMenuItem.Enabled = false;
		this.PrintMenuItem.Name = "";
		this.PrintMenuItem.Size = new Size(206, 22);
		this.PrintMenuItem.Tag = StringLookup.Get(232);
		this.PrintMenuItem.Text = StringLookup.Get(923);
		this.FileSeparator2.Name = "";
		this.FileSeparator2.Size = new Size(203, 6);
		this.ExitMenuItem.Name = "";
		this.ExitMenuItem.Size = new Size(206, 22);
		this.ExitMenuItem.Tag = StringLookup.Get(924);
		this.ExitMenuItem.Text = StringLookup.Get(924);
		this.ExitMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Close();
		};
		this.MenuSeparator1.Name = "";
		this.MenuSeparator1.Size = new Size(6, 23);
		this.MarkMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.MarkAllMainMenuItem,
			this.MarkGroup1MenuItem,
			this.MarkGroup2MenuItem,
			this.MarkInFolderMenuItem,
			this.MarkInFolderTreeMenuItem,
			this.MarkFirstMainMenuItem,
			this.MarkSimilarMainMenuItem,
			this.FindMainMenuItem,
			this.InvertMainMenuItem,
			this.MarkNewerMenuItem,
			this.MarkOlderMenuItem,
			this.MarkRuleMenuItem,
			this.MarkExtraMenuItem1,
			this.MarkExtraMenuItem2,
			this.MarkMoreMenuItem
		});
		this.MarkMenu.Image = IconSet.MarkMenu;
		this.MarkMenu.ImageTransparentColor = Color.Lime;
		this.MarkMenu.Name = "";
		this.MarkMenu.Size = new Size(74, 24);
		this.MarkMenu.Tag = StringLookup.Get(592);
		this.MarkMenu.Text = StringLookup.Get(925);
		this.MarkMenu.ToolTipText = StringLookup.Get(925);
		this.MarkMenu.DropDownOpening += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current != null)
			{
				this.MarkInFolderMenuItem.Text = TextUtil.Format(Resources.Text281, current.Location);
				this.MarkInFolderTreeMenuItem.Text = TextUtil.Format(Resources.Text284, current.Location);
				this.MarkInFolderTreeMenuItem.Tag = "+" + ((current.Location != null) ? current.Location.ToString() : null);
				this.MarkInFolderTreeMenuItem.DropDownItems.Clear();
				if (this.MarkInFolderTreeMenuItem.Enabled)
				{
					List<ItemFlags> folders = new List<ItemFlags>(KeyCollector.GetAncestors(current.Location));
					if (this.Session.SelectedNodes.Count > 1)
					{
						foreach (FileEntry entry in this.Session.SelectedNodes.Skip(1))
						{
							if (ItemFlags.AreRelated(current.Location, entry.Location) && !folders.Contains(entry.Location))
							{
								folders.Add(entry.Location);
							}
							List<ItemFlags> newFolders = Enumerable.ToList<ItemFlags>(Enumerable.Except<ItemFlags>(KeyCollector.GetAncestors(entry.Location), folders));
							folders.AddRange(newFolders);
						}
					}
					foreach (ItemFlags location in folders)
					{
						try
						{
							ToolStripItem toolStripItem = this.MarkInFolderTreeMenuItem.DropDownItems.Add(TextUtil.Format(Resources.Text284, location));
							toolStripItem.Click += this.OnMarkInTreeClick;
							toolStripItem.Tag = "+" + ((location != null) ? location.ToString() : null);
						}
						catch
						{
						}
					}
				}
			}
		};
		this.MarkMenu.MouseHover += this.OnDropDownOpening;
		this.MarkAllMainMenuItem.Image = IconSet.MarkAll;
		this.MarkAllMainMenuItem.Name = "";
		this.MarkAllMainMenuItem.ShortcutKeys = (Keys.Control | Keys.A);
		this.MarkAllMainMenuItem.Size = new Size(370, 26);
		this.MarkAllMainMenuItem.Tag = StringLookup.Get(665);
		this.MarkAllMainMenuItem.Text = StringLookup.Get(666);
		this.MarkAllMainMenuItem.ToolTipText = StringLookup.Get(926);
		this.MarkAllMainMenuItem.Click += this.OnMarkAllClick;
		this.MarkGroup1MenuItem.Image = IconSet.MarkGroup1;
		this.MarkGroup1MenuItem.Name = "";
		this.MarkGroup1MenuItem.ShortcutKeys = (Keys.Control | Keys.D1);
		this.MarkGroup1MenuItem.Size = new Size(370, 26);
		this.MarkGroup1MenuItem.Tag = StringLookup.Get(927);
		this.MarkGroup1MenuItem.Text = StringLookup.Get(928);
		this.MarkGroup1MenuItem.ToolTipText = StringLookup.Get(929);
		this.MarkGroup1MenuItem.Click += this.OnMarkFoldersOrFilesClick;
		this.MarkGroup2MenuItem.Image = IconSet.MarkGroup2;
		this.MarkGroup2MenuItem.Name = "";
		this.MarkGroup2MenuItem.ShortcutKeys = (Keys.Control | Keys.D2);
		this.MarkGroup2MenuItem.Size = new Size(370, 26);
		this.MarkGroup2MenuItem.Tag = StringLookup.Get(930);
		this.MarkGroup2MenuItem.Text = StringLookup.Get(931);
		this.MarkGroup2MenuItem.ToolTipText = StringLookup.Get(932);
		this.MarkGroup2MenuItem.Click += this.OnMarkFoldersOrFilesClick;
		this.MarkInFolderMenuItem.Image = IconSet.MarkFolder;
		this.MarkInFolderMenuItem.Name = "";
		this.MarkInFolderMenuItem.ShortcutKeys = (Keys.Control | Keys.D);
		this.MarkInFolderMenuItem.Size = new Size(370, 26);
		this.MarkInFolderMenuItem.Tag = StringLookup.Get(755);
		this.MarkInFolderMenuItem.Text = StringLookup.Get(848);
		this.MarkInFolderMenuItem.ToolTipText = StringLookup.Get(933);
		this.MarkInFolderMenuItem.Click += this.OnMarkInSourceClick;
		this.MarkInFolderTreeMenuItem.Image = IconSet.MarkInFolder;
		this.MarkInFolderTreeMenuItem.Name = "";
		this.MarkInFolderTreeMenuItem.Size = new Size(370, 26);
		this.MarkInFolderTreeMenuItem.Tag = StringLookup.Get(756);
		this.MarkInFolderTreeMenuItem.Text = StringLookup.Get(847);
		this.MarkInFolderTreeMenuItem.Click += this.OnMarkInTreeClick;
		this.MarkFirstMainMenuItem.Image = IconSet.MarkFirst;
		this.MarkFirstMainMenuItem.Name = "";
		this.MarkFirstMainMenuItem.Size = new Size(370, 26);
		this.MarkFirstMainMenuItem.Tag = "1";
		this.MarkFirstMainMenuItem.Text = StringLookup.Get(849);
		this.MarkFirstMainMenuItem.Click += this.OnMarkOfTypeClick;
		this.MarkSimilarMainMenuItem.Image = IconSet.MarkSimilar;
		this.MarkSimilarMainMenuItem.Name = "";
		this.MarkSimilarMainMenuItem.ShortcutKeys = (Keys.Control | Keys.L);
		this.MarkSimilarMainMenuItem.Size = new Size(370, 26);
		this.MarkSimilarMainMenuItem.Tag = StringLookup.Get(934);
		this.MarkSimilarMainMenuItem.Text = StringLookup.Get(935);
		this.MarkSimilarMainMenuItem.ToolTipText = StringLookup.Get(936);
		this.MarkSimilarMainMenuItem.Click += this.OnMarkSimilarClick;
		this.FindMainMenuItem.Image = IconSet.Find;
		this.FindMainMenuItem.Name = "";
		this.FindMainMenuItem.ShortcutKeys = (Keys.Alt | Keys.Control | Keys.F);
		this.FindMainMenuItem.Size = new Size(370, 26);
		this.FindMainMenuItem.Tag = StringLookup.Get(850);
		this.FindMainMenuItem.Text = StringLookup.Get(851);
		this.FindMainMenuItem.ToolTipText = StringLookup.Get(937);
		this.FindMainMenuItem.Click += this.OnFindMenuClick;
		this.InvertMainMenuItem.Image = IconSet.Invert;
		this.InvertMainMenuItem.Name = "";
		this.InvertMainMenuItem.ShortcutKeys = (Keys.Control | Keys.I);
		this.InvertMainMenuItem.Size = new Size(370, 26);
		this.InvertMainMenuItem.Tag = StringLookup.Get(457);
		this.InvertMainMenuItem.Text = StringLookup.Get(599);
		this.InvertMainMenuItem.ToolTipText = StringLookup.Get(938);
		this.InvertMainMenuItem.Click += this.OnInvertClick;
		this.MarkNewerMenuItem.Name = "";
		this.MarkNewerMenuItem.Size = new Size(370, 26);
		this.MarkNewerMenuItem.Tag = StringLookup.Get(939);
		this.MarkNewerMenuItem.Text = StringLookup.Get(940);
		this.MarkNewerMenuItem.Click += this.OnMarkNewerClick;
		this.MarkOlderMenuItem.Name = "";
		this.MarkOlderMenuItem.Size = new Size(370, 26);
		this.MarkOlderMenuItem.Tag = StringLookup.Get(941);
		this.MarkOlderMenuItem.Text = StringLookup.Get(942);
		this.MarkOlderMenuItem.Click += this.OnMarkOlderClick;
		this.MarkRuleMenuItem.Name = "";
		this.MarkRuleMenuItem.ShortcutKeys = (Keys.Control | Keys.R);
		this.MarkRuleMenuItem.Size = new Size(370, 26);
		this.MarkRuleMenuItem.Tag = StringLookup.Get(943);
		this.MarkRuleMenuItem.Text = StringLookup.Get(944);
		this.MarkRuleMenuItem.ToolTipText = StringLookup.Get(945);
		this.MarkRuleMenuItem.Click += this.OnMarkByRuleClick;
		this.MarkExtraMenuItem1.Name = "";
		this.MarkExtraMenuItem1.Size = new Size(370, 26);
		this.MarkExtraMenuItem1.Tag = StringLookup.Get(946);
		this.MarkExtraMenuItem1.Text = StringLookup.Get(947);
		this.MarkExtraMenuItem1.Visible = false;
		this.MarkExtraMenuItem1.Click += this.OnMarkAboveOrBelowClick;
		this.MarkExtraMenuItem2.Name = "";
		this.MarkExtraMenuItem2.Size = new Size(370, 26);
		this.MarkExtraMenuItem2.Tag = StringLookup.Get(948);
		this.MarkExtraMenuItem2.Text = StringLookup.Get(949);
		this.MarkExtraMenuItem2.Visible = false;
		this.MarkExtraMenuItem2.Click += this.OnMarkAboveOrBelowClick;
		this.MarkMoreMenuItem.Name = "";
		this.MarkMoreMenuItem.Size = new Size(370, 26);
		this.MarkMoreMenuItem.Tag = StringLookup.Get(950);
		this.MarkMoreMenuItem.Text = StringLookup.Get(951);
		this.MarkMoreMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkMore();
		};
		this.UnmarkMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.UnmarkAllMainMenuItem,
			this.UnmarkGroup1MainMenuItem,
			this.UnmarkGroup2MainMenuItem,
			this.UnmarkInFolderMenuItem,
			this.UnmarkInFolderTreeMenuItem,
			this.UnmarkIndexMainMenuItem,
			this.UnmarkSimilarMenuItem,
			this.UnmarkSimilarAllMenuItem,
			this.ProtectMainMenuItem,
			this.UnmarkRuleMenuItem,
			this.UnmarkProtectedMenuItem,
			this.UnmarkNewerMenuItem,
			this.UnmarkOlderMenuItem,
			this.UnmarkExtraMenuItem1,
			this.UnmarkExtraMenuItem2,
			this.UnmarkMoreMenuItem
		});
		this.UnmarkMenu.Image = IconSet.UnmarkMenu;
		this.UnmarkMenu.ImageTransparentColor = Color.Lime;
		this.UnmarkMenu.Name = "";
		this.UnmarkMenu.Size = new Size(89, 24);
		this.UnmarkMenu.Tag = StringLookup.Get(598);
		this.UnmarkMenu.Text = StringLookup.Get(952);
		this.UnmarkMenu.DropDownOpening += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current != null)
			{
				this.UnmarkInFolderMenuItem.Text = TextUtil.Format(Resources.Text307, current.Location);
				this.UnmarkInFolderTreeMenuItem.Text = TextUtil.Format(Resources.Text309, current.Location);
				this.UnmarkInFolderTreeMenuItem.Tag = "-" + ((current.Location != null) ? current.Location.ToString() : null);
				this.UnmarkInFolderTreeMenuItem.DropDownItems.Clear();
				if (this.UnmarkInFolderTreeMenuItem.Enabled)
				{
					List<ItemFlags> folders = new List<ItemFlags>(KeyCollector.GetAncestors(current.Location));
					if (this.Session.SelectedNodes.Count > 1)
					{
						foreach (FileEntry entry in this.Session.SelectedNodes.Skip(1))
						{
							if (ItemFlags.AreRelated(current.Location, entry.Location) && !folders.Contains(entry.Location))
							{
								folders.Add(entry.Location);
							}
							List<ItemFlags> newFolders = Enumerable.ToList<ItemFlags>(Enumerable.Except<ItemFlags>(KeyCollector.GetAncestors(entry.Location), folders));
							folders.AddRange(newFolders);
						}
					}
					foreach (ItemFlags location in folders)
					{
						try
						{
							ToolStripItem toolStripItem = this.UnmarkInFolderTreeMenuItem.DropDownItems.Add(TextUtil.Format(Resources.Text309, location));
							toolStripItem.Click += this.OnMarkInTreeClick;
							toolStripItem.Tag = "-" + ((location != null) ? location.ToString() : null);
						}
						catch
						{
						}
					}
				}
			}
		};
		this.UnmarkMenu.MouseHover += this.OnDropDownOpening;
		this.UnmarkAllMainMenuItem.Image = IconSet.UnmarkAll;
		this.UnmarkAllMainMenuItem.Name = "";
		this.UnmarkAllMainMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.A);
		this.UnmarkAllMainMenuItem.Size = new Size(434, 26);
		this.UnmarkAllMainMenuItem.Tag = StringLookup.Get(667);
		this.UnmarkAllMainMenuItem.Text = StringLookup.Get(668);
		this.UnmarkAllMainMenuItem.ToolTipText = StringLookup.Get(953);
		this.UnmarkAllMainMenuItem.Click += this.OnMarkAllClick;
		this.UnmarkGroup1MainMenuItem.Image = IconSet.UnmarkGroup1;
		this.UnmarkGroup1MainMenuItem.Name = "";
		this.UnmarkGroup1MainMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.D1);
		this.UnmarkGroup1MainMenuItem.Size = new Size(434, 26);
		this.UnmarkGroup1MainMenuItem.Tag = StringLookup.Get(852);
		this.UnmarkGroup1MainMenuItem.Text = StringLookup.Get(954);
		this.UnmarkGroup1MainMenuItem.ToolTipText = StringLookup.Get(955);
		this.UnmarkGroup1MainMenuItem.Click += this.OnMarkFoldersOrFilesClick;
		this.UnmarkGroup2MainMenuItem.Image = IconSet.UnmarkGroup2;
		this.UnmarkGroup2MainMenuItem.Name = "";
		this.UnmarkGroup2MainMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.D2);
		this.UnmarkGroup2MainMenuItem.Size = new Size(434, 26);
		this.UnmarkGroup2MainMenuItem.Tag = StringLookup.Get(854);
		this.UnmarkGroup2MainMenuItem.Text = StringLookup.Get(956);
		this.UnmarkGroup2MainMenuItem.ToolTipText = StringLookup.Get(957);
		this.UnmarkGroup2MainMenuItem.Click += this.OnMarkFoldersOrFilesClick;
		this.UnmarkInFolderMenuItem.Image = IconSet.UnmarkFolder;
		this.UnmarkInFolderMenuItem.Name = "";
		this.UnmarkInFolderMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.D);
		this.UnmarkInFolderMenuItem.Size = new Size(434, 26);
		this.UnmarkInFolderMenuItem.Tag = StringLookup.Get(861);
		this.UnmarkInFolderMenuItem.Text = StringLookup.Get(862);
		this.UnmarkInFolderMenuItem.ToolTipText = StringLookup.Get(958);
		this.UnmarkInFolderMenuItem.Click += this.OnMarkInSourceClick;
		this.UnmarkInFolderTreeMenuItem.Image = IconSet.UnmarkInFolder;
		this.UnmarkInFolderTreeMenuItem.Name = "";
		this.UnmarkInFolderTreeMenuItem.Size = new Size(434, 26);
		this.UnmarkInFolderTreeMenuItem.Tag = StringLookup.Get(859);
		this.UnmarkInFolderTreeMenuItem.Text = StringLookup.Get(860);
		this.UnmarkInFolderTreeMenuItem.Click += this.OnMarkInTreeClick;
		this.UnmarkIndexMainMenuItem.Image = IconSet.UnmarkIndex;
		this.UnmarkIndexMainMenuItem.Name = "";
		this.UnmarkIndexMainMenuItem.Size = new Size(434, 26);
		this.UnmarkIndexMainMenuItem.Tag = "";
		this.UnmarkIndexMainMenuItem.Text = StringLookup.Get(856);
		this.UnmarkIndexMainMenuItem.Click += this.OnMarkOfTypeClick;
		this.UnmarkSimilarMenuItem.Image = IconSet.Similar;
		this.UnmarkSimilarMenuItem.Name = "";
		this.UnmarkSimilarMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.L);
		this.UnmarkSimilarMenuItem.Size = new Size(434, 26);
		this.UnmarkSimilarMenuItem.Tag = StringLookup.Get(857);
		this.UnmarkSimilarMenuItem.Text = StringLookup.Get(959);
		this.UnmarkSimilarMenuItem.ToolTipText = StringLookup.Get(960);
		this.UnmarkSimilarMenuItem.Click += this.OnMarkSimilarClick;
		this.UnmarkSimilarAllMenuItem.Image = IconSet.Similar;
		this.UnmarkSimilarAllMenuItem.Name = "";
		this.UnmarkSimilarAllMenuItem.Size = new Size(434, 26);
		this.UnmarkSimilarAllMenuItem.Tag = StringLookup.Get(961);
		this.UnmarkSimilarAllMenuItem.Text = StringLookup.Get(962);
		this.UnmarkSimilarAllMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.UnmarkSimilar();
		};
		this.ProtectMainMenuItem.Name = "";
		this.ProtectMainMenuItem.Size = new Size(434, 26);
		this.ProtectMainMenuItem.Tag = StringLookup.Get(863);
		this.ProtectMainMenuItem.Text = StringLookup.Get(864);
		this.ProtectMainMenuItem.ToolTipText = resources.GetString(StringLookup.Get(963));
		this.ProtectMainMenuItem.Click += this.OnProtectClick;
		this.UnmarkRuleMenuItem.Name = "";
		this.UnmarkRuleMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.R);
		this.UnmarkRuleMenuItem.Size = new Size(434, 26);
		this.UnmarkRuleMenuItem.Tag = StringLookup.Get(964);
		this.UnmarkRuleMenuItem.Text = StringLookup.Get(965);
		this.UnmarkRuleMenuItem.ToolTipText = StringLookup.Get(966);
		this.UnmarkRuleMenuItem.Click += this.OnMarkByRuleClick;
		this.UnmarkProtectedMenuItem.Name = "";
		this.UnmarkProtectedMenuItem.ShortcutKeys = (Keys.Shift | Keys.Control | Keys.P);
		this.UnmarkProtectedMenuItem.Size = new Size(434, 26);
		this.UnmarkProtectedMenuItem.Tag = StringLookup.Get(967);
		this.UnmarkProtectedMenuItem.Text = StringLookup.Get(968);
		this.UnmarkProtectedMenuItem.ToolTipText = resources.GetString(StringLookup.Get(969));
		this.UnmarkProtectedMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.UnmarkProtected();
		};
		this.UnmarkNewerMenuItem.Name = "";
		this.UnmarkNewerMenuItem.Size = new Size(434, 26);
		this.UnmarkNewerMenuItem.Tag = StringLookup.Get(970);
		this.UnmarkNewerMenuItem.Text = StringLookup.Get(971);
		this.UnmarkNewerMenuItem.Click += this.OnMarkNewerClick;
		this.UnmarkOlderMenuItem.Name = "";
		this.UnmarkOlderMenuItem.Size = new Size(434, 26);
		this.UnmarkOlderMenuItem.Tag = StringLookup.Get(972);
		this.UnmarkOlderMenuItem.Text = StringLookup.Get(973);
		this.UnmarkOlderMenuItem.Click += this.OnMarkOlderClick;
		this.UnmarkExtraMenuItem1.Name = "";
		this.UnmarkExtraMenuItem1.Size = new Size(434, 26);
		this.UnmarkExtraMenuItem1.Tag = StringLookup.Get(974);
		this.UnmarkExtraMenuItem1.Text = StringLookup.Get(975);
		this.UnmarkExtraMenuItem1.Visible = false;
		this.UnmarkExtraMenuItem1.Click += this.OnMarkAboveOrBelowClick;
		this.UnmarkExtraMenuItem2.Name = "";
		this.UnmarkExtraMenuItem2.Size = new Size(434, 26);
		this.UnmarkExtraMenuItem2.Tag = StringLookup.Get(976);
		this.UnmarkExtraMenuItem2.Text = StringLookup.Get(977);
		this.UnmarkExtraMenuItem2.Visible = false;
		this.UnmarkExtraMenuItem2.Click += this.OnMarkAboveOrBelowClick;
		this.UnmarkMoreMenuItem.Name = "";
		this.UnmarkMoreMenuItem.Size = new Size(434, 26);
		this.UnmarkMoreMenuItem.Tag = StringLookup.Get(978);
		this.UnmarkMoreMenuItem.Text = StringLookup.Get(979);
		this.UnmarkMoreMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.UnmarkMore();
		};
		this.ToolsMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.MarkByNameMenuItem,
			this.MarkBySizeMenuItem,
			this.MarkByOriginMenuItem,
			this.MarkByDateMenuItem,
			this.MarkByTypeMenuItem,
			this.MarkByAgeMenuItem,
			this.MarkOldestMenuItem,
			this.MarkNewestMenuItem,
			this.MarkLargestMenuItem,
			this.MarkCustomMenuItem
		});
		this.ToolsMenu.Image = IconSet.ToolsMenu;
		this.ToolsMenu.Name = "";
		this.ToolsMenu.Size = new Size(209, 24);
		this.ToolsMenu.Tag = StringLookup.Get(980);
		this.ToolsMenu.Text = StringLookup.Get(981);
		this.ToolsMenu.DropDownOpening += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current == null)
			{
				this.MarkByOriginMenuItem.Available = false;
			}
			else
			{
				this.MarkByOriginMenuItem.Available = true;
				string format = Resources.Text331;
				this.MarkByOriginMenuItem.Text = TextUtil.Format(format, current.Location);
				this.MarkByOriginMenuItem.Tag = "+" + ((current.Location != null) ? current.Location.ToString() : null);
				this.MarkByOriginMenuItem.DropDownItems.Clear();
				if (this.MarkByOriginMenuItem.Enabled)
				{
					List<ItemFlags> folders = new List<ItemFlags>(KeyCollector.GetAncestors(current.Location));
					foreach (ItemFlags folder in folders)
					{
						try
						{
							ToolStripItem toolStripItem = this.MarkByOriginMenuItem.DropDownItems.Add(TextUtil.Format(format, folder));
							toolStripItem.Click += delegate(object itemSender, EventArgs itemArgs)
							{
								ToolStripMenuItem toolStripMenuItem = itemSender as ToolStripMenuItem;
								if (toolStripMenuItem != null)
								{
									string folderPath = TextUtil.AsText(toolStripMenuItem.Tag);
									FileEntry selected = this.Session.CurrentEntry;
									folderPath = PathHelper.Normalize(folderPath);
									if (TextUtil.IsEmpty(folderPath) && selected != null)
									{
										folderPath = PathHelper.ToText(selected.Location.GetRoot().GetPath());
									}
									this.Session.MarkInFolder(folderPath);
								}
							};
							toolStripItem.Tag = folder;
						}
						catch
						{
						}
					}
				}
			}
		};
		this.MarkByNameMenuItem.Name = "";
		this.MarkByNameMenuItem.Size = new Size(398, 22);
		this.MarkByNameMenuItem.Tag = StringLookup.Get(465);
		this.MarkByNameMenuItem.Text = StringLookup.Get(982);
		this.MarkByNameMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkByName();
		};
		this.MarkBySizeMenuItem.Name = "";
		this.MarkBySizeMenuItem.Size = new Size(398, 22);
		this.MarkBySizeMenuItem.Tag = StringLookup.Get(466);
		this.MarkBySizeMenuItem.Text = StringLookup.Get(983);
		this.MarkBySizeMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkBySize();
		};
		this.MarkByOriginMenuItem.Name = "";
		this.MarkByOriginMenuItem.Size = new Size(398, 22);
		this.MarkByOriginMenuItem.Tag = StringLookup.Get(984);
		this.MarkByOriginMenuItem.Text = StringLookup.Get(985);
		this.MarkByOriginMenuItem.Click += delegate(object sender, EventArgs e)
		{
			FileEntry current = this.Session.CurrentEntry;
			if (current != null)
			{
				ItemFlags origin = current.SourceLocation;
				this.Session.MarkByOrigin(origin);
			}
		};
		this.MarkByDateMenuItem.Name = "";
		this.MarkByDateMenuItem.Size = new Size(398, 22);
		this.MarkByDateMenuItem.Tag = StringLookup.Get(467);
		this.MarkByDateMenuItem.Text = StringLookup.Get(986);
		this.MarkByDateMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkByDate();
		};
		this.MarkByTypeMenuItem.Name = "";
		this.MarkByTypeMenuItem.Size = new Size(398, 22);
		this.MarkByTypeMenuItem.Tag = StringLookup.Get(468);
		this.MarkByTypeMenuItem.Text = StringLookup.Get(987);
		this.MarkByTypeMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkByType();
		};
		this.MarkByAgeMenuItem.Name = "";
		this.MarkByAgeMenuItem.Size = new Size(398, 22);
		this.MarkByAgeMenuItem.Tag = StringLookup.Get(988);
		this.MarkByAgeMenuItem.Text = StringLookup.Get(989);
		this.MarkByAgeMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkByAge();
		};
		this.MarkOldestMenuItem.Name = "";
		this.MarkOldestMenuItem.Size = new Size(398, 22);
		this.MarkOldestMenuItem.Tag = StringLookup.Get(472);
		this.MarkOldestMenuItem.Text = StringLookup.Get(990);
		this.MarkOldestMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkOldest();
		};
		this.MarkNewestMenuItem.Name = "";
		this.MarkNewestMenuItem.Size = new Size(398, 22);
		this.MarkNewestMenuItem.Tag = StringLookup.Get(991);
		this.MarkNewestMenuItem.Text = StringLookup.Get(992);
		this.MarkNewestMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkNewest();
		};
		this.MarkLargestMenuItem.Name = "";
		this.MarkLargestMenuItem.Size = new Size(398, 22);
		this.MarkLargestMenuItem.Tag = StringLookup.Get(993);
		this.MarkLargestMenuItem.Text = StringLookup.Get(994);
		this.MarkLargestMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.Session.MarkLargest();
		};
		this.MarkCustomMenuItem.Name = "";
		this.MarkCustomMenuItem.Size = new Size(398, 22);
		this.MarkCustomMenuItem.Tag = StringLookup.Get(995);
		this.MarkCustomMenuItem.Text = StringLookup.Get(996);
		this.MarkCustomMenuItem.Click += delegate(object sender, EventArgs e)
		{
			if (this.Filter == null)
			{
				this.Filter = new FilterDialog();
			}
			this.Filter.SetMode(FilterMode.Selection);
			DialogResult dialogResult = this.Filter.ShowFor(this.GetVisibleGroups(), this.SourceColumn.Visible);
			if (dialogResult == DialogResult.OK)
			{
				this.Session.MarkWhere(new Func<FileEntry, bool>(this.Filter.Matches));
			}
		};
		this.FileActionsDropDown.Image = IconSet.View;
		this.FileActionsDropDown.ImageTransparentColor = Color.Magenta;
		this.FileActionsDropDown.Name = "";
		this.FileActionsDropDown.Size = new Size(106, 24);
		this.FileActionsDropDown.Tag = StringLookup.Get(997);
		this.FileActionsDropDown.Text = StringLookup.Get(997);
		this.FileActionsDropDown.ToolTipText = StringLookup.Get(998);
		this.FileActionsDropDown.MouseHover += this.OnDropDownOpening;
		this.MenuSeparator2.Name = "";
		this.MenuSeparator2.Size = new Size(6, 23);
		this.OptionsMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.LanguageMenuItem,
			this.UnitsMenuItem,
			this.ConfirmMenuItem,
			this.FlagMenuItem,
			this.ShortcutsMenuItem,
			this.SettingsMenuItem
		});
		this.OptionsMenu.Image = IconSet.Options;
		this.OptionsMenu.ImageTransparentColor = Color.Magenta;
		this.OptionsMenu.Name = "";
		this.OptionsMenu.Size = new Size(86, 24);
		this.OptionsMenu.Tag = StringLookup.Get(99);
		this.OptionsMenu.Text = StringLookup.Get(99);
		this.LanguageMenuItem.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.DefaultLanguageMenuItem,
			this.LanguageSeparator
		});
		this.LanguageMenuItem.Name = "";
		this.LanguageMenuItem.Size = new Size(342, 22);
		this.LanguageMenuItem.Tag = StringLookup.Get(501);
		this.LanguageMenuItem.Text = StringLookup.Get(501);
		this.LanguageMenuItem.ToolTipText = StringLookup.Get(999);
		this.DefaultLanguageMenuItem.Checked = true;
		this.DefaultLanguageMenuItem.CheckState = CheckState.Checked;
		this.DefaultLanguageMenuItem.Name = "";
		this.DefaultLanguageMenuItem.Size = new Size(169, 22);
		this.DefaultLanguageMenuItem.Text = StringLookup.Get(516);
		this.DefaultLanguageMenuItem.Click += this.OnLanguageItemClick;
		this.LanguageSeparator.Name = "";
		this.LanguageSeparator.Size = new Size(166, 6);
		this.UnitsMenuItem.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.UnitsAutoMenuItem,
			this.UnitsKbMenuItem,
			this.UnitsMbMenuItem
		});
		this.UnitsMenuItem.Name = "";
		this.UnitsMenuItem.Size = new Size(342, 22);
		this.UnitsMenuItem.Tag = StringLookup.Get(1000);
		this.UnitsMenuItem.Text = StringLookup.Get(1001);
		this.UnitsAutoMenuItem.Checked = true;
		this.UnitsAutoMenuItem.CheckState = CheckState.Checked;
		this.UnitsAutoMenuItem.Name = "";
		this.UnitsAutoMenuItem.Size = new Size(124, 22);
		this.UnitsAutoMenuItem.Tag = StringLookup.Get(1002);
		this.UnitsAutoMenuItem.Text = StringLookup.Get(1003);
		this.UnitsAutoMenuItem.Click += this.OnFontSizeMenuClick;
		this.UnitsKbMenuItem.Name = "";
		this.UnitsKbMenuItem.Size = new Size(124, 22);
		this.UnitsKbMenuItem.Tag = StringLookup.Get(1004);
		this.UnitsKbMenuItem.Text = StringLookup.Get(1005);
		this.UnitsKbMenuItem.Click += this.OnFontSizeMenuClick;
		this.UnitsMbMenuItem.Name = "";
		this.UnitsMbMenuItem.Size = new Size(124, 22);
		this.UnitsMbMenuItem.Tag = StringLookup.Get(1006);
		this.UnitsMbMenuItem.Text = StringLookup.Get(1007);
		this.UnitsMbMenuItem.Click += this.OnFontSizeMenuClick;
		this.ConfirmMenuItem.Checked = true;
		this.ConfirmMenuItem.CheckState = CheckState.Checked;
		this.ConfirmMenuItem.Name = "";
		this.ConfirmMenuItem.Size = new Size(342, 22);
		this.ConfirmMenuItem.Tag = StringLookup.Get(183);
		this.ConfirmMenuItem.Text = StringLookup.Get(1008);
		this.ConfirmMenuItem.ToolTipText = resources.GetString(StringLookup.Get(1009));
		this.ConfirmMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.ConfirmMenuItem.Checked = !this.ConfirmMenuItem.Checked;
		};
		this.FlagMenuItem.Image = IconSet.Toggle;
		this.FlagMenuItem.Name = "";
		this.FlagMenuItem.Size = new Size(342, 22);
		this.FlagMenuItem.Tag = StringLookup.Get(1010);
		this.FlagMenuItem.Text = StringLookup.Get(1011);
		this.FlagMenuItem.Click += delegate(object sender, EventArgs e)
		{
			this.FlagMenuItem.Checked = !this.FlagMenuItem.Checked;
			AppPaths.FlagEnabled = this.FlagMenuItem.Checked;
		};
		this.ShortcutsMenuItem.Name = "";
		this.ShortcutsMenuItem.Size = new Size(342, 22);
		this.ShortcutsMenuItem.Tag = StringLookup.Get(1012);
		this.ShortcutsMenuItem.Text = StringLookup.Get(1013);
		this.ShortcutsMenuItem.Click += delegate(object sender, EventArgs e)
		{
			List<ShortcutEntry> shortcuts = this.GetShortcuts();
			using KeyBindingDialog keyBindingDialog = new KeyBindingDialog(shortcuts);
			if (keyBindingDialog.ShowDialog() == DialogResult.OK)
			{
				this.SetShortcuts(keyBindingDialog.Shortcuts);
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(Keys));
				IEnumerable<string> lines = from entry in keyBindingDialog.Shortcuts
				select entry.Key + StringLookup.Get(2232) + converter.ConvertToInvariantString(entry.Shortcut);
				PathHelper folder = AppPaths.SettingsFolder;
				if (TextUtil.IsEmpty(this.ShortcutFilePath))
				{
					this.ShortcutFilePath = Path.Combine(PathHelper.ToText(folder), StringLookup.Get(723));
				}
				File.WriteAllLines(this.ShortcutFilePath, lines);
			}
		};
		this.SettingsMenuItem.Name = "";
		this.SettingsMenuItem.Size = new Size(342, 22);
		this.SettingsMenuItem.Tag = StringLookup.Get(583);
		this.SettingsMenuItem.Text = StringLookup.Get(834);
		this.SettingsMenuItem.Click += this.EditUserTools;
		this.MenuSeparator3.Name = "";
		this.MenuSeparator3.Size = new Size(6, 23);
		this.HelpMenu.Alignment = ToolStripItemAlignment.Right;
		this.HelpMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
		this.HelpMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.HelpContentsMenuItem,
			this.WebsiteMenuItem,
			this.OfferMenuItem,
			this.ContactMenuItem,
			this.CheckUpdatesMenuItem,
			this.HelpSeparator,
			this.AboutMenuItem
		});
		this.HelpMenu.ImageTransparentColor = Color.Magenta;
		this.HelpMenu.Name = "";
		this.HelpMenu.Size = new Size(51, 21);
		this.HelpMenu.Tag = StringLookup.Get(1014);
		this.HelpMenu.Text = StringLookup.Get(1014);
		this.HelpContentsMenuItem.Image = IconSet.Help;
		this.HelpContentsMenuItem.Name = "";
		this.HelpContentsMenuItem.Size = new Size(286, 22);
		this.HelpContentsMenuItem.Tag = StringLookup.Get(1015);
		this.HelpContentsMenuItem.Text = StringLookup.Get(1016);
		this.HelpContentsMenuItem.ToolTipText = StringLookup.Get(1017);
		this.HelpContentsMenuItem.Click += this.OnHelpClick;
		this.WebsiteMenuItem.Font = new Font(StringLookup.Get(1018), 9f, FontStyle.Underline);
		this.WebsiteMenuItem.ForeColor = Color.Blue;
		this.WebsiteMenuItem.Image = IconSet.Web;
		this.WebsiteMenuItem.Name = "";
		this.WebsiteMenuItem.Size = new Size(286, 22);
		this.WebsiteMenuItem.Tag = StringLookup.Get(1019);
		this.WebsiteMenuItem.Text = StringLookup.Get(1020);
		this.WebsiteMenuItem.Click += delegate(object sender, EventArgs e)
		{
			ToolActions.OpenWebsite();
		};
		this.OfferMenuItem.Font = new Font(StringLookup.Get(1018), 9f, FontStyle.Underline);
		this.OfferMenuItem.ForeColor = Color.Blue;
		this.OfferMenuItem.Image = IconSet.Offer;
		this.OfferMenuItem.Name = "";
		this.OfferMenuItem.Size = new Size(286, 22);
		this.OfferMenuItem.Tag = StringLookup.Get(1021);
		this.OfferMenuItem.Text = StringLookup.Get(1022);
		this.OfferMenuItem.Click += delegate(object sender, EventArgs e)
		{
			try
			{
				ToolActions.OpenOffer();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		};
		this.ContactMenuItem.Image = IconSet.Contact;
		this.ContactMenuItem.Name = "";
		this.ContactMenuItem.Size = new Size(286, 22);
		this.ContactMenuItem.Tag = StringLookup.Get(1023);
		this.ContactMenuItem.Text = StringLookup.Get(1024);
		this.ContactMenuItem.Click += delegate(object sender, EventArgs e)
		{
			ToolActions.OpenContact();
		};
		this.CheckUpdatesMenuItem.Image = IconSet.Updates;
		this.CheckUpdatesMenuItem.Name = "";
		this.CheckUpdatesMenuItem.Size = new Size(286, 22);
		this.CheckUpdatesMenuItem.Tag = StringLookup.Get(1025);
		this.CheckUpdatesMenuItem.Text = StringLookup.Get(1026);
		this.CheckUpdatesMenuItem.Click += delegate(object sender, EventArgs e)
		{
			ToolStripItem toolStripItem = sender as ToolStripItem;
			if (toolStripItem != null)
			{
				if (toolStripItem == this.CheckUpdatesMenuItem)
				{
					this.CheckUpdatesMenuItem.Enabled = false;
				}
				this.RunUpdateCheck(toolStripItem.Tag);
			}
		};
		this.HelpSeparator.Name = "";
		this.HelpSeparator.Size = new Size(283, 6);
		this.AboutMenuItem.Image = IconSet.About;
		this.AboutMenuItem.Name = "";
		this.AboutMenuItem.Size = new Size(286, 22);
		this.AboutMenuItem.Tag = StringLookup.Get(1027);
		this.AboutMenuItem.Text = StringLookup.Get(1028);
		this.AboutMenuItem.ToolTipText = StringLookup.Get(1028);
		this.AboutMenuItem.Click += delegate(object sender, EventArgs e)
		{
			new AppInfo().ShowDialog();
		};
		this.DebugMenu.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.DebugTestMenuItem,
			this.DebugOtherMenuItem
		});
		this.DebugMenu.Name = "";
		this.DebugMenu.Size = new Size(50, 21);
		this.DebugMenu.Text = StringLookup.Get(1029);
		this.DebugMenu.Visible = false;
		this.DebugTestMenuItem.Name = "";
		this.DebugTestMenuItem.ShortcutKeys = (Keys.Control | Keys.T);
		this.DebugTestMenuItem.Size = new Size(141, 22);
		this.DebugTestMenuItem.Text = StringLookup.Get(1030);
		this.DebugTestMenuItem.Click += delegate(object sender, EventArgs e)
		{
		};
		this.DebugOtherMenuItem.Name = "";
		this.DebugOtherMenuItem.Size = new Size(141, 22);
		this.DebugOtherMenuItem.Text = StringLookup.Get(1031);
		this.DebugOtherMenuItem.Click += delegate(object sender, EventArgs e)
		{
		};
		this.BottomPanel.Controls.Add(this.DebugLabel);
		this.BottomPanel.Controls.Add(this.TickLabel);
		this.BottomPanel.Controls.Add(this.OptionsPanel);
		this.BottomPanel.Dock = DockStyle.Bottom;
		this.BottomPanel.Location = new Point(2, 495);
		this.BottomPanel.Name = "";
		this.BottomPanel.Size = new Size(836, 94);
		this.BottomPanel.TabIndex = 15;
		this.DebugLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.DebugLabel.AutoSize = true;
		this.DebugLabel.Location = new Point(444, 65);
		this.DebugLabel.Name = "";
		this.DebugLabel.Size = new Size(35, 16);
		this.DebugLabel.TabIndex = 14;
		this.DebugLabel.Text = StringLookup.Get(1032);
		this.DebugLabel.Visible = false;
		this.TickLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.TickLabel.AutoSize = true;
		this.TickLabel.Location = new Point(281, 52);
		this.TickLabel.Name = "";
		this.TickLabel.Size = new Size(150, 16);
		this.TickLabel.TabIndex = 14;
		this.TickLabel.Text = StringLookup.Get(1033);
		this.TickLabel.Visible = false;
		this.OptionsPanel.AutoSize = true;
		this.OptionsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.OptionsPanel.Controls.Add(this.GroupModeLayout);
		this.OptionsPanel.Controls.Add(this.PrimaryOptionBox);
		this.OptionsPanel.Controls.Add(this.SecondaryOptionBox);
		this.OptionsPanel.Location = new Point(3, 3);
		this.OptionsPanel.Name = "";
		this.OptionsPanel.Size = new Size(367, 93);
		this.OptionsPanel.TabIndex = 13;
		this.GroupModeLayout.AutoSize = true;
		this.GroupModeLayout.ColumnCount = 2;
		this.GroupModeLayout.ColumnStyles.Add(new ColumnStyle());
		this.GroupModeLayout.ColumnStyles.Add(new ColumnStyle());
		this.GroupModeLayout.Controls.Add(this.GroupModeBox, 1, 0);
		this.GroupModeLayout.Controls.Add(this.GroupModeLabel, 0, 0);
		this.GroupModeLayout.Location = new Point(3, 3);
		this.GroupModeLayout.Name = "";
		this.GroupModeLayout.RowCount = 1;
		this.GroupModeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		this.GroupModeLayout.Size = new Size(329, 30);
		this.GroupModeLayout.TabIndex = 0;
		this.GroupModeBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.GroupModeBox.FormattingEnabled = true;
		this.GroupModeBox.Location = new Point(170, 3);
		this.GroupModeBox.Name = "";
		this.GroupModeBox.Size = new Size(156, 21);
		this.GroupModeBox.TabIndex = 1;
		this.GroupModeBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
		{
			HashSet<FileEntry> marked = this.MarkedEntries.ToHashSet<FileEntry>();
			this.Session.ClearMarks(false);
			this.Session.GroupMode = (GroupMode)this.GroupModeBox.SelectedIndex;
			if (Enumerable.Any<FileEntry>(marked))
			{
				this.Session.MarkWhere(new Func<FileEntry, bool>(marked.Contains));
			}
		};
		this.GroupModeLabel.AutoSize = true;
		this.GroupModeLabel.Location = new Point(3, 4);
		this.GroupModeLabel.Margin = new Padding(3, 4, 3, 0);
		this.GroupModeLabel.Name = "";
		this.GroupModeLabel.Size = new Size(161, 16);
		this.GroupModeLabel.TabIndex = 0;
		this.GroupModeLabel.Tag = StringLookup.Get(1034);
		this.GroupModeLabel.Text = StringLookup.Get(1035);
		this.GroupModeLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.LogMenu.ImageScalingSize = new Size(20, 20);
		this.LogMenu.Items.AddRange(new ToolStripItem[]
		{
			this.LogCopyMenuItem
		});
		this.LogMenu.Name = "";
		this.LogMenu.Size = new Size(154, 26);
		this.LogCopyMenuItem.Name = "";
		this.LogCopyMenuItem.Size = new Size(153, 22);
		this.LogCopyMenuItem.Tag = StringLookup.Get(1036);
		this.LogCopyMenuItem.Text = StringLookup.Get(1037);
		this.DelayTimer.Interval = 500;
		this.CopyMenu.ImageScalingSize = new Size(20, 20);
		this.CopyMenu.Items.AddRange(new ToolStripItem[]
		{
			this.CopyAllShortcutMenuItem,
			this.CopyOtherMenuItem
		});
		this.CopyMenu.Name = "";
		this.CopyMenu.Size = new Size(270, 48);
		this.CopyAllShortcutMenuItem.Name = "";
		this.CopyAllShortcutMenuItem.Size = new Size(269, 22);
		this.CopyAllShortcutMenuItem.Tag = StringLookup.Get(706);
		this.CopyAllShortcutMenuItem.Text = StringLookup.Get(707);
		this.CopyOtherMenuItem.Name = "";
		this.CopyOtherMenuItem.Size = new Size(269, 22);
		this.CopyOtherMenuItem.Text = StringLookup.Get(709);
		this.ExtraMenu.ImageScalingSize = new Size(20, 20);
		this.ExtraMenu.Items.AddRange(new ToolStripItem[]
		{
			this.ExtraMenuItem
		});
		this.ExtraMenu.Name = "";
		this.ExtraMenu.Size = new Size(173, 26);
		this.ExtraMenuItem.Name = "";
		this.ExtraMenuItem.Size = new Size(172, 22);
		this.ExtraMenuItem.Tag = StringLookup.Get(1038);
		this.ExtraMenuItem.Text = StringLookup.Get(1039);
		this.SearchMenu.ImageScalingSize = new Size(20, 20);
		this.SearchMenu.Items.AddRange(new ToolStripItem[]
		{
			this.SearchNewMenuItem,
			this.SearchFilterMenuItem,
			this.SearchFindMenuItem,
			this.SearchReportMenuItem
		});
		this.SearchMenu.Name = "";
		this.SearchMenu.Size = new Size(167, 92);
		this.SearchNewMenuItem.Name = "";
		this.SearchNewMenuItem.Size = new Size(166, 22);
		this.SearchNewMenuItem.Tag = StringLookup.Get(898);
		this.SearchNewMenuItem.Text = StringLookup.Get(898);
		this.SearchNewMenuItem.Click += this.OnScanClick;
		this.SearchFilterMenuItem.Name = "";
		this.SearchFilterMenuItem.Size = new Size(166, 22);
		this.SearchFilterMenuItem.Tag = StringLookup.Get(905);
		this.SearchFilterMenuItem.Text = StringLookup.Get(905);
		this.SearchFilterMenuItem.Click += this.OnFilterToggled;
		this.SearchFindMenuItem.Name = "";
		this.SearchFindMenuItem.Size = new Size(166, 22);
		this.SearchFindMenuItem.Tag = StringLookup.Get(900);
		this.SearchFindMenuItem.Text = StringLookup.Get(900);
		this.SearchFindMenuItem.Click += this.OnFindMenuClick;
		this.SearchReportMenuItem.Name = "";
		this.SearchReportMenuItem.Size = new Size(166, 22);
		this.SearchReportMenuItem.Tag = StringLookup.Get(913);
		this.SearchReportMenuItem.Text = StringLookup.Get(913);
		this.SearchReportMenuItem.Click += this.ToggleSummaryWindow;
		this.StatusTimer.Interval = 10000;
		this.StatusTimer.Tick += delegate(object sender, EventArgs e)
		{
			TransferJob job = this.ActiveTask?.Job;
			if (job != null && !job.IsFinished)
			{
				if (StateChecks.IsBelow(job.Progress, 2L) || job.Total <= 0L)
				{
					this.ProgressLabel.Text = "-";
				}
				else
				{
					if (StateChecks.IsComplete(job.Progress, job.Total))
					{
						this.ProgressLabel.Text = "-";
					}
					else
					{
						float elapsedMs = (float)(job.Watch.ElapsedMilliseconds - job.StartTime);
						if (elapsedMs <= 10000f)
						{
							this.ProgressLabel.Text = "-";
						}
						else
						{
							double perSecond = 1000.0 * (double)job.Progress.Done / (double)elapsedMs;
							int secondsLeft = (int)(((double)job.Total - (double)job.Progress.Done) / perSecond);
							int minutesLeft = secondsLeft / 60;
							int hoursLeft = secondsLeft / 3600;
							if (this.ProgressLabel.Text != "-" || secondsLeft > 10)
							{
								string text;
								if (secondsLeft < 60)
								{
									if (secondsLeft >= 30)
									{
										secondsLeft = RoundDownTo(secondsLeft, 10);
									}
									text = TextUtil.Format((secondsLeft == 1) ? Resources.Text210 : Resources.Text211, secondsLeft);
								}
								else if (secondsLeft < 120)
								{
									text = Resources.Text208;
									secondsLeft = RoundDownTo(secondsLeft - 60, 10);
									if (secondsLeft > 0)
									{
										text = text + " " + TextUtil.Format(Resources.Text211, secondsLeft);
									}
								}
								else if (secondsLeft < 3600)
								{
									if (minutesLeft >= 20)
									{
										minutesLeft = RoundDownTo(minutesLeft, 5);
									}
									text = TextUtil.Format(Resources.Text209, minutesLeft);
								}
								else if (secondsLeft < 7200)
								{
									text = Resources.Text206;
									minutesLeft = RoundDownTo(minutesLeft - 60, 5);
									if (minutesLeft > 0)
									{
										text = text + " " + TextUtil.Format(Resources.Text209, minutesLeft);
									}
								}
								else
								{
									text = TextUtil.Format(Resources.Text207, hoursLeft);
								}
								this.ProgressLabel.Text = TextUtil.Format(Resources.Text205, "~" + text);
							}
						}
					}
				}
			}
		};
		this.ColumnMenu.ImageScalingSize = new Size(20, 20);
		this.ColumnMenu.Name = "";
		this.ColumnMenu.Size = new Size(61, 4);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.Chartreuse;
		base.ClientSize = new Size(840, 623);
		base.Controls.Add(this.MainSplit);
		base.Controls.Add(this.MainToolStrip);
		base.Controls.Add(this.TopMenu);
		base.Controls.Add(this.BottomPanel);
		base.Controls.Add(this.StatusBar);
		base.DoubleBuffered = true;
		this.KeyPreview = true;
		base.MinimumSize = new Size(849, 599);
		base.Name = StringLookup.Get(166);
		base.Padding = new Padding(2, 0, 2, 0);
		base.StartPosition = FormStartPosition.CenterScreen;
		base.Activated += delegate(object sender, EventArgs e)
		{
			this.UpdateFindFormOpacity(sender, e);
		};
		base.Deactivate += delegate(object sender, EventArgs e)
		{
			this.UpdateFindFormOpacity(sender, e);
		};
		base.FormClosing += delegate(object sender, FormClosingEventArgs e)
		{
			try
			{
				this.Results.Flush();
				SessionContext.Current.Flush();
				Paths.Language = ((this.SelectedLanguageItem != null && !VersionInfoHelper.AreSame(this.SelectedLanguageItem, this.DefaultLanguageMenuItem)) ? NameNormalizer.Normalize(this.SelectedLanguageItem.Text ?? "") : StringLookup.Get(197));
				DataGridViewColumn[] columns = (from column in this.ResultsGrid.Columns.OfType<DataGridViewColumn>()
				select column).ToArray<DataGridViewColumn>();
				if (columns.Any((DataGridViewColumn column) => column.DisplayIndex != column.Index))
				{
					IEnumerable<string> displayIndexes = from column in columns
					select ColumnHelper.ToInvariantString(column.DisplayIndex);
					Paths.ColumnOrder = string.Join(",", displayIndexes);
				}
				IEnumerable<string> widths = from column in columns
				select ColumnHelper.ToInvariantString(column.Width);
				Paths.ColumnWidths = string.Join(",", widths);
				Paths.ToolbarPosition = string.Empty;
				if (!this.ToolContainer.LeftToolStripPanel.Controls.Contains(this.SideToolStrip) || this.SideToolStrip.Top != 3 || this.SideToolStrip.Left != 0)
				{
					Paths.ToolbarPosition = string.Format(CultureInfo.InvariantCulture, StringLookup.Get(767), new object[]
					{
						this.SideToolStrip.Parent?.Tag,
						this.SideToolStrip.Left,
						this.SideToolStrip.Top
					});
				}
				Paths.ConfirmEnabled = this.ConfirmMenuItem.Checked;
				Paths.FontSize = this.GetCurrentFontIndex();
				Paths.Cultures = this.RecentFiles;
				this.UpdateLayoutState();
				Paths.Save();
				this.Controller.Stop();
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex, StringLookup.Get(768));
			}
		};
		base.FormClosed += delegate(object sender, FormClosedEventArgs e)
		{
			this.IsClosed = true;
			Instance = null;
		};
		base.Shown += delegate(object sender, EventArgs e)
		{
			bool visible = LicenseChecker.IsValid(ScanSession.GetLicense());
			this.FileMenu.Available = visible;
			this.InvokeOnUi(delegate()
			{
				this.Controller.CheckNow();
				bool flag = this.Controller.IsRegistered || DateTime.Today > new DateTime(2024, 5, 14);
				if (flag)
				{
					this.OfferMenuItem.Visible = false;
				}
			});
			this.RestoreLayout();
			this._windowRealized = true;
			this.InitializeView();
			this.ProcessCommandLineArgs();
		};
		base.SizeChanged += delegate(object sender, EventArgs e)
		{
			this.OnPanelResize(null, null);
			if (base.WindowState == FormWindowState.Minimized)
			{
				this.WasMinimized = true;
			}
			else
			{
				if (this.WasMinimized)
				{
					this.WasMinimized = false;
					if (this.ActiveTask != null && !this.ActiveTask.IsClosed)
					{
						this.ActiveTask = this.ActiveTask.Recreate();
						this.ActiveTask.Start();
					}
				}
			}
			this.UpdateFilterLayout();
			this.UpdateLayoutState();
		};
		this.KeyDown += delegate(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				if (this.FilterPanel.Visible)
				{
					this.HideFilterPanel();
				}
			}
			else
			{
				ShortcutEntry shortcutEntry = Enumerable.FirstOrDefault<ShortcutEntry>(this.Shortcuts, (ShortcutEntry entry) => entry.Shortcut == e.KeyData);
				if (shortcutEntry != null)
				{
					string key = shortcutEntry.Key;
					if (key.EndsWith(StringLookup.Get(730)))
					{
						key = key.Substring(0, key.Length - 2);
					}
					ToolStripMenuItem toolStripMenuItem = Enumerable.FirstOrDefault<ToolStripMenuItem>(Enumerable.Concat<ToolStripMenuItem>(this.SearchMenu.Items.OfType<ToolStripMenuItem>(), this.GridMenu.Items.OfType<ToolStripMenuItem>()), (ToolStripMenuItem item) => TextUtil.AsText(item.Tag) == key);
					if (toolStripMenuItem != null && toolStripMenuItem.Enabled)
					{
						toolStripMenuItem.PerformClick();
						e.Handled = true;
					}
				}
			}
		};
		((ISupportInitialize)this.ResultsGrid).EndInit();
		this.GridMenu.ResumeLayout(false);
		this.StatusBar.ResumeLayout(false);
		this.StatusBar.PerformLayout();
		this.MainSplit.Panel1.ResumeLayout(false);
		this.MainSplit.Panel2.ResumeLayout(false);
		this.MainSplit.Panel2.PerformLayout();
		((ISupportInitialize)this.MainSplit).EndInit();
		this.MainSplit.ResumeLayout(false);
		this.ToolContainer.ContentPanel.ResumeLayout(false);
		this.ToolContainer.ContentPanel.PerformLayout();
		this.ToolContainer.LeftToolStripPanel.ResumeLayout(false);
		this.ToolContainer.LeftToolStripPanel.PerformLayout();
		this.ToolContainer.ResumeLayout(false);
		this.ToolContainer.PerformLayout();
		this.GridPanel.ResumeLayout(false);
		this.FilterPanel.ResumeLayout(false);
		this.FilterMenu.ResumeLayout(false);
		((ISupportInitialize)this.LogoBox).EndInit();
		this.FilterContentPanel.ResumeLayout(false);
		this.FilterLayout.ResumeLayout(false);
		this.FilterLayout.PerformLayout();
		this.FilterSizePanel.ResumeLayout(false);
		this.FilterSizePanel.PerformLayout();
		this.FilterSizeLayout.ResumeLayout(false);
		((ISupportInitialize)this.FilterSizeBox).EndInit();
		this.SideToolStrip.ResumeLayout(false);
		this.SideToolStrip.PerformLayout();
		this.MainToolStrip.ResumeLayout(false);
		this.MainToolStrip.PerformLayout();
		this.TopMenu.ResumeLayout(false);
		this.TopMenu.PerformLayout();
		this.BottomPanel.ResumeLayout(false);
		this.BottomPanel.PerformLayout();
		this.OptionsPanel.ResumeLayout(false);
		this.OptionsPanel.PerformLayout();
		this.GroupModeLayout.ResumeLayout(false);
		this.GroupModeLayout.PerformLayout();
		this.LogMenu.ResumeLayout(false);
		this.CopyMenu.ResumeLayout(false);
		this.ExtraMenu.ResumeLayout(false);
		this.SearchMenu.ResumeLayout(false);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
