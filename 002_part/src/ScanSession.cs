using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The scan session of the main window (MainForm's Session): it runs the search, holds the results
/// in its store (mix, MainForm's HostContext) and carries out what the user does with them (marks,
/// filters, file operations). It reports to the window through <see cref="ISessionAware"/>.
/// </summary>
internal sealed class ScanSession
{
    private static ScanSession active;

    private readonly ISessionAware host;

    private IList<FileEntry> selectedNodes = new List<FileEntry>();

    private readonly List<FileEntry> filteredEntries = new List<FileEntry>();

    private ValueTuple<ColumnKind, SortOrder> sorting;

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
            TransferJob job = active?.mix.Job;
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
    /// Counts and sizes of the groups: all entries, the copies beyond the first of each group, all
    /// bytes and the bytes of one copy per group. Errors and failures are counted by the search (J3)
    /// and the file operations (J6); the entries carry no such state yet.
    /// </summary>
    public static ScanTotals ComputeTotals(IEnumerable<EntryGroup> groups)
    {
        ScanTotals totals = default;
        foreach (EntryGroup group in groups)
        {
            if (group.Count == 0)
            {
                continue;
            }
            totals.TotalCount += group.Count;
            totals.DuplicateFilesCount += group.Count - 1;
            totals.TotalBytes += group.TotalSize;
            totals.RemainBytes += group[0].Size;
        }
        return totals;
    }

    /// <summary>The results store (MainForm's HostContext).</summary>
    public sj mix { get; } = new sj();

    /// <summary>The user's tool list (MainForm's HostState).</summary>
    public bs miy { get; } = new bs();

    /// <summary>Error texts of the search (MainForm's PrimaryItems).</summary>
    public px mjc { get; } = new px();

    /// <summary>Failure texts of the search (MainForm's SecondaryItems).</summary>
    public px mjd { get; } = new px();

    /// <summary>MainForm's Tools.</summary>
    public IList<FileEntry> miu { get; } = new List<FileEntry>();

    /// <summary>MainForm's IsModified.</summary>
    public bool miw { get; set; }

    /// <summary>The mode chosen in the mode drop-down (MainForm's CurrentChoice).</summary>
    public MenuChoice mjs { get; set; }

    /// <summary>MainForm's HostFlagA.</summary>
    public bool mjn { get; set; }

    /// <summary>MainForm's HostFlagB.</summary>
    public bool mjo { get; set; }

    /// <summary>Set when the results changed; cleared when the grid reads the visible groups.</summary>
    public bool NeedsRefresh { get; private set; }

    /// <summary>Set by the search when a page of results is ready (MainForm_View.LoadNextPage).</summary>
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

    /// <summary>Entries hidden by the filters (J9 fills it).</summary>
    public IEnumerable<FileEntry> FilteredEntries => filteredEntries;

    /// <summary>Totals per file type for the statistics window (J15 fills it).</summary>
    public Dictionary<string, ScanTotals> Statistics { get; } = new Dictionary<string, ScanTotals>();

    public bool ShowFilteredOnly { get; set; }

    /// <summary>Whether the primary option box can be used; set by the search.</summary>
    public bool OptionAvailable { get; private set; }

    public bool Pinned { get; set; }

    public GroupMode GroupMode { get; set; }

    /// <summary>The primary option box.</summary>
    public bool HideOrdinaryFiles { get; set; }

    /// <summary>The secondary option box.</summary>
    public bool HigherContrastMode { get; set; }

    /// <summary>The settings the session works with.</summary>
    public AppPaths Options => AppPaths.Current;

    /// <summary>The column and direction the groups are sorted by.</summary>
    public ValueTuple<ColumnKind, SortOrder> Sorting
    {
        get => sorting;
        set
        {
            if (!IsEmpty())
            {
                throw new NotImplementedException("J4 Browse results: sort the groups by column");
            }
            sorting = value;
        }
    }

    /// <summary>A session is valid while it has its window.</summary>
    public bool IsValid() => host != null;

    /// <summary>Whether the session holds no results.</summary>
    public bool IsEmpty()
    {
        using (PooledList<EntryGroup> groups = mix.RentGroups())
        {
            return groups.List.Count == 0;
        }
    }

    public IList<EntryGroup> GetAllGroups()
    {
        using (PooledList<EntryGroup> groups = mix.RentGroups())
        {
            return new List<EntryGroup>(groups.List);
        }
    }

    /// <summary>The groups the grid shows. No filter can be set yet (J9), so these are all groups.</summary>
    public List<EntryGroup> GetVisibleGroups()
    {
        NeedsRefresh = false;
        using (PooledList<EntryGroup> groups = mix.RentGroups())
        {
            return new List<EntryGroup>(groups.List);
        }
    }

    /// <summary>Counts, sizes and check states of all entries, and what the commands may do now.</summary>
    public SelectionState GetState()
    {
        int checkedCount = 0;
        int markedCount = 0;
        int entryCount = 0;
        long checkedSize = 0L;
        using (PooledList<EntryGroup> groups = mix.RentGroups())
        {
            foreach (FileEntry entry in ListUtil.Flatten<FileEntry>(groups.List))
            {
                entryCount++;
                if (entry.IsChecked)
                {
                    checkedCount++;
                    checkedSize += entry.Size;
                }
                if (entry.IsPinned)
                {
                    markedCount++;
                }
            }
        }
        bool isBusy = IsRunning;
        return new SelectionState(checkedCount, checkedSize, isBusy,
            ToCheckState(checkedCount, entryCount), ToCheckState(markedCount, entryCount),
            !isBusy && checkedCount > 0, mix.CanRestore, mix.CanGoBack, mix.CanGoForward);
    }

    private static CheckState ToCheckState(int count, int total)
    {
        if (count == 0)
        {
            return CheckState.Unchecked;
        }
        return count == total ? CheckState.Checked : CheckState.Indeterminate;
    }

    public void Start(SearchProfile2 profile, string[] paths)
    {
        throw new NotImplementedException("J3 Search for duplicates");
    }

    public void OpenPaths(string[] paths, string profileName, string startFile)
    {
        throw new NotImplementedException("J3 Search for duplicates");
    }

    public void Cancel()
    {
        throw new NotImplementedException("J3 Search for duplicates: cancel");
    }

    public void SetChecked(bool isChecked, FileEntry entry, EntryGroup group, bool extend)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void SetGroupChecked(EntryGroup group, bool isChecked)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void SetCheckedRange(HashSet<FileEntry> entries, bool isChecked)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void SetPinned(FileEntry entry, bool pinned)
    {
        throw new NotImplementedException("J5 Mark files: protect");
    }

    public void ToggleMarks(HashSet<FileEntry> entries, FilterMode2 mode)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkWhere(Func<FileEntry, bool> predicate)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkMore()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void UnmarkMore()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void UnmarkSimilar()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void UnmarkProtected()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkInFolder(string folder)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkByName()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkBySize()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkByOrigin(ItemFlags origin)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkByDate()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkByType()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkByAge()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkOldest()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkNewest()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkLargest()
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void ClearMarks(bool refresh = true)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkFolders(bool mark)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void MarkFiles(bool mark)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void FilterBySource(bool mark, ItemFlags source)
    {
        throw new NotImplementedException("J5 Mark files: in folder");
    }

    public void FilterByText(bool mark, string pattern)
    {
        throw new NotImplementedException("J5 Mark files: in folder tree");
    }

    public void ImageCreatedOnly(bool mark, string kind)
    {
        throw new NotImplementedException("J5 Mark files: by type");
    }

    public void ShowDetails(bool value)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void GroupResults(bool value)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void SetDisplayMode(bool value)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void SortResults(bool value)
    {
        throw new NotImplementedException("J5 Mark files");
    }

    public void ApplyFilter(Func<FileEntry, bool> predicate, string description)
    {
        throw new NotImplementedException("J9 Filter results");
    }

    public void ClearFilters()
    {
        throw new NotImplementedException("J9 Filter results");
    }

    public void BatchAdjustVisibilityRowsOrGroup(bool filterOn)
    {
        throw new NotImplementedException("J9 Filter results");
    }

    public void RemoveListedRows(List<FileEntry> entries, bool moveMode, bool useRecycleBin)
    {
        throw new NotImplementedException("J6 Act on marked files: delete");
    }

    public void ApplyResolutions(Dictionary<string, Resolution> resolutions, bool removeOption)
    {
        throw new NotImplementedException("J6 Act on marked files: conflicts");
    }

    public void Transfer(List<KeyValuePair<FileEntry, string>> targets, bool targetMode, bool overwrite, bool keepStructure)
    {
        throw new NotImplementedException("J6 Act on marked files: move");
    }

    public void CreateLinks()
    {
        throw new NotImplementedException("J6 Act on marked files: link");
    }

    public void Process(bool primaryChoice, bool secondaryChoice)
    {
        throw new NotImplementedException("J6 Act on marked files: process");
    }

    public void Open(FileEntry entry)
    {
        throw new NotImplementedException("J7 Work with one entry: open");
    }

    public void OpenLocation(FileEntry entry)
    {
        throw new NotImplementedException("J7 Work with one entry: open location");
    }

    public void Edit()
    {
        throw new NotImplementedException("J7 Work with one entry: edit");
    }

    public void ShowProperties(FileEntry entry)
    {
        throw new NotImplementedException("J7 Work with one entry: properties");
    }

    public void Rename(EntryGroup group, FileEntry entry, string name)
    {
        throw new NotImplementedException("J7 Work with one entry: rename");
    }

    /// <summary>Double click on an entry's icon.</summary>
    public void ProcessContractCheckRows(FileEntry entry)
    {
        throw new NotImplementedException("J7 Work with one entry: open");
    }

    /// <summary>Double click on an entry's name or source.</summary>
    public void ProcessReplaceRelations(FileEntry entry, string text)
    {
        throw new NotImplementedException("J7 Work with one entry");
    }

    /// <summary>Runs an item of the user's tool list.</summary>
    public void bhw(MenuItemModel item)
    {
        throw new NotImplementedException("J14 Settings and view options: recent tool list");
    }

    public void bhb(bool value)
    {
        throw new NotImplementedException("J14 Settings and view options");
    }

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
