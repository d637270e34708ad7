using System;
using System.Collections.Generic;

/// <summary>The filter of one grid column: how to compare (kind) and with what (value).</summary>
internal class ColumnInfo
{
    public EntryKind Kind { get; set; }

    /// <summary>Text, size (long) or date to compare with; null when the column is not filtered.</summary>
    public object Value { get; set; }

    /// <summary>The kinds of comparison the filter offers: texts are looked for or matched, sizes, numbers and dates compared.</summary>
    public IEnumerable<EntryKind> Kinds => this is LinkedEntry
        ? new[] { EntryKind.None, EntryKind.Contains, EntryKind.Equal }
        : new[] { EntryKind.None, EntryKind.Equal, EntryKind.Less, EntryKind.Greater };

    /// <summary>The kind has nothing to compare with, because no value is set.</summary>
    public bool HasNoValue => Value == null || Value.ToString().Length == 0;

    /// <summary>Removes the filter: no value, and the kind the column starts with.</summary>
    public void Clear()
    {
        Value = null;
        Kind = this is LinkedEntry ? EntryKind.Contains : EntryKind.None;
    }

    /// <summary>
    /// Whether <paramref name="shown"/> (what the column shows for an entry: a text, a number or a
    /// date) passes the filter. Texts are compared ignoring case, dates by the day.
    /// </summary>
    public bool Matches(object shown)
    {
        switch (Kind)
        {
            case EntryKind.Contains:
                return TextUtil.AsText(shown).IndexOf(TextUtil.TrimOrEmpty(Value), StringComparison.OrdinalIgnoreCase) >= 0;
            case EntryKind.Equal:
                return Compare(shown) == 0;
            case EntryKind.Less:
                return Compare(shown) < 0;
            case EntryKind.Greater:
                return Compare(shown) > 0;
            default:
                return true;
        }
    }

    private int Compare(object shown)
    {
        if (shown is DateTime date && Value is DateTime day)
        {
            return date.Date.CompareTo(day.Date);
        }
        if (shown is long number && long.TryParse(TextUtil.TrimOrEmpty(Value), out long limit))
        {
            return number.CompareTo(limit);
        }
        return string.Compare(TextUtil.AsText(shown), TextUtil.TrimOrEmpty(Value), StringComparison.OrdinalIgnoreCase);
    }
}
