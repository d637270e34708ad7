using System.Collections.Generic;

/// <summary>
/// One row of the results grid: the object it shows (the filter settings, a group or an entry),
/// the text of its header cell, and its styles.
/// </summary>
internal class GridRow
{
    private TextStyle rowStyle;
    private Dictionary<int, TextStyle> cellStyles;

    public GridRow(object item)
    {
        Item = item;
    }

    public object Item { get; }

    /// <summary>Text drawn in the row's first cell.</summary>
    public string HeaderText { get; set; }

    /// <summary>Puts the colours and font that <paramref name="style"/> sets over the row style.</summary>
    public void AddStyle(TextStyle style)
    {
        TextStyle target = GetRowStyle();
        if (!style.ForeColor.IsEmpty)
        {
            target.ForeColor = style.ForeColor;
        }
        if (!style.BackColor.IsEmpty)
        {
            target.BackColor = style.BackColor;
        }
        if (style.Font != null)
        {
            target.Font = style.Font;
        }
    }

    /// <summary>The style of the whole row; null when there is none and <paramref name="create"/> is false.</summary>
    public TextStyle GetRowStyle(bool create = true)
    {
        if (rowStyle == null && create)
        {
            rowStyle = new TextStyle();
        }
        return rowStyle;
    }

    /// <summary>The style of one cell; null when there is none and <paramref name="create"/> is false.</summary>
    public TextStyle GetCellStyle(int column, bool create)
    {
        if (cellStyles != null && cellStyles.TryGetValue(column, out TextStyle style))
        {
            return style;
        }
        if (!create)
        {
            return null;
        }
        cellStyles ??= new Dictionary<int, TextStyle>();
        style = new TextStyle();
        cellStyles[column] = style;
        return style;
    }
}
