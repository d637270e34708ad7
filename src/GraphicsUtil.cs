/*
 * Passes each drawing request straight to Graphics or TextRenderer with its arguments unchanged;
 * the image and icon overloads add a null check first, and no method keeps any state between
 * calls.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>Thin drawing wrappers; a missing image or icon draws nothing.</summary>
internal static class GraphicsUtil
{
    public static void FillRectangle(Graphics g, Brush brush, Rectangle bounds) => g.FillRectangle(brush, bounds);

    public static void DrawRectangle(Graphics g, Pen pen, Rectangle bounds) => g.DrawRectangle(pen, bounds);

    public static void DrawLine(Graphics g, Pen pen, int x1, int y1, int x2, int y2) => g.DrawLine(pen, x1, y1, x2, y2);

    public static void DrawLines(Graphics g, Pen pen, Point[] points) => g.DrawLines(pen, points);

    public static void DrawText(IDeviceContext dc, string text, Font font, Rectangle bounds, Color color, TextFormatFlags flags)
    {
        // TextRenderer draws through GDI onto any device context, so text drawn here can measure
        // and look different from text drawn with Graphics.DrawString.
        TextRenderer.DrawText(dc, text, font, bounds, color, flags);
    }

    public static void DrawIcon(Graphics g, Icon icon, int x, int y)
    {
        if (icon != null)
        {
            g.DrawIcon(icon, x, y);
        }
    }

    public static void DrawImage(Graphics g, Image image, int x, int y, int width, int height)
    {
        if (image != null)
        {
            g.DrawImage(image, x, y, width, height);
        }
    }

    public static void DrawImage(Graphics g, Image image, Rectangle bounds)
    {
        if (image != null)
        {
            g.DrawImage(image, bounds);
        }
    }

    /// <summary>Draws the image at its own size.</summary>
    public static void DrawImage(Graphics g, Image image, Point location)
    {
        if (image != null)
        {
            // The rectangle takes the image's pixel Size, so a 16x16 bitmap at (10, 20) fills up
            // to (26, 36) without being scaled by the image's resolution.
            g.DrawImage(image, new Rectangle(location, image.Size));
        }
    }
}
