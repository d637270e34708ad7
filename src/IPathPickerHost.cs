using System.Collections.Generic;

/// <summary>A window whose texts can be translated: MainForm and PathPickerForm.</summary>
internal interface IPathPickerHost
{
    /// <summary>Applies the texts of a language (key to text).</summary>
    void ApplyLanguage(Dictionary<string, string> translations);

    /// <summary>Hands every translatable key and its current text to the sink.</summary>
    void CollectTranslations(IStringSink sink);
}
