using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The program's settings and the folders it uses. One instance, <see cref="Current"/>, is read by
/// <see cref="Load"/> at start and written by <see cref="Save"/> on closing. The settings file is a
/// plain text file of "key=value" lines in <see cref="SettingsFolder"/>: the user's application
/// data folder, or the folder named by the environment variable <see cref="FolderVariable"/>.
/// </summary>
internal class AppPaths
{
    /// <summary>Environment variable that, when set, names the folder that holds the settings file.</summary>
    public const string FolderVariable = "DUPFINDER_SETTINGS";

    private const string FileName = "settings.txt";

    private static readonly string ProgramName = typeof(AppPaths).Assembly.GetName().Name;

    private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);

    private AppPaths()
    {
        MainWindow = new WindowPlacement(this);
    }

    /// <summary>The settings in use; defaults until <see cref="Load"/> has run.</summary>
    public static AppPaths Current { get; private set; } = new AppPaths();

    /// <summary>The folder of the settings file (and of the user's shortcut file).</summary>
    public static PathHelper SettingsFolder => PathHelper.Parse(SettingsFolderText);

    /// <summary>The program's work folder for temporary files.</summary>
    public static PathHelper TempFolder => PathHelper.Parse(Path.Combine(Path.GetTempPath(), ProgramName));

    /// <summary>The folder that plugin files dropped on the grid are copied to.</summary>
    public static string PluginFolder => Path.Combine(SettingsFolderText, "plugins");

    private static string SettingsFolderText
    {
        get
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            return string.IsNullOrEmpty(folder)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProgramName)
                : folder;
        }
    }

    private static string SettingsFile => Path.Combine(SettingsFolderText, FileName);

    /// <summary>True when the settings are kept beside the program itself.</summary>
    public static bool IsPortable()
    {
        char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
        return string.Equals(Path.GetFullPath(SettingsFolderText).TrimEnd(separators),
            Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(separators),
            StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Reads the settings file into <see cref="Current"/>; a missing file gives the defaults.</summary>
    public static void Load()
    {
        // The settings folder also holds the files the program writes beside its settings (shortcuts, plugins).
        Directory.CreateDirectory(SettingsFolderText);
        AppPaths settings = new AppPaths();
        if (File.Exists(SettingsFile))
        {
            foreach (string line in File.ReadAllLines(SettingsFile, Encoding.UTF8))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    settings.values[Unescape(line.Substring(0, separator))] = Unescape(line.Substring(separator + 1));
                }
            }
        }
        settings.Search.ReadFrom(settings.values);
        Current = settings;
    }

    /// <summary>Writes these settings, with the search settings, to the settings file.</summary>
    public void Save()
    {
        Search.WriteTo(values);
        Directory.CreateDirectory(SettingsFolderText);
        File.WriteAllLines(SettingsFile,
            values.OrderBy(pair => pair.Key, StringComparer.Ordinal).Select(pair => Escape(pair.Key) + "=" + Escape(pair.Value)),
            Encoding.UTF8);
    }

    /// <summary>The search settings and profiles (the path picker edits this object in place).</summary>
    public SearchSettings Search { get; set; } = new SearchSettings();

    /// <summary>The saved size of the window named <paramref name="key"/>, or Size.Empty.</summary>
    public Size GetWindowSize(string key)
    {
        string[] parts = GetText("Window." + key, string.Empty).Split(',');
        return parts.Length == 2 && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int width)
            && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int height)
            ? new Size(width, height)
            : Size.Empty;
    }

    public void SetWindowSize(string key, Size size)
    {
        Set("Window." + key, size.Width.ToString(CultureInfo.InvariantCulture) + "," + size.Height.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>The main window's place, restored by MainForm.RestoreLayout.</summary>
    public WindowPlacement MainWindow { get; }

    /// <summary>Whether the grid's first row is the filter row.</summary>
    public bool AllowSave { get => GetBool(nameof(AllowSave), false); set => Set(nameof(AllowSave), value); }

    public bool ReportCollisions { get => GetBool(nameof(ReportCollisions), false); set => Set(nameof(ReportCollisions), value); }

    public bool ConfirmEnabled { get => GetBool(nameof(ConfirmEnabled), true); set => Set(nameof(ConfirmEnabled), value); }

    public static bool FlagEnabled { get => Current.GetBool(nameof(FlagEnabled), false); set => Current.Set(nameof(FlagEnabled), value); }

    public bool UseRecycleBin { get => GetBool(nameof(UseRecycleBin), true); set => Set(nameof(UseRecycleBin), value); }

    public bool RemoveOption { get => GetBool(nameof(RemoveOption), false); set => Set(nameof(RemoveOption), value); }

    public bool PrimaryChoice { get => GetBool(nameof(PrimaryChoice), false); set => Set(nameof(PrimaryChoice), value); }

    public bool SecondaryChoice { get => GetBool(nameof(SecondaryChoice), false); set => Set(nameof(SecondaryChoice), value); }

    public bool UseClassicDialogs { get => GetBool(nameof(UseClassicDialogs), false); set => Set(nameof(UseClassicDialogs), value); }

    public bool ShowMainToolStrip { get => GetBool(nameof(ShowMainToolStrip), true); set => Set(nameof(ShowMainToolStrip), value); }

    public bool ShowSideToolStrip { get => GetBool(nameof(ShowSideToolStrip), true); set => Set(nameof(ShowSideToolStrip), value); }

    /// <summary>Whether the update check runs once a day (MainForm.CheckDailyRefresh).</summary>
    public bool DailyRefresh { get => GetBool(nameof(DailyRefresh), false); set => Set(nameof(DailyRefresh), value); }

    public DateTime LastRefresh
    {
        get => DateTime.TryParse(GetText(nameof(LastRefresh), null), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime time) ? time : DateTime.MinValue;
        set => Set(nameof(LastRefresh), value.ToString("o", CultureInfo.InvariantCulture));
    }

    /// <summary>The address of the update feed (a file path or file: URI) that MainController reads.</summary>
    public string UpdateFeed
    {
        get => GetText(nameof(UpdateFeed), Path.Combine(SettingsFolderText, "update-feed.txt"));
        set => Set(nameof(UpdateFeed), value);
    }

    /// <summary>The program the shell stand-in (stubs/Shell.cs) starts to open an address or file.</summary>
    public string ShellOpener { get => GetText(nameof(ShellOpener), "xdg-open"); set => Set(nameof(ShellOpener), value); }

    /// <summary>The addresses the Help menu's links open (ToolActions); the maker's are not known, so none is set.</summary>
    public string WebsiteAddress { get => GetText(nameof(WebsiteAddress), string.Empty); set => Set(nameof(WebsiteAddress), value); }

    public string OfferAddress { get => GetText(nameof(OfferAddress), string.Empty); set => Set(nameof(OfferAddress), value); }

    public string ContactAddress { get => GetText(nameof(ContactAddress), string.Empty); set => Set(nameof(ContactAddress), value); }

    public string UpdatesAddress { get => GetText(nameof(UpdatesAddress), string.Empty); set => Set(nameof(UpdatesAddress), value); }

    /// <summary>The language tag chosen in the language menu.</summary>
    public string Language { get => GetText(nameof(Language), string.Empty); set => Set(nameof(Language), value); }

    /// <summary>Where the side tool strip sits: "panel tag,left,top", or empty for its designer place.</summary>
    public string ToolbarPosition { get => GetText(nameof(ToolbarPosition), string.Empty); set => Set(nameof(ToolbarPosition), value); }

    /// <summary>The grid columns' display indexes, comma-separated.</summary>
    public string ColumnOrder { get => GetText(nameof(ColumnOrder), string.Empty); set => Set(nameof(ColumnOrder), value); }

    /// <summary>The grid columns' widths, comma-separated.</summary>
    public string ColumnWidths { get => GetText(nameof(ColumnWidths), string.Empty); set => Set(nameof(ColumnWidths), value); }

    /// <summary>The index of the font size chosen in the Units menu (MainForm.SetFontSize).</summary>
    public int FontSize
    {
        get => int.TryParse(GetText(nameof(FontSize), null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int index) ? index : 0;
        set => Set(nameof(FontSize), value);
    }

    /// <summary>The texts of the user's tool list in the grid menu (ScanSession.UserTools).</summary>
    public IEnumerable<string> Tools
    {
        get => SearchSettings.ReadList(values, nameof(Tools), Array.Empty<string>());
        set => SearchSettings.WriteList(values, nameof(Tools), value?.ToArray());
    }

    /// <summary>The recent result files (MainForm.RecentFiles).</summary>
    public IEnumerable<string> Cultures
    {
        get => SearchSettings.ReadList(values, nameof(Cultures), Array.Empty<string>());
        set => SearchSettings.WriteList(values, nameof(Cultures), value?.ToArray());
    }

    /// <summary>The status panels' tags in their last order.</summary>
    public object[] StatusPanelOrder
    {
        get => SearchSettings.ReadList(values, nameof(StatusPanelOrder), Array.Empty<string>());
        set => SearchSettings.WriteList(values, nameof(StatusPanelOrder), value?.Select(tag => Convert.ToString(tag, CultureInfo.InvariantCulture)).ToArray());
    }

    /// <summary>The columns written to a results file; all columns unless set.</summary>
    public IEnumerable<ColumnKind> ExportColumns
    {
        get => SearchSettings.ReadList(values, nameof(ExportColumns), Enum.GetNames(typeof(ColumnKind)))
            .Select(name => Enum.TryParse(name, out ColumnKind kind) ? kind : (ColumnKind?)null)
            .Where(kind => kind.HasValue).Select(kind => kind.Value).ToArray();
        set => SearchSettings.WriteList(values, nameof(ExportColumns), value?.Select(kind => kind.ToString()).ToArray());
    }

    /// <summary>The entries counted in the Process dialog's hint.</summary>
    public IReadOnlyList<string> ProcessInfo => SearchSettings.ReadList(values, nameof(ProcessInfo), Array.Empty<string>());

    private string GetText(string key, string fallback) => values.TryGetValue(key, out string value) ? value : fallback;

    private bool GetBool(string key, bool fallback) => bool.TryParse(GetText(key, null), out bool value) ? value : fallback;

    private void Set(string key, object value)
    {
        values[key] = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
    }

    // A backslash starts an escape, so that line breaks and '=' never reach the file as themselves.
    private static string Escape(string text)
    {
        return text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("=", "\\q");
    }

    private static string Unescape(string text)
    {
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\\' && i + 1 < text.Length)
            {
                c = text[++i];
                c = c == 'r' ? '\r' : c == 'n' ? '\n' : c == 'q' ? '=' : c;
            }
            result.Append(c);
        }
        return result.ToString();
    }

    /// <summary>A window's saved monitor, bounds and state, kept in the settings it belongs to.</summary>
    internal sealed class WindowPlacement
    {
        private readonly AppPaths settings;

        public WindowPlacement(AppPaths settings)
        {
            this.settings = settings;
        }

        /// <summary>The device name of the screen the window was on, or empty.</summary>
        public string Monitor
        {
            get => settings.GetText("MainWindow.Monitor", string.Empty);
            set => settings.Set("MainWindow.Monitor", value);
        }

        public Rectangle? Bounds
        {
            get
            {
                int[] parts = settings.GetText("MainWindow.Bounds", string.Empty).Split(',')
                    .Select(part => int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : (int?)null)
                    .Where(number => number.HasValue).Select(number => number.Value).ToArray();
                return parts.Length == 4 ? new Rectangle(parts[0], parts[1], parts[2], parts[3]) : (Rectangle?)null;
            }
            set => settings.Set("MainWindow.Bounds", value.HasValue
                ? string.Join(",", new[] { value.Value.X, value.Value.Y, value.Value.Width, value.Value.Height }.Select(n => n.ToString(CultureInfo.InvariantCulture)))
                : string.Empty);
        }

        public FormWindowState? State
        {
            get => Enum.TryParse(settings.GetText("MainWindow.State", string.Empty), out FormWindowState state) ? state : (FormWindowState?)null;
            set => settings.Set("MainWindow.State", value?.ToString() ?? string.Empty);
        }
    }
}
