internal static class TranslationEntries
{
    /// <summary>True when the entry holds a non-empty text.</summary>
    public static bool IsSet(TranslationEntry entry) => !string.IsNullOrEmpty(entry.Text);

    /// <summary>The first entry when it is set, otherwise the second.</summary>
    public static TranslationEntry Merge(TranslationEntry first, TranslationEntry second) => IsSet(first) ? first : second;
}
