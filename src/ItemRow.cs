using System.Drawing;

/// <summary>The row of one entry.</summary>
internal class ItemRow : GridRow
{
    public ItemRow(FileEntry entry) : base(entry) { }

    /// <summary>Where the entry's check glyph was last painted.</summary>
    public Rectangle GlyphBounds { get; set; }

    /// <summary>Where the entry's marker was last painted.</summary>
    public Rectangle MarkerBounds { get; set; }

    /// <summary>Forgets the painted bounds, so a click cannot hit a glyph that is no longer there.</summary>
    public void ResetLocationBounds()
    {
        GlyphBounds = Rectangle.Empty;
        MarkerBounds = Rectangle.Empty;
    }
}
