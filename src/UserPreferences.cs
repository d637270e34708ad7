using System.Collections.Generic;

/// <summary>
/// The filter row's settings: the filter (a ColumnInfo) of each grid column, by what the column
/// shows. A column's filter is made the first time it is asked for; text columns compare with
/// "contains" (LinkedEntry), the others take a typed-in value (TextEntry).
/// </summary>
internal class UserPreferences
{
    private readonly Dictionary<ColumnKind, ColumnInfo> columns = new Dictionary<ColumnKind, ColumnInfo>();

    /// <summary>The filter of the column that shows <paramref name="kind"/>.</summary>
    public ColumnInfo GetColumn(ColumnKind kind)
    {
        if (!columns.TryGetValue(kind, out ColumnInfo column))
        {
            bool isText = kind == ColumnKind.Icon || kind == ColumnKind.Kind || kind == ColumnKind.Name || kind == ColumnKind.Source || kind == ColumnKind.Separator;
            column = isText ? new LinkedEntry() : (ColumnInfo)new TextEntry();
            columns.Add(kind, column);
        }
        return column;
    }

    /// <summary>The column filters made so far (a column without one is not filtered).</summary>
    public IEnumerable<ColumnInfo> GetColumns() => columns.Values;
}
