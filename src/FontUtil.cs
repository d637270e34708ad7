/*
 * Builds new fonts from an existing font, changing either its style or its size.
 */
using System.Drawing;

/// <summary>Makes fonts derived from another font.</summary>
internal static class FontUtil
{
    public static Font WithStyle(Font font, FontStyle style) => new Font(font, style);

    public static Font WithSize(Font font, float size) => new Font(font.FontFamily, size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
}
