using System.Drawing;

internal static class ColorUtil
{
    /// <summary>Moves each colour channel <paramref name="percent"/> percent of the way to white.</summary>
    public static Color Brighten(Color color, int percent)
    {
        int Channel(int value) => value + (255 - value) * percent / 100;
        return Color.FromArgb(color.A, Channel(color.R), Channel(color.G), Channel(color.B));
    }
}
