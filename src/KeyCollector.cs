using System.Collections.Generic;

internal static class KeyCollector
{
    /// <summary>The folder, then each folder above it up to the root.</summary>
    public static IEnumerable<ItemFlags> GetAncestors(ItemFlags location)
    {
        ItemFlags current = location;
        while (current != null)
        {
            yield return current;
            ItemFlags parent = current.GetParent();
            if (parent == null || parent.Equals(current))
            {
                yield break;
            }
            current = parent;
        }
    }
}
