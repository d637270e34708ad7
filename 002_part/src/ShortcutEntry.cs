using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>A command (the Tag of its menu item) with its shortcut keys; equal when both are equal.</summary>
internal class ShortcutEntry : IEquatable<ShortcutEntry>
{
    public ShortcutEntry(string key, Keys shortcut, string description)
    {
        Key = key;
        Shortcut = shortcut;
        Description = description;
    }

    public string Key { get; }

    public Keys Shortcut { get; }

    public string Description { get; set; }

    /// <summary>The keys as the user reads them.</summary>
    public string ShortcutText => TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(Shortcut);

    public bool Equals(ShortcutEntry other) => other != null && Key == other.Key && Shortcut == other.Shortcut;

    public override bool Equals(object obj) => Equals(obj as ShortcutEntry);

    public override int GetHashCode() => (Key?.GetHashCode() ?? 0) ^ Shortcut.GetHashCode();
}
