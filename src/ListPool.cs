using System.Collections.Concurrent;
using System.Collections.Generic;

/// <summary>Reuses lists so that frequent short-lived lists are not reallocated.</summary>
internal sealed class ListPool<T>
{
    public static readonly ListPool<T> Shared = new ListPool<T>();

    private readonly ConcurrentBag<List<T>> lists = new ConcurrentBag<List<T>>();

    /// <summary>An empty list.</summary>
    public List<T> Rent() => lists.TryTake(out List<T> list) ? list : new List<T>();

    /// <summary>A list holding the items.</summary>
    public List<T> RentAndAddRange(IEnumerable<T> items)
    {
        List<T> list = Rent();
        list.AddRange(items);
        return list;
    }

    /// <summary>Takes the list back and clears the caller's reference.</summary>
    public void Return(ref List<T> list)
    {
        if (list != null)
        {
            list.Clear();
            lists.Add(list);
            list = null;
        }
    }
}
