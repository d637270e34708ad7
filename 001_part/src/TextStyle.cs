using System.Drawing;

#pragma warning disable IDE0079

/// <summary>Text style for GUI elements.</summary>
/// <remarks>Holds an optional typeface plus foreground and background colors.</remarks>
#pragma warning disable CA2211 // Non-constant fields should not be visible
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
    /// <param name="v">Initial value</param>
    public TextStyle(TextStyle v)
    {
        // A null source leaves the default style: no font and both colors empty.
        if (v == null) return;

        // The same Font instance is shared with the source, not duplicated.
        Font = v.Font;
        foreColor = v.foreColor;
        backColor = v.backColor;
    }

    /// <summary>Foreground color. 0 means unset/empty.</summary>
    public System.Drawing.Color ForeColor
    {
        // An ARGB of 0 (transparent black) reads back as Color.Empty, so the two cannot be told
        // apart. Color.Empty itself stores as 0.
        get => foreColor != 0 ? System.Drawing.Color.FromArgb(foreColor) : System.Drawing.Color.Empty;
        // Only the ARGB value is kept, so a named color such as Color.Red reads back unnamed. In
        // Equals it then matches any color with the same ARGB.
        set => foreColor = value.ToArgb();
    }

    /// <summary>Background color. 0 means unset/empty.</summary>
    public System.Drawing.Color BackColor
    {
        get => backColor != 0 ? System.Drawing.Color.FromArgb(backColor) : System.Drawing.Color.Empty;
        set => backColor = value.ToArgb();
    }

    /// <summary>Gets the string representation of the style.</summary>
    public override string ToString() => $"Font: {Font}, ForeColor: {foreColor}, BackColor: {backColor}";

    /// <summary>Compares the style with another object.</summary>
    public override bool Equals(object? o)
        => o == this ||
           o is TextStyle pair && pair.ForeColor == ForeColor && pair.BackColor == BackColor && Font == pair.Font;

    /// <summary>Hash code based on colors and font.</summary>
    /// <returns>Hash Code for this item.</returns>
    public override int GetHashCode()
        => (Font?.GetHashCode() ?? 0) ^ (foreColor * 3) ^ (backColor * 5);
}
#pragma warning restore CA2211
