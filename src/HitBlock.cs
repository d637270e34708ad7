/// <summary>The glyph of the tree column that a mouse point is on.</summary>
internal enum HitBlock
{
    Default,
    /// <summary>The check glyph of a group row.</summary>
    GroupCheckGlyph,
    /// <summary>The expand/collapse glyph of a group row.</summary>
    GroupExpander,
    /// <summary>The check glyph of an entry row.</summary>
    EntryCheckGlyph,
    /// <summary>The marker of an entry row.</summary>
    EntryPinMarker,
}
