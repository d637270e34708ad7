using System.Drawing;

/// <summary>Text style for GUI elements.</summary>
/// <remarks>Holds an optional typeface plus foreground and background colors.</remarks>
internal sealed class TextStyle
{
    /// <summary>Typeface.</summary>
    private Font? font;
    /// <summary>Foreground (text) color as ARGB int.</summary>
    private int foreColor;
    /// <summary>Background color as ARGB int. 0 means unset/empty.</summary>
    private int backColor;

    /// <summary>Typeface.</summary>
    public Font? Font
    {
        get => font;
        set => font = value;
    }

    /// <summary>Default style.</summary>
    public static readonly TextStyle Default = new();

    /// <summary>Constructor.</summary>
    public TextStyle() { }

    /// <summary>Constructor.</summary>
    /// <param name="source">Initial value</param>
    public TextStyle(TextStyle source)
    {
        // A null source leaves the default style: no font and both colors empty.
        if (source == null) return;

        // The same Font instance is shared with the source, not duplicated.
        Font = source.Font;
        foreColor = source.foreColor;
        backColor = source.backColor;
    }

    /// <summary>Foreground color. 0 means unset/empty.</summary>
    public Color ForeColor
    {
        // An ARGB of 0 (transparent black) reads back as Color.Empty, so the two cannot be told
        // apart. Color.Empty itself stores as 0.
        get => foreColor != 0 ? Color.FromArgb(foreColor) : Color.Empty;
        // Only the ARGB value is kept, so a named color such as Color.Red reads back unnamed. In
        // Equals it then matches any color with the same ARGB.
        set => foreColor = value.ToArgb();
    }

    /// <summary>Background color. 0 means unset/empty.</summary>
    public Color BackColor
    {
        get => backColor != 0 ? Color.FromArgb(backColor) : Color.Empty;
        set => backColor = value.ToArgb();
    }

    /// <summary>Gets the string representation of the style.</summary>
    public override string ToString() => $"Font: {Font}, ForeColor: {foreColor}, BackColor: {backColor}";

    /// <summary>Compares the style with another object.</summary>
    public override bool Equals(object? o)
        => o == this ||
           o is TextStyle other && other.ForeColor == ForeColor && other.BackColor == BackColor && Font == other.Font;

    /// <summary>Hash code based on colors and font.</summary>
    /// <returns>Hash Code for this item.</returns>
    public override int GetHashCode()
        => (Font?.GetHashCode() ?? 0) ^ (foreColor * 3) ^ (backColor * 5);
}
