using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Language choice from the language menu. A language file is a text file in the language folder
/// (<see cref="Translations.GetLanguageFile"/>) with one "key=text" line per text; the keys are
/// those that the windows' CollectTranslations and Resources.CopyTo give. In a text, "\n" stands
/// for a line break. Lines without '=' are skipped.
/// </summary>
internal static class PresetStore
{
    /// <summary>
    /// Makes the texts the current language (null: the default language) and applies them to the
    /// main window, the open path pickers and Resources. Keys the texts leave out show their
    /// default text (<see cref="Translations.Fallback"/>).
    /// </summary>
    public static void Apply(Dictionary<string, string> texts, string name)
    {
        Dictionary<string, string> shown = new Dictionary<string, string>(Translations.Fallback ?? new Dictionary<string, string>());
        foreach (KeyValuePair<string, string> pair in texts ?? new Dictionary<string, string>())
        {
            shown[pair.Key] = pair.Value;
        }
        Translations.Current = texts == null ? null : shown;
        Translations.LanguageFile = texts == null ? null : Translations.GetLanguageFile(NameNormalizer.Normalize(name));
        Resources.ApplyOverrides(shown, (values, key) => TranslationEntry.GetText(Translations.Find(values, key, null, null)));
        MainForm.Instance?.ApplyLanguage(shown);
        foreach (PathPickerForm picker in Application.OpenForms.OfType<PathPickerForm>().ToList())
        {
            picker.ApplyLanguage(shown);
        }
    }

    /// <summary>The texts of the language files named by the tags (or language menu texts); a
    /// later file overrides an earlier one, a name without a file gives nothing.</summary>
    public static Dictionary<string, string> Export(string[] tags)
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        foreach (string tag in tags)
        {
            string file = Translations.GetLanguageFile(NameNormalizer.Normalize(tag));
            if (!File.Exists(file))
            {
                continue;
            }
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    texts[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", "\n");
                }
            }
        }
        return texts;
    }

    /// <summary>The texts the window and Resources show now, by key (the first text of a key wins).</summary>
    public static Dictionary<string, string> Collect(IPathPickerHost window)
    {
        TextSink sink = new TextSink();
        Resources.CopyTo(sink);
        window.CollectTranslations(sink);
        return sink.Texts;
    }

    private sealed class TextSink : IStringSink
    {
        public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public void Add(string key, string text)
        {
            if (!string.IsNullOrEmpty(key) && !Texts.ContainsKey(key))
            {
                Texts[key] = text;
            }
        }
    }
}
