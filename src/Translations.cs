using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>The texts of the chosen language, by key. Language files lie in the Languages folder
/// beside the program, one file per language, named by its tag (the file name without extension);
/// PresetStore reads and applies them. Current is null while the default language is shown.</summary>
internal static class Translations
{
    private static readonly string LanguageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");

    private const string LanguageFilePattern = "*.txt";

    /// <summary>The texts of the chosen language (over the default texts); null for the default language.</summary>
    public static Dictionary<string, string> Current { get; set; }

    /// <summary>The default texts of the main window and Resources, kept at start before any language is applied.</summary>
    public static Dictionary<string, string> Fallback { get; set; }

    /// <summary>The file the current texts were loaded from; null when none is loaded.</summary>
    public static string LanguageFile { get; set; }

    /// <summary>The tags of the installed language files, in name order.</summary>
    public static IEnumerable<string> GetAvailableLanguages()
    {
        if (!Directory.Exists(LanguageFolder))
        {
            return Enumerable.Empty<string>();
        }
        return Directory.GetFiles(LanguageFolder, LanguageFilePattern).Select(Path.GetFileNameWithoutExtension).OrderBy(tag => tag, StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>The path of the language file of <paramref name="tag"/>.</summary>
    public static string GetLanguageFile(string tag) => Path.Combine(LanguageFolder, tag + ".txt");

    /// <summary>The text of key + suffix in the current language, else <paramref name="defaultText"/>.</summary>
    public static TranslationEntry Lookup(string key, string suffix, string defaultText) => Find(Current, key, suffix, defaultText);

    /// <summary>The text of key + suffix in the given texts, else <paramref name="defaultText"/>.</summary>
    public static TranslationEntry Find(Dictionary<string, string> texts, string key, string suffix, string defaultText)
    {
        if (texts != null && key != null && texts.TryGetValue(key + suffix, out string text))
        {
            return TranslationEntry.FromText(text);
        }
        return TranslationEntry.FromText(defaultText);
    }
}
