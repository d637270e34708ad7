using System.Drawing;

/// <summary>The header row of a group.</summary>
internal class GroupRow : GridRow
{
    public GroupRow(EntryGroup group) : base(group) { }

    public EntryGroup Group => (EntryGroup)Item;

    /// <summary>Where the group's check glyph was last painted.</summary>
    public Rectangle GlyphBounds { get; set; }

    /// <summary>Where the expand/collapse glyph was last painted.</summary>
    public Rectangle ExpanderBounds { get; set; }
}
