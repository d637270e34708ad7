/// <summary>Reads a language tag (a language file's name, e.g. "de-DE").</summary>
internal static class CultureTag
{
    /// <summary>The culture name the tag stands for.</summary>
    public static string GetName(string tag) => (tag ?? string.Empty).Trim();

    /// <summary>The language part of the culture name: "de" for "de-DE".</summary>
    public static string GetPrefix(string tag)
    {
        string name = GetName(tag);
        int dash = name.IndexOf('-');
        return dash < 0 ? name : name.Substring(0, dash);
    }
}
