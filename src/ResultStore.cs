using System;
using System.Collections.Generic;

/// <summary>
/// The results store of a scan session (ScanSession.Results): the groups found,
/// the search's log messages and the running job. The search fills it from its own thread, so
/// every access takes the lock.
/// </summary>
internal class ResultStore : IDisposable
{
    private readonly List<EntryGroup> groups = new List<EntryGroup>();

    /// <summary>The search's log messages, read page by page by the log pane.</summary>
    public MessageList Messages { get; } = new MessageList();

    /// <summary>The running or last search job; null before the first search.</summary>
    public TransferJob Job { get; set; }

    /// <summary>Whether the path picker may offer to continue (its Continue button).</summary>
    public bool CanContinue { get; set; }

    /// <summary>Whether removed entries can be restored (set by the file operations).</summary>
    public bool CanRestore { get; set; }

    /// <summary>Whether an earlier view of the results can be gone back to (set by the filters).</summary>
    public bool CanGoBack { get; set; }

    /// <summary>Whether a later view of the results can be gone forward to (set by the filters).</summary>
    public bool CanGoForward { get; set; }

    /// <summary>Whether the store holds results.</summary>
    public bool HasResults
    {
        get
        {
            lock (groups)
            {
                return groups.Count > 0;
            }
        }
    }

    /// <summary>Adds a group at the end.</summary>
    public void Add(EntryGroup group)
    {
        lock (groups)
        {
            groups.Add(group);
        }
    }

    /// <summary>Drops all groups (the messages stay).</summary>
    public void Clear()
    {
        lock (groups)
        {
            groups.Clear();
        }
    }

    /// <summary>Puts the groups in the order <paramref name="comparison"/> gives; equal groups keep their order.</summary>
    public void Sort(Comparison<EntryGroup> comparison)
    {
        lock (groups)
        {
            EntryGroup[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(groups, group => group, Comparer<EntryGroup>.Create(comparison)));
            groups.Clear();
            groups.AddRange(sorted);
        }
    }

    /// <summary>A copy of all groups in a rented list.</summary>
    public PooledList<EntryGroup> RentGroups()
    {
        lock (groups)
        {
            return new PooledList<EntryGroup>(ListPool<EntryGroup>.Shared.RentAndAddRange(groups));
        }
    }

    /// <summary>A copy of the groups from index <paramref name="offset"/> on, in a rented list.</summary>
    public PooledList<EntryGroup> GetPagedItems(int offset)
    {
        lock (groups)
        {
            List<EntryGroup> page = ListPool<EntryGroup>.Shared.Rent();
            for (int i = Math.Max(offset, 0); i < groups.Count; i++)
            {
                page.Add(groups[i]);
            }
            return new PooledList<EntryGroup>(page);
        }
    }

    /// <summary>
    /// Writes out what the store holds before the program closes. The store keeps its groups and
    /// messages in memory only, so nothing is pending.
    /// </summary>
    public void Flush()
    {
    }

    public void Dispose()
    {
        lock (groups)
        {
            groups.Clear();
        }
        Messages.Clear();
    }

    /// <summary>Log messages that the log pane reads from a given index on.</summary>
    internal sealed class MessageList
    {
        private readonly List<string> lines = new List<string>();

        public int Count
        {
            get
            {
                lock (lines)
                {
                    return lines.Count;
                }
            }
        }

        /// <summary>A copy of the messages from index <paramref name="start"/> on, in a rented list.</summary>
        public PooledList<string> GetSnapshotRentedList(int start)
        {
            lock (lines)
            {
                List<string> copy = ListPool<string>.Shared.Rent();
                for (int i = Math.Max(start, 0); i < lines.Count; i++)
                {
                    copy.Add(lines[i]);
                }
                return new PooledList<string>(copy);
            }
        }

        public void Clear()
        {
            lock (lines)
            {
                lines.Clear();
            }
        }
    }
}
