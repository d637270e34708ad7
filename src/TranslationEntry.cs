/// <summary>One looked-up text of a language; <see cref="Text"/> is null when there is none.</summary>
internal readonly struct TranslationEntry
{
    public readonly string Text;

    private TranslationEntry(string text)
    {
        Text = text;
    }

    public static TranslationEntry FromText(string text) => new TranslationEntry(text);

    public static string GetText(TranslationEntry entry) => entry.Text;

    public TranslationEntry Replace(string oldValue, string newValue) => new TranslationEntry(Text?.Replace(oldValue, newValue));

    public override string ToString() => Text ?? string.Empty;
}
