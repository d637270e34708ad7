using System;
using System.Collections.Generic;

/// <summary>The filter of one grid column: how to compare (kind) and with what (value).</summary>
internal class ColumnInfo
{
    public EntryKind Kind { get; set; }

    /// <summary>Text, size (long) or date to compare with; null when the column is not filtered.</summary>
    public object Value { get; set; }

    /// <summary>The kinds of comparison the filter offers.</summary>
    public IEnumerable<EntryKind> Kinds => (EntryKind[])Enum.GetValues(typeof(EntryKind));

    /// <summary>The kind has nothing to compare with, because no value is set.</summary>
    public bool IsLinkedRequirementInvalid => Value == null || Value.ToString().Length == 0;

    /// <summary>Removes the filter: no value, and the kind the column starts with.</summary>
    public void Clear()
    {
        Value = null;
        Kind = this is LinkedEntry ? EntryKind.Contains : EntryKind.None;
    }
}
