using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>A command (the Tag of its menu item) with its shortcut keys; equal when the commands are
/// equal, so a list made distinct holds each command once (MainForm.SetShortcuts needs that).</summary>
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

    public bool Equals(ShortcutEntry other) => other != null && Key == other.Key;

    public override bool Equals(object obj) => Equals(obj as ShortcutEntry);

    public override int GetHashCode() => Key?.GetHashCode() ?? 0;
}
