using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The scan session of the main window (MainForm's Session): it runs the search, holds the results
/// in its store (Results) and carries out what the user does with them (marks,
/// filters, file operations). It reports to the window through <see cref="ISessionAware"/>.
/// </summary>
internal sealed partial class ScanSession
{
    private static ScanSession active;

    private readonly ISessionAware host;

    private IList<FileEntry> selectedNodes = new List<FileEntry>();

    public ScanSession(ISessionAware host)
    {
        this.host = host;
        active = this;
    }

    /// <summary>Whether a search is running in the active session.</summary>
    public static bool IsRunning
    {
        get
        {
            TransferJob job = active?.Results.Job;
            return job != null && !job.IsFinished;
        }
    }

    /// <summary>Licence gate (the start file option of the command line): refuses without a valid licence.</summary>
    public static bool IsAvailable => LicenseChecker.IsValid(GetLicense());

    /// <summary>The licence data of this installation (stand-in: it never validates).</summary>
    public static LicenseInfo GetLicense() => LicenseInfo.Read();

    /// <summary>The session last created, or null.</summary>
    public static ScanSession GetActive() => active;

    /// <summary>
    /// Counts and sizes of the groups: all entries, the copies beyond the first of each content
    /// (FileEntry.GroupId; a group's entries without one count as one content), all bytes and the
    /// bytes of one copy per content, so that a group mode other than 0 (folder, name, type) gives
    /// the same totals; and the errors of the last search (files it could not read), which belong
    /// to no group, and the failures of the file operations since.
    /// </summary>
    public static ScanTotals ComputeTotals(IEnumerable<EntryGroup> groups)
    {
        ScanTotals totals = new ScanTotals { ErrorCount = active?.searchErrors ?? 0, FailedCount = active?.fileFailures ?? 0 };
        HashSet<object> contents = new HashSet<object>();
        foreach (EntryGroup group in groups)
        {
            foreach (FileEntry entry in group)
            {
                totals.TotalCount++;
                totals.TotalBytes += entry.Size;
                if (contents.Add(entry.GroupId != 0 ? (object)entry.GroupId : group))
                {
                    totals.RemainBytes += entry.Size;
                }
                else
                {
                    totals.DuplicateFilesCount++;
                }
            }
        }
        return totals;
    }

    /// <summary>The results store.</summary>
    public ResultStore Results { get; } = new ResultStore();

    /// <summary>The user's tool list.</summary>
    public ToolList UserTools { get; } = new ToolList();

    /// <summary>Error texts of the search.</summary>
    public TextLines Errors { get; } = new TextLines();

    /// <summary>Failure texts of the search.</summary>
    public TextLines Failures { get; } = new TextLines();

    /// <summary>MainForm's Tools.</summary>
    public IList<FileEntry> Tools { get; } = new List<FileEntry>();

    /// <summary>MainForm's IsModified.</summary>
    public bool IsModified { get; set; }

    /// <summary>The mode chosen in the mode drop-down (MainForm's CurrentChoice).</summary>
    public MenuChoice CurrentChoice { get; set; }

    /// <summary>MainForm's HostFlagA.</summary>
    public bool HostFlagA { get; set; }

    /// <summary>MainForm's HostFlagB.</summary>
    public bool HostFlagB { get; set; }

    /// <summary>Set when the results changed; cleared when the grid reads the visible groups.</summary>
    public bool NeedsRefresh { get; private set; }

    /// <summary>Set by the search when a page of results is ready (MainForm.LoadNextPage).</summary>
    public bool SearchFinished { get; set; }

    /// <summary>Set when removed entries changed the results, so the pages are read again.</summary>
    public bool RemoveDuplicateFinished { get; set; }

    /// <summary>The entries of the selected grid rows.</summary>
    public IList<FileEntry> SelectedNodes
    {
        get => selectedNodes;
        set => selectedNodes = value ?? new List<FileEntry>();
    }

    /// <summary>The first selected entry, or null.</summary>
    public FileEntry CurrentEntry => selectedNodes.FirstOrDefault();

    public bool ShowFilteredOnly { get; set; }

    /// <summary>Whether the primary option box can be used; set by the search.</summary>
    public bool OptionAvailable { get; private set; }

    public bool Pinned { get; set; }

    /// <summary>The settings the session works with.</summary>
    public AppPaths Options => AppPaths.Current;

    /// <summary>A session is valid while it has its window.</summary>
    public bool IsValid() => host != null;

    /// <summary>Whether the session holds no results.</summary>
    public bool IsEmpty()
    {
        using (PooledList<EntryGroup> groups = Results.RentGroups())
        {
            return groups.List.Count == 0;
        }
    }

    public IList<EntryGroup> GetAllGroups()
    {
        using (PooledList<EntryGroup> groups = Results.RentGroups())
        {
            return new List<EntryGroup>(groups.List);
        }
    }

    /// <summary>Counts, sizes and check states of all entries, and what the commands may do now.</summary>
    public SelectionState GetState()
    {
        int checkedCount = 0;
        int markableCount = 0;
        int entryCount = 0;
        long checkedSize = 0L;
        using (PooledList<EntryGroup> groups = Results.RentGroups())
        {
            foreach (FileEntry entry in ListUtil.Flatten<FileEntry>(groups.List))
            {
                entryCount++;
                if (entry.IsChecked)
                {
                    checkedCount++;
                    checkedSize += entry.Size;
                }
                if (!entry.IsProtected)
                {
                    markableCount++;
                }
            }
        }
        bool isBusy = IsRunning;
        return new SelectionState(checkedCount, checkedSize, isBusy,
            ToCheckState(checkedCount, entryCount), ToCheckState(checkedCount, markableCount),
            !isBusy && checkedCount > 0, Results.CanRestore, Results.CanGoBack, Results.CanGoForward);
    }

    private static CheckState ToCheckState(int count, int total)
    {
        if (count == 0)
        {
            return CheckState.Unchecked;
        }
        return count == total ? CheckState.Checked : CheckState.Indeterminate;
    }

    /// <summary>Switches showing only the filtered entries on or off.</summary>
    public void SetShowFilteredOnly(bool filterOn) => ShowFilteredOnly = filterOn;

    /// <summary>Sets the flag option (the Flag menu item's setting).</summary>
    public void SetFlagEnabled(bool value) => AppPaths.FlagEnabled = value;

    /// <summary>What GetState reports.</summary>
    internal sealed class SelectionState
    {
        public SelectionState(int checkedCount, long checkedSize, bool isBusy, CheckState checkedState, CheckState markedState,
            bool canDelete, bool canRestore, bool canGoBack, bool canGoForward)
        {
            CheckedCount = checkedCount;
            CheckedSize = checkedSize;
            IsBusy = isBusy;
            CheckedState = checkedState;
            MarkedState = markedState;
            CanDelete = canDelete;
            CanRestore = canRestore;
            CanGoBack = canGoBack;
            CanGoForward = canGoForward;
        }

        public int CheckedCount { get; }

        public long CheckedSize { get; }

        public bool IsBusy { get; }

        public CheckState CheckedState { get; }

        public CheckState MarkedState { get; }

        public bool CanDelete { get; }

        public bool CanRestore { get; }

        public bool CanGoBack { get; }

        public bool CanGoForward { get; }
    }
}
