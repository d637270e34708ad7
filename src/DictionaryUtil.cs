using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Null-safe dictionary helpers.</summary>
internal static class DictionaryUtil
{
    public static TValue GetValueOrDefault<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
    {
        return dictionary != null && key != null && dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
    }

    public static bool ContainsKey<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
    {
        return dictionary != null && key != null && dictionary.ContainsKey(key);
    }

    /// <summary>The pairs as text, joined by <paramref name="separator"/>; each pair is written by
    /// <paramref name="format"/>, or as KeyValuePair.ToString() when it is null.</summary>
    public static string Join<TKey, TValue>(IDictionary<TKey, TValue> dictionary, string separator, Func<KeyValuePair<TKey, TValue>, string> format)
    {
        return string.Join(separator, dictionary.Select(pair => format != null ? format(pair) : pair.ToString()));
    }
}
