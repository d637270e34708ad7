using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>Null-safe text helpers.</summary>
internal static class TextUtil
{
    /// <summary>True when the text is neither null nor empty (white space counts as text).</summary>
    public static bool HasText(string text) => !string.IsNullOrEmpty(text);

    /// <summary>True when the text is null or empty.</summary>
    public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);

    /// <summary>True when the text is null, empty or only white space.</summary>
    public static bool IsBlank(string text) => string.IsNullOrWhiteSpace(text);

    /// <summary>The text, or an empty string for null.</summary>
    public static string OrEmpty(string text) => text ?? string.Empty;

    /// <summary>The value's text, or an empty string for null.</summary>
    public static string AsText(object value) => value?.ToString() ?? string.Empty;

    /// <summary>The value's text without leading and trailing white space; empty for null.</summary>
    public static string TrimOrEmpty(object value) => AsText(value).Trim();

    /// <summary>The last character, or '\0' for an empty text.</summary>
    public static char LastChar(string text) => string.IsNullOrEmpty(text) ? '\0' : text[text.Length - 1];

    /// <summary>Ordinal comparison that ignores case.</summary>
    public static bool EqualsIgnoreCase(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    /// <summary>The whole number in the text, or <paramref name="defaultValue"/> when it is not one.</summary>
    public static long ParseLong(string text, long defaultValue)
    {
        return long.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out long value) ? value : defaultValue;
    }

    /// <summary>string.Format with the current culture.</summary>
    public static string Format(string format, params object[] args) => string.Format(CultureInfo.CurrentCulture, format, args);

    /// <summary>Splits the text at either separator.</summary>
    public static string[] Split(string text, string separator1, string separator2, StringSplitOptions options)
    {
        return (text ?? string.Empty).Split(new[] { separator1, separator2 }, options);
    }

    /// <summary>The text without leading <paramref name="character"/>s.</summary>
    public static string TrimStart(string text, char character) => text?.TrimStart(character);

    public static string Join(IEnumerable<string> items, string separator) => string.Join(separator, items);

    /// <summary>Replaces every <paramref name="token"/> in the text with the value's text (current culture).</summary>
    public static string Replace(string text, string token, object value)
    {
        return text?.Replace(token, Convert.ToString(value, CultureInfo.CurrentCulture));
    }
}
