/*
 * Builds and configures the main results window at startup and re-applies its texts whenever the
 * language changes. The constructor builds two row-background palettes, creates the designer
 * controls and then runs ApplyFonts and InitializeMenuItems; most of the startup work goes through
 * the second of these: column keys, cloned menus, language entries, toolbar placement, culture
 * choice, window layout and keyboard shortcuts. ApplyLanguage walks the menus, toolbars, grid
 * columns and a short control list and replaces texts and tooltips by the string keys held in each
 * element's Tag; CollectTranslationKeys, CollectShortcuts and ApplyShortcuts walk the same trees
 * by the same Tag rules. Update results travel from ShowOperationResult through ConfirmAndClose to
 * TryClose, and InvokeOnUi posts background callbacks back to the UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
    /// <summary>
    /// Icon caches keyed by name and by flag value; the concurrent ones are built with a
    /// concurrency level of 4, the plain dictionaries below start with room for 50 entries.
    /// </summary>
    private readonly ConcurrentDictionary<string, Icon> IconCacheByName = new ConcurrentDictionary<string, Icon>(4, 50);
    private readonly ConcurrentDictionary<ItemFlags, Icon> IconCacheByKey = new ConcurrentDictionary<ItemFlags, Icon>(4, 0);
    private readonly Dictionary<MediaKind, Icon> PrimaryIcons = new Dictionary<MediaKind, Icon>(50);
    private readonly Dictionary<MediaKind, Icon> SecondaryIcons = new Dictionary<MediaKind, Icon>(50);
    private readonly Dictionary<Color, Brush> BrushesByColor = new Dictionary<Color, Brush>(5);
    /// <summary>
    /// ApplyLanguage clears this cache and ToolTipCache, so texts built in one language are not
    /// shown after a switch.
    /// </summary>
    private readonly Dictionary<int, string> NumberTexts = new Dictionary<int, string>(100);
    /// <summary>
    /// Each cached tooltip is stored with a time value alongside it, under a string key.
    /// </summary>
    private readonly Dictionary<string, (string toolTip, DateTime modified)> ToolTipCache = new Dictionary<string, (string toolTip, DateTime modified)>(500);
    /// <summary>
    /// The glyph and marker bitmaps are read from IconSet once, when the form is constructed.
    /// </summary>
    private readonly Bitmap PlainGlyph = IconSet.Glyph;
    private readonly Bitmap FilledGlyph = IconSet.GlyphFilled;
    private readonly Bitmap MixedGlyph = IconSet.GlyphMixed;
    private readonly Bitmap CheckedGlyph = IconSet.GlyphChecked;
    private readonly Bitmap UncheckedGlyph = IconSet.StateUnchecked;
    private readonly Bitmap StartMarkerOn = IconSet.StartOn;
    private readonly Bitmap StartMarkerOff = IconSet.StartOff;
    private readonly Bitmap EndMarkerOn = IconSet.EndOn;
    private readonly Bitmap EndMarkerOff = IconSet.EndOff;
    private readonly Bitmap ExpandedGlyph = IconSet.Expanded;
    private readonly Bitmap CollapsedGlyph = IconSet.Collapsed;
    private readonly Bitmap ToolbarBitmap12 = IconSet.Toolbar12;
    private readonly Bitmap ToolbarBitmap13 = IconSet.Toolbar13;
    private readonly HashSet<string> PendingNames = new HashSet<string>();
    private readonly HashSet<ItemFlags> PendingKeys = new HashSet<ItemFlags>();
    private Stopwatch LoadTimer = new Stopwatch();
    private readonly MainController Controller = new MainController();
    /// <summary>
    /// Replaced in InitializeMenuItems by a map with one entry for each of the 11 grid columns.
    /// </summary>
    private Dictionary<DataGridViewColumn, ColumnKind> ColumnKinds = new Dictionary<DataGridViewColumn, ColumnKind>();
    private readonly List<string> RecentFiles = new List<string>();
    private readonly List<string> LogLines = new List<string>();
    private readonly List<GridRow> Entries = new List<GridRow>(1024);
    private readonly Dictionary<uint, int> GroupStartRows = new Dictionary<uint, int>();
    private int[] MeasuredWidths = Array.Empty<int>();
    private int[] MeasuredLengths = Array.Empty<int>();
    private bool[] SearchableColumns = Array.Empty<bool>();
    private readonly System.ComponentModel.Container Components = new System.ComponentModel.Container();
    private string ShortcutFilePath = string.Empty;
    private List<ShortcutEntry> Shortcuts = new List<ShortcutEntry>();
    private int LastGen0Count = -1;
    private readonly Dictionary<int, Rectangle> CellBounds = new Dictionary<int, Rectangle>();
    /// <summary>
    /// Starting value only; UpdateRowMetrics recomputes it from the measured grid font.
    /// </summary>
    private int DefaultRowHeight = 28;
    private readonly UserPreferences Preferences = new UserPreferences();
    private bool WrapSearch = true;
    private readonly StringBuilder KeySequence = new StringBuilder();
    /// <summary>
    /// Set once in the constructor and set to null there when the session does not report itself
    /// valid, so later users of it have to allow for null.
    /// </summary>
    private readonly ScanSession Session;

    public MainForm()
    {
        // Instance is set before anything else, so the static ApplyMainIconAndFont has this form
        // to copy from while the rest of construction runs.
        Instance = this;
        Session = new ScanSession(this);
        // Base palette of six colors; indexes 2 and 3 are two brightenings, by 12 and by 5, of the
        // same ARGB value.
        _colorsDifference = new[]
        {
            Color.White,
            Color.LightSteelBlue,
            ColorUtil.Brighten(Color.FromArgb(-6903297), 12),
            ColorUtil.Brighten(Color.FromArgb(-6903297), 5),
            Color.FromArgb(-5921),
            Color.FromArgb(-81749)
        };
        // _colorsDifference2 starts as a copy of _colorsDifference, so changing it leaves the base palette
        // intact; index 3 is set twice because index 2 is brightened from the first value before
        // index 3 is overwritten.
        _colorsDifference2 = _colorsDifference.ToArray();
        _colorsDifference2[1] = Color.LightSkyBlue;
        // Index 0 is derived from index 1 and index 4 from index 5, so each derived assignment has
        // to stay after the assignment it reads.
        _colorsDifference2[0] = ColorUtil.Brighten(_colorsDifference2[1], 20);
        _colorsDifference2[3] = Color.FromArgb(-1391365);
        _colorsDifference2[2] = ColorUtil.Brighten(_colorsDifference2[3], 10);
        _colorsDifference2[3] = Color.FromArgb(-728579);
        _colorsDifference2[5] = Color.FromArgb(-6043905);
        _colorsDifference2[4] = ColorUtil.Brighten(_colorsDifference2[5], 15);

        // InitializeComponent has to run before ApplyFonts and InitializeMenuItems, because both
        // read fonts, items and columns of the designer controls.
        InitializeComponent();
        ApplyFonts();
        InitializeMenuItems();

        // The session is created before InitializeComponent but kept only if it reports itself
        // valid.
        if (!Session.IsValid())
        {
            Session = null;
        }
        // selectionEventsEnabled and layoutReady are switched on only after fonts, menus, the user
        // tools menu and the toolbar state are in place.
        selectionEventsEnabled = true;
        StartupTrace.Stop();
        RebuildUserToolsMenu();
        RefreshToolbarState();
        layoutReady = true;
    }

    // Schriften im Menü konfigurieren
    [MemberNotNull(nameof(LineNumberFont), nameof(ToolboxFonts), nameof(FormFonts), nameof(headerFont))]
    private void ApplyFonts()
    {
        // ApplyBoldHeaderFonts runs first and gives CloseFilterButton and FilterCaptionLabel bold
        // fonts built from the form font; the two lines below build on those results.
        ApplyBoldHeaderFonts();

        // The Kb and Mb unit items get 11 and 14 point fonts while the auto item keeps its
        // designer font; ToolboxFonts lists the three in the order auto, Kb, Mb.
        UnitsKbMenuItem.Font = FontUtil.WithSize(UnitsKbMenuItem.Font, 11f);
        UnitsMbMenuItem.Font = FontUtil.WithSize(UnitsKbMenuItem.Font, 14f);
        CloseFilterButton.Font = FontUtil.WithStyle(CloseFilterButton.Font, FontStyle.Bold);
        FilterCaptionLabel.Font = FontUtil.WithStyle(FilterCaptionLabel.Font, FontStyle.Bold);

        FormFonts = new[] { Font, FontUtil.WithSize(Font, 10f), FontUtil.WithSize(Font, 12f) };
        ToolboxFonts = new[] { UnitsAutoMenuItem.Font, UnitsKbMenuItem.Font, UnitsMbMenuItem.Font };
        // LineNumberFont shares the auto item's unchanged font object.
        LineNumberFont = UnitsAutoMenuItem.Font;

        // headerFont is the bold grid font and NoteFont a 6 point font of the same family.
        headerFont = FontUtil.WithStyle(ResultsGrid.Font, FontStyle.Bold);
        NoteFont = new Font(ResultsGrid.Font.FontFamily, 6f);
    }

    private void ApplyBoldHeaderFonts()
    {
        // Each highlighted menu item gets a bold copy of the font GetItemFont returns for it; the
        // two filter controls are based on the form font instead.
        HighlightedItem1.Font = FontUtil.WithStyle(GetItemFont(HighlightedItem1), FontStyle.Bold);
        ShowLogMenuItem.Font = FontUtil.WithStyle(GetItemFont(ShowLogMenuItem), FontStyle.Bold);
        HighlightedItem2.Font = FontUtil.WithStyle(GetItemFont(HighlightedItem2), FontStyle.Bold);
        HighlightedItem3.Font = FontUtil.WithStyle(GetItemFont(HighlightedItem3), FontStyle.Bold);
        CloseFilterButton.Font = FontUtil.WithStyle(Font, FontStyle.Bold);
        FilterCaptionLabel.Font = FontUtil.WithStyle(Font, FontStyle.Bold);
    }

    [MemberNotNull(nameof(FontMenuItems))]
    private void InitializeMenuItems()
    {
        InitializeLanguageItems();

        // Column Tags are translation keys: ApplyLanguage reads each column's Tag string and looks
        // up the header text and the tooltip under it.
        TreeColumn.Tag = StringLookup.Get(714);
        FileNameColumn.Tag = StringLookup.Get(661);
        ExtensionColumn.Tag = StringLookup.Get(715);
        FolderColumn.Tag = StringLookup.Get(388);
        SizeColumn.Tag = StringLookup.Get(716);
        LinkCountColumn.Tag = StringLookup.Get(717);
        ModifiedColumn.Tag = StringLookup.Get(53);
        CopyCountColumn.Tag = StringLookup.Get(718);
        SourceColumn.Tag = StringLookup.Get(659);
        DetailsColumn.Tag = StringLookup.Get(719);
        GroupCountColumn.Tag = StringLookup.Get(720);

        // The capacity of 11 matches the 11 column entries given in the initializer.
        ColumnKinds = new Dictionary<DataGridViewColumn, ColumnKind>
            (11) { [TreeColumn] = ColumnKind.Tree, [FileNameColumn] = ColumnKind.Icon, [ExtensionColumn] = ColumnKind.Kind, [FolderColumn] = ColumnKind.Name, [SourceColumn] = ColumnKind.Source, [SizeColumn] = ColumnKind.Status, [LinkCountColumn] = ColumnKind.Count, [ModifiedColumn] = ColumnKind.Date, [CopyCountColumn] = ColumnKind.Total, [DetailsColumn] = ColumnKind.Separator, [GroupCountColumn] = ColumnKind.Path };

        // 800 by 500 is applied only while the form is not yet visible; RestoreLayout later
        // replaces it with saved bounds when there are any.
        if (!Visible)
        {
            Size = new Size(800, 500);
        }

        // The second split panel starts collapsed and the update button hidden;
        // ShowOperationResult shows the button once the controller reports a newer version.
        MainSplit.Panel2Collapsed = true;
        UpdateButton.Visible = false;
        // The toolbar's Tag keeps a fallback icon, which becomes the window icon below when
        // IconSet.AppIcon is null.
        MainToolStrip.Tag = LoadFallbackIcon();
        SizeColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
        // The options menu of this version holds no debug or test items: they sit in DebugMenu,
        // which stays hidden until the key sequence in OnGridKeyDown reveals it.

        Icon = IconSet.AppIcon;
        if (Icon == null)
        {
            Icon = MainToolStrip.Tag as Icon;
        }

        // The order auto, Kb, Mb matters: the Shift+wheel handler below steps through this array
        // by index.
        FontMenuItems = new ToolStripMenuItem[] { UnitsAutoMenuItem, UnitsKbMenuItem, UnitsMbMenuItem };
        OverlayIcon = IconSet.Overlay;
        BadgeImage = IconSet.Badge;
        UpdateMenuStates();
        SelectViewMode(DefaultViewMenuItem);

        // Every top-level menu item from MarkMenu through ToolsMenu is cloned into
        // the file-actions drop-down; this depends on those two items keeping their order in
        // TopMenu.
        for (int index = TopMenu.Items.IndexOf(MarkMenu), last = TopMenu.Items.IndexOf(ToolsMenu); index <= last; index++)
        {
            // Clones are added because a ToolStripItem has only one owner; adding the originals
            // would take them out of TopMenu.
            FileActionsDropDown.DropDownItems.Add(CloneMenuItemWithSubitems(TopMenu.Items[index]));
        }

        // Cleared before AddRange, so running this again does not duplicate entries.
        RecentFiles.Clear();
        RecentFiles.AddRange(Paths.Cultures);
        RebuildRecentFilesMenu();
        ConfirmMenuItem.Checked = Paths.ConfirmEnabled;
        UpdateFilterButtons();

        // Materialized once because the installed languages are used twice: to build the menu
        // items here and to choose one in SelectCulture.
        string[] installedCultures = Translations.GetAvailableLanguages().ToArray();
        EventHandler languageHandler = OnLanguageItemClick;
        foreach (var culture in installedCultures)
        {
            // The item text starts as the bare tag; when CultureTag yields a culture name other
            // than string 517, the native culture name is appended between string 721 and a
            // closing parenthesis.
            var itemText = culture;
            var cultureName = CultureTag.GetName(culture);
            if (TextUtil.HasText(cultureName) && cultureName != StringLookup.Get(517))
            {
                try
                {
                    // GetCultureInfo throws for a name .NET does not know, and the catch below
                    // then keeps the bare tag as the item text.
                    var cultureInfo = CultureInfo.GetCultureInfo(cultureName);
                    itemText = itemText + StringLookup.Get(721) + cultureInfo.NativeName + ")";
                }
                catch
                {
                    // Mache mit sprachunabhängigem String weiter.
                }
            }
            var item = LanguageMenuItem.DropDownItems.Add(itemText, null, languageHandler);
            // Name holds the tag, because SelectCulture finds the item to click with
            // DropDownItems.IndexOfKey, which matches on Name.
            item.Name = culture;
        }

        MainToolStrip.Visible = Paths.ShowMainToolStrip;
        SideToolStrip.Visible = Paths.ShowSideToolStrip;
        // Errors the controller raises are shown through ShowError.
        Controller.ErrorOccurred += ShowError;

        // SelectCulture runs after the language items above exist, since it looks them up by name
        // and clicks one.
        LoadViewSettings();
        RestoreToolStripPanel();
        SelectCulture(installedCultures);

        // The title is the product title plus the version; preview builds append a suffix built
        // from string 30, a resource text and a closing bracket.
        FormTitle = AppInfo.Title + " " + VersionInfo.Version;
        if (BuildInfo.IsPreview)
        {
            string suffix = StringLookup.Get(30) + Resources.Text93 + "]";
            FormTitle += suffix;
        }
        Text = FormTitle;

        // The assembly's full display name is shown in DebugLabel and kept in its Tag as well.
        string assemblyName = Assembly.GetExecutingAssembly().GetName().ToString();
        DebugLabel.Text = assemblyName;
        DebugLabel.Tag = assemblyName;

        Controller.Initialize(true);

        if (LogLines.Count >= 0)
            if (selectedEntry is IComparable comparable)
            {
                LeftStatusLabel.Text = comparable.CompareTo(this).ToString();
                LeftStatusLabel.Text = comparable.CompareTo(LastGen0Count).ToString();
            }

        ClassicDialogsMenuItem.Checked = Paths.UseClassicDialogs;
        // UpdateRowMetrics measures with the grid font, so it has to run after ApplyFonts.
        UpdateRowMetrics();
        AutoExpandMenuItem.Checked = AutoExpand;
        DefaultViewMenuItem.Checked = true;

        ResultsGrid.MouseWheel += (sender, e) =>
        {
            // The exact comparison means only Shift alone counts; Shift together with Ctrl or Alt,
            // or no modifier at all, leaves the wheel to the grid.
            if (Control.ModifierKeys != Keys.Shift)
            {
                return;
            }
            var menuItems = FontMenuItems;
            var index = VersionInfoHelper.IndexOf(menuItems, menuItems.FirstOrDefault(menuItem => menuItem.Checked));
            // Example: with the Kb item checked (index 1), a Delta of 120 gives 2 (Mb) and a Delta
            // of -240 gives 0 (auto); deltas from -119 to 119 leave the index as it was.
            if (e.Delta >= 120)
            {
                index++;
            }
            else if (e.Delta <= -120)
            {
                index--;
            }
            // Clamping keeps the index between 0 and 2, so scrolling past the smallest or the
            // largest size re-selects the end item.
            index = Math.Max(0, Math.Min(index, menuItems.Length - 1));

            // The click handler is called even when the index did not move.
            OnFontSizeMenuClick(menuItems[index], e);
        };
        // Shortcuts are read through GetShortcuts only after LoadShortcutFile has passed any
        // entries from the file to SetShortcuts.
        ApplyPanelColors();
        RestoreLayout();
        LoadShortcutFile();
        Shortcuts = GetShortcuts();
    }

    public static void ApplyMainIconAndFont(Form form)
    {
        // Does nothing before a MainForm has been constructed or when form is null; otherwise it
        // copies the icon and font of the form stored in Instance.
        if (Instance != null && form != null)
        {
            form.Icon = Instance.Icon;
            form.Font = Instance.Font;
        }
    }

    private void SelectCulture(string[] tags)
    {
        Translations.Lookup(string.Empty, null, null);
        // The default texts are kept once, before any language changes them, so the default
        // language can be put back and keys missing from a language file show their default.
        Translations.Fallback ??= PresetStore.Collect(this);
        // The default texts are applied first, so ApplyLanguage fills the texts' combo boxes
        // (GroupModeBox) even when no installed language file is chosen below.
        PresetStore.Apply(null, TextUtil.AsText(DefaultLanguageMenuItem.Text));
        // When the saved language equals string 197, ignoring case, the method stops here and the
        // default texts applied above stay.
        var languageTag = Paths.Language;
        if (StringLookup.Get(197).Equals(languageTag, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }
        string[] translationPossibilities;
        // With no saved language, eight candidates come from the current culture and its parent;
        // for de-DE these are "de-DE", "German (Germany)", "Deutsch (Deutschland)", "de", then
        // "de", "German", "Deutsch" and "de" again.
        if (TextUtil.IsBlank(languageTag))
        {
            translationPossibilities = new[]
            {
                        System.Globalization.CultureInfo.CurrentCulture.Name,
                        System.Globalization.CultureInfo.CurrentCulture.EnglishName,
                        System.Globalization.CultureInfo.CurrentCulture.NativeName,
                        System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
                        System.Globalization.CultureInfo.CurrentCulture.Parent.Name,
                        System.Globalization.CultureInfo.CurrentCulture.Parent.EnglishName,
                        System.Globalization.CultureInfo.CurrentCulture.Parent.NativeName,
                        System.Globalization.CultureInfo.CurrentCulture.Parent.TwoLetterISOLanguageName
                    };
        }
        else
        {
            translationPossibilities = new[] { languageTag };
        }

        // A language whose name starts with string 517 replaces the built-in default, so the
        // default item and its separator are hidden.
        var toolStripTagForDefault = tags.FirstOrDefault(p => CultureTag.GetName(p).StartsWith(StringLookup.Get(517)));

        if (toolStripTagForDefault != null)
        {
            DefaultLanguageMenuItem.Available = false;
            LanguageSeparator.Available = false;
        }

        // Matching goes in three steps: the full name of a language against any candidate, then
        // its prefix, then the default language found above.
        var toolStripTag = tags.FirstOrDefault(s =>
        {
            var toCompare = CultureTag.GetName(s);
            return translationPossibilities.Any(c => toCompare.Equals(c, StringComparison.CurrentCultureIgnoreCase));
        });

        toolStripTag ??= tags.FirstOrDefault(t =>
        {
            var toCompare = CultureTag.GetPrefix(t);
            return translationPossibilities.Any(c => toCompare.Equals(c, StringComparison.CurrentCultureIgnoreCase));
        });

        toolStripTag ??= toolStripTagForDefault;

        if (toolStripTag != null)
        {
            // IndexOfKey returns -1 when no item has that name, and Math.Max turns this into 0,
            // the first drop-down item.
            var index = LanguageMenuItem.DropDownItems.IndexOfKey(toolStripTag);
            OnLanguageItemClick(LanguageMenuItem.DropDownItems[Math.Max(0, index)], EventArgs.Empty);
        }
    }

    // Steuerelement nach Einstellungen platzieren
    private void RestoreToolStripPanel()
    {
        // The setting holds three comma-separated parts: the dock panel's tag text, then the left
        // and top position; any other number of parts leaves the toolbar where the designer put
        // it.
        var data = Paths.ToolbarPosition.Split(',');

        if (data == null || data.Length != 3)
        {
            return;
        }

        var targetDockString = data[0];
        // A target equal to the left panel's tag ends the method here, so the saved left and top
        // are applied only for the other panels.
        if (targetDockString == ToolContainer.LeftToolStripPanel.Tag as string)
        {
            return;
        }

        try
        {
            // The toolbar moves to the first of the top, right and bottom panels whose Tag text
            // equals the target; when none matches, it stays in the left panel but still gets the
            // saved position.
            foreach (var panel in new[]
            {
                            ToolContainer.TopToolStripPanel,
                            ToolContainer.RightToolStripPanel,
                            ToolContainer.BottomToolStripPanel
                        })
                if ((panel != null ? TextUtil.AsText(panel.Tag) : null) == targetDockString)
                {
                    // verschieben
                    ToolContainer.LeftToolStripPanel.Controls.Remove(SideToolStrip);
                    panel.Controls.Add(SideToolStrip);
                    break;
                }

            // A part that is not an integer throws, and the exception is logged by the catch
            // below; by then the toolbar may already have moved to its new panel.
            SideToolStrip.Left = int.Parse(data[1], CultureInfo.InvariantCulture);
            SideToolStrip.Top = int.Parse(data[2], CultureInfo.InvariantCulture);
        }
        catch (Exception ex)
        {
            ErrorLog.Log(ex, StringLookup.Get(722));
        }
    }

    private void ApplyPanelColors()
    {
        // One fixed color, brightened by 2, is shared by the tool panels, toolbars, menus, pin
        // button, options panel and the form.
        var color = Color.FromArgb(203, 220, 240);
        color = ColorUtil.Brighten(color, 2);
        ToolContainer.LeftToolStripPanel.BackColor = color;
        ToolContainer.TopToolStripPanel.BackColor = color;
        SideToolStrip.BackColor = color;
        PinButton.BackColor = color;

        MainToolStrip.BackColor = color;
        GridMenu.BackColor = color;
        OptionsPanel.BackColor = color;
        this.BackColor = color;
        SearchMenu.BackColor = color;
    }

    // Liest die benutzerdefinierte Tastenkombinationen
    private void LoadShortcutFile()
    {
        try
        {
            // The settings folder is searched first; ProgramFiles.Locate is asked only when no
            // file by that name is there.
            var filePath = Path.Combine(PathHelper.ToText(AppPaths.SettingsFolder), StringLookup.Get(723));

            if (!File.Exists(filePath))
            {
                filePath = ProgramFiles.Locate(StringLookup.Get(723), false);
            }

            if (File.Exists(filePath))
            {
                var lines = File.ReadAllLines(filePath);
                var converter = TypeDescriptor.GetConverter(typeof(Keys));
                // Each line is split on '='; lines with no '=' or with more than one are dropped,
                // the name and the keys are trimmed, and keys that fail to parse become Keys.None.
                var shortCutItems = lines
                    .Select(line => line.Split('='))
                    .Where(parts => parts.Length == 2)
                    .Select(parts => new ShortcutEntry(parts[0].Trim(), ParseKeys(parts[1].Trim(), converter), null))
                    .ToList();

                // ShortcutFilePath is set only after the file was found, read and applied; on any
                // exception the error is logged and the path is left as it was.
                SetShortcuts(shortCutItems);

                ShortcutFilePath = filePath;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Log(ex, StringLookup.Get(724));
        }
    }

    private static Keys ParseKeys(string keyString, TypeConverter converter)
    {
        try
        {
            // A conversion that throws and a result that is not a Keys value both give Keys.None.
            return converter.ConvertFromInvariantString(keyString) as Keys? ?? Keys.None;
        }
        catch (Exception)
        {
            return Keys.None;
        }
    }

    private void RestoreLayout()
    {
        // The saved monitor is chosen first; the bounds below are checked against the primary
        // screen only.
        MoveToMonitor(Paths.MainWindow.Monitor);

        if (Paths.MainWindow.Bounds.HasValue && Screen.PrimaryScreen != null)
        {
            var rect = Paths.MainWindow.Bounds.Value;

            // The saved position is used only when its top-left corner lies on the primary screen,
            // while width and height are clamped in any case; a saved 2500 by 1200 on a 1920 by
            // 1080 primary becomes 1920 by 1080.
            if (Screen.PrimaryScreen.Bounds.Contains(rect.X, rect.Y))
            {
                Top = rect.Top;
                Left = rect.Left;
            }

            Width = Math.Min(rect.Width, Screen.PrimaryScreen.Bounds.Width);
            Height = Math.Min(rect.Height, Screen.PrimaryScreen.Bounds.Height);
        }

        if (Paths.MainWindow.State.HasValue)
        {
            WindowState = Paths.MainWindow.State.Value;
        }

        // Spaltenreihenfolge laden
        if (TextUtil.HasText(Paths.ColumnOrder))
        {
            var displayIndexes = Paths.ColumnOrder.Split(',');
            // Both loops start at index 1, so the first column keeps its designer display index
            // and width; a display index of 0 is also rejected, which keeps position 0 for that
            // column. Setting one display index moves other columns too (and Mono's grid sorts
            // equal indexes by column index), so the columns are moved to the end one by one in
            // their saved order, each put before the filler LastColumn, which has the highest
            // column index and so stays last, on .NET and on Mono alike.
            foreach (var i in Enumerable.Range(1, Math.Max(0, Math.Min(displayIndexes.Length, ResultsGrid.ColumnCount) - 1))
                .OrderBy(i => int.TryParse(displayIndexes[i], out var target) ? target : int.MaxValue))
            {
                // Entries that do not parse sort last and are skipped, as are targets of 0 or of
                // ColumnCount and above; example: saved "0,3,1,2" moves columns 2, 3 and then 1
                // before LastColumn, giving the order 0, 2, 3, 1.
                if (int.TryParse(displayIndexes[i], out var idx))
                    if (idx > 0 && idx < ResultsGrid.ColumnCount)
                    {
                        ResultsGrid.Columns[i].DisplayIndex = ResultsGrid.ColumnCount - 1;
                        LastColumn.DisplayIndex = ResultsGrid.ColumnCount - 1;
                    }
            }
        }

        if (TextUtil.HasText(Paths.ColumnWidths))
        {
            // Column 0 keeps its width; a width counts only when above 5 and below the grid width
            // minus 10, so on an 800 pixel grid 6 to 789 are taken.
            var colWidths = Paths.ColumnWidths.Split(',');
            for (var i = 1; i < colWidths.Length && i < ResultsGrid.ColumnCount; i++)
            {
                if (int.TryParse(colWidths[i], out var width))
                    if (width > 5 && width < ResultsGrid.Width - 10)
                    {
                        ResultsGrid.Columns[i].Width = width;
                    }
            }
        }
        else if (WindowState != FormWindowState.Maximized)
        {
            // Without saved widths the columns are fitted to the grid, unless the window opens
            // maximized.
            ResizeColumnsToFit();
        }
    }

    private void InvokeOnUi(Action action)
    {
        try
        {
            // BeginInvoke queues the action and returns at once, so exceptions inside the action
            // itself are not caught here; only a failure to queue is logged and shown.
            BeginInvoke(action);
        }
        catch (Exception e)
        {
            ErrorLog.Log(e, StringLookup.Get(725));
            ShowError(e.Message);
        }
    }

    private void UpdateRowMetrics()
    {
        using (var graphics = CreateGraphics())
        {
            // Example: a measured text height of 15.2 gives a line height of 16, a header height
            // of 22 (the minimum) and a row height of 20; with 13 the row height is held at the
            // minimum of 18.
            var headerTextSize = graphics.MeasureString(StringLookup.Get(623), ResultsGrid.DefaultCellStyle.Font);
            var lineHeight = (int)Math.Ceiling(headerTextSize.Height);
            ResultsGrid.ColumnHeadersHeight = Math.Max(lineHeight + 6, 22);

            ResultsGrid.RowTemplate.Height = Math.Max(lineHeight + 4, 18);
        }

        // The row template height plus 10 plus two borders; with a row height of 20 and a border
        // size of 1 this is 32.
        DefaultRowHeight = ResultsGrid.RowTemplate.Height + 10 + GetBorderSize() * 2;
        FilterPanel.Height = DefaultRowHeight;
        FilterPanel.Location = new Point(0, ResultsGrid.RowTemplate.Height + 2);
        // When the grid holds data rows, the filter panel is hidden after being resized.
        if (ResultsGrid.RowCount > FirstDataRow)
        {
            HideFilterPanel();
        }
    }

    private void ShowOperationResult(object state)
    {
        // When called from a background thread, the method re-posts itself with the same state
        // through InvokeOnUi and returns.
        if (!UiDispatcher.CheckAccess())
        {
            InvokeOnUi(() => ShowOperationResult(state));
            return;
        }

        if (!(Controller.NewerVersion is null))
        {
            UpdateButton.Visible = true;
            UpdateButton.ToolTipText = TextUtil.Format(Resources.Text63, VersionInfoHelper.Describe(Controller.NewerVersion));

            // ToolStripItem bounds are relative to the owning strip, so the point is converted to
            // screen and then to form coordinates before the hint is shown for 5000 ms.
            var buttonBounds = UpdateButton.Bounds;
            var parent = UpdateButton.GetCurrentParent();
            if (parent != null)
            {
                var location = parent.PointToScreen(new Point(buttonBounds.Left, buttonBounds.Top));
                location = this.PointToClient(location);
                HintToolTip.Show(UpdateButton.Text, this, location, 5000);
            }

            // A non-null state also opens ShowUpdateAvailable; with a null state only the button
            // and the hint appear.
            if (state != null)
            {
                ShowUpdateAvailable();
            }
        }

        // The rest runs only when the state object is the check button's tag, which marks a result
        // from a check started by that button; the button is enabled again and, unless the check
        // failed (its error is shown already), that there is no newer version is reported.
        if (state != CheckUpdatesMenuItem.Tag)
        {
            return;
        }

        CheckUpdatesMenuItem.Enabled = true;
        if (Controller?.NewerVersion is null && Controller?.CheckFailed != true)
        {
            MessageBox.Show(this, Resources.Text67, AppInfo.Title);
        }
    }

    private void ConfirmAndClose()
    {
        // Nothing happens without a loaded file or without a newer version from the controller.
        if (TextUtil.IsEmpty(Controller.LoadedFile) || Controller.NewerVersion is null)
        {
            return;
        }

        var text = string.Format(Resources.Text66, AppInfo.Title, VersionInfoHelper.Describe(Controller.NewerVersion));
        // The question is asked only once; after restartPending is set, later calls go straight
        // to showing the log and closing.
        if (!restartPending && DialogResult.Yes != MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
            return;
        }
        try
        {
            // When there is no active view, or it is not shown or is empty, the log is shown
            // before closing; any exception here is ignored so the close goes ahead.
            var view = ScanSession.GetActive();
            if (view == null || !ViewState.IsShown(view) || view.IsEmpty())
            {
                ShowLogMenuItem_Click(ShowLogMenuItem, null);
            }
        }
        catch (Exception)
        {
        }

        restartPending = true;
        TryClose();
    }

    private void TryClose()
    {
        try
        {
            // The form closes only when StartInstaller reports success; otherwise a message is
            // shown and the form stays open.
            if (Controller.StartInstaller())
            {
                Close();
            }
            else
            {
                _ = MessageBox.Show(Resources.Text92);
            }
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            ErrorLog.Log(e, StringLookup.Get(726));
        }
    }

    private void BeginReload(bool silent)
    {
        // The controller calls back when the download ends; the UI work is posted through
        // InvokeOnUi, which re-enables both toolbars and clears the progress display.
        Controller.DownloadUpdate(cancelled =>
        {
            InvokeOnUi(() =>
            {
                ProgressLabel.Text = string.Empty;

                SideToolStrip.Enabled = true;
                MainToolStrip.Enabled = true;

                ResetProgress();

                if (cancelled)
                {
                    // ConfirmAndClose is posted once more instead of being called directly, so it
                    // runs after this callback has finished.
                    InvokeOnUi(ConfirmAndClose);
                }
            });
        });

        // The busy state is set after Controller.DownloadUpdate returns; when the completion callback is
        // posted before this runs, the toolbars are disabled again with nothing left to re-enable
        // them.
        if (!silent)
        {
            // Unless silent, the toolbars are disabled and a marquee progress bar is shown while
            // the download runs.
            ProgressLabel.Text = Resources.Text68;
            SideToolStrip.Enabled = false;
            MainToolStrip.Enabled = false;
            ShowProgress(0, ProgressBarStyle.Marquee);
        }
    }

    public static void ApplyTranslation(Dictionary<string, string> translations, ToolStripItem item)
    {
        // The key is the item's Tag string, or, when the Tag is another ToolStripItem, that item's
        // Tag string, so an item tagged with another item is translated under the same key.
        var tag = item.Tag as string;

        if (tag == null)
        {
            var owner = item.Tag as ToolStripItem;
            tag = owner?.Tag as string;
        }

        var caption = Translations.Find(translations, tag, null, null);
        // The text changes only when the caption is set; the tooltip comes from the key with the
        // string 513 suffix, or, when the item already has tooltip text, from the caption without
        // '&' characters.
        if (TranslationEntries.IsSet(caption))
        {
            item.Text = TranslationEntry.GetText(caption);

            var toolTip = Translations.Find(translations, tag, StringLookup.Get(513), string.Empty);
            if (TranslationEntries.IsSet(toolTip))
            {
                item.ToolTipText = TranslationEntry.GetText(toolTip);
            }
            else if (item.ToolTipText != null)
            {
                item.ToolTipText = TranslationEntry.GetText(caption.Replace("&", string.Empty));
            }
        }

        // Children of drop-down items are translated too, whether or not the parent found a
        // caption.
        if (item is ToolStripDropDownItem dropDownItem)
            for (var i = 0; i < dropDownItem.DropDownItems.Count; i++)
            {
                ApplyTranslation(translations, dropDownItem.DropDownItems[i]);
            }
    }

    // Sprachanpassung der Oberfläche
    public void ApplyLanguage(Dictionary<string, string> translations)
    {
        // A null dictionary changes nothing and keeps the caches.
        if (translations == null)
        {
            return;
        }

        NumberTexts.Clear();
        ToolTipCache.Clear();

        for (var i = 0; i < TopMenu.Items.Count; i++)
        {
            ApplyTranslation(translations, TopMenu.Items[i]);
        }

        for (var i = 0; i < GridMenu.Items.Count; i++)
        {
            ApplyTranslation(translations, GridMenu.Items[i]);
        }

        for (var i = 0; i < MainToolStrip.Items.Count; i++)
        {
            ApplyTranslation(translations, MainToolStrip.Items[i]);
        }

        ApplyTranslation(translations, PinButton);

        for (var i = 0; i < SearchMenu.Items.Count; i++)
        {
            ApplyTranslation(translations, SearchMenu.Items[i]);
        }

        ApplyTranslation(translations, ExtraMenuItem);

        // Headers and tooltips change only when a translation is not empty, so missing keys keep
        // the previous text.
        for (var i = 0; i < ResultsGrid.ColumnCount; i++)
        {
            var tag = ResultsGrid.Columns[i].Tag as string;
            if (TextUtil.HasText(tag))
            {
                var content = TranslationEntry.GetText(Translations.Find(translations, tag, null, null));
                if (TextUtil.HasText(content))
                {
                    ResultsGrid.Columns[i].HeaderText = content;
                }

                content = TranslationEntry.GetText(Translations.Find(translations, tag, StringLookup.Get(513), string.Empty));
                if (TextUtil.HasText(content))
                {
                    ResultsGrid.Columns[i].ToolTipText = content;
                }
            }
        }
        // Mono's grid does not repaint a column header whose text changed.
        ResultsGrid.Invalidate();

        foreach (var control in GetTranslatedControls())
        {
            string toolTipText;
            // Appending an empty string turns a null Tag into an empty key.
            var key = (control.Tag as string) + string.Empty;
            var entry = TranslationEntry.GetText(Translations.Find(translations, key, null, null));

            // A key ending in the string 513 suffix names a tooltip by itself: its entry becomes
            // the tooltip and the control's Text is left alone.
            if (!key.EndsWith(StringLookup.Get(513), StringComparison.OrdinalIgnoreCase))
            {
                if (TextUtil.HasText(entry))
                {
                    control.Text = entry;
                }

                toolTipText = TranslationEntry.GetText(Translations.Find(translations, key, StringLookup.Get(513), string.Empty));
            }
            else
            {
                toolTipText = entry;
            }

            if (TextUtil.HasText(toolTipText))
            {
                HintToolTip.SetToolTip(control, toolTipText);
            }
        }

        var secondaryText = TranslationEntry.GetText(Translations.Find(translations, SecondaryOptionBox.Tag as string, null, null));
        if (TextUtil.HasText(secondaryText))
        {
            SecondaryOptionBox.Text = secondaryText;
        }

        var primaryText = TranslationEntry.GetText(Translations.Find(translations, PrimaryOptionBox.Tag as string, null, null));
        if (TextUtil.HasText(primaryText))
        {
            PrimaryOptionBox.Text = primaryText;
        }

        // The combo boxes are refilled from resource texts; GroupModeBox is reset to its first
        // entry, while FileCountModeBox gets no selection here.
        object[] fileCountModes =
            { Resources.Text7, Resources.Text8, Resources.Text9, Resources.Text10 };
        FileCountModeBox.Items.Clear();
        FileCountModeBox.Items.AddRange(fileCountModes);

        object[] orderModes = { Resources.Text214, Resources.Text215, Resources.Text216, Resources.Text217 };
        GroupModeBox.Items.Clear();
        GroupModeBox.Items.AddRange(orderModes);
        GroupModeBox.SelectedIndex = 0;

        HintToolTip.SetToolTip(PathInputBox, Resources.Text173);

        // The CloseFilterButton tooltip is the text stored under key 553, with '&' characters
        // removed.
        var fileActions = TextUtil.AsText(Translations.Find(translations, StringLookup.Get(553), null, null)).Replace("&", string.Empty);
        HintToolTip.SetToolTip(CloseFilterButton, fileActions);

        // These run after all texts have been replaced.
        RefreshShortcutToolTips();
        UpdateMenuStates();
        RefreshToolbarState();
    }

    public static void CollectTranslationKeys(ToolStripItem item, IStringSink sink)
    {
        // A null Tag becomes an empty key, which adds no entry but still walks the children; a Tag
        // that is another item also gives an empty key here.
        var key = (item.Tag as string) + string.Empty;
        // Key "1" and keys starting with string 727 skip the item together with its whole subtree,
        // since the method returns before the recursion.
        if (key == "1")
        {
            return;
        }

        if (key.StartsWith(StringLookup.Get(727)))
        {
            return;
        }

        if (TextUtil.HasText(key))
        {
            // The stored text is merged with the item's current text, and the tooltip key is added
            // only when the item has tooltip text and its key does not end with string 728.
            var entry = TranslationEntries.Merge(Translations.Lookup(key, null, null), TranslationEntry.FromText(item.Text));
            sink.Add(key, TranslationEntry.GetText(entry));

            if (TextUtil.HasText(item.ToolTipText) && !key.EndsWith(StringLookup.Get(728)))
            {
                sink.Add(key + StringLookup.Get(513), TranslationEntry.GetText(TranslationEntries.Merge(Translations.Lookup(key, StringLookup.Get(513), TranslationEntry.GetText(entry)), TranslationEntry.FromText(item.ToolTipText))));
            }
        }

        if (item is ToolStripDropDownItem dropDownItem)
            for (var i = 0; i < dropDownItem.DropDownItems.Count; i++)
            {
                CollectTranslationKeys(dropDownItem.DropDownItems[i], sink);
            }
    }

    private static void CollectShortcuts(ToolStripItem item, List<ShortcutEntry> shortcuts)
    {
        // Same key rules as ApplyTranslation, with "1" skipping the subtree.
        var key = item.Tag as string;
        if (key == "1")
        {
            return;
        }

        if (key == null)
        {
            var owner = item.Tag as ToolStripItem;
            key = owner?.Tag as string;
        }

        var dropDownItem = item as ToolStripDropDownItem;
        if (TextUtil.HasText(key))
        {
            // Only leaf ToolStripMenuItems are recorded with their current shortcut and text;
            // items with drop-down children are not, but their children are walked.
            if (dropDownItem == null || dropDownItem.DropDownItems.Count == 0)
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    shortcuts.Add(new ShortcutEntry(key, menuItem.ShortcutKeys, item.Text));
                }
            }
        }

        if (dropDownItem != null)
            for (var i = 0; i < dropDownItem.DropDownItems.Count; i++)
            {
                CollectShortcuts(dropDownItem.DropDownItems[i], shortcuts);
            }
    }

    private static void ApplyShortcuts(ToolStripItem item, Dictionary<string, Keys> shortcuts)
    {
        var key = item.Tag as string;
        if (key == "1")
        {
            return;
        }

        if (key == null)
        {
            var owner = item.Tag as ToolStripItem;
            key = owner?.Tag as string;
        }

        var dropDownItem = item as ToolStripDropDownItem;
        if (TextUtil.HasText(key))
        {
            if (dropDownItem == null || dropDownItem.DropDownItems.Count == 0)
            {
                // Keys that are missing from the dictionary leave the item's shortcut unchanged;
                // an item tagged with another item gets that item's shortcut.
                if (item is ToolStripMenuItem menuItem && shortcuts.ContainsKey(key))
                {
                    menuItem.ShortcutKeys = shortcuts[key];
                }
            }
        }

        if (dropDownItem != null)
            for (var i = 0; i < dropDownItem.DropDownItems.Count; i++)
            {
                ApplyShortcuts(dropDownItem.DropDownItems[i], shortcuts);
            }
    }

    private IList<Control> GetTranslatedControls()
    {
        // The controls whose Tag keys ApplyLanguage translates as text or tooltip; a control added
        // here is translated the same way.
        return new Control[]
        {
            FilterCaptionLabel,
            GroupModeLabel
        };
    }
}
