using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// Asks for a rule on the entries (a text in the name, folder or source, a smallest and a largest
/// size, a first and a last date), used to filter the view or to choose entries to mark. It is
/// kept between openings, so the rule stays.
/// </summary>
internal class FilterDialog : Form
{
    /// <summary>Bytes of the size units B, KB, MB, GB (the filter bar's units).</summary>
    private static readonly long[] UnitBytes = { 1L, 1L << 10, 1L << 20, 1L << 30 };

    private IList<EntryGroup> groups = new List<EntryGroup>();

    /// <summary>Where the text is looked for: file name, folder, source (only when the source column shows).</summary>
    private readonly ComboBox fieldBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };

    private readonly TextBox patternBox = new TextBox { Width = 220 };

    private readonly CheckBox minSizeBox = new CheckBox { Text = StringLookup.Get(1212), AutoSize = true };

    private readonly NumericUpDown minSizeValue = new NumericUpDown { Maximum = long.MaxValue, ThousandsSeparator = true, Width = 100 };

    private readonly ComboBox minSizeUnit = CreateUnitBox();

    private readonly CheckBox maxSizeBox = new CheckBox { Text = StringLookup.Get(1214), AutoSize = true };

    private readonly NumericUpDown maxSizeValue = new NumericUpDown { Maximum = long.MaxValue, ThousandsSeparator = true, Width = 100 };

    private readonly ComboBox maxSizeUnit = CreateUnitBox();

    /// <summary>First and last date of change; a date counts when its box is ticked.</summary>
    private readonly DateTimePicker fromDate = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 130 };

    private readonly DateTimePicker toDate = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 130 };

    /// <summary>Matching entries of the shown groups / all their entries.</summary>
    private readonly Label countLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };

    public FilterDialog()
    {
        DialogStyle.Apply(this);

        TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 3 };
        layout.Controls.Add(fieldBox, 0, 0);
        layout.Controls.Add(patternBox, 1, 0);
        layout.SetColumnSpan(patternBox, 2);
        layout.Controls.Add(minSizeBox, 0, 1);
        layout.Controls.Add(minSizeValue, 1, 1);
        layout.Controls.Add(minSizeUnit, 2, 1);
        layout.Controls.Add(maxSizeBox, 0, 2);
        layout.Controls.Add(maxSizeValue, 1, 2);
        layout.Controls.Add(maxSizeUnit, 2, 2);
        layout.Controls.Add(new Label { Text = StringLookup.Get(53), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
        layout.Controls.Add(fromDate, 1, 3);
        layout.Controls.Add(toDate, 2, 3);

        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, AutoSize = true };
        Button cancel = new Button { Text = StringLookup.Get(593), DialogResult = DialogResult.Cancel, AutoSize = true };
        FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
        buttons.Controls.AddRange(new Control[] { countLabel, ok, cancel });
        layout.Controls.Add(buttons, 0, 4);
        layout.SetColumnSpan(buttons, 3);
        Controls.Add(layout);
        AcceptButton = ok;
        CancelButton = cancel;

        EventHandler changed = delegate { UpdateCount(); };
        fieldBox.SelectedIndexChanged += changed;
        patternBox.TextChanged += changed;
        minSizeValue.ValueChanged += delegate { minSizeBox.Checked = true; UpdateCount(); };
        maxSizeValue.ValueChanged += delegate { maxSizeBox.Checked = true; UpdateCount(); };
        minSizeBox.CheckedChanged += changed;
        maxSizeBox.CheckedChanged += changed;
        minSizeUnit.SelectedIndexChanged += changed;
        maxSizeUnit.SelectedIndexChanged += changed;
        fromDate.ValueChanged += changed;
        toDate.ValueChanged += changed;
        SetFields(false);
    }

    /// <summary>Text that describes the chosen rule (empty when nothing is chosen).</summary>
    public string Description
    {
        get
        {
            List<string> parts = new List<string>();
            if (TextUtil.HasText(patternBox.Text))
            {
                parts.Add(Caption(fieldBox.Text) + " " + patternBox.Text);
            }
            if (minSizeBox.Checked)
            {
                parts.Add(Caption(minSizeBox.Text) + " " + minSizeValue.Value.ToString("N0", CultureInfo.CurrentCulture) + " " + minSizeUnit.Text);
            }
            if (maxSizeBox.Checked)
            {
                parts.Add(Caption(maxSizeBox.Text) + " " + maxSizeValue.Value.ToString("N0", CultureInfo.CurrentCulture) + " " + maxSizeUnit.Text);
            }
            if (fromDate.Checked || toDate.Checked)
            {
                parts.Add(StringLookup.Get(53) + " " + (fromDate.Checked ? fromDate.Value.ToShortDateString() : string.Empty)
                    + " - " + (toDate.Checked ? toDate.Value.ToShortDateString() : string.Empty));
            }
            return TextUtil.Join(parts, "; ");
        }
    }

    /// <summary>Filtering the view (Default) or choosing entries to mark (Selection): the window title tells which.</summary>
    public void SetMode(FilterMode mode)
    {
        Text = Caption(mode == FilterMode.Selection ? StringLookup.Get(996) : StringLookup.Get(906));
    }

    /// <summary>
    /// Shows the dialog for the entries of <paramref name="groups"/> (it counts how many match);
    /// the source is offered as a place to look in only when <paramref name="showSource"/>.
    /// </summary>
    public DialogResult ShowFor(IList<EntryGroup> groups, bool showSource)
    {
        this.groups = groups ?? new List<EntryGroup>();
        SetFields(showSource);
        UpdateCount();
        return ShowDialog(Form.ActiveForm ?? MainForm.Instance);
    }

    /// <summary>The entry passes every part of the chosen rule.</summary>
    public bool Matches(FileEntry entry)
    {
        if (entry == null)
        {
            return false;
        }
        if (TextUtil.HasText(patternBox.Text) && !MatchesText(GetField(entry)))
        {
            return false;
        }
        if (minSizeBox.Checked && entry.Size < GetBytes(minSizeValue, minSizeUnit))
        {
            return false;
        }
        if (maxSizeBox.Checked && entry.Size > GetBytes(maxSizeValue, maxSizeUnit))
        {
            return false;
        }
        if (fromDate.Checked && entry.Modified < fromDate.Value.Date)
        {
            return false;
        }
        if (toDate.Checked && entry.Modified >= toDate.Value.Date.AddDays(1))
        {
            return false;
        }
        return true;
    }

    /// <summary>The text the rule looks at: 0 file name, 1 folder, 2 source (null when the entry has none).</summary>
    private string GetField(FileEntry entry)
    {
        switch (fieldBox.SelectedIndex)
        {
            case 1:
                return entry.Location?.GetPath();
            case 2:
                return entry.Location != null && entry.Location.HasSource ? entry.SourceLocation?.GetPath() : null;
            default:
                return entry.Name;
        }
    }

    /// <summary>A text with * or ? is a wildcard pattern for the whole text; any other is looked for inside it. Case is ignored.</summary>
    private bool MatchesText(string text)
    {
        if (text == null)
        {
            return false;
        }
        string pattern = patternBox.Text.Trim();
        if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
        {
            return text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        string expression = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        return Regex.IsMatch(text, expression, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    }

    private void SetFields(bool showSource)
    {
        int selected = Math.Max(fieldBox.SelectedIndex, 0);
        fieldBox.Items.Clear();
        fieldBox.Items.Add(Caption(StringLookup.Get(662)));
        fieldBox.Items.Add(Caption(StringLookup.Get(388)));
        if (showSource)
        {
            fieldBox.Items.Add(Caption(StringLookup.Get(660)));
        }
        fieldBox.SelectedIndex = Math.Min(selected, fieldBox.Items.Count - 1);
    }

    private void UpdateCount()
    {
        int total = 0;
        int matching = 0;
        foreach (FileEntry entry in groups.SelectMany(group => group))
        {
            total++;
            if (Matches(entry))
            {
                matching++;
            }
        }
        countLabel.Text = matching.ToString("N0", CultureInfo.CurrentCulture) + " / " + total.ToString("N0", CultureInfo.CurrentCulture);
    }

    private static long GetBytes(NumericUpDown value, ComboBox unit)
    {
        long factor = UnitBytes[Math.Max(0, Math.Min(unit.SelectedIndex, UnitBytes.Length - 1))];
        decimal bytes = value.Value * factor;
        return bytes >= long.MaxValue ? long.MaxValue : (long)bytes;
    }

    /// <summary>The size units of the filter bar (B, KB, MB, GB).</summary>
    private static ComboBox CreateUnitBox()
    {
        ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        box.Items.AddRange(new object[] { "B", StringLookup.Get(883), StringLookup.Get(884), StringLookup.Get(885) });
        box.SelectedIndex = 2;
        return box;
    }

    /// <summary>A menu or column text without its mnemonic marks, for lists and descriptions.</summary>
    private static string Caption(string text) => TextUtil.OrEmpty(text).Replace("&", string.Empty);
}
