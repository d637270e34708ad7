/*
 * Turns numbers, dates and counts into display text, and caches brushes and shell icons for
 * drawing, alongside the form's control fields and properties that pass through to the session and
 * to AppPaths.Current. Icons are looked up first by lowered file name or by location flags, then
 * deduplicated by an XxHash128 of their saved bytes into PrimaryIcons or SecondaryIcons, each
 * guarded by the object VersionInfoHelper.SyncRootOf returns for it. Once those two stores
 * together pass MaxIconsInCache, lookups stop adding entries and return freshly fetched icons
 * whose handle is built with true. Most text caches keep only the last input, so repeating a value
 * reuses its string. The grid helpers shift row indices by one when AllowSave is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.IO.Hashing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// This is the project's main form and that is the base of the complete UI.
/// </summary>
// ReSharper disable once InconsistentNaming
internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
    /// <summary>
    /// Threshold for MemoryPressureHigh, compared with a strict greater-than, first against
    /// PrimaryIcons alone and then against PrimaryIcons plus SecondaryIcons. IconCacheByName and
    /// IconCacheByKey are not counted.
    /// </summary>
    private const int MaxIconsInCache = 2000;

    public int ClearIconCache()
    {
        // IconCacheByName only ever holds instances returned by DeduplicatePrimaryIcon. It is
        // emptied before the loop below disposes those instances, so a later name lookup misses
        // and fetches anew rather than finding a disposed icon. SecondaryIcons is not touched
        // here.
        IconCacheByName.Clear();
        IconCacheByKey.Clear();

        // Every access to PrimaryIcons locks the object SyncRootOf returns for it. Any new access must
        // use the same lock.
        lock (VersionInfoHelper.SyncRootOf(PrimaryIcons))
        {
            foreach (var entry in PrimaryIcons)
            {
                try
                {
                    // Exceptions from Dispose are swallowed so that one failing icon does not stop
                    // the rest from being disposed or the store from being cleared.
                    entry.Value?.Dispose();
                }
                catch
                {
                }
            }
            // The count is read under the same lock and before Clear, so the return value is the
            // number of entries just disposed and removed.
            var cleared = PrimaryIcons.Count;
            PrimaryIcons.Clear();
            return cleared;
        }

    }

    /// <summary>
    /// Example: 1500 primary plus 600 secondary gives 2100, which is over 2000, so the result is
    /// true. 2001 primary returns true at once, and a total of exactly 2000 gives false.
    /// </summary>
    private bool MemoryPressureHigh
    {
        get
        {
            int total;
            // The primary lock is released before the secondary one is taken, so both are never
            // held together. If the primary count alone is over the limit, SecondaryIcons is not
            // locked at all.
            lock (VersionInfoHelper.SyncRootOf(PrimaryIcons))
            {
                total = PrimaryIcons.Count;
                if (total > MaxIconsInCache)
                {
                    return true;
                }
            }

            lock (VersionInfoHelper.SyncRootOf(SecondaryIcons))
            {
                total += SecondaryIcons.Count;
            }

            return total > MaxIconsInCache;
        }
    }

    /// <summary>
    /// Together with lastPairGroupNumber and lastPairSimilar, this forms the one-entry cache of
    /// FormatSimilarity. It is static, so it is shared by every caller, and it is read and written
    /// without a lock.
    /// </summary>
    static string _lastFormattedPair;

    /// <summary>
    /// One-entry cache: on a miss the number is formatted with SizeFormatter.FormatNumber, stored
    /// with its key and returned directly. On a hit the stored text is returned, or an empty string
    /// if it is null. Alternating between two numbers reformats on every call.
    /// </summary>
    public static string GetStringFromLong(long groupNumber)
    {
        if (groupNumberCache.Key != groupNumber)
        {
            var groupNumberString = SizeFormatter.FormatNumber(groupNumber);
            groupNumberCache.Set(groupNumber, groupNumberString);
            return groupNumberString;
        }
        return groupNumberCache.Value ?? string.Empty;
    }

    /// <summary>
    /// The cached string is reused only when both numbers match the last call and it has text.
    /// Example: (12, 3) yields FormatNumber(12) + "/" + FormatNumber(3).
    /// </summary>
    private static string FormatSimilarity(long groupNumber, long similar)
    {
        if (lastPairGroupNumber == groupNumber &&
            lastPairSimilar == similar &&
            TextUtil.HasText(_lastFormattedPair))
        {
            return _lastFormattedPair;
        }

        var formatted = SizeFormatter.FormatNumber(groupNumber) + "/" + SizeFormatter.FormatNumber(similar);
        // All three fields are updated together after formatting, so the next call with the same
        // pair takes the early return above.
        lastPairGroupNumber = groupNumber;
        lastPairSimilar = similar;
        _lastFormattedPair = formatted;
        return formatted;
    }

    /// <summary>
    /// One-entry cache keyed by the DateTime. Its != compares ticks only, so two values with equal
    /// ticks but a different Kind share the entry. The text is the local time in the current
    /// culture, fixed when the entry is set.
    /// </summary>
    private static string GetStringFromDateTime(DateTime input)
    {
        if (lastDateEntry.Key != input)
        {
            lastDateEntry.Set(input, input.ToLocalTime().ToString(CultureInfo.CurrentCulture));
        }

        return lastDateEntry.Value ?? string.Empty;
    }

    /// <summary>
    /// A single-entry cache keyed by size. The text is the resource string, then
    /// StringLookup.Get(24), then the per-value string from IntToString.
    /// </summary>
    private string GetCountText(int size)
    {
        if (lastIntEntry.Key != size)
        {
            lastIntEntry.Set(size, Resources.Text13 + StringLookup.Get(24) + IntToString(size));
        }

        return lastIntEntry.Value ?? string.Empty;
    }

    /// <summary>
    /// One SolidBrush per distinct Color, created on first use and kept in BrushesByColor. The
    /// returned brush is shared by every later call with that color. Color equality also compares
    /// the color's name, so a named color and an equal ARGB value get separate brushes.
    /// </summary>
    private Brush GetBrush(Color input)
    {
        if (!BrushesByColor.TryGetValue(input, out var brush))
        {
            brush = new SolidBrush(input);
            BrushesByColor[input] = brush;
        }

        return brush;
    }

    /// <summary>
    /// Lookup order: null name, then the name cache, then an uncached fetch under memory pressure,
    /// and otherwise a cached and deduplicated fetch. Only the uncached path builds the handle with
    /// true.
    /// </summary>
    public IconHandle FileIconForFilename(string fileName)
    {
        if (fileName == null)
        {
            // A null name yields a handle with no icon. ShellIcons is not called.
            return new IconHandle(null, false);
        }

        // ToLower uses the current culture, so names that differ only in case share one cache
        // entry and one icon.
        var key = fileName.ToLower();
        // When the lowered name is blank, the key is replaced by the string from
        // StringLookup.Get(713), so all such names share that one entry.
        if (TextUtil.IsBlank(key))
        {
            key = StringLookup.Get(713);
        }
        
        if (IconCacheByName.TryGetValue(key, out var icon))
        {
            return new IconHandle(icon, false);
        }
        
        if (MemoryPressureHigh)
        {
            // Under pressure the icon is fetched directly, neither deduplicated nor stored, and
            // the handle is marked true. The out value from GetTypeIcon is discarded here, as on
            // the cached path.
            return new IconHandle(ShellIcons.GetTypeIcon(key, out _), true);
        }
        
        // The factory runs only when the key is missing. It stores whatever DeduplicatePrimaryIcon
        // returns, so two names whose icons save to identical bytes end up pointing at one shared
        // instance.
        icon = IconCacheByName.GetOrAdd(key, name => DeduplicatePrimaryIcon(ShellIcons.GetTypeIcon(name, out _)));
        return new IconHandle(icon, false);
    }

    /// <summary>
    /// Content-hash deduplication: the icon is saved to memory and hashed with XxHash128. If an
    /// icon with the same hash is already in PrimaryIcons, that stored instance is returned and the
    /// argument is not kept. Otherwise the argument becomes the stored instance. Unlike
    /// DeduplicateSecondaryIcon there is no null check, so icon must be non-null.
    /// </summary>
    public Icon DeduplicatePrimaryIcon(Icon icon)
    {
        using var stream = new MemoryStream();
        icon.Save(stream);
        stream.Position = 0;
        // The key comes from the hash of the stream's buffer, so icons whose saved bytes hash
        // alike map to the same PrimaryIcons entry.
        var cacheKey = new MediaKind(XxHash128.Hash(stream.GetBuffer()));
        lock (VersionInfoHelper.SyncRootOf(PrimaryIcons))
        {
            // Lookup and insert happen under one lock. When two threads deduplicate identical
            // icons at once, only the first one is stored and the second thread gets that stored
            // instance back.
            if (PrimaryIcons.TryGetValue(cacheKey, out var cached))
            {
                return cached;
            }
            PrimaryIcons[cacheKey] = icon;
        }

        return icon;
    }

    /// <summary>
    /// Same deduplication as DeduplicatePrimaryIcon, but into SecondaryIcons. A null icon passes
    /// through as null and is never stored.
    /// </summary>
    public Icon DeduplicateSecondaryIcon(Icon icon)
    {
        // A null icon returns before any saving or locking, so SecondaryIcons never gains a null
        // value through this method.
        if (icon == null)
        {
            return null;
        }

        using var stream = new MemoryStream();
        icon.Save(stream);
        stream.Position = 0;
        var cacheKey = new MediaKind(XxHash128.Hash(stream.GetBuffer()));
        lock (VersionInfoHelper.SyncRootOf(SecondaryIcons))
        {
            if (SecondaryIcons.TryGetValue(cacheKey, out var cached))
            {
                return cached;
            }
            SecondaryIcons[cacheKey] = icon;
        }

        return icon;
    }

    /// <summary>
    /// The flags' ToString text is the name passed to ShellIcons.GetIcon on both the uncached and
    /// the cached path. Cached icons are the instances kept by DeduplicateSecondaryIcon.
    /// </summary>
    private IconHandle GetLocationIcon(ItemFlags flags)
    {
        if (IconCacheByKey.TryGetValue(flags, out var cached))
        {
            return new IconHandle(cached, false);
        }
        
        // Over the limit, the icon is fetched with GetIcon's second argument true and not cached.
        // The cached path below passes false.
        if (MemoryPressureHigh)
        {
            return new IconHandle(ShellIcons.GetIcon(flags.ToString(), true), true);

        }
        
        // The factory runs only on a miss. A null from GetIcon passes through
        // DeduplicateSecondaryIcon unchanged and is handed back in the handle.
        cached = IconCacheByKey.GetOrAdd(flags, key => DeduplicateSecondaryIcon(ShellIcons.GetIcon(key.ToString(), false)));
        return new IconHandle(cached, false);
    }

    /// <summary>
    /// Cache with one entry per distinct int, never evicted here. The text uses the current culture
    /// at the time the value is first seen. Example: 1234 is formatted once and then reused on
    /// every later call.
    /// </summary>
    private string IntToString(int input)
    {
        if (!NumberTexts.TryGetValue(input, out var text))
        {
            text = input.ToString(CultureInfo.CurrentCulture);
            NumberTexts[input] = text;
        }

        return text;
    }
    
    public String EndOfLine => Environment.NewLine;

    /// <summary>
    /// Static access to the form. The setter is private, so only this class assigns it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static MainForm Instance
    {
        get => _mainForm;
        private set => _mainForm = value;
    }

    Pen? DashPen;
    Icon? OverlayIcon;
    Image? BadgeImage;
    const string ShortcutsFileName = "shortcuts.cfg";
    const string ShortcutsVersion = "1";
    bool IsFlushing;
    private static MainForm? _mainForm;
    string? _mainFormFilePath;
    bool _isMainFormResized;
    bool layoutReady;
    bool _isMainFormDeterminingSize;
    private Font? headerFont;
    private Font[]? _allArials;
    private Font[]? _allItalicArials;
    Font? _monospaceFont;
    Font? NoteFont;

    private ToolStripMenuItem[]? _mainMenuItems;
    ToolStripMenuItem? _programsMenu;
    TextStyle? _cellStyle;

    CustomLineCap? ArrowCap;

    int _mergedInOneRow;
    int LoadedCount;
    ScanTotals AggregateStats;
    int TopGroupIdToRestore;

    readonly Color[] _colorsDifference;

    readonly Color[] _colorsDifference2;

    private string SearchText;
    bool _findByNameCaseSensitive;
    private const string ExtToolPrefix = "ExtTool_";

    private PathPickerForm? _pathPicker;
    private DocumentModel? _document;
    private FilterDialog? _filter;
    private FindForm? _finder;
    private ColumnPanel? _columnView;
    private PreviewForm? _preview;
    private ToolTip BalloonTip;
    private IconCache? _considerCreatingOrClearingIconCache;
    private bool IsLoading;
    private const int MaxNumOfA = 3;
    private const int MaxNumOfB = 3;
    private bool _stateFlag;

    // One shared handler for every copy of a menu item (tool strip buttons, clones): it clicks the
    // item stored in the sender's Tag, so each copy needs its source item in Tag.
    EventHandler _itemClickHandler = (sender, e) => ((sender as ToolStripItem)?.Tag as ToolStripItem)?.PerformClick();
    private bool _tempNotActive;
    private bool _restoreEditMenu;
    private bool _reducedMenu;
    private bool _windowRealized;

    private IContainer components;
    private DataGridView ResultsGrid;
    private Timer RefreshTimer;
    private StatusStrip StatusBar;
    private ToolStripStatusLabel statusLabel1;
    private Timer timer1;
    private CheckBox SecondaryOptionBox;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripMenuItem toolStripMenuItem6;
    private TextBox LogBox;
    private SplitContainer splitContainer1;
    private ToolStripStatusLabel statusLabel2;
    private ToolStripStatusLabel LeftStatusLabel;
    private ToolStripStatusLabel statusLabel3;
    private ToolStripStatusLabel statusLabel4;
    private ToolStripStatusLabel statusLabel5;
    private ToolStripStatusLabel RightStatusLabel;
    private ToolStripStatusLabel statusLabel6;
    private ToolStripStatusLabel statusLabel7;
    private ToolStripMenuItem toolStripMenuItem7;
    private ToolStripMenuItem toolStripMenuItem8;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem toolStripMenuItem10;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItem11;
    private CheckBox PrimaryOptionBox;
    private ToolStripMenuItem toolStripMenuItem12;
    private ToolStripMenuItem toolStripMenuItem13;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItem14;
    private ToolStripMenuItem toolStripMenuItem15;
    private ToolStripMenuItem toolStripMenuItem16;
    private ToolStrip SideToolStrip;
    private ToolStripStatusLabel statusLabel8;
    private SaveFileDialog saveFileDialog1;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripContainer toolStripContainer1;
    private ToolStripMenuItem toolStripMenuItem17;
    private ToolStripMenuItem toolStripMenuItem18;
    private ToolStripMenuItem toolStripMenuItem19;
    private ToolStripProgressBar toolStripProgressBar1;
    private OpenFileDialog openFileDialog1;
    private ToolStripMenuItem toolStripMenuItem20;
    private ToolStripMenuItem toolStripMenuItem21;
    private ToolStripMenuItem toolStripMenuItem22;
    private ToolStripMenuItem toolStripMenuItem23;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem toolStripMenuItem24;
    private ToolStripMenuItem toolStripMenuItem25;
    private ToolStripMenuItem toolStripMenuItem26;
    private ToolStripButton toolStripButton1;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripButton toolStripButton2;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripButton toolStripButton3;
    private ToolStrip toolStrip1;
    private ToolTip toolTip1;
    private ToolStripSeparator toolStripSeparator9;
    private MenuStrip TopMenu;
    private ToolStripMenuItem toolStripMenuItem27;
    private ToolStripMenuItem toolStripMenuItem28;
    private ToolStripMenuItem toolStripMenuItem29;
    private ToolStripMenuItem toolStripMenuItem30;
    private ToolStripMenuItem toolStripMenuItem31;
    private ToolStripMenuItem toolStripMenuItem32;
    private ToolStripMenuItem toolStripMenuItem33;
    private ToolStripMenuItem toolStripMenuItem34;
    private ToolStripMenuItem toolStripMenuItem35;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem toolStripMenuItem36;
    private ToolStripMenuItem toolStripMenuItem37;
    private ToolStripMenuItem toolStripMenuItem38;
    private ToolStripMenuItem toolStripMenuItem39;
    private ToolStripMenuItem toolStripMenuItem40;
    private ToolStripMenuItem toolStripMenuItem41;
    private Panel panel1;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripMenuItem toolStripMenuItem42;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripButton toolStripButton4;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripMenuItem toolStripMenuItem43;
    private ToolStripMenuItem toolStripMenuItem44;
    private ToolStripMenuItem toolStripMenuItem45;
    private ToolStripMenuItem toolStripMenuItem46;
    private ContextMenuStrip contextMenuStrip2;
    private ToolStripMenuItem toolStripMenuItem47;
    private ToolStripMenuItem toolStripMenuItem48;
    private Timer timer2;
    private ToolStripMenuItem toolStripMenuItem49;
    private ToolStripMenuItem toolStripMenuItem50;
    private ToolStripSeparator toolStripSeparator14;
    private ToolStripMenuItem toolStripMenuItem51;
    private ToolStripMenuItem toolStripMenuItem52;
    private Panel panel2;
    private TableLayoutPanel tableLayoutPanel1;
    private Label editorLabel;
    private ComboBox valueCombo;
    private TextBox textEditor;
    private Button editButton;
    private Panel panel3;
    private ComboBox unitCombo;
    private NumericUpDown numericUpDown1;
    private TableLayoutPanel tableLayoutPanel2;
    private DateTimePicker dateEditor;
    private ComboBox choiceCombo;
    private PictureBox LogoBox;
    private Button dropButton;
    private ContextMenuStrip contextMenuStrip3;
    private ToolStripMenuItem toolStripMenuItem53;
    private ToolStripButton toolStripButton5;
    private ToolStripSeparator toolStripSeparator15;
    private Panel panel4;
    private Button button1;
    private ToolStripSeparator toolStripSeparator16;
    private ToolStripMenuItem toolStripMenuItem54;
    private Panel panel5;
    private ToolStripMenuItem toolStripMenuItem55;
    private ToolStripSeparator toolStripSeparator17;
    private ToolStripMenuItem toolStripMenuItem56;
    private ToolStripMenuItem toolStripMenuItem57;
    private ToolStripMenuItem toolStripMenuItem58;
    private ToolStripMenuItem toolStripMenuItem59;
    private ToolStripMenuItem toolStripMenuItem60;
    private ToolStripMenuItem toolStripMenuItem61;
    private ToolStripMenuItem toolStripMenuItem62;
    private ToolStripMenuItem toolStripMenuItem63;
    private ToolStripMenuItem toolStripMenuItem64;
    private ToolStripMenuItem toolStripMenuItem65;
    private ToolStripMenuItem toolStripMenuItem66;
    private ToolStripMenuItem toolStripMenuItem67;
    private ToolStripMenuItem toolStripMenuItem68;
    private ToolStripMenuItem toolStripMenuItem69;
    private ToolStripMenuItem toolStripMenuItem70;
    private ToolStripMenuItem toolStripMenuItem71;
    private ToolStripMenuItem toolStripMenuItem72;
    private ToolStripMenuItem toolStripMenuItem73;
    private ToolStripMenuItem toolStripMenuItem74;
    private ToolStripMenuItem toolStripMenuItem75;
    private ToolStripMenuItem toolStripMenuItem76;
    private ToolStripMenuItem toolStripMenuItem77;
    private ToolStripMenuItem toolStripMenuItem78;
    private ToolStripMenuItem toolStripMenuItem79;
    private ToolStripMenuItem toolStripMenuItem80;
    private ToolStripMenuItem toolStripMenuItem81;
    private ToolStripMenuItem toolStripMenuItem82;
    private ToolStripMenuItem toolStripMenuItem83;
    private ContextMenuStrip contextMenuStrip4;
    private ToolStripMenuItem toolStripMenuItem84;
    private ToolStripMenuItem toolStripMenuItem85;
    private ToolStripMenuItem toolStripMenuItem86;
    private ToolStripLabel toolStripLabel1;
    private ToolStripMenuItem toolStripMenuItem87;
    private ToolStripMenuItem toolStripMenuItem88;
    private ToolStripStatusLabel statusLabel9;
    private ToolStripStatusLabel statusLabel10;
    private ToolStripMenuItem toolStripMenuItem89;
    private Label label1;
    private ToolStripButton toolStripButton6;
    private ToolStripMenuItem toolStripMenuItem90;
    private ToolStripSeparator toolStripSeparator18;
    private ContextMenuStrip contextMenuStrip5;
    private ToolStripMenuItem toolStripMenuItem91;
    private ToolStripMenuItem toolStripMenuItem92;
    private ContextMenuStrip contextMenuStrip6;
    private ToolStripMenuItem toolStripMenuItem93;
    private ToolStripMenuItem toolStripMenuItem94;
    private ToolStripMenuItem toolStripMenuItem95;
    private ToolStripMenuItem toolStripMenuItem96;
    private ToolStripMenuItem toolStripMenuItem97;
    private ToolStripMenuItem toolStripMenuItem98;
    private ToolStripStatusLabel ProgressLabel;
    private Timer StatusTimer;
    private TableLayoutPanel tableLayoutPanel3;
    private ComboBox comboBox1;
    private Label label2;
    private ToolStripMenuItem toolStripMenuItem99;
    private ToolStripMenuItem toolStripMenuItem100;
    private ToolStripMenuItem toolStripMenuItem101;
    private ToolStripMenuItem toolStripMenuItem102;
    private ToolStripMenuItem toolStripMenuItem103;
    private ToolStripMenuItem toolStripMenuItem104;
    private ToolStripMenuItem toolStripMenuItem105;
    private ToolStripMenuItem toolStripMenuItem106;
    private ToolStripMenuItem toolStripMenuItem107;
    private Label label3;
    private ToolStripMenuItem toolStripMenuItem108;
    private ToolStripMenuItem toolStripMenuItem109;
    private ToolStripMenuItem toolStripMenuItem110;
    private ToolStripMenuItem toolStripMenuItem111;
    private ToolStripMenuItem toolStripMenuItem112;
    private ToolStripMenuItem toolStripMenuItem113;
    private ToolStripSeparator toolStripSeparator19;
    private ToolStripButton toolStripButton7;
    private ToolStripSeparator toolStripSeparator20;
    private DataGridViewTextBoxColumn TreeColumn;
    private DataGridViewTextBoxColumn FileNameColumn;
    private DataGridViewTextBoxColumn FolderColumn;
    private DataGridViewTextBoxColumn SourceColumn;
    private DataGridViewTextBoxColumn SizeColumn;
    private DataGridViewTextBoxColumn LinkCountColumn;
    private DataGridViewTextBoxColumn CopyCountColumn;
    private DataGridViewTextBoxColumn ninthDataColumn;
    private DataGridViewTextBoxColumn DetailsColumn;
    private DataGridViewTextBoxColumn extraColumn;
    private ToolStripMenuItem toolStripMenuItem114;
    private ToolStripMenuItem toolStripMenuItem115;
    private ToolStripMenuItem toolStripMenuItem116;
    private ToolStripMenuItem toolStripMenuItem117;
    private ColumnInfo selectedEntry;
    private readonly ScanSession shellHost;
    private const string AllowSaveKey = "ALLOWSAVE";
    private object plugin;
    private bool captureStarted;
    private Timer refreshTimer;

    #region Misc

    /// <summary>
    /// The Hidden setting keeps the Windows Forms designer from writing this property into
    /// generated code. The same attribute serves that purpose on the other runtime-only properties
    /// below.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Font MonospaceFont
    {
        get => _monospaceFont;
        private set => _monospaceFont = value;
    }

    /// <summary>
    /// Read again on every access, so it always follows whatever AppPaths.Current returns at that
    /// moment.
    /// </summary>
    private static AppPaths Paths => AppPaths.Current;

    /// <summary>
    /// This property and the three below read through Session on each access rather than holding
    /// their own copy.
    /// </summary>
    private IList<FileEntry> Tools => Session.Tools;

    private TextLines Errors => Session.Errors;

    private TextLines Failures => Session.Failures;

    private ToolList UserTools => Session.UserTools;

    public Boolean SourceColumnVisible => SourceColumn.Visible;

    /// <summary>
    /// Static and backed by AppPaths.Current, so a write here changes the setting for every reader
    /// of Paths, and it also shifts FirstDataRow.
    /// </summary>
    private static bool AllowSave
    {
        get
        {
            return Paths.AllowSave;
        }

        set
        {
            Paths.AllowSave = value;
        }
    }

    private static bool ReportCollisions => Paths.ReportCollisions;

    /// <summary>
    /// When AllowSave is true, row 0 is not treated as data and the data rows start at 1. Otherwise
    /// they start at 0.
    /// </summary>
    private static int FirstDataRow => AllowSave ? 1 : 0;

    private int FirstDisplayedRow
    {
        // Example: RowCount 5, FirstDataRow 1 and a reported index of 7 give Math.Min(7, 4), which
        // is 4. With AllowSave set and only one row, the grid has no data rows and the result is
        // -1.
        get
        {
            // Mono gives 0 for an empty grid where .NET gives -1, and may give a row past the end
            // after the rows shrank (e.g. under a frozen filter row).
            return ResultsGrid.RowCount > FirstDataRow ? Math.Min(ResultsGrid.FirstDisplayedScrollingRowIndex, ResultsGrid.RowCount - 1) : -1;
        }

        // Does nothing when there are no data rows. A value below FirstDataRow is raised to it, so
        // 0 with AllowSave becomes 1. Any exception from the grid is swallowed, so the scroll
        // position may be left unchanged.
        set
        {
            try
            {
                if (ResultsGrid.RowCount > FirstDataRow)
                {
                    ResultsGrid.FirstDisplayedScrollingRowIndex = Math.Max(value, FirstDataRow);
                }
            }
            catch (Exception)
            {
                // Simply disregard.
            }
        }
    }

    private static String LanguageFile => Translations.LanguageFile;

    /// <summary>
    /// Null when nothing is selected. Otherwise it is the first entry in SelectedRows order, which
    /// need not be the topmost row.
    /// </summary>
    private DataGridViewRow? FirstSelectedRow => ResultsGrid.SelectedRows.OfType<DataGridViewRow>().FirstOrDefault();

    /// <summary>
    /// Builds a new list on each access, so callers get a snapshot that later selection changes do
    /// not alter.
    /// </summary>
    private IList<DataGridViewRow> AllSelectedRows => ResultsGrid.SelectedRows.OfType<DataGridViewRow>().ToList();

    /// <summary>
    /// Deferred query: the Visible check is applied on each enumeration, in Columns collection
    /// order rather than display order.
    /// </summary>
    private IEnumerable<DataGridViewColumn> VisibleColumns => ResultsGrid.Columns.OfType<DataGridViewColumn>().Where(column => column.Visible);

    private bool IsModified => Session.IsModified;

    /// <summary>
    /// Both the getter and the private setter go straight to Session.CurrentChoice, so the form
    /// keeps no separate copy.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MenuChoice CurrentChoice
    {
        get => Session.CurrentChoice;
        private set => Session.CurrentChoice = value;
    }

    public bool HostFlagA => Session.HostFlagA;

    public bool HostFlagB => Session.HostFlagB;

    public ResultStore Results => Session.Results;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PathPickerForm PathPicker 
    { get => _pathPicker; private set => _pathPicker = value; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DocumentModel Document
    {
        get => _document;
        set => _document = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FilterDialog Filter
    {
        get => _filter;
        private set => _filter = value;
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FindForm Finder
    {
        get => _finder;
        private set => _finder = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ColumnPanel ColumnView
    {
        get => _columnView;
        private set => _columnView = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
    public PreviewForm Preview 
    { get => _preview; private set => _preview = value; }

    /// <summary>
    /// Plain wrapper over _considerCreatingOrClearingIconCache. Neither accessor creates or clears
    /// anything.
    /// </summary>
    private IconCache ConsiderCreatingOrClearingIconCache
    {
        get => _considerCreatingOrClearingIconCache;
        set => _considerCreatingOrClearingIconCache = value;
    }
    #endregion
}
