using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>The filter row (row 0), its filter bar and the filter button.</summary>
internal sealed partial class MainForm
{
	/// <summary>
	/// The filter button (checked) and the Search menu's filter item (each click) show or hide the
	/// filter row; the column filters count only while it shows.
	/// </summary>
	private void OnFilterToggled(object sender, EventArgs e)
	{
		bool show = sender == FilterButton ? FilterButton.Checked : !AllowSave;
		if (show == AllowSave)
		{
			return;
		}
		AllowSave = show;
		if (!show)
		{
			HideFilterPanel();
		}
		ApplyFilters();
		ReloadRows(false);
	}

	/// <summary>The filter button and its menu item show whether the filter row shows; Clear filters, whether a column filter is set.</summary>
	private void UpdateFilterButtons()
	{
		FilterButton.Checked = AllowSave;
		SearchFilterMenuItem.Checked = AllowSave;
		ClearFiltersMenuItem.Enabled = GetActiveFilters().Any();
	}

	/// <summary>Has the session show only the entries that pass every column filter set (while the filter row shows); the grid reloads.</summary>
	private void ApplyFilters()
	{
		HashSet<ColumnInfo> active = new HashSet<ColumnInfo>(GetActiveFilters());
		List<ColumnKind> filtered = ColumnKinds.Values.Where((ColumnKind kind) => active.Contains(Preferences.GetColumn(kind))).ToList();
		if (!AllowSave || filtered.Count == 0)
		{
			Session.ClearFilters();
			return;
		}
		Session.ApplyFilter((FileEntry entry) => filtered.All((ColumnKind kind) => Preferences.GetColumn(kind).Matches(GetFilterValue(kind, entry))), null);
	}

	/// <summary>What the column of <paramref name="kind"/> shows for an entry, as its filter compares it: a text, a number (long) or a date.</summary>
	private static object GetFilterValue(ColumnKind kind, FileEntry entry)
	{
		switch (kind)
		{
			case ColumnKind.Icon:
				return entry.Name;
			case ColumnKind.Kind:
				return entry.Extension;
			case ColumnKind.Name:
				return entry.Location.ToString();
			case ColumnKind.Source:
				return entry.Location.HasSource ? entry.SourceLocation.ToString() : string.Empty;
			case ColumnKind.Status:
				return entry.Size;
			case ColumnKind.Count:
				return (long)entry.LinkCount;
			case ColumnKind.Total:
			case ColumnKind.Path:
				return (long)entry.CopyCount;
			case ColumnKind.Date:
				return entry.Modified;
			default:
				return entry.Details ?? string.Empty;
		}
	}

	/// <summary>
	/// Opens the filter bar over the filter row for the filter of a column: its kind box, and the
	/// box for its value — the size and unit (size column), the date (date column), a list of the
	/// values shown (type column, and the number columns, where a number can also be typed) or the
	/// text (other text columns).
	/// </summary>
	private void ShowEditor(ColumnInfo column, string header)
	{
		// The boxes are filled with no filter selected, so their change events write nothing.
		selectedEntry = null;
		ColumnKind kind = ColumnKinds.Values.FirstOrDefault((ColumnKind k) => Preferences.GetColumn(k) == column);
		bool isSize = kind == ColumnKind.Status;
		bool isDate = kind == ColumnKind.Date;
		bool isList = !isSize && !isDate && (column is TextEntry || kind == ColumnKind.Kind);
		FilterCaptionLabel.Text = header;
		FilterKindBox.Items.Clear();
		FilterKindBox.Items.AddRange(column.Kinds.Select(PathUtil.GetKindName).ToArray<object>());
		FilterKindBox.SelectedItem = PathUtil.GetKindName(column.Kind);
		FilterTextBox.Visible = !isSize && !isDate && !isList;
		FilterSizePanel.Visible = isSize;
		FilterDatePicker.Visible = isDate;
		FilterValueBox.Visible = isList;
		Control editor = FilterTextBox;
		if (isSize)
		{
			long size = (column.Value as long?).GetValueOrDefault();
			int unit = 0;
			while (unit < 3 && size >= 1L << (10 * (unit + 1)))
			{
				unit++;
			}
			FilterUnitBox.SelectedIndex = unit;
			FilterSizeBox.DecimalPlaces = unit == 0 ? 0 : 3;
			FilterSizeBox.Value = Math.Min((decimal)size / (1L << (10 * unit)), FilterSizeBox.Maximum);
			editor = FilterSizeBox;
		}
		else if (isDate)
		{
			FilterDatePicker.Value = column.Value is DateTime date ? date : DateTime.Today;
			editor = FilterDatePicker;
		}
		else if (isList)
		{
			string text = TextUtil.AsText(column.Value);
			FilterValueBox.DropDownStyle = column is TextEntry ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			FilterValueBox.Items.Clear();
			FilterValueBox.Items.AddRange(AllEntries.Select((FileEntry entry) => GetFilterValue(kind, entry)).Distinct().OrderBy((object value) => value).Select(TextUtil.AsText).ToArray<object>());
			FilterValueBox.SelectedIndex = FilterValueBox.Items.IndexOf(text);
			if (column is TextEntry)
			{
				FilterValueBox.Text = text;
			}
			editor = FilterValueBox;
		}
		else
		{
			FilterTextBox.Text = TextUtil.AsText(column.Value);
			FilterTextBox.SelectAll();
		}
		selectedEntry = column;
		FilterPanel.Visible = true;
		UpdateFilterLayout();
		editor.Focus();
	}
}
