using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

/// <summary>Small helpers: sameness, positions in arrays, lock objects, and descriptions of file
/// versions, errors and dates.</summary>
internal static class VersionInfoHelper
{
    /// <summary>The object to lock for every access to the collection.</summary>
    public static object SyncRootOf(ICollection collection) => collection.SyncRoot;

    public static bool AreSame(object a, object b) => Equals(a, b);

    /// <summary>The position of the item, or -1 when absent (or the list is null).</summary>
    public static int IndexOf<T>(IList<T> items, T item) => items?.IndexOf(item) ?? -1;

    public static bool Contains<T>(IList<T> items, T item) => IndexOf(items, item) >= 0;

    /// <summary>The file's description, company and version, one per line, then the comment
    /// (Resources.Text70) when there is one.</summary>
    public static string Describe(FileVersionInfo versionInfo, string comment)
    {
        var lines = new List<string>();
        if (versionInfo != null)
        {
            lines.AddRange(new[] { versionInfo.FileDescription, versionInfo.CompanyName, versionInfo.FileVersion }.Where(TextUtil.HasText));
        }
        if (TextUtil.HasText(comment))
        {
            lines.Add(TextUtil.Format(Resources.Text70, comment));
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>The version as text; empty for none.</summary>
    public static string Describe(Version version) => version?.ToString() ?? string.Empty;

    /// <summary>The date and time in the current culture's short form.</summary>
    public static string FormatDate(DateTime date) => date.ToString("g", CultureInfo.CurrentCulture);
}
