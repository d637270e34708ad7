using System.Collections.Generic;

/// <summary>Language choice from the language menu.</summary>
internal static class PresetStore
{
    /// <summary>Makes the texts the current language (null: the default language) and applies them.</summary>
    public static void Apply(Dictionary<string, string> texts, string name) => throw new System.NotImplementedException("J12 Language");

    /// <summary>The texts of the languages named by the tags.</summary>
    public static Dictionary<string, string> Export(string[] tags) => throw new System.NotImplementedException("J12 Language");
}
