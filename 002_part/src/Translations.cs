using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>The texts of the chosen language, by key. Language files lie in the Languages folder
/// beside the program, one file per language, named by its tag (the file name without extension).
/// Loading a file and choosing a language belong to the language job (J12); until a language is
/// loaded, Current and Fallback are null and every lookup gives the caller's default.</summary>
internal static class Translations
{
    private static readonly string LanguageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");

    private const string LanguageFilePattern = "*.txt";

    /// <summary>The texts of the chosen language; null when none is loaded.</summary>
    public static Dictionary<string, string> Current { get; set; }

    /// <summary>The texts of the default language; null when none is loaded.</summary>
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
