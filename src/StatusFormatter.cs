using System;
using System.Globalization;
using System.Text;

internal static class StatusFormatter
{
    /// <summary>Appends one "label value" line; a formattable value uses <paramref name="format"/>
    /// and <paramref name="provider"/> (current culture when null).</summary>
    public static void AppendField(StringBuilder builder, string label, object value, string format, IFormatProvider provider)
    {
        string text = value is IFormattable formattable
            ? formattable.ToString(format, provider ?? CultureInfo.CurrentCulture)
            : Convert.ToString(value, provider ?? CultureInfo.CurrentCulture);
        builder.Append(label).Append(' ').AppendLine(text);
    }
}
