using System.Drawing;

/// <summary>
/// The program's images. The art is a placeholder: every image is a new blank (transparent)
/// 16x16 bitmap made in code, because the original pictures are not part of this source.
/// Each property returns a new object, as a resource getter does.
/// </summary>
internal static class IconSet
{
    private static Bitmap Blank() => new Bitmap(16, 16);

    /// <summary>The main window's icon (placeholder).</summary>
    public static Icon AppIcon => Icon.FromHandle(Blank().GetHicon());

    /// <summary>The overlay drawn over a shell icon in the grid (placeholder).</summary>
    public static Icon Overlay => Icon.FromHandle(Blank().GetHicon());

    public static Bitmap About => Blank();
    public static Bitmap Add => Blank();
    public static Bitmap AddNetworkFolder => Blank();
    public static Bitmap ApplyFilter => Blank();
    public static Bitmap Badge => Blank();
    public static Bitmap CheckAll => Blank();
    public static Bitmap ClearFilter => Blank();
    public static Bitmap Close => Blank();
    public static Bitmap CloseFilter => Blank();
    public static Bitmap Collapsed => Blank();
    public static Bitmap Contact => Blank();
    public static Bitmap Copy => Blank();
    public static Bitmap CopyAll => Blank();
    public static Bitmap CopyFullPath => Blank();
    public static Bitmap CopyName => Blank();
    public static Bitmap CopyPath => Blank();
    public static Bitmap Cross => Blank();
    public static Bitmap Delete => Blank();
    public static Bitmap DeletePermanent => Blank();
    public static Bitmap DeleteProfile => Blank();
    public static Bitmap Edit => Blank();
    public static Bitmap EndOff => Blank();
    public static Bitmap EndOn => Blank();
    public static Bitmap Expanded => Blank();
    public static Bitmap FileMenu => Blank();
    public static Bitmap Filter => Blank();
    public static Bitmap Find => Blank();
    public static Bitmap Folder => Blank();
    public static Bitmap Glyph => Blank();
    public static Bitmap GlyphChecked => Blank();
    public static Bitmap GlyphFilled => Blank();
    public static Bitmap GlyphMixed => Blank();
    public static Bitmap HardDisk => Blank();
    public static Bitmap Help => Blank();
    public static Bitmap HighlightOff => Blank();
    public static Bitmap HighlightOn => Blank();
    public static Bitmap Invert => Blank();
    public static Bitmap Link => Blank();
    public static Bitmap LinkMarked => Blank();
    public static Bitmap MarkAll => Blank();
    public static Bitmap MarkFirst => Blank();
    public static Bitmap MarkFolder => Blank();
    public static Bitmap MarkGroup1 => Blank();
    public static Bitmap MarkGroup2 => Blank();
    public static Bitmap MarkInFolder => Blank();
    public static Bitmap MarkMenu => Blank();
    public static Bitmap MarkSimilar => Blank();
    public static Bitmap ModeStart => Blank();
    public static Bitmap ModeStop => Blank();
    public static Bitmap Move => Blank();
    public static Bitmap NetworkRoot => Blank();
    public static Bitmap NewSearch => Blank();
    public static Bitmap Offer => Blank();
    public static Bitmap Open => Blank();
    public static Bitmap OpenFile => Blank();
    public static Bitmap OpenFolder => Blank();
    public static Bitmap Options => Blank();
    public static Bitmap Pin => Blank();
    public static Bitmap PinActive => Blank();
    public static Bitmap Preview => Blank();
    public static Bitmap Process => Blank();
    public static Bitmap Recent => Blank();
    public static Bitmap Rename => Blank();
    public static Bitmap RenameProfile => Blank();
    public static Bitmap Report => Blank();
    public static Bitmap Save => Blank();
    public static Bitmap Search => Blank();
    public static Bitmap Similar => Blank();
    public static Bitmap SkipCdRom => Blank();
    public static Bitmap SkipNetwork => Blank();
    public static Bitmap SkipRemovable => Blank();
    public static Bitmap SolidStateDisk => Blank();
    public static Bitmap StartOff => Blank();
    public static Bitmap StartOn => Blank();
    public static Bitmap StateChecked => Blank();
    public static Bitmap StateMixed => Blank();
    public static Bitmap StateUnchecked => Blank();
    public static Bitmap Toggle => Blank();
    public static Bitmap Toolbar12 => Blank();
    public static Bitmap Toolbar13 => Blank();
    public static Bitmap Toolbar5 => Blank();
    public static Bitmap ToolsMenu => Blank();
    public static Bitmap UncheckAll => Blank();
    public static Bitmap UnmarkAll => Blank();
    public static Bitmap UnmarkFolder => Blank();
    public static Bitmap UnmarkGroup1 => Blank();
    public static Bitmap UnmarkGroup2 => Blank();
    public static Bitmap UnmarkInFolder => Blank();
    public static Bitmap UnmarkIndex => Blank();
    public static Bitmap UnmarkMenu => Blank();
    public static Bitmap Update => Blank();
    public static Bitmap Updates => Blank();
    public static Bitmap View => Blank();
    public static Bitmap Web => Blank();
}
