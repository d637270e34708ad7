using System.Drawing;

internal static class RectUtil
{
    public static Rectangle WithLocation(Rectangle bounds, Point location) => new Rectangle(location, bounds.Size);

    /// <summary>
    /// A negative dw narrows the rectangle; X and Y stay, so only the right edge moves.
    /// </summary>
    public static Rectangle GrowWidth(Rectangle bounds, int dw) => new Rectangle(bounds.X, bounds.Y, bounds.Width + dw, bounds.Height);
}
