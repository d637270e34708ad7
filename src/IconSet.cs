/*
 * Produces the program's images as new objects on every property read, each on a 16x16 transparent
 * canvas from Blank. Box paints a system check box for tick states, Expander paints a plus or
 * minus box, and Marker paints a flag; the other properties return the bare canvas. Nothing here
 * keeps a reference to what it returns, so each caller owns and disposes its object.
 */
using System.Drawing;

/// <summary>
/// The program's images. The art is a placeholder: every image is a new blank (transparent)
/// 16x16 bitmap made in code, because the original pictures are not part of this source; the
/// images that stand for a tick state are system-drawn check boxes.
/// Each property returns a new object, as a resource getter does.
/// </summary>
internal static class IconSet
{
    /// <summary>
    /// A new Bitmap(16, 16) is 32-bit ARGB with every pixel zero, so unpainted pixels are
    /// transparent and the background shows through.
    /// </summary>
    private static Bitmap Blank() => new Bitmap(16, 16);

    /// <summary>A system-drawn check box, for the images that stand for a tick state.</summary>
    private static Bitmap Box(System.Windows.Forms.ButtonState state)
    {
        Bitmap bitmap = Blank();
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            // The box is drawn at (1, 1) with size 14, leaving a one-pixel transparent margin on
            // each side; Flat is added to every state, so no box gets a 3D border.
            System.Windows.Forms.ControlPaint.DrawCheckBox(g, 1, 1, 14, 14, state | System.Windows.Forms.ButtonState.Flat);
        }
        // The using block has already released the Graphics, and the finished bitmap passes to the
        // caller.
        return bitmap;
    }

    /// <summary>A tree expander box (minus when expanded, plus when collapsed), for the grid's group rows.</summary>
    private static Bitmap Expander(bool expanded)
    {
        Bitmap bitmap = Blank();
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            // DrawRectangle with width 9 covers pixels 3 to 12, one more than FillRectangle's 3 to
            // 11, so the gray outline surrounds the white fill.
            g.FillRectangle(Brushes.White, 3, 3, 9, 9);
            g.DrawRectangle(Pens.Gray, 3, 3, 9, 9);
            // The horizontal stroke at y 7 from x 5 to 10 is the minus sign, and both states draw
            // it.
            g.DrawLine(Pens.Black, 5, 7, 10, 7);
            if (!expanded)
            {
                // A vertical stroke at x 7 crosses the minus at (7, 7) and turns it into a plus
                // for the collapsed state.
                g.DrawLine(Pens.Black, 7, 5, 7, 10);
            }
        }
        return bitmap;
    }

    /// <summary>The flag marker of a grid entry (Ctrl+Space): a filled flag when set, its outline when not.</summary>
    private static Bitmap Marker(bool on)
    {
        Bitmap bitmap = Blank();
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            // Three points form a triangle that points right from the pole at x 4 and spans y 2 to
            // 8.
            Point[] flag = { new Point(4, 2), new Point(12, 5), new Point(4, 8) };
            if (on)
            {
                // Only the set state fills the triangle; the outline and the pole are drawn in
                // both states, so the unset marker is an empty flag.
                g.FillPolygon(Brushes.OrangeRed, flag);
            }
            g.DrawPolygon(Pens.Gray, flag);
            // The pole runs from the flag's top corner at (4, 2) down to y 13.
            g.DrawLine(Pens.Gray, 4, 2, 4, 13);
        }
        return bitmap;
    }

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
    /// <summary>
    /// Collapsed shows the plus box and Expanded the minus box, because Expander draws the vertical
    /// stroke only when expanded is false.
    /// </summary>
    public static Bitmap Collapsed => Expander(false);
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
    /// <summary>
    /// EndOff and StartOff draw the same empty flag, and EndOn and StartOn the same filled flag;
    /// only the property name tells them apart.
    /// </summary>
    public static Bitmap EndOff => Marker(false);
    public static Bitmap EndOn => Marker(true);
    public static Bitmap Expanded => Expander(true);
    public static Bitmap FileMenu => Blank();
    public static Bitmap Filter => Blank();
    public static Bitmap Find => Blank();
    public static Bitmap Folder => Blank();
    /// <summary>
    /// Glyph and StateUnchecked both draw the empty box in the Normal state.
    /// </summary>
    public static Bitmap Glyph => Box(System.Windows.Forms.ButtonState.Normal);
    public static Bitmap GlyphChecked => Box(System.Windows.Forms.ButtonState.Checked);
    /// <summary>
    /// GlyphFilled draws the same checked box as GlyphChecked and StateChecked.
    /// </summary>
    public static Bitmap GlyphFilled => Box(System.Windows.Forms.ButtonState.Checked);
    /// <summary>
    /// Adding Inactive to Checked grays out the tick, and StateMixed uses the same picture for the
    /// mixed state.
    /// </summary>
    public static Bitmap GlyphMixed => Box(System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Inactive);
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
    public static Bitmap StartOff => Marker(false);
    public static Bitmap StartOn => Marker(true);
    public static Bitmap StateChecked => Box(System.Windows.Forms.ButtonState.Checked);
    public static Bitmap StateMixed => Box(System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Inactive);
    public static Bitmap StateUnchecked => Box(System.Windows.Forms.ButtonState.Normal);
    public static Bitmap Toggle => Blank();
    public static Bitmap Toolbar12 => Blank();
    public static Bitmap Toolbar13 => Blank();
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
    /// <summary>
    /// Like the other plain entries, Web returns a new empty canvas on each read, so two reads give
    /// two distinct bitmaps.
    /// </summary>
    public static Bitmap Web => Blank();
}
