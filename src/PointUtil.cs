using System.Drawing;

internal static class PointUtil
{
    public static Point Add(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y);

    /// <summary>The point moved by <paramref name="distance"/> in both directions.</summary>
    public static Point Offset(Point point, int distance) => new Point(point.X + distance, point.Y + distance);

    public static Point OffsetX(Point point, int dx) => new Point(point.X + dx, point.Y);
}
