/*
 * Handles several parts of the main form: the mode drop-down, the user tools menus, the column
 * visibility menu, mark changes on the current selection and a status balloon. ApplyModeSelection
 * copies the chosen item's look onto ModeDropDown and records CurrentChoice. EditUserTools saves
 * the edited list, and RebuildUserToolsMenu then fills MoreMenuItem and copies clones into a
 * tagged submenu of FileActionsDropDown. Each generated item passes its model to Session through
 * RunUserTool. GetSelectedItems turns grid rows into entries for OnSelectionFilterClicked, and
 * Dispose releases the container, font, pen and Results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;

internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
    private void ApplyModeSelection(ToolStripMenuItem item)
    {
        // The mode is Primary only when AreSame(item, ModeStartMenuItem) holds; any other item selects Alternate.
        MenuChoice choice = (VersionInfoHelper.AreSame(item, this.ModeStartMenuItem) ? MenuChoice.Primary : MenuChoice.Alternate);
        // GetLicense may return null, and the null-conditional call then leaves sessionState null.
        bool? sessionState = ScanSession.GetLicense()?.IsRegistered();
        // A null session, or a null result from IsRegistered, counts as false.
        bool sessionFlag = sessionState.GetValueOrDefault();
        // The message does not block the change: the Alternate choice is still applied by the
        // lines below.
        if (choice == MenuChoice.Alternate && !sessionFlag)
        {
            MessageBox.Show(Resources.Text177, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        if (sessionFlag)
        {
            // This runs for every registered session, whatever the choice, and sets the shared
            // search value nog to long.MaxValue.
            AppPaths.Current.Search.nog = long.MaxValue;
        }
        // The five copied properties make the drop-down show the chosen item in place of its own
        // content.
        this.ModeDropDown.Text = item.Text;
        this.ModeDropDown.Image = item.Image;
        this.ModeDropDown.ToolTipText = item.ToolTipText;
        this.ModeDropDown.ForeColor = item.ForeColor;
        this.ModeDropDown.Tag = item.Tag;
        this.CurrentChoice = choice;
        // Because choice is either Primary or Alternate, exactly one of the two menu items ends up
        // checked.
        this.ModeStartMenuItem.Checked = this.CurrentChoice == MenuChoice.Primary;
        this.ModeStopMenuItem.Checked = this.CurrentChoice == MenuChoice.Alternate;
    }

    private void ApplyFlag(bool value)
    {
        this.Session.SetFlagEnabled(value);
    }

    private void RefreshRowsIfReady(object sender, EventArgs e)
    {
        // Without results there are no rows to refresh, so no groups are rented.
        if (!this.Results.HasResults)
        {
            return;
        }
        // The pooled list is disposed when the using block ends, right after ApplyItems returns.
        using (PooledList<EntryGroup> pooled = this.Results.RentGroups())
        {
            this.ApplyItems(pooled.List, true);
        }
    }

    private void ShowInfoBalloon(int duration)
    {
        // Each call disposes the previous tooltip and creates a new one inside Components, so the
        // last one is disposed with the form.
        this.BalloonTip?.Dispose();
        this.BalloonTip = new ToolTip(this.Components)
        {
            IsBalloon = false
        };
        StringBuilder stringBuilder = new StringBuilder();
        // Failures and Errors are read through ToString, so whatever text they have built up is
        // shown.
        string failures = this.Failures.ToString();
        // A section is added only when HasText accepts its text. If neither is accepted, an empty
        // balloon is shown.
        if (TextUtil.HasText(failures))
        {
            stringBuilder.AppendLine(Resources.Text186);
            stringBuilder.AppendLine(failures);
        }
        string errors = this.Errors.ToString();
        if (TextUtil.HasText(errors))
        {
            stringBuilder.AppendLine(Resources.Text187);
            stringBuilder.AppendLine(errors);
        }
        string message = stringBuilder.ToString();
        try
        {
            // The balloon is placed at offset (0, -50) from StatusBar's top-left corner, 50 pixels
            // above it, for duration milliseconds.
            this.BalloonTip.Show(message, this.StatusBar, 0, -50, duration);
        }
        catch (Exception ex)
        {
            // A failure while showing the balloon is logged and not rethrown.
            ErrorLog.Log(ex, StringLookup.Get(795));
        }
    }

    private void EditUserTools(object sender, EventArgs e)
    {
        using RecentListDialog dialog = new RecentListDialog(this.UserTools.Items);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // On Cancel the stored list and the menu stay unchanged. On OK the menu is rebuilt
            // before Save runs.
            this.UserTools.Items = dialog.Items;
            this.RebuildUserToolsMenu();
            this.UserTools.Save();
        }
    }

    private void RebuildUserToolsMenu()
    {
        List<MenuItemModel> items = this.UserTools.Items;
        // The capacity covers one item per tool plus the separator and MoreSettingsMenuItem.
        List<ToolStripItem> list = new List<ToolStripItem>(2 + items.Count);
        // Clearing first keeps repeated rebuilds from adding the items twice.
        this.MoreMenuItem.DropDownItems.Clear();
        foreach (MenuItemModel item in items)
        {
            // The tag is the lookup prefix plus the tool text with spaces and '=' replaced by '_',
            // so "My Tool=x" gives prefix + "My_Tool_x".
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(item.Text)
            {
                Tag = StringLookup.Get(727) + item.Text.Replace(' ', '_').Replace('=', '_')
            };
            // Each foreach iteration has its own item variable, so each menu item runs its own
            // model.
            toolStripMenuItem.Click += delegate(object sender, EventArgs e)
            {
                this.RunUserTool(item);
            };
            list.Add(toolStripMenuItem);
        }
        // With no tools the menu holds only MoreSettingsMenuItem, with no leading separator.
        if (items.Count > 0)
        {
            list.Add(new ToolStripSeparator());
        }
        list.Add(this.MoreSettingsMenuItem);
        this.MoreMenuItem.DropDownItems.AddRange(list.ToArray<ToolStripItem>());
        // The second menu is filled only if an item tagged with the bare prefix exists. Otherwise
        // only MoreMenuItem is updated.
        ToolStripMenuItem secondMenuItem = this.FileActionsDropDown.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault((ToolStripMenuItem i) => i.Tag != null && i.Tag.ToString() == StringLookup.Get(727));
        if (secondMenuItem == null)
        {
            return;
        }
        secondMenuItem.DropDownItems.Clear();
        // Clones are added because a ToolStripItem has only one owner, so adding the same items
        // here would take them out of MoreMenuItem.
        secondMenuItem.DropDownItems.AddRange(list.Select(CloneMenuItemWithSubitems).ToArray<ToolStripItem>());
    }

    private void RunUserTool(MenuItemModel item)
    {
        this.Session.RunTool(item);
    }

    private void BuildColumnMenu()
    {
        using (PooledList<EntryGroup> pooled = this.Results.RentGroups())
        {
            List<EntryGroup> list = pooled.List;
            // Each Any stops at the first matching entry. The groups are flattened once for each
            // check.
            bool hasSeparatorEntries = ListUtil.Flatten<FileEntry>(list).Any((FileEntry entry) => entry.NeedsSeparator);
            bool hasSourceEntries = ListUtil.Flatten<FileEntry>(list).Any((FileEntry entry) => entry.Location.HasSource);
            this.ColumnMenu.Items.Clear();
            foreach (DataGridViewColumn column in this.ResultsGrid.Columns.OfType<DataGridViewColumn>())
            {
                // LastColumn never gets a menu item.
                if (column != this.LastColumn)
                {
                    // Columns up to FolderColumn cannot be toggled. ExtensionColumn is enabled but is
                    // not toggled on click.
                    ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
                    {
                        Text = column.HeaderText,
                        Checked = column.Visible,
                        Enabled = column.Index > this.FolderColumn.Index || column.Index == this.ExtensionColumn.Index,
                        CheckOnClick = (column.Index > this.FolderColumn.Index),
                        Tag = column
                    };
                    // For these two columns the index-based Enabled value is replaced either way,
                    // based on whether any current entry needs the column.
                    if (column == this.SourceColumn)
                    {
                        toolStripMenuItem.Enabled = hasSourceEntries;
                    }
                    else if (column == this.DetailsColumn)
                    {
                        toolStripMenuItem.Enabled = hasSeparatorEntries;
                    }
                    // Only enabled items get a handler. It flips Visible even when CheckOnClick is
                    // false, then sets Checked from Visible so the check mark matches the column.
                    if (toolStripMenuItem.Enabled)
                    {
                        toolStripMenuItem.Click += delegate(object sender, EventArgs e)
                        {
                            column.Visible = !column.Visible;
                            toolStripMenuItem.Checked = column.Visible;
                        };
                    }
                    this.ColumnMenu.Items.Add(toolStripMenuItem);
                }
            }
        }
    }

    private void OnSelectionFilterClicked(object sender, EventArgs e)
    {
        // The HashSet drops duplicate entries before the marks change.
        HashSet<FileEntry> source = this.GetSelectedItems(true).ToHashSet<FileEntry>();
        // If the sender is neither menu item, Toggle is used.
        MarkChange mode = MarkChange.Toggle;
        if (sender == this.MarkSubmenuItem)
        {
            mode = MarkChange.Include;
        }
        else if (sender == this.UnmarkSubmenuItem)
        {
            mode = MarkChange.Exclude;
        }
        this.Session.ToggleMarks(source, mode);
    }

    private IList<FileEntry> GetSelectedItems(bool includeGroups)
    {
        // An empty selection returns a new empty list at once.
        if (this.ResultsGrid.SelectedRows.Count == 0)
        {
            return new List<FileEntry>();
        }
        // Rows are sorted by index so entries come out in grid order. Rows where GetEntryAt
        // returns null are dropped.
        List<FileEntry> list = (from entry in (from sortedRow in (from DataGridViewRow row in this.AllSelectedRows
        orderby row.Index
        select row)
        select this.GetEntryAt(sortedRow.Index))
        where entry != null
        select entry).ToList<FileEntry>();
        // Groups are used only when no selected row maps to an entry. For example, selecting just
        // two group rows yields all entries of both groups, in row order.
        if (list.Count == 0 & includeGroups)
        {
            IEnumerable<FileEntry> enumerable = ListUtil.Flatten<FileEntry>(from rowGroup in (from sortedRow in (from DataGridViewRow row in this.AllSelectedRows
            orderby row.Index
            select row)
            select this.GetGroupOfRow(sortedRow))
            where rowGroup != null
            select rowGroup);
            list.AddRange(enumerable);
        }
        return list;
    }

    private void OnRebuildRequested(object sender, EventArgs e)
    {
        this.RebuildUserToolsMenu();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Each resource is checked for null before it is disposed.
            IContainer container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
            Font font = this.headerFont;
            if (font != null)
            {
                font.Dispose();
            }
            Pen pen = this.DashPen;
            if (pen != null)
            {
                pen.Dispose();
            }
            IDisposable disposable = this.Results;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        // The base form is disposed whether or not disposing is true.
        base.Dispose(disposing);
    }
}
