internal static class NameNormalizer
{
    /// <summary>The language tag from a language menu item's text: the text without the
    /// " (native name)" part that InitializeMenuItems appends (StringLookup 721) and without '&amp;'.</summary>
    public static string Normalize(string menuText)
    {
        string text = menuText.Replace("&", string.Empty);
        int suffix = text.IndexOf(StringLookup.Get(721), System.StringComparison.Ordinal);
        return (suffix < 0 ? text : text.Substring(0, suffix)).Trim();
    }
}
