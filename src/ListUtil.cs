using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Null-safe helpers for lists and sequences.</summary>
internal static class ListUtil
{
    public static bool IsNullOrEmpty<T>(ICollection<T> items) => items == null || items.Count == 0;

    /// <summary>The items of all groups in order.</summary>
    public static IEnumerable<T> Flatten<T>(IEnumerable<IEnumerable<T>> groups) => groups.SelectMany(group => group);

    /// <summary>The items without those equal to <paramref name="value"/>.</summary>
    public static T[] Without<T>(IEnumerable<T> items, T value) => items.Where(item => !EqualityComparer<T>.Default.Equals(item, value)).ToArray();

    /// <summary>The items in ascending order.</summary>
    public static IEnumerable<T> Sorted<T>(IEnumerable<T> items) => items.OrderBy(item => item);

    /// <summary>A new list of the items from <paramref name="startIndex"/> on; empty for null.</summary>
    public static List<T> CopyToList<T>(T[] items, int startIndex) => items == null ? new List<T>() : items.Skip(startIndex).ToList();

    /// <summary>Runs the action for each item of a snapshot, so the action may change the source.</summary>
    public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
    {
        foreach (T item in items.ToList())
        {
            action(item);
        }
    }

    /// <summary>The first item, or the default for null or empty.</summary>
    public static T FirstItem<T>(IEnumerable<T> items) => items == null ? default : items.FirstOrDefault();
}
