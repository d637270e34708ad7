/*
 * Lets the user choose what a scan covers and how it runs. Drives, folders, network folders and
 * zip archives are checked in a tree, and size limits, name masks and scan options are held in
 * named search profiles. Drive nodes are rebuilt from the logical drives and WMI disk data
 * whenever the form becomes visible. Children are filled lazily on each expand, and a placeholder
 * child gives a node its expand button. OnTreeAfterCheck spreads a check down to children,
 * UpdateParentState spreads it up to parents, and CollectCheckedPaths turns the tree into path
 * strings where "\*" marks recursion and "-" marks exclusion. LoadProfile and SaveProfile move
 * values between a profile and the controls, but only after the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using WmiDriveInfo;
using WmiDriveInfo.WmiObjects;

internal sealed class PathPickerForm : Form, IPathPickerHost {
  /// <summary>
  /// Default minimum in the unit at index 1 of the size combo; with that unit GetMinSizeLimit turns
  /// it into 512 &lt;&lt; 10 = 524288 bytes.
  /// </summary>
  private const int DefaultMinSize = 512;
  /// <summary>
  /// Values for a node's StateImageIndex; they index the first three pictures the designer puts in
  /// imageList (unchecked, checked, mixed). Any larger index, such as the folder picture given to
  /// action nodes, makes OnTreeBeforeCheck refuse the check.
  /// </summary>
  private const int StateUnchecked = 0;
  private const int StateChecked = 1;
  private const int StateIndeterminate = 2;
  private const string StubNodeName = "<stub>";
  private const string UncPrefix = @"\\";
  private const string ArchiveNodeName = "<Archive>";
  private const string ArchivesNodeName = "<Archives>";
  private const string AddNetworkFolderNodeName = "<AddNetworkFolder>";
  private const string AddArchiveNodeName = "<AddArchive>";
  private const string HddKey = "<hdd>";
  private const string SsdKey = "<ssd>";

  /// <summary>
  /// Tooltip texts for the toolbar buttons. Each is keyed by the button tag for the unchecked state
  /// and by a key with one substring replaced for the checked state, so four buttons give at most
  /// eight entries. ApplyLanguage overwrites them with translations and UpdateButtonToolTip picks
  /// the one for the button's state.
  /// </summary>
  private readonly SortedList<string, string> _toolTipTexts = new SortedList<string, string>(8);
  /// <summary>
  /// Folders listed under the network root. GetChildPaths reads this list on expand, and SplitPath
  /// stops climbing at an entry of it. The second constructor and LoadProfile replace its contents.
  /// </summary>
  private readonly List<string> _networkFolders = new List<string>();
  /// <summary>
  /// Archive files shown under the archives root, where each node name carries a marker prefix. The
  /// list is filtered by File.Exists when loaded from settings and again when saved.
  /// </summary>
  private readonly List<string> _archiveFiles = new List<string>();
  /// <summary>
  /// Null unless the registration check in the second constructor passes; every use tests it, and
  /// AddPaths skips network paths while it is null.
  /// </summary>
  private readonly TreeNode _networkRootNode;
  /// <summary>
  /// Created in the default constructor, so every instance has it; UpdateDriveNodes detaches it and
  /// re-adds it so it stays the last node.
  /// </summary>
  private readonly TreeNode _archivesRootNode;
  /// <summary>
  /// Empty until RefreshWmiDrivesAsync succeeds. While it is empty the group-by-disk button is
  /// disabled and no drive is seen as an SSD.
  /// </summary>
  private WmiDiskDriveInfo[] _wmiDisks = Array.Empty<WmiDiskDriveInfo>();
  /// <summary>
  /// Icon index for new nodes until their own icon arrives, and for paths with no shell icon. It
  /// comes from the temp folder's icon or, if that fails, the folder image.
  /// </summary>
  private readonly int _defaultImageIndex;

  /// <summary>
  /// Patterns from the settings' excluded folders, matched against node names, which are full
  /// paths. A match forces the node unchecked in OnTreeAfterCheck and leaves it out of
  /// CollectCheckedPaths.
  /// </summary>
  private readonly Regex[] _excludeRegexes;
  /// <summary>
  /// Usable drives found by the last UpdateDriveNodes; BuildSettings hands them to RememberDisks.
  /// </summary>
  private readonly List<DriveEntry> _drives = new List<DriveEntry>();
  /// <summary>
  /// True while drives are shown under physical disk nodes; always the inverse of
  /// groupByDiskButton.Checked.
  /// </summary>
  private bool _groupByDisk = true;
  /// <summary>
  /// Profile whose values the controls hold now. LoadProfile saves into it before switching, and
  /// OnFormShown clears it so the active profile is reloaded on each showing.
  /// </summary>
  private SearchProfile _currentProfile;
  /// <summary>
  /// Set in OnFormShown. Until then LoadProfile and SaveProfile return at once, so the combo
  /// selection made by FillProfiles in the constructor neither loads nor overwrites a profile.
  /// </summary>
  private bool _isShown;
  /// <summary>
  /// Nesting depth of OnTreeAfterCheck, which re-enters itself while cascading; the selected-paths
  /// box is rebuilt only when the depth falls back to zero.
  /// </summary>
  private int _checkDepth;
  /// <summary>
  /// True only while ForceCheck runs, so that OnTreeAfterCheck checks the node without cascading to
  /// its children.
  /// </summary>
  private bool _forceCheck;

  private IContainer components;
  private TreeView treeView;
  private Button okButton;
  private Button cancelButton;
  private GroupBox optionsGroupBox;
  private ComboBox minSizeUnitComboBox;
  private TextBox maxSizeTextBox;
  private TextBox minSizeTextBox;
  private CheckBox maxSizeCheckBox;
  private CheckBox minSizeCheckBox;
  private ImageList imageList;
  private ComboBox maxSizeUnitComboBox;
  private CheckBox skipReparseCheckBox;
  private CheckBox followPartitionsCheckBox;
  private Label excludeLabel;
  private Label includeLabel;
  private CheckBox findSkippedCheckBox;
  private CheckBox dontMixDrivesCheckBox;
  private ContextMenuStrip treeContextMenu;
  private ToolStripMenuItem checkAllMenuItem;
  private ToolStripMenuItem uncheckAllMenuItem;
  private ToolStripButton skipCdRomButton;
  private ToolStripButton skipNetworkButton;
  private ToolStripButton skipRemovableButton;
  private ToolStrip toolStrip;
  private Label extraLabel1;
  private Label extraLabel2;
  private Panel optionsPanel;
  private CheckBox searchRecycleCheckBox;
  private ToolTip toolTip;
  private ToolStripMenuItem removeNetworkFolderMenuItem;
  private Button deleteProfileButton;
  private ComboBox profileComboBox;
  private Label profileLabel;
  private TableLayoutPanel filterTableLayoutPanel;
  private TableLayoutPanel profileTableLayoutPanel;
  private Button newProfileButton;
  private Button renameProfileButton;
  private CheckBox checkEmptyFilesCheckBox;
  private TabControl pathsTabControl;
  private TabPage treeTabPage;
  private TabPage textTabPage;
  private Label textPathsLabel;
  private TextBox pathsTextBox;
  private ToolStripSeparator diskSeparator;
  private ToolStripButton groupByDiskButton;
  private OpenFileDialog openArchiveDialog;
  private SplitContainer mainSplitContainer;
  private GroupBox scanGroupBox;
  private ToolStripMenuItem removeArchiveMenuItem;
  private GroupBox threadsGroupBox;
  private GroupBox compareGroupBox;
  private CheckBox limitThreadsCheckBox;
  private ComboBox threadCountComboBox;
  private Label threadCountLabel;
  private ToolStripMenuItem extraMenuItem;
  private ToolStripMenuItem extraSubMenuItem;
  private ToolStripSeparator extraMenuSeparator;
  private ToolStripButton checkAllButton;
  private ToolStripButton uncheckAllButton;
  private ToolStripSeparator checkSeparator;
  private SplitContainer treeSplitContainer;
  private TextBox selectedPathsTextBox;
  private Label selectedPathsLabel;
  private CheckBox preferHardLinkCheckBox;
  private TableLayoutPanel buttonsTableLayoutPanel;
  private Button continueButton;
  private TextBox includeFilterTextBox;
  private TextBox excludeFilterTextBox;
  private ToolStripMenuItem slowDriveMenuItem;
  private ToolStripSeparator slowDriveSeparator;
  private ToolStripSeparator openFolderSeparator;
  private ToolStripMenuItem openFolderMenuItem;

  /// <summary>
  /// Конструктор по умолчанию
  /// </summary>
  public PathPickerForm() {
    // InitializeComponent has to run first: every later step uses its controls, and it places the
    // three state pictures at image indexes 0 to 2, which the State constants rely on.
    InitializeComponent();
    MainForm.ApplyMainIconAndFont(this);
    // The size is stored under the form's Name, the same key OnFormClosing passes to
    // SetWindowSize; an empty size means nothing was saved yet.
    Size _cSavedSize = AppPaths.Current.GetWindowSize(StringLookup.Get(1163));
    if (!_cSavedSize.IsEmpty) {
      Size = _cSavedSize;
    }

    // For this button, checked means not grouped. Changing it from the designer's true raises
    // OnGroupByDiskChanged, which sets _groupByDisk back to true and then returns because the form
    // is not visible.
    groupByDiskButton.Checked = !_groupByDisk;

    // Case-insensitive and culture-invariant; Singleline lets "." match line breaks too.
    _excludeRegexes = AppPaths.Current.Search.ExcludedFolders.Select(_ => new Regex(_, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant)).ToArray();

    foreach (ToolStripButton _eButton in new[] { skipCdRomButton, skipNetworkButton, skipRemovableButton, groupByDiskButton }) {
      // Buttons without a string Tag are skipped; each tag is used both as an image key and as a
      // tooltip key.
      if (!(_eButton.Tag is string _cKey)) continue;

      // This stored copy stays unmodified, so OnDriveFilterChanged can redraw the button from it
      // with or without the red cross.
      if (_eButton.Image != null) {
        imageList.Images.Add(_cKey, _eButton.Image);
      }
      string _cTxt = TextUtil.AsText(_eButton.Text);
      _toolTipTexts[_cKey] = _cTxt;
      // Same substring replacement as in UpdateButtonToolTip, giving the key and the text used
      // while the button is checked.
      string _cCheckedKey = _cKey.Replace(StringLookup.Get(1176), StringLookup.Get(608));
      _toolTipTexts[_cCheckedKey] = _cTxt.Replace(StringLookup.Get(1176), StringLookup.Get(608));
    }

    // Registered under keys that equal node names or disk types, so nodes and UpdateDriveNodes can
    // fetch these images by key.
    imageList.Images.Add(StringLookup.Get(1151), IconSet.NetworkRoot);
    imageList.Images.Add(StringLookup.Get(1161), IconSet.Folder);
    imageList.Images.Add(StringLookup.Get(1160), IconSet.AddNetworkFolder);
    imageList.Images.Add(StringLookup.Get(1162), IconSet.Add);
    imageList.Images.Add(StringLookup.Get(1155), IconSet.HardDisk);
    imageList.Images.Add(StringLookup.Get(1156), IconSet.SolidStateDisk);

    try {
      // The folder image is the fallback. If creating the temp folder or reading its icon throws,
      // this value stays.
      _defaultImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1161));

      // создаем временную папку, если её нет
      Directory.CreateDirectory(PathHelper.ToText(AppPaths.TempFolder));
      // GetPathIconIndex itself falls back to _defaultImageIndex, which at this point is the
      // folder image.
      _defaultImageIndex = GetPathIconIndex(PathHelper.ToText(AppPaths.TempFolder));
    }
    catch (Exception _ex) {
      ErrorLog.Log(_ex, string.Format(StringLookup.Get(1265), AppPaths.TempFolder));
    }

    // Sets this class's own DialogResult property, which hides Form.DialogResult. The OK and
    // Cancel buttons close the dialog through their own DialogResult settings instead.
    DialogResult = DialogResult.Cancel;
    if (Translations.Current != null) {
      ApplyLanguage(Translations.Current);
    }

    // Defaults
    minSizeCheckBox.Checked = true;
    // With unit index 1 selected below, GetMinSizeLimit reads this as 512 KB, i.e. 524288 bytes.
    minSizeTextBox.Text = DefaultMinSize.ToString(CultureInfo.CurrentCulture);
    // "KB"
    minSizeUnitComboBox.SelectedIndex = 1;
    // "MB"
    maxSizeUnitComboBox.SelectedIndex = 2;

    // The paths box shares the label's tooltip; ApplyLanguage repeats this after translating the
    // label.
    toolTip.SetToolTip(pathsTextBox, toolTip.GetToolTip(textPathsLabel));

    // max thread count combo box list
    int _iThreadCount = Environment.ProcessorCount * 3 / 2;
    // The list holds 1.5 times the processor count, raised up to twice the count when the profile
    // asks for more. With 8 processors the list has 12 items, or 16 for a stored count of 20.
    if (AppPaths.Current.Search.ActiveProfile.ThreadCount > _iThreadCount) _iThreadCount = Math.Min(AppPaths.Current.Search.ActiveProfile.ThreadCount, Environment.ProcessorCount * 2);
    // Items are the strings "1" to N, so item index i stands for i + 1 threads, which SaveProfile
    // and LoadProfile both assume.
    object[] _aThreadCountArr = Enumerable.Range(1, _iThreadCount).Select(_ => (object)_.ToString()).ToArray();
    threadCountComboBox.Items.AddRange(_aThreadCountArr);
    // Index 4 selects five threads, or the last item when there are fewer; LoadProfile later
    // selects the stored count.
    threadCountComboBox.SelectedIndex = Math.Min(threadCountComboBox.Items.Count - 1, 4);

    findSkippedCheckBox.ForeColor = Color.DarkBlue;

    // узел с файлами архивов
    _archivesRootNode = treeView.Nodes.Add(StringLookup.Get(1168), Resources.Text96);
    // The icon comes from GetIconIndex for a shell type rather than a path, so no file has to
    // exist.
    _archivesRootNode.SelectedImageIndex = _archivesRootNode.ImageIndex = GetIconIndex(StringLookup.Get(91));
    _archivesRootNode.ToolTipText = Resources.Text96;
    // Starts unchecked; OnTreeAfterCheck refuses to check this root while no archives are listed.
    _archivesRootNode.StateImageIndex = StateUnchecked;
    // добавляем фиктивную ноду для того, чтобы элемент TreeView отображался с кнопкой 'Expand' (plus)
    _archivesRootNode.Nodes.Add(StringLookup.Get(1152), StringLookup.Get(1152)).Checked = false;
  }

  /// <summary>
  /// Конструктор, когда заданы директории поиска.
  /// </summary>
  /// <param name="searchSettings"></param>
  public PathPickerForm(SearchSettings searchSettings) : this() {
    // Without settings or an active profile, the network root is never created and both lists stay
    // empty.
    if (searchSettings?.ActiveProfile == null) {
      return;
    }

    _networkFolders = ListUtil.CopyToList(searchSettings.NetworkFolders, 0);
    // Archive paths that no longer exist on disk are dropped here.
    _archiveFiles = searchSettings.Archives.Where(File.Exists).ToList();
    // The network root is created only when eu.cdq returns true for MainForm.Registration;
    // otherwise _networkRootNode stays null.
    if (eu.cdq(MainForm.Registration)) {
      // узел сетевых папок
      _networkRootNode = treeView.Nodes.Add(StringLookup.Get(1151), Resources.Text95);
      // The node's name and its image key are the same lookup value, which is how GetChildPaths,
      // ExpandNode and SplitPath recognise the network root.
      _networkRootNode.ImageIndex = _networkRootNode.SelectedImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1151));
      _networkRootNode.ToolTipText = Resources.Text97;
      _networkRootNode.StateImageIndex = StateUnchecked;
      // добавляем фиктивную ноду для того, чтобы элемент TreeView отображался с кнопкой 'Expand' (plus)
      _networkRootNode.Nodes.Add(StringLookup.Get(1152), StringLookup.Get(1152)).Checked = false;
    }

    // Selecting the active profile raises OnProfileChanged, but LoadProfile returns because the
    // form is not shown yet; OnFormShown loads it later.
    FillProfiles(searchSettings);
  }

  #region AddPaths() - Добавляет в дерево элементы, соответствующие директориям из массива paths

  /// <summary>Добавляет в дерево элементы, соответствующие директориям из массива paths</summary>
  /// <param name="paths"></param>
  private void AddPaths(string[] paths) {
    // Each entry is a path as CollectCheckedPaths writes it. A trailing "*" asks for a recursive
    // check, a leading "-" for an unchecked node, and a bare path checks that node alone. Nodes
    // missing along the way are created. A failing entry shows its message, and the loop goes on.
    foreach (string _sPath in paths) {
      try {
        // Network paths are dropped when there is no network root to hold them.
        if (_sPath.StartsWith(StringLookup.Get(1151), StringComparison.Ordinal) && _networkRootNode == null) continue;

        // Если данный путь является файлом архива, раскрываем узел архивов
        if (_archiveFiles.Any(_ => _.Equals(_sPath, StringComparison.OrdinalIgnoreCase))) {
          TreeNodeCollection _tArchiveNodes = _archivesRootNode?.Nodes;
          // With fewer than two children, the archives root holds only a placeholder or its add
          // node. It is expanded so the archive nodes that may be checked further down exist.
          if (_tArchiveNodes != null && _tArchiveNodes.Count < 2) {
            ExpandNode(_archivesRootNode);
          }
        }

        // Чтобы разделять пути, состоящие из множества каталогов, необходимо найти уже имеющиеся элементы
        // Например: пришла строка "P:\Multimedia\Photo\Sort*", где ноды Multimedia, Photo уже созданы.
        string _sBarePath = TextUtil.TrimStart(_sPath.Replace("*", string.Empty), '-');
        // Paths for which FolderQueries.IsFolder is false are not folders in the tree. They are matched only
        // against archive nodes by full text, and then skipped.
        if (!FolderQueries.IsFolder(_sBarePath)) {
          // Archive captions are the file paths without the marker prefix, which is why the bare
          // path can match them by Text. IsValidArchive shows a message box when the file is not a
          // readable zip.
          if (File.Exists(_sBarePath) && IsValidArchive(_sBarePath) && _archivesRootNode != null) {
            TreeNode _tArchiveNode = _archivesRootNode.Nodes.OfType<TreeNode>().FirstOrDefault(node => node.Text.Equals(_sBarePath, StringComparison.OrdinalIgnoreCase));
            if (_tArchiveNode != null) SetChecked(_tArchiveNode, true);
          }

          continue;
        }

        // SplitPath returns the path first and its ancestors after it, root last, so the loop
        // counts down to walk from the root to the path itself.
        List<string> _lPath = SplitPath(_sPath);
        TreeNodeCollection _tNodes = treeView.Nodes;
        // Network paths are resolved under the network root instead of at the top level.
        if (_sPath.StartsWith(StringLookup.Get(1151), StringComparison.Ordinal) && _networkRootNode != null) _tNodes = _networkRootNode.Nodes;
        for (int _ii = _lPath.Count - 1; _ii >= 0; _ii--) {
          string _sPart = _lPath[_ii];
          // SplitPath appends the network root's name as the outermost entry; that level was
          // already chosen above.
          if (_sPart == StringLookup.Get(1151)) continue;
          // Find matches a node's Name, which is the full path, at this level only.
          TreeNode _tNode = _tNodes.Find(_sPart, false).FirstOrDefault();
          // At the top level a drive node may sit under a physical disk node while grouping is on,
          // so the children of those nodes are searched too.
          if (_tNode == null && _tNodes == treeView.Nodes) {
            _tNode = treeView.Nodes
              .OfType<TreeNode>()
              .Where(_ => _.Tag is WmiDiskDriveInfo)
              .SelectMany(_ => _.Nodes.Find(_sPart, false))
              .FirstOrDefault();
          }

          if (_tNode == null) {
            string _cText = _sPart;
            if (!_sPart.StartsWith(StringLookup.Get(1151), StringComparison.Ordinal)) {
              // A three-character root such as "D:\" is captioned "D:". Other paths use their last
              // component, and network paths keep their full text.
              _cText = _sPart.Length == 3 ? _sPart.Substring(0, 2) : Path.GetFileName(_sPart);
            }
            // An empty level first gets a placeholder. At the top level UpdateDriveNodes removes
            // such placeholders, and elsewhere ExpandNode drops them when the parent expands.
            if (_tNodes.Count == 0) {
              _tNodes.Add(StringLookup.Get(1152), StringLookup.Get(1152));
            }

            // The new node gets its own placeholder child so it shows an expand button. It also
            // shows the default icon until UpdateIconAsync reports the real one.
            TreeNode _tNodeLastAdd = _tNodes.Add(_sPart, _cText);
            _tNodes = _tNodeLastAdd.Nodes;
            TreeNode _tDummyLast = _tNodes.Add(StringLookup.Get(1152), StringLookup.Get(1152));
            _tNodeLastAdd.StateImageIndex = StateUnchecked;
            _tNodeLastAdd.ImageIndex = _defaultImageIndex;
            _tNodeLastAdd.SelectedImageIndex = _defaultImageIndex;

            UpdateIconAsync(_sPart, image => {
              _tNodeLastAdd.ImageIndex = image;
              _tNodeLastAdd.SelectedImageIndex = image;
            });

            // check child nodes
            if (_ii == 0) {
              // For the last part only: the node is checked with its children when the path ends
              // in "*" and is not an exclusion, and left unchecked otherwise.
              SetChecked(_tNodeLastAdd, _sPath.EndsWith("*", StringComparison.Ordinal) && !_sPath.StartsWith("-"));
            }
            else {
              // Intermediate nodes take their parent's check, so a new branch under a checked node
              // stays checked.
              _tDummyLast.StateImageIndex = StateUnchecked;
              if (_tNodeLastAdd.Parent != null) {
                SetChecked(_tNodeLastAdd, _tNodeLastAdd.Parent.Checked);
              }
            }
          }
          else {
            _tNodes = _tNode.Nodes;
            if (_ii == 0) {
              // "*" checks the node and, through the cascade, its children; a bare path checks
              // only the node, via ForceCheck.
              if (_sPath.EndsWith("*", StringComparison.Ordinal)) {
                SetChecked(_tNode, true);
              }
              else {
                ForceCheck(_tNode);
              }

              // The exclusion is applied after the check above, so the node ends unchecked, and
              // the uncheck cascades to its children.
              if (_sPath.StartsWith("-")) {
                SetChecked(_tNode, false);
              }
            }
          }
        }
      }
      catch (Exception _ex) {
        // The error is shown and the loop goes on with the next path.
        MessageBox.Show(_ex.Message);
      }
    }
  }
  #endregion

  /// <summary>
  /// Заполняет комбо-бокс с наборами данных
  /// </summary>
  private void FillProfiles(SearchSettings searchSettings) {
    if (searchSettings?.ActiveProfile == null) {
      return;
    }

    // Profiles.Normalize runs before the lists are read.
    searchSettings.Profiles.Normalize();
    profileComboBox.Items.Clear();
    // The default profile is item 0 after every fill, which OnProfileChanged relies on to keep it
    // from being renamed or deleted.
    profileComboBox.Items.Add(searchSettings.Profiles.Default);
    object[] _aUserProfiles = searchSettings.Profiles.GetUserProfiles().Cast<object>().ToArray();
    profileComboBox.Items.AddRange(_aUserProfiles);
    // Raises OnProfileChanged, which sets the active profile and calls LoadProfile.
    profileComboBox.SelectedItem = searchSettings.ActiveProfile;
  }

  private void LoadProfile(SearchProfile profile) {
    // Replaces the controls' contents with the profile's values, after saving the controls into
    // the profile they came from. Ignored before the form is shown, for null, and for the profile
    // already loaded.
    if (!_isShown) return;

    if (profile == null || ReferenceEquals(profile, _currentProfile)) {
      return;
    }
    // Saving first keeps edits made under the previous profile. On the first load _currentProfile
    // is null, and SaveProfile does nothing.
    SaveProfile(_currentProfile);
    _currentProfile = profile;

    // The unit picked is the largest of bytes, KB and MB that divides the size exactly, and the
    // text shows the size shifted right by ten bits per unit step. 524288 gives index 1 and "512",
    // 3145728 gives index 2 and "3", and 1500 stays at index 0 as "1500".
    int _iMultiplier = 0;
    if (profile.MinSize > 0) {
      minSizeCheckBox.Checked = true;
      // восстанавливаем множитель
      _iMultiplier = 0;
      if (profile.MinSize % (1024 * 1024) == 0) {
        _iMultiplier = 2;
      }
      else if (profile.MinSize % 1024 == 0) {
        _iMultiplier = 1;
      }
      minSizeUnitComboBox.SelectedIndex = _iMultiplier;
      minSizeTextBox.Text = (profile.MinSize >> (10 * _iMultiplier)).ToString(CultureInfo.CurrentCulture);
    }
    else {
      // A zero or negative minimum: the field shows 0 and the limit is off, so GetMinSizeLimit
      // returns 0.
      minSizeTextBox.Text = 0.ToString(CultureInfo.CurrentCulture);
      minSizeCheckBox.Checked = false;
    }

    // long.MaxValue is the "no maximum" value written by GetMaxSizeLimit; anything smaller turns the
    // maximum box on.
    if (profile.MaxSize < long.MaxValue) {
      // Same unit choice as for the minimum; for example, 2147483648 gives index 2 and "2048".
      _iMultiplier = 0;
      maxSizeCheckBox.Checked = true;
      // восстанавливаем множитель
      if (profile.MaxSize % (1024 * 1024) == 0) {
        _iMultiplier = 2;
      }
      else if (profile.MaxSize % 1024 == 0) {
        _iMultiplier = 1;
      }
      maxSizeUnitComboBox.SelectedIndex = _iMultiplier;
      maxSizeTextBox.Text = (profile.MaxSize >> (10 * _iMultiplier)).ToString(CultureInfo.CurrentCulture);
    }
    else {
      // The old text stays in the box; GetMaxSizeLimit ignores it while the box is unchecked.
      maxSizeCheckBox.Checked = false;
    }

    skipReparseCheckBox.Checked = profile.SkipReparse;
    followPartitionsCheckBox.Checked = profile.FollowPartitions;
    checkEmptyFilesCheckBox.Checked = profile.CheckEmpty;
    // Runs before the two licensed boxes are set, so a disabled box keeps its state instead of
    // taking the profile's.
    UpdateOptionAvailability();
    string _cExcludeMasks = JoinPaths(profile.ExcludeMasks);
    // An empty exclude list shows as "*", which SaveProfile turns back into an empty list, so "*"
    // and no masks are one stored state.
    excludeFilterTextBox.Text = _cExcludeMasks.Length > 0 ? _cExcludeMasks : "*";
    string _cIncludeMasks = JoinPaths(profile.IncludeMasks);
    includeFilterTextBox.Text = _cIncludeMasks.Length > 0 ? _cIncludeMasks : string.Empty;

    if (findSkippedCheckBox.Enabled) {
      findSkippedCheckBox.Checked = profile.FindSkipped;
    }
    if (searchRecycleCheckBox.Enabled) {
      searchRecycleCheckBox.Checked = profile.SearchRecycle;
    }
    preferHardLinkCheckBox.Checked = profile.PreferHardLink;
    dontMixDrivesCheckBox.Checked = profile.DontMixDrives;
    skipCdRomButton.Checked = profile.SkipCdRom;
    skipNetworkButton.Checked = profile.SkipNetwork;
    skipRemovableButton.Checked = profile.SkipRemovable;
    // The button's meaning is inverted: checked means not grouped.
    groupByDiskButton.Checked = !profile.GroupByDisk;
    limitThreadsCheckBox.Checked = profile.LimitThreads;
    // NumberUtil.Clamp keeps the stored count within the list, and subtracting one gives the index
    // of the item showing that count, so 5 selects "5".
    threadCountComboBox.SelectedIndex = NumberUtil.Clamp(1, profile.ThreadCount, threadCountComboBox.Items.Count) - 1;

    // The hard-link tooltip template gets profile.HardLinkValue in place of a placeholder; without
    // a translated template the tooltip stays as it was.
    TranslationEntry _eHardLinkTip = Translations.Lookup(TextUtil.AsText(preferHardLinkCheckBox.Tag), StringLookup.Get(513), null);
    if (TranslationEntries.IsSet(_eHardLinkTip)) {
      toolTip.SetToolTip(preferHardLinkCheckBox, TranslationEntry.GetText(_eHardLinkTip.Replace(StringLookup.Get(1153), profile.HardLinkValue.ToString())));
    }

    // The profile's archive and network lists replace the dialog's before the tree is rechecked,
    // so AddPaths and later expands use the new lists.
    _archiveFiles.Clear();
    _archiveFiles.AddRange(profile.Archives);
    _networkFolders.Clear();
    _networkFolders.AddRange(profile.NetworkFolders);
    // Everything is unchecked first, so only the profile's paths end up checked.
    CheckAllNodes(false);

    AddPaths(profile.Paths);
    // Scrolls checked nodes into view and opens partly checked ones.
    EnsureCheckedVisible();
  }

  /// <summary>
  /// Записывает в профиль все введённые пользователем данные и параметры сканирования
  /// </summary>
  private void SaveProfile(SearchProfile profile) {
    // Does nothing before the form is shown or for a null profile. Otherwise every option, mask
    // list and path list of the profile is overwritten from the controls.
    if (!_isShown) return;

    if (profile == null) return;

    // In bytes: 0 when the minimum is off, long.MaxValue when the maximum is off.
    profile.MinSize = GetMinSizeLimit();
    profile.MaxSize = GetMaxSizeLimit();
    // Reparse skipping is stored only while its box is enabled, which OnMinSizeChanged allows for
    // minimums under 800 bytes.
    profile.SkipReparse = skipReparseCheckBox.Enabled && skipReparseCheckBox.Checked;
    profile.FollowPartitions = followPartitionsCheckBox.Checked;
    profile.CheckEmpty = checkEmptyFilesCheckBox.Checked;
    // These two options are stored as true only when the matching eu check on
    // MainForm.Registration returns true and the box is checked.
    profile.FindSkipped = eu.cdo(MainForm.Registration) && findSkippedCheckBox.Checked;
    profile.SearchRecycle = eu.cdn(MainForm.Registration) && searchRecycleCheckBox.Checked;
    profile.PreferHardLink = preferHardLinkCheckBox.Checked;
    profile.DontMixDrives = dontMixDrivesCheckBox.Checked;
    profile.SkipCdRom = skipCdRomButton.Checked;
    profile.SkipNetwork = skipNetworkButton.Checked;
    profile.SkipRemovable = skipRemovableButton.Checked;
    profile.GroupByDisk = _groupByDisk;

    // Both mask lists start empty and are replaced below only when parsing leaves at least one
    // entry.
    profile.ExcludeMasks = Array.Empty<string>();
    profile.IncludeMasks = Array.Empty<string>();
    profile.LimitThreads = limitThreadsCheckBox.Checked;
    // The count is written only while limiting is on, so turning the limit off keeps the last
    // count.
    if (profile.LimitThreads) profile.ThreadCount = threadCountComboBox.SelectedIndex + 1;

    char[] _aInvalidPathChars = Path.GetInvalidPathChars();
    char[] _aFolderSeparators = PathHelper.FolderSeparators;
    // Entries may be separated by semicolons or commas; JoinPaths writes them back with
    // semicolons.
    char[] _aSeparators = { ';', ',' };

    // do not allow slashes or reverse slashes etc.
    if (excludeFilterTextBox.Text.Length > 0) {
      List<string> _listEx = new List<string>();
      // Each entry is trimmed and cut to the part after its last folder separator. It is dropped
      // if empty or if it holds an invalid path character. A bare extension gains a leading "*",
      // so ".log" becomes "*.log".
      foreach (string _cRawItem in excludeFilterTextBox.Text.Split(_aSeparators)) {
        string _cItem = _cRawItem.Trim();
        // Only the part after the last character from PathHelper.FolderSeparators is kept, so a typed folder prefix is
        // dropped and just the name mask remains.
        int _idxFolderEnd = _cItem.LastIndexOfAny(_aFolderSeparators);
        if (_idxFolderEnd >= 0) {
          _cItem = _cItem.Substring(_idxFolderEnd + 1, _cItem.Length - _idxFolderEnd - 1);
        }

        // Empty entries, as from "a;;b" or a trailing separator, are skipped.
        if (_cItem.Length == 0) continue;

        // if argument contains everything, then ignore all other arguments
        if (_cItem == "*" || _cItem == StringLookup.Get(1154)) {
          // "*" or the other match-all value clears the list and stops, leaving ExcludeMasks
          // empty.
          _listEx.Clear();
          break;
        }

        // Such entries are dropped silently; OnFilterTextChanged turns the box red while they are
        // present.
        if (_cItem.IndexOfAny(_aInvalidPathChars) >= 0) {
          continue;
        }

        // make a mask from a plain extension
        if (_cItem.Length > 1 && _cItem.IndexOf('*') < 0 && _cItem.StartsWith(".", StringComparison.Ordinal)) {
          // Only when the entry is longer than one character, has no "*" and starts with ".", so
          // "." alone stays as typed.
          _cItem = "*" + _cItem;
        }
        _listEx.Add(_cItem);
      }

      if (!ListUtil.IsNullOrEmpty(_listEx)) {
        profile.ExcludeMasks = _listEx.ToArray();
      }
    }

    // Include masks follow the same rules, except that "*" is kept as an ordinary mask instead of
    // clearing the list.
    if (includeFilterTextBox.Text.Length > 0) {
      List<string> _listInc = new List<string>();
      foreach (string _cRawItem in includeFilterTextBox.Text.Split(_aSeparators)) {
        string _cItem = _cRawItem.Trim();
        int _idxFolderEnd = _cItem.LastIndexOfAny(_aFolderSeparators);
        if (_idxFolderEnd >= 0) {
          _cItem = _cItem.Substring(_idxFolderEnd + 1, _cItem.Length - _idxFolderEnd - 1);
        }

        if (_cItem.Length == 0) {
          continue;
        }
        if (_cItem.IndexOfAny(_aInvalidPathChars) >= 0) {
          continue;
        }

        // make a mask from a plain extension
        if (_cItem.Length > 1 && _cItem.IndexOf('*') < 0 && _cItem.StartsWith(".", StringComparison.Ordinal)) {
          _cItem = "*" + _cItem;
        }
        _listInc.Add(_cItem);
      }

      if (!ListUtil.IsNullOrEmpty(_listInc)) {
        profile.IncludeMasks = _listInc.ToArray();
      }
    }

    // The paths always come from the tree here, whichever tab is open; BuildSettings reads the
    // text tab separately.
    profile.Paths = GetSearchPaths(true);
    profile.NetworkFolders = _networkFolders.ToArray();
    // Archives that vanished since they were added are dropped.
    profile.Archives = _archiveFiles.Where(File.Exists).ToArray();
  }

  #region UpdateOptionAvailability() - Отключает недоступные опции

  /// <summary>
  /// Если опция недоступна - она отключается
  /// </summary>
  private void UpdateOptionAvailability() {
    // This only disables the boxes; nothing here enables them again.
    if (!LicenseChecker.IsValid(ScanSession.GetLicense())) {
      findSkippedCheckBox.Enabled = searchRecycleCheckBox.Enabled = false;
    }
  }
  #endregion

  #region SplitPath(string) - Преобразует строку пути в список директорий

  /// <summary>
  /// Преобразует строку пути в список директорий
  /// </summary>
  /// <param name="path"></param>
  /// <returns></returns>
  private List<string> SplitPath(string path) {
    // Returns the path, without a leading "-" or a trailing mask segment, followed by its
    // ancestors as PathHelper.GetDirectory gives them, root last. An empty path gives an empty
    // list. AddPaths walks the list backwards.
    string _cPath = path.TrimStart('-');
    List<string> _listPath = new List<string>();
    if (TextUtil.HasText(_cPath)) {
      // A trailing "*" marks a recursive path; the mask segment is removed so the list starts at
      // the folder itself.
      if (TextUtil.LastChar(_cPath) == '*') {
        _cPath = PathHelper.GetDirectory(_cPath, false);
      }

      _listPath.Add(_cPath);
      // Stops at three characters or fewer, the length of a drive root like "D:\".
      while (_cPath != null && _cPath.Length > 3) {
        // путь лежит внутри одной из сетевых папок
        if (_networkFolders.Any(_ => TextUtil.EqualsIgnoreCase(_, _cPath))) {
          // A folder listed as a network folder ends the walk, with the network root's name
          // appended as the outermost entry.
          _listPath.Add(StringLookup.Get(1151));
          break;
        }

        string _cParent = PathHelper.GetDirectory(_cPath, false);
        // A network path whose parent cannot be found any higher is also closed with the network
        // root's name.
        if (_cParent == _cPath && path.StartsWith(StringLookup.Get(1151), StringComparison.Ordinal)) {
          _listPath.Add(StringLookup.Get(1151));
          break;
        }

        // A parent already in the list ends the walk, so a GetDirectory result that does not
        // shrink cannot loop forever.
        if (_listPath.Contains(_cParent))
          break;
        _listPath.Add(_cParent);
        _cPath = _cParent;
      }
    }

    return _listPath;
  }
  #endregion

  #region Override and utility methods

  /// <summary>
  /// Controls whose Tag is a translation key. ApplyLanguage and CollectTranslations walk this same
  /// list, so they read and write the same keys.
  /// </summary>
  private IEnumerable<Control> GetTranslatableControls() => new Control[] { this, minSizeCheckBox, maxSizeCheckBox, skipReparseCheckBox, followPartitionsCheckBox, checkEmptyFilesCheckBox, dontMixDrivesCheckBox, searchRecycleCheckBox, findSkippedCheckBox, preferHardLinkCheckBox, okButton, continueButton, cancelButton, profileLabel, excludeLabel, includeLabel, excludeFilterTextBox, includeFilterTextBox, newProfileButton, deleteProfileButton, renameProfileButton, textPathsLabel, selectedPathsLabel, treeTabPage, textTabPage, scanGroupBox, compareGroupBox, threadsGroupBox, limitThreadsCheckBox, threadCountLabel };

  /// <summary>
  /// Перевод формы
  /// </summary>
  /// <param name="translations"></param>
  public void ApplyLanguage(Dictionary<string, string> translations) {
    // Context menu items are translated by MainForm.ApplyTranslation.
    foreach (ToolStripItem _cItem in treeContextMenu.Items) {
      MainForm.ApplyTranslation(translations, _cItem);
    }

    // #289 May truncate a text by one-liner strings
    int _iOldSizeRight = Math.Max(minSizeCheckBox.Right, maxSizeCheckBox.Right);
    // Right edges before translation; afterwards the size fields and filter boxes are shifted by
    // how much their labels grew.
    int _iOldFilterLabelRight = Math.Max(excludeLabel.Right, includeLabel.Right);
    int _iOldFilterBoxRight = excludeFilterTextBox.Right;

    foreach (Control _cControl in GetTranslatableControls()) {
      // A tag ending in the suffix from StringLookup.Get(513) supplies only a tooltip. Any other
      // tag supplies the text, and the tag plus that suffix supplies the tooltip.
      string _cLine = TextUtil.OrEmpty(_cControl.Tag as string);
      string _cToolTip;

      TranslationEntry _eEntry = Translations.Find(translations, _cLine, null, null);

      if (!_cLine.EndsWith(StringLookup.Get(513), StringComparison.OrdinalIgnoreCase)) {
        if (TranslationEntries.IsSet(_eEntry)) {
          _cControl.Text = TranslationEntry.GetText(_eEntry);
        }

        _cToolTip = TranslationEntry.GetText(Translations.Find(translations, _cLine, StringLookup.Get(513), string.Empty));
      }
      else {
        _cToolTip = TranslationEntry.GetText(_eEntry);
      }

      // An empty tooltip translation leaves the existing tooltip in place.
      if (TextUtil.HasText(_cToolTip)) {
        toolTip.SetToolTip(_cControl, _cToolTip);
      }
    }

    // The keys are copied to an array first because the loop assigns into the same list.
    foreach (string _cKey in _toolTipTexts.Keys.ToArray()) {
      TranslationEntry _eEntry = Translations.Find(translations, _cKey, null, null);
      if (TranslationEntries.IsSet(_eEntry)) {
        _toolTipTexts[_cKey] = TranslationEntry.GetText(_eEntry);
      }
    }

    // Each button's tooltip is then picked again for its checked state.
    foreach (ToolStripButton _eButton in toolStrip.Items.OfType<ToolStripButton>()) {
      MainForm.ApplyTranslation(translations, _eButton);
      UpdateButtonToolTip(_eButton);
    }

    // The designer's three unit names are replaced by four translated ones, and each combo's
    // selection is restored by index.
    object[] _oTransSizeTypes = { Resources.Text7, Resources.Text8, Resources.Text9, Resources.Text10 };
    if (_oTransSizeTypes.Length != 0) {
      int _iSelectedIdx = minSizeUnitComboBox.SelectedIndex;
      minSizeUnitComboBox.Items.Clear();
      minSizeUnitComboBox.Items.AddRange(_oTransSizeTypes);
      if (_iSelectedIdx < _oTransSizeTypes.Length) {
        minSizeUnitComboBox.SelectedIndex = _iSelectedIdx;
      }

      _iSelectedIdx = maxSizeUnitComboBox.SelectedIndex;
      maxSizeUnitComboBox.Items.Clear();
      maxSizeUnitComboBox.Items.AddRange(_oTransSizeTypes);
      if (_iSelectedIdx < _oTransSizeTypes.Length) {
        maxSizeUnitComboBox.SelectedIndex = _iSelectedIdx;
      }
    }

    toolTip.SetToolTip(pathsTextBox, toolTip.GetToolTip(textPathsLabel));

    // #289 May truncate a text by one-liner strings
    int _iNewSizeRight = Math.Max(minSizeCheckBox.Right, maxSizeCheckBox.Right);
    // Moved by the growth of the wider checkbox. If its right edge moves from 89 to 110, both size
    // boxes and both unit combos move 21 pixels right.
    minSizeTextBox.Left = minSizeTextBox.Left + (_iNewSizeRight - _iOldSizeRight);
    maxSizeTextBox.Left = minSizeTextBox.Left;

    minSizeUnitComboBox.Left = minSizeUnitComboBox.Left + (_iNewSizeRight - _iOldSizeRight);
    maxSizeUnitComboBox.Left = minSizeUnitComboBox.Left;

    // #289 May truncate a text by one-liner strings
    int _iNewFilterLabelRight = Math.Max(excludeLabel.Right, includeLabel.Right);
    // The filter boxes move right by as much as the wider label grew.
    excludeFilterTextBox.Left = excludeFilterTextBox.Left + (_iNewFilterLabelRight - _iOldFilterLabelRight);
    includeFilterTextBox.Left = excludeFilterTextBox.Left;

    // The box shrinks by the distance its right edge moved, so its right edge ends where it was
    // before translation; a 10 pixel shift gives a box 10 pixels narrower.
    excludeFilterTextBox.Width = excludeFilterTextBox.Width - (excludeFilterTextBox.Right - _iOldFilterBoxRight);
    includeFilterTextBox.Width = excludeFilterTextBox.Width;

    // The profile combo takes the filter boxes' width.
    profileComboBox.Width = includeFilterTextBox.Width;

    {
      // check all new translated controls don't exceed window borders
      foreach (Control _eControl in new Control[] { minSizeUnitComboBox, skipReparseCheckBox, followPartitionsCheckBox, findSkippedCheckBox, preferHardLinkCheckBox, checkEmptyFilesCheckBox, dontMixDrivesCheckBox, searchRecycleCheckBox }) {
        // A control reaching the group box edge widens the form by the amount it sticks out plus 2
        // pixels.
        if (_eControl.Right + _eControl.Margin.Right >= optionsGroupBox.Width) {
          Width += _eControl.Right + 2 - optionsGroupBox.Width;
        }
      }

      // some controls may exceed side panel (at max DPI?)
      if (findSkippedCheckBox.Right >= scanGroupBox.Right + 10) {
        // Moves the splitter left to give the options side room. With a right edge of 380 against
        // 364, the splitter moves 380 - 364 + 10 = 26 pixels.
        int _iDiff = findSkippedCheckBox.Right - scanGroupBox.Right + 10;
        mainSplitContainer.SplitterDistance -= _iDiff;
      }
    }
  }

  /// <summary>
  /// Emits key and text pairs for every translatable string, the reverse of ApplyLanguage. Tags map
  /// to texts, and tags plus the tooltip suffix map to tooltips. Then come the unit names joined by
  /// newlines, the toolbar items with their drop-down children, the context menu and the stored
  /// button tooltips.
  /// </summary>
  public void CollectTranslations(IStringSink sink) {
    foreach (Control _cControl in GetTranslatableControls()) {
      string _cLine = TextUtil.OrEmpty(_cControl.Tag as string);

      // Tooltip-only tags get no text entry.
      if (!_cLine.EndsWith(StringLookup.Get(513), StringComparison.OrdinalIgnoreCase)) {
        sink.Add(_cControl.Tag as string, _cControl.Text);
      }

      string _cToolTip = toolTip.GetToolTip(_cControl);
      if (TextUtil.HasText(_cToolTip)) {
        // A tag that already ends in the suffix does not get it a second time.
        if (!_cLine.EndsWith(StringLookup.Get(513), StringComparison.OrdinalIgnoreCase)) {
          _cLine += StringLookup.Get(513);
        }
        sink.Add(_cLine, _cToolTip);
      }
    }

    // Add translation of size unit names
    string[] _cSizeTypes = minSizeUnitComboBox.Items.OfType<string>().ToArray();
    sink.Add(minSizeUnitComboBox.Tag as string, string.Join("\n", _cSizeTypes));

    foreach (ToolStripItem _cItem in toolStrip.Items) {
      sink.Add(_cItem.Tag as string, _cItem.Text);

      // replace underlying items
      if (_cItem is ToolStripDropDownItem _cDropDownItem) {
        for (int _ii = 0; _ii < _cDropDownItem.DropDownItems.Count; _ii++) {
          sink.Add(_cDropDownItem.DropDownItems[_ii].Tag as string, _cDropDownItem.DropDownItems[_ii].Text);
        }
      }
    }

    foreach (ToolStripItem _cItem in treeContextMenu.Items) {
      MainForm.CollectTranslationKeys(_cItem, sink);
    }

    // extra translation
    foreach (KeyValuePair<string, string> _cTextPair in _toolTipTexts) {
      sink.Add(_cTextPair.Key, _cTextPair.Value);
    }
  }
  #endregion

  /// <summary>
  /// Decides whether a drive gets a node: it must be non-null, ready, and not of a type hidden by
  /// the skip buttons. The test runs on a worker and counts as false if it does not finish within
  /// one second, so a drive that hangs on IsReady does not hold up the UI. Any exception is logged
  /// and gives false.
  /// </summary>
  private bool IsDriveUsable(DriveEntry drive) {
    if (drive == null) return false;

    Task<bool> _tCheck = Task.Factory.StartNew<bool>(() => {
      try {
        if (!drive.IsReady) return false;

        DriveType _driveType = drive.DriveType;
        if (_driveType == DriveType.Removable && skipRemovableButton.Checked || _driveType == DriveType.CDRom && skipCdRomButton.Checked || _driveType == DriveType.Network && skipNetworkButton.Checked) return false;

        return true;
      }
      catch (Exception _ex) {
        ErrorLog.Log(_ex, StringLookup.Get(2233));
      }

      return false;
    });
    // On a timeout Result is not read, and the worker is left to finish on its own.
    return _tCheck.Wait(1000) && _tCheck.Result;
  }

  /// <summary>
  /// Runs each time the form becomes visible. The WMI data is refreshed before the drive nodes are
  /// rebuilt, because SSD marks and disk grouping depend on it.
  /// </summary>
  private async void OnVisibleChanged(object sender, EventArgs e) {
    if (!Visible) return;

    await RefreshWmiDrivesAsync();

    // Grouping needs WMI disks, so the button is disabled while none are known.
    groupByDiskButton.Enabled = _wmiDisks.Length != 0;
    UpdateDriveNodes();
    EnsureCheckedVisible();
  }

  #region EnsureCheckedVisible()

  /// <summary>
  /// Brings every checked node except placeholders into view and expands the partly checked ones.
  /// </summary>
  private void EnsureCheckedVisible() {
    // The matches are copied to a list first, because expanding runs ExpandNode, which changes the
    // node collections FindNodes would still be walking.
    foreach (TreeNode _tChecked in FindNodes(treeView.Nodes, node => node.Checked && node.Name != StringLookup.Get(1152)).ToList()) {
      try {
        _tChecked.EnsureVisible();
        // indeterminate
        if (_tChecked.StateImageIndex == StateIndeterminate) _tChecked.Expand();
      }
      catch {
      }
    }
  }

  #endregion

  /// <summary>
  /// Syncs the drive nodes with the logical drives and arranges them, either under physical disk
  /// nodes or flat at the top level, with the network and archives roots last.
  /// </summary>
  private void UpdateDriveNodes() {
    ListUtil.ForEach(treeView.Nodes.OfType<TreeNode>(), node => {
      // Top-level placeholders, such as the one AddPaths adds to an empty tree, are removed.
      if (node.Name == StringLookup.Get(1152)) {
        node.Remove();
      }
    });

    // проверяем, есть ли среди доступных путей поиска новые дисковые устройства
    string[] _slLogicalDrives = Directory.GetLogicalDrives();

    // Existing drive nodes anywhere in the tree, including under disk nodes, whose name is a
    // logical drive root.
    List<TreeNode> _eRootNodes = FindNodes(treeView.Nodes, _ => VersionInfoHelper.Contains(_slLogicalDrives, _.Name)).ToList();

    // удаляем отсутствующие или отфильтрованные диски
    foreach (TreeNode _eRemovedNode in _eRootNodes) {
      // Drives that are filtered out or not ready lose their node, as do nodes without a
      // DriveEntry tag yet; a usable drive gets a new node below.
      if (VersionInfoHelper.IndexOf(_slLogicalDrives, _eRemovedNode.Name) < 0 || !IsDriveUsable(_eRemovedNode.Tag as DriveEntry)) {
        _eRemovedNode.Remove();
      }
    }

    _drives.Clear();
    // Goes in logical drive order; the index is where a missing node is inserted.
    for (int _ii = 0; _ii < _slLogicalDrives.Length; _ii++) {
      string _cDrive = _slLogicalDrives[_ii];
      DriveEntry _eDrive = new DriveEntry(_cDrive);
      if (!IsDriveUsable(_eDrive)) continue;

      _drives.Add(_eDrive);

      string _cCaption = GetDriveCaption(_eDrive);
      // Only nodes still in the tree are reused; those removed above are replaced by fresh,
      // unchecked nodes.
      TreeNode _eRootNode = _eRootNodes.FirstOrDefault(_ => _.Name == _cDrive && _.TreeView != null);
      if (_eRootNode == null) {
        // New drives, and drives whose node was removed above, are inserted at their index in the
        // logical drive list so they keep drive-letter order.
        _eRootNode = treeView.Nodes.Insert(_ii, _cDrive, _cCaption);
        _eRootNode.Nodes.Add(
            StringLookup.Get(1152),
            StringLookup.Get(1152))
          .Checked = _eRootNode.Checked;
        _eRootNode.StateImageIndex = StateUnchecked;
      }
      else {
        // An existing node only gets a fresh caption and keeps its children and checks.
        _eRootNode.Text = _cCaption;
      }

      _eRootNode.SelectedImageIndex = _eRootNode.ImageIndex = GetPathIconIndex(_cDrive);
      // A new DriveEntry replaces the node's tag on every pass.
      _eRootNode.Tag = _eDrive;

      // remove the dummy node of a drive without subdirectories
      BackgroundTasks.RunWithFaultLogging(() => {
        // Runs off the UI thread; for a drive without subfolders, the lone placeholder is cleared
        // on the UI thread so no expand button shows.
        if (HasSubdirectories(_eRootNode.Name)) return;

        BeginInvoke((Action)(() => {
          try {
            // Tested again on the UI thread, since the node may have been expanded or changed in
            // the meantime.
            if (_eRootNode.Nodes.Count == 1 && _eRootNode.Nodes[0].Name == StringLookup.Get(1152)) _eRootNode.Nodes.Clear();
          }
          catch (Exception _e) {
            ErrorLog.Log(_e, StringLookup.Get(2234));
          }
        }));
      });
    }

    // Drive nodes are collected before rearranging, and the two roots are detached so they can be
    // appended after the drives.
    List<TreeNode> _driveTreeNodes = FindNodes(treeView.Nodes, node => node.Tag is DriveEntry).ToList();
    _networkRootNode?.Remove();
    _archivesRootNode.Remove();

    if (_groupByDisk) {
      int _iDiskIndex = 0;
      // Only disks with drive letters, ordered by their first letter, so disk nodes follow
      // drive-letter order.
      List<WmiDiskDriveInfo> _lWmiDisks = _wmiDisks.Where(disk => disk.DriveLetters.Any()).OrderBy(disk => disk.DriveLetters.First()).ToList();

      List<DiskNode<TreeNode, WmiDiskDriveInfo>> _lDiskNodes = treeView.Nodes.OfType<TreeNode>().Where(_ => _.Tag is WmiDiskDriveInfo).Select(_ => new DiskNode<TreeNode, WmiDiskDriveInfo>(_, _.Tag as WmiDiskDriveInfo ?? new WmiDiskDriveInfo())).ToList();
      foreach (DiskNode<TreeNode, WmiDiskDriveInfo> _eDiskNode in _lDiskNodes) {
        // A disk node whose PNPDeviceID matches no listed disk is removed.
        if (_lWmiDisks.All(_ => _.PNPDeviceID != _eDiskNode.DriveInfo?.PNPDeviceID)) {
          _eDiskNode.Node.Remove();
        }
      }

      foreach (WmiDiskDriveInfo _eDisk in _lWmiDisks) {
        // An existing disk node is reused only when its DeviceID matches and it holds the disk's
        // first drive letter; otherwise a new one is inserted at the disk's position.
        TreeNode _eDriveNode = _lDiskNodes
          .Where(_ => _.DriveInfo.DeviceID == _eDisk.DeviceID && _.DriveInfo.DriveLetters.Any(letter => letter == ListUtil.FirstItem(_eDisk.DriveLetters)))
          .Select(_ => _.Node)
          .FirstOrDefault();
        if (_eDriveNode == null) {
          _eDriveNode = treeView.Nodes.Insert(_iDiskIndex, _eDisk.DeviceID, _eDisk.Caption);
        }

        // Tag, colour and icon are set inside this loop, so a disk for which GetDriveFolders
        // yields no name gets none of them.
        foreach (string _cDriveName in GetDriveFolders(_eDisk)) {
          _eDriveNode.Tag = _eDisk;
          _eDriveNode.ForeColor = Color.DarkBlue;
          _eDriveNode.ImageIndex = imageList.Images.IndexOfKey(_eDisk.IsSsd ? StringLookup.Get(1156) : StringLookup.Get(1155));
          // -1 shows no state image, and OnTreeBeforeCheck refuses checks on disk nodes anyway;
          // CheckAllNodes sets their drives directly.
          _eDriveNode.StateImageIndex = -1;

          // Move tree nodes from root to the disk node
          TreeNode _eDriveTreeNode = _driveTreeNodes.FirstOrDefault(_ => DiskUtil.DriveName(_.Name) == _cDriveName);
          if (_eDriveTreeNode == null) {
            continue;
          }

          // The drive node is moved, not copied, so it keeps its children and checks. ExpandNode
          // ignores disk nodes, so expanding the disk node does not rebuild them.
          _eDriveTreeNode.Remove();
          _eDriveNode.Nodes.Add(_eDriveTreeNode);
          _eDriveNode.Expand();
        }
        _iDiskIndex++;
      }
    }
    else {
      // remove all WMI disks nodes
      List<TreeNode> _ctnWmiNodes = treeView.Nodes.OfType<TreeNode>().Where(_ => _.Tag is WmiDiskDriveInfo).ToList();
      // Temporary end marker, used as the insertion point when no drive sorts after a moved node;
      // it is removed at the end.
      TreeNode _eEndNode = treeView.Nodes.Add("-");
      foreach (TreeNode _cDiskNode in _ctnWmiNodes) {
        TreeNodeCollection _oDiskChilds = _cDiskNode.Nodes;
        // Children are moved last to first, so the indexes of the remaining ones do not shift.
        for (int _iChild = _oDiskChilds.Count - 1; _iChild >= 0; _iChild--) {
          TreeNode _tNode = _oDiskChilds[_iChild];

          // сортируем вставку
          TreeNode _eBeforeThisNode = treeView.Nodes.OfType<TreeNode>()
                                            .Where(_ => _.Tag is DriveEntry)
                                            .FirstOrDefault(_ => String.Compare(_.Name, _tNode.Name, StringComparison.Ordinal) > 0) ??
                                      _eEndNode; // если не нашли, то вставляем перед завершающей нодой

          _tNode.Remove();
          // Inserted before the first top-level drive whose name is greater by ordinal comparison.
          // With "C:\" and "F:\" at the top, "D:\" goes before "F:\".
          treeView.Nodes.Insert(treeView.Nodes.IndexOf(_eBeforeThisNode), _tNode);
        }

        _cDiskNode.Remove();
      }

      _eEndNode.Remove();
    }

    // The network root, then the archives root, are appended after all drive and disk nodes.
    if (_networkRootNode != null) treeView.Nodes.Add(_networkRootNode);
    treeView.Nodes.Add(_archivesRootNode);
  }

  #region GetDriveCaption(drive) - Generate proposed caption for tree Node

  /// <summary>
  /// Generate proposed caption for tree Node
  /// </summary>
  /// <param name="drive">drive</param>
  /// <returns></returns>
  private string GetDriveCaption(DriveEntry drive) {
    // The caption starts as the drive name. A non-blank label is combined with it by a lookup
    // format, and an SSD or a drive marked slow gets a bracketed suffix. A failure is logged, and
    // whatever caption was built so far is returned.
    string _cCaption = DiskUtil.DriveName(drive.Root);
    try {
      if (TextUtil.HasText(TextUtil.TrimOrEmpty(drive.Label))) {
        _cCaption = string.Format(CultureInfo.CurrentCulture, StringLookup.Get(28), drive.Label, _cCaption).Trim();
      }

      (bool _bSsd, bool _bSlow) = GetDriveSpeed(drive);
      // SSDs and slow drives get the same suffix.
      if (_bSsd || _bSlow) {
        string _cSuffix = StringLookup.Get(1157);
        _cCaption = _cCaption + StringLookup.Get(30) + _cSuffix + "]";
      }
    }
    catch (Exception _ex) {
      ErrorLog.Log(_ex, StringLookup.Get(1158));
    }

    return _cCaption;
  }

  /// <summary>
  /// Get SSD-flag and slow-drive status (by settings)
  /// </summary>
  /// <param name="drive"></param>
  /// <returns></returns>
  private (bool, bool) GetDriveSpeed(DriveEntry drive) {
    // The first item is true when the drive is on a WMI disk reported as SSD. The second is true
    // when the settings mark its slow key as slow. An SSD is returned as not slow without
    // consulting the settings.
    string _cDriveName = DiskUtil.DriveName(drive.Root);
    WmiDiskDriveInfo _eDisk = _wmiDisks.FirstOrDefault(_ => _.DiskPartitions.SelectMany(partition => partition.DriveLetters).Any(letter => letter == _cDriveName));
    if (_eDisk?.IsSsd ?? false) return (true, false);
    return GetSlowState(drive.SlowKey);
  }

  private static (bool, bool) GetSlowState(string slowKey) {
    // Without a slow key nothing can be marked, so both flags are false.
    if (TextUtil.HasText(slowKey)) {
      return (false, AppPaths.Current.Search.IsSlow(slowKey));
    }

    return (false, false);
  }
  #endregion

  public async Task RefreshWmiDrivesAsync() {
    try {
      // The loader is shared through its Singleton. On success, captions and drive nodes are
      // refreshed at once; on failure the old disk array stays and the error is logged.
      _wmiDisks = await WmiDriveInfoLoader.Singleton.GetWmiDiskDriveInfoAsync();
      UpdateDriveCaptions();
    }
    catch (Exception _ex) {
      ErrorLog.Log(_ex, "UpdateWmiDriveInfoAsync");
    }
  }

  #region Работа с папками

  #region UpdateDriveCaptions() - Обновляет заголовки дисковых устройств

  private void UpdateDriveCaptions() {
    // Only top-level drive nodes are recaptioned here; UpdateDriveNodes then recaptions every
    // usable drive, including those under disk nodes.
    foreach (TreeNode _eParentNode in treeView.Nodes) {
      // Nodes whose names start with the network root's name are skipped.
      if (_eParentNode.Name.StartsWith(StringLookup.Get(1151))) continue;

      try {
        if (_eParentNode.Tag is DriveEntry _eDrive) {
          _eParentNode.Text = GetDriveCaption(_eDrive);
        }
      }
      catch (Exception _ex) {
        ErrorLog.Log(_ex, StringLookup.Get(1159));
      }
    }

    UpdateDriveNodes();
  }
  #endregion

  #region AddNetworkFolderNode() - Добавляет узел для добавления сетевой директории

  private void AddNetworkFolderNode() {
    // Without a network root there is nowhere to add it.
    if (_networkRootNode == null) return;

    TreeNode _eNode = _networkRootNode.Nodes.Add(StringLookup.Get(1160), Resources.Text98);
    _eNode.Checked = false;
    // The folder picture's index is above the mixed-state index, so OnTreeBeforeCheck refuses to
    // check this action node; OnTreeNodeMouseClick opens the folder dialog when it is clicked.
    _eNode.StateImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1161));
    _eNode.ImageIndex = _eNode.SelectedImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1160));
    _eNode.ForeColor = Color.Blue;
    // Falls back from the node's font to the tree's and then the form's before making an
    // underlined copy.
    Font _cFont = _eNode.NodeFont ?? _networkRootNode.TreeView?.Font ?? Font;
    _eNode.NodeFont = new Font(_cFont, FontStyle.Underline);
  }
  #endregion

  #region AddArchiveNode() - Добавляет узел для добавления файла архива

  private void AddArchiveNode() {
    // Action node that opens the archive dialog; like the network one, its state picture blocks
    // checking.
    TreeNode _eNode = _archivesRootNode.Nodes.Add(StringLookup.Get(1162), Resources.Text99);
    _eNode.Checked = false;
    _eNode.StateImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1161));
    _eNode.ImageIndex = _eNode.SelectedImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1162));
    _eNode.ForeColor = Color.Blue;
    Font _cFont = _eNode.NodeFont ?? _archivesRootNode.TreeView?.Font ?? Font;
    _eNode.NodeFont = new Font(_cFont, FontStyle.Underline);
  }
  #endregion

  #region GetIconIndex(path) - Определяет индекс иконки, привязанной к элементу внутри ImageList.

  /// <summary>
  /// Определяет индекс иконки, привязанной к элементу внутри ImageList.
  /// </summary>
  /// <param name="path"></param>
  /// <returns></returns>
  private int GetIconIndex(string path) {
    // Icons are cached in imageList under the shell icon id as an invariant string, so each type
    // is drawn only once; the icon is painted on a bitmap filled with the tree's background
    // colour.
    Icon _cIcon = ShellIcons.GetTypeIcon(path, out int _iId);
    string _cIdAsKey = _iId.ToString(CultureInfo.InvariantCulture);
    int _iIdx = imageList.Images.IndexOfKey(_cIdAsKey);
    if (_iIdx < 0) {
      Bitmap _image = new Bitmap(_cIcon.Width, _cIcon.Height);
      using (Graphics _gDraw = Graphics.FromImage(_image)) {
        using (SolidBrush _eBrush = new SolidBrush(treeView.BackColor)) _gDraw.FillRectangle(_eBrush, 0, 0, _image.Width, _image.Height);
        GraphicsUtil.DrawIcon(_gDraw, _cIcon, 0, 0);
      }
      imageList.Images.Add(_cIdAsKey, _image);
      // Images.Add appends, so the new image's index is the last one.
      _iIdx = imageList.Images.Count - 1;
    }

    return _iIdx;
  }
  #endregion

  #region GetPathIconIndex(path) - Возвращает иконку (Index) для данного пути

  /// <summary>
  /// Возвращает иконку (Index) для данного пути
  /// </summary>
  /// <param name="path"></param>
  /// <returns></returns>
  private int GetPathIconIndex(string path) {
    // Like GetIconIndex, but for a path, with a separate cache entry for reparse points; a null
    // icon from ShellIcons gives the default index.
    Icon _cIcon = ShellIcons.GetPathIcon(path, out int _iId, false);
    if (_cIcon == null) {
      return _defaultImageIndex;
    }

    FileAttributes _iFlags = FileAttributes.Normal;
    try {
      bool _bFile = path != StringLookup.Get(91);
      // For a drive root "X:\" of certain types (removable with one specific name, network, or
      // CD-ROM), attributes are not read, so only the icon id decides the key.
      if (_bFile && path.Length == 3 && path[1] == ':') {
        DriveInfo _eDrvInfo = new DriveInfo(path);
        if (_eDrvInfo != null &&
            (_eDrvInfo.DriveType == DriveType.Removable && _eDrvInfo.Name == StringLookup.Get(1164) ||
              _eDrvInfo.DriveType == DriveType.Network ||
              _eDrvInfo.DriveType == DriveType.CDRom)) {
          _bFile = false;
        }
      }

      if (_bFile) {
        // A failure here is logged as a warning, and the path is treated as not being a reparse
        // point.
        _iFlags = File.GetAttributes(path);
      }
    }
    catch (Exception _ex) {
      ErrorLog.LogWarning(_ex.Message + StringLookup.Get(1165));
    }

    string _cIdAsKey = _iId.ToString(CultureInfo.InvariantCulture);
    // Reparse points get a suffixed key, so their image, with the overlay below, is cached apart
    // from the plain icon.
    if (AttributeUtil.IsReparsePoint(_iFlags)) {
      _cIdAsKey += StringLookup.Get(1166);
    }

    int _iIdx = imageList.Images.IndexOfKey(_cIdAsKey);
    if (_iIdx < 0) {
      // добавляем новую иконку
      Bitmap _image = new Bitmap(_cIcon.Width, _cIcon.Height);
      using (Graphics _gDraw = Graphics.FromImage(_image)) {
        using (SolidBrush _eBrush = new SolidBrush(treeView.BackColor)) _gDraw.FillRectangle(_eBrush, 0, 0, _image.Width, _image.Height);
        GraphicsUtil.DrawIcon(_gDraw, _cIcon, 0, 0);

        // On Windows versions with a major number below 6, the image under the designer's fourth
        // key is drawn over the icon at 10 by 10 pixels, 6 pixels down.
        if (Environment.OSVersion.Version.Major < 6 && AttributeUtil.IsReparsePoint(_iFlags)) {
          // для WinXP пометка ссылок стрелкой (аля для ярлыков)
          Image _eLinkArrow = imageList.Images[StringLookup.Get(1167)];
          if (_eLinkArrow != null) {
            GraphicsUtil.DrawImage(_gDraw, _eLinkArrow, 0, 6, 10, 10);
          }
        }
      }
      imageList.Images.Add(_cIdAsKey, _image);
      _iIdx = imageList.Images.Count - 1;
    }

    return _iIdx;
  }
  #endregion

  #region UpdateIconAsync(path, imageIndex) - Асинхронно определяет иконку директории и обновляет её

  /// <summary>
  /// Асинхронно определяет иконку директории и обновляет её
  /// </summary>
  /// <param name="path"></param>
  /// <param name="callback"></param>
  private void UpdateIconAsync(string path, Action<int> callback) {
    // Passes the image index for the path to the callback. imageList is changed only inside
    // _wCallback, which runs on the UI thread, and icons are cached under the same keys as in
    // GetPathIconIndex.
    Icon _cIcon = null;
    string _cIdAsKey = string.Empty;
    FileAttributes _iFlags = FileAttributes.Normal;

    // Runs on a background worker and only fills the captured variables. The callback is posted
    // when it is done, also after a failure; with no icon it falls back to the default icon index.
    void _wLoad() {
      if (path.StartsWith(StringLookup.Get(1170))) {
        // Archive node names carry a marker prefix, which is stripped before the shell is asked.
        path = path.Substring(StringLookup.Get(1170).Length);
      }

      _cIcon = ShellIcons.GetPathIcon(path, out int _iId, false);
      try {
        bool _bFile = true;
        // Same drive-type exclusion as in GetPathIconIndex, so attributes are not read from those
        // drive roots.
        if (path.Length == 3 && path[1] == ':') {
          DriveInfo _eDrvInfo = new DriveInfo(path);
          if (_eDrvInfo != null &&
              (_eDrvInfo.DriveType == DriveType.Removable && _eDrvInfo.Name == StringLookup.Get(1164) ||
                _eDrvInfo.DriveType == DriveType.Network ||
                _eDrvInfo.DriveType == DriveType.CDRom)) {
            _bFile = false;
          }
        }

        if (_bFile) {
          _iFlags = File.GetAttributes(path);
        }
      }
      catch (Exception _e) {
        ErrorLog.LogWarning(_e.Message + StringLookup.Get(1165));
      }

      _cIdAsKey = _iId.ToString(CultureInfo.InvariantCulture);
      // Paths for which AttributeUtil.IsReparsePoint is true get a separate cache key, so they do not share the plain
      // icon's image.
      if (AttributeUtil.IsReparsePoint(_iFlags)) {
        _cIdAsKey += StringLookup.Get(1166);
      }
    }

    void _wCallback() {
      // Starts at the default, so a failed load still gives the node an icon.
      int _iIndex = _defaultImageIndex;
      if (_cIcon != null) {
        // Another path with the same key may already have added the image, so the cache is checked
        // first.
        _iIndex = imageList.Images.IndexOfKey(_cIdAsKey);
        if (_iIndex < 0) {
          // добавляем новую иконку
          Image _image = new Bitmap(_cIcon.Width, _cIcon.Height);
          using (Graphics _gDraw = Graphics.FromImage(_image)) {
            using (SolidBrush _eBrush = new SolidBrush(treeView.BackColor)) _gDraw.FillRectangle(_eBrush, 0, 0, _image.Width, _image.Height);
            GraphicsUtil.DrawIcon(_gDraw, _cIcon, 0, 0);

            if (Environment.OSVersion.Version.Major < 6 && AttributeUtil.IsReparsePoint(_iFlags)) {
              // для WinXP пометка ссылок стрелкой (аля для ярлыков)
              Image _eLinkArrow = imageList.Images[StringLookup.Get(1167)];
              if (_eLinkArrow != null) {
                GraphicsUtil.DrawImage(_gDraw, _eLinkArrow, 0, 6, 10, 10);
              }
            }
          }

          imageList.Images.Add(_cIdAsKey, _image);
          _iIndex = imageList.Images.Count - 1;
        }
      }

      callback?.Invoke(_iIndex);
    }

    // Posts through InvokeOnMainForm, that is, through the main form's BeginInvoke rather than
    // this form's.
    BackgroundTasks.RunWithFaultLogging(() => { try { _wLoad(); } finally { InvokeOnMainForm(_wCallback); } });
  }
  #endregion

  #region ExpandNode(TreeNode) - Обновляет дочерние узлы заданного узла дерева

  /// <summary>
  /// Обновляет дочерние узлы заданного узла дерева
  /// </summary>
  /// <param name="node"></param>
  private void ExpandNode(TreeNode node) {
    // Called on every expand, so the children are resynced with the disk each time. Stale children
    // and the placeholder are removed, missing ones are added in sorted position, new leaves get
    // placeholders, and the network and archives roots get their action node again. Disk nodes are
    // skipped because their children are drive nodes that UpdateDriveNodes moved there.
    if (node == null || node.Tag is WmiDiskDriveInfo) return;

    string[] _sChildPaths = GetChildPaths(node);

    // удаляем отсутствующие директории
    for (int _ii = 0; _ii < node.Nodes.Count; _ii++) {
      if (VersionInfoHelper.IndexOf(_sChildPaths, node.Nodes[_ii].Name) >= 0) continue;

      // Decrementing after a removal re-examines the index the next node moved into. The action
      // node is removed too, since its name is never in the list, so only one copy exists after it
      // is re-added.
      node.Nodes[_ii--].Remove();
    }

    // Добавляем новые узлы
    AddChildNodes(_sChildPaths, node);

    // add dummies to new nodes
    AddDummyChildren(node);

    // The network root gets only the add-folder node appended.
    if (node.Name == StringLookup.Get(1151)) {
      AddNetworkFolderNode();
      return;
    }

    if (node.Name == StringLookup.Get(1168)) AddArchiveNode();
  }
  #endregion

  #region GetChildPaths(node) - Получает список директорий в node.Name

  /// <summary>
  /// Получает список директорий в node.Name
  /// </summary>
  /// <param name="node"></param>
  /// <returns></returns>
  private string[] GetChildPaths(TreeNode node) {
    // Child names for a node: the network folder list, the archive files with the marker prefix,
    // or the subfolders of the folder named by node.Name. The array is sorted because
    // AddChildNodes merges it with the existing children in order.
    if (node == null) {
      return Array.Empty<string>();
    }

    string[] _sPaths;
    try {
      if (node.Name == StringLookup.Get(1151)) {
        _sPaths = _networkFolders.ToArray();
      }
      else if (node.Name == StringLookup.Get(1168)) {
        // The prefix keeps archive names apart from folder paths; AddChildNodes strips it for the
        // caption, and CollectCheckedPaths skips such nodes.
        _sPaths = _archiveFiles.Select(_ => StringLookup.Get(1170) + _).ToArray();
      }
      else {
        _sPaths = FolderQueries.GetSubfolders(node.Name, "*").ToArray();
      }
    }
    catch (Exception _ex) {
      // A listing failure gives no children, so ExpandNode then removes every child of the node.
      _sPaths = Array.Empty<string>();
      ErrorLog.LogWarning(StringLookup.Get(75) + _ex.Message + StringLookup.Get(1169) + node.Name + ")");
    }

    Array.Sort(_sPaths);
    return _sPaths;
  }
  #endregion

  #region AddChildNodes(dirs, node) - Добавляет новые узлы, которые должны быть отображены на дереве

  /// <summary>
  /// Добавляет новые узлы, которые должны быть отображены на дереве
  /// </summary>
  /// <param name="dirs"></param>
  /// <param name="node"></param>
  private void AddChildNodes(string[] dirs, TreeNode node) {
    // Merges dirs into the node's children, assuming both are in the same order: _ii moves only
    // past entries that are, or become, children. With children [A, C] and dirs [A, B, C], A
    // matches at 0, B is inserted at 1, and C matches at 2.
    int _ii = 0;
    foreach (string _cDir in dirs) {
      // Добавляем новые узлы
      if (_ii >= node.Nodes.Count || _cDir != node.Nodes[_ii].Name) {
        // Folders that no longer exist are skipped without advancing _ii; network and archive
        // entries are not checked here.
        if (!_cDir.StartsWith(StringLookup.Get(1151)) &&
             !_cDir.StartsWith(StringLookup.Get(1170)) &&
             !Directory.Exists(_cDir))
          continue;
        string _cCaption = _cDir;
        if (_cCaption.StartsWith(StringLookup.Get(1170)))
          _cCaption = _cCaption.Substring(StringLookup.Get(1170).Length);
        else
          _cCaption = GetNodeCaption(_cDir);
        // Archive entries show their file path without the prefix; other entries show the name
        // GetNodeCaption derives.
        TreeNode _eNewNode = node.Nodes.Insert(_ii, _cDir, _cCaption);
        _eNewNode.StateImageIndex = StateUnchecked;
        // Setting Checked raises the check events, so the new child cascades like any other check.
        if (_eNewNode.Checked != node.Checked) _eNewNode.Checked = node.Checked;
      }

      TreeNode _eChild = node.Nodes[_ii];
      // Only nodes without an icon, that is new ones, get the default icon and an asynchronous
      // lookup.
      if (_eChild.ImageIndex < 0) {
        _eChild.ImageIndex = _defaultImageIndex;
        _eChild.SelectedImageIndex = _defaultImageIndex;

        UpdateIconAsync(_cDir, image => {
          _eChild.ImageIndex = image;
          _eChild.SelectedImageIndex = image;
        });
      }

      // Set only when unset, so a mixed state set earlier is kept.
      if (_eChild.StateImageIndex < 0) {
        _eChild.StateImageIndex = _eChild.Checked ? StateChecked : StateUnchecked;
      }

      if (_cDir.StartsWith(StringLookup.Get(1151))) {
        _eChild.ForeColor = Color.Black;
        // недоступные сетевые папки выделяются серым
        BackgroundTasks.RunWithFaultLogging(() => {
          // Tested on a worker. An unreachable network folder turns grey, and if it is unchecked
          // its state picture becomes the folder image, which then blocks checking.
          if (!Directory.Exists(_cDir))
            InvokeOnMainForm(() => {
              if (!_eChild.Checked)
                _eChild.StateImageIndex = imageList.Images.IndexOfKey(StringLookup.Get(1161));
              _eChild.ForeColor = Color.Gray;
            });
        });
      }
      else if (!_cDir.StartsWith("<") && LinkUtil.IsLink(_cDir)) {
        // Links get a tooltip showing their target.
        string _cTarget = LinkUtil.GetTarget(_cDir);
        _eChild.ToolTipText = string.Format(CultureInfo.CurrentCulture, Resources.Text70, _cTarget);

        // Link targets that ArchiveEntry recognises with a base path are tagged, which the context
        // menu uses for the slow option, and their caption shows the slow mark read for that base
        // path.
        ArchiveEntry _eArchiveEntry = ArchiveEntry.FromPath(_cTarget);
        // Only archive entries for which HasBasePath is true are tagged; the context menu uses the tag for
        // the slow-drive option.
        if (_eArchiveEntry.HasBasePath) {
          _eChild.Tag = _eArchiveEntry;
          // Highlight slow base paths
          _eChild.Text = GetNodeCaption(_cDir, GetSlowState(ArchiveEntry.GetBasePath(_eArchiveEntry)).Item2);
        }
      }

      // Moves past the child just matched or inserted.
      _ii++;
    }
  }
  #endregion

  #region GetNodeCaption(path) - Возвращает имя узла, например, "D:\Movies\Props" -> "Props"

  /// <summary>
  /// Возвращает имя узла, например, "D:\Movies\Props" -> "Props"
  /// </summary>
  /// <param name="path"></param>
  /// <param name="markSlow"></param>
  /// <returns></returns>
  private static string GetNodeCaption(string path, bool markSlow = false) {
    // Network paths keep their full text; other paths give their last component, so
    // "D:\Movies\Props" becomes "Props". markSlow appends the same bracketed suffix that
    // GetDriveCaption uses.
    string _cTxt = path.StartsWith(StringLookup.Get(1151), StringComparison.Ordinal) ? path : Path.GetFileName(path);
    if (markSlow) {
      string _cSuffix = StringLookup.Get(1157);

      _cTxt = _cTxt + StringLookup.Get(30) + _cSuffix + "]";
    }
    return _cTxt;
  }
  #endregion

  #region AddDummyChildren(node) - Пустым узлам добавляем dummy-узел, чтобы отображалась иконка '+'

  /// <summary>
  /// Пустым узлам добавляем dummy-узел, чтобы отображалась иконка '+'
  /// </summary>
  /// <param name="node"></param>
  private static void AddDummyChildren(TreeNode node) {
    // For each child without children, a worker asks FolderQueries.HasSubfolders and, if the
    // answer is true, adds a placeholder on the UI thread with the child's check. Archive entries
    // are skipped, so they never get an expand button, and errors are logged as warnings.
    for (int _ii = 0; _ii < node.Nodes.Count; _ii++) {
      TreeNode _eNode = node.Nodes[_ii];
      if (_eNode.Nodes.Count == 0) {
        // Copied to a local, so the worker uses the name the node has now.
        string _path = _eNode.Name;
        BackgroundTasks.RunWithFaultLogging(() => {
          try {
            if (!_path.StartsWith(StringLookup.Get(1170)) && FolderQueries.HasSubfolders(_path)) {
              InvokeOnMainForm(() => {
                _eNode.Nodes.Add(
                    StringLookup.Get(1152),
                    StringLookup.Get(1152))
                  .Checked =
                  _eNode.Checked;
              });
            }
          }
          catch (Exception _ex) {
            ErrorLog.LogWarning(StringLookup.Get(75) + _ex.Message + StringLookup.Get(2235) + _path + ")");
          }
        });
      }
    }
  }
  #endregion

  /// <summary>
  /// Sets a node's check. .NET raises BeforeCheck and AfterCheck even when the value does not
  /// change, and the cascade relies on that (e.g. unchecking a partly checked drive unchecks its
  /// folders); Mono raises them only on a change, so an unchanged value raises them here.
  /// </summary>
  private void SetChecked(TreeNode node, bool isChecked) {
    // A detached node has no handlers to call, so only its Checked is set.
    if (node.Checked != isChecked || node.TreeView == null) {
      node.Checked = isChecked;
      return;
    }

    TreeViewCancelEventArgs _eBefore = new TreeViewCancelEventArgs(node, false, TreeViewAction.Unknown);
    // The handlers are called directly, and a cancel from BeforeCheck is respected as the control
    // would respect it.
    OnTreeBeforeCheck(treeView, _eBefore);
    if (!_eBefore.Cancel) {
      OnTreeAfterCheck(treeView, new TreeViewEventArgs(node, TreeViewAction.Unknown));
    }
  }

  #region ForceCheck(node) - Принудительно выбираем данный узел

  /// <summary>
  /// Принудительно выбираем данный узел
  /// </summary>
  /// <param name="node"></param>
  private void ForceCheck(TreeNode node) {
    // The flag stops OnTreeAfterCheck from cascading, so only this node is checked; the finally
    // block resets it even if a handler throws.
    _forceCheck = true;
    try {
      SetChecked(node, true);
    }
    finally {
      _forceCheck = false;
    }
  }
  #endregion

  #region UpdateParentState(TreeNode) - Обновляет состояние родительских узлов рекурсивно

  /// <summary>
  /// Обновляет состояние родительских узлов рекурсивно
  /// </summary>
  /// <param name="node"></param>
  private void UpdateParentState(TreeNode node) {
    // Sets a node's state picture from its children's, then repeats for each parent, stopping at a
    // disk node or the top. Any indeterminate child, or a mix of checked and unchecked, gives
    // indeterminate; only checked children give checked; anything else gives unchecked. For
    // example, child states [1, 0] give 2, [1, 1] give 1, and [0, 0] give 0.
    if (node == null || node.Tag is WmiDiskDriveInfo) return;

    int _iNewState = StateUnchecked;
    int _iStateUnchecked = 0;
    int _iStateChecked = 0;
    int _iStateIndeterminate = 0;
    for (int _ii = 0; _ii < node.Nodes.Count; _ii++) {
      // The add-network action node does not count.
      if (node.Nodes[_ii].Name == StringLookup.Get(1160)) continue;

      // Children with other state pictures, such as greyed network folders, count toward none of
      // the three.
      int _iChildState = node.Nodes[_ii].StateImageIndex;
      if (_iChildState == StateUnchecked)
        _iStateUnchecked++;
      else if (_iChildState == StateChecked)
        _iStateChecked++;
      else if (_iChildState == StateIndeterminate) {
        _iStateIndeterminate++;
        // One indeterminate child already decides the result, so counting stops.
        break;
      }
    }

    // A folder that was itself checked earlier, and for which FolderQueries.HasFiles is true, counts as checked
    // even when none of its children is checked. This keeps it from being cleared when its
    // children are unchecked.
    if (_iStateChecked == 0 && _iStateIndeterminate == 0 && DictionaryUtil.GetValueOrDefault(CheckedStates, node, false) && FolderQueries.HasFiles(node.Name))
      _iStateChecked++;
    if (_iStateIndeterminate > 0 || _iStateUnchecked > 0 && _iStateChecked > 0)
      _iNewState = StateIndeterminate;
    else if (_iStateChecked > 0)
      _iNewState = StateChecked;
    // An unchecked result also clears node.Checked, which raises the check events and so unchecks
    // its children through the cascade.
    node.StateImageIndex = _iNewState;
    // не позволяем иметь помеченный узел без помеченных потомков
    if (_iNewState == StateUnchecked && node.Checked)
      node.Checked = false;

    if (_iNewState == StateChecked) {
      // Remembered so that the CheckedStates test above can keep this folder counted as checked
      // later.
      CheckedStates[node] = true;
    }

    // process parent
    UpdateParentState(node.Parent);
  }
  #endregion

  #region Выбор только нужных директорий

  /// <summary>
  /// Lazy, depth-first, pre-order walk yielding each node for which match holds; callers must copy
  /// the results before changing the tree.
  /// </summary>
  private IEnumerable<TreeNode> FindNodes(TreeNodeCollection nodes, Predicate<TreeNode> match) {
    foreach (TreeNode _eItem in nodes) {
      if (match(_eItem)) {
        yield return _eItem;
      }

      if (_eItem.Nodes.Count <= 0) continue;

      foreach (TreeNode _eFound in FindNodes(_eItem.Nodes, match)) {
        yield return _eFound;
      }
    }
  }

  /// <summary>
  /// Walks the tree depth-first and appends search paths to paths. The out value complete reports
  /// whether the whole subtree is selected. A node holding only the dummy child is complete
  /// exactly when that dummy is checked.
  /// </summary>
  private void CollectCheckedPaths(TreeNodeCollection nodes, List<string> paths, bool withWildcard, out bool complete) {
    // Starts out complete; a checked child that is itself incomplete clears this below.
    complete = true;
    if (nodes.Count == 1 && nodes[0].Text == StringLookup.Get(1152)) {
      complete = nodes[0].Checked;
      return;
    }

    for (int _ii = 0; _ii < nodes.Count; _ii++) {
      // Where this node's entries begin, so they can be replaced by a single entry after the
      // recursion.
      int _iIdx = paths.Count;
      TreeNode _tNode = nodes[_ii];

      // Placeholders, archive entries and excluded folders add nothing and do not affect
      // completeness.
      if (_tNode.Name == StringLookup.Get(1152) || _tNode.Name.StartsWith(StringLookup.Get(1170)) || _excludeRegexes.Any(regex => regex.IsMatch(_tNode.Name)))
        continue;
      // Children come first, so their entries land after _iIdx.
      CollectCheckedPaths(_tNode.Nodes, paths, withWildcard, out bool _complete);
      // The network and archives roots add only their children's entries, not their own names.
      if (_tNode.Name == StringLookup.Get(1151) || _tNode.Name == StringLookup.Get(1168)) continue;
      // A node counts as selected when it is checked or shows the checked picture. An unselected
      // node under a checked parent is written as "-" plus its path, and an unselected, partly
      // checked node keeps its children's entries.
      if (!_tNode.Checked && _tNode.StateImageIndex != StateChecked) {
        if ((_tNode.Parent?.Checked ?? false) && !_tNode.Name.Contains("<")) {
          // add excluded path
          paths.Add("-" + nodes[_ii].Name);
        }
        continue;
      }

      // The subtree is complete, so the children's positive entries collapse into this node's
      // path, with their exclusions after it. With "D:\A" checked and its child "D:\A\B"
      // unchecked, the result is "D:\A\*" followed by "-D:\A\B".
      if (_complete) {
        var _trailing = paths
          .Skip(_iIdx)
          .Where(path => path.StartsWith("-"))
          .ToList();

        paths.RemoveRange(_iIdx, paths.Count - _iIdx);

        string _cDir = _tNode.Name;
        try {
          // make custom path if wildcard is expected
          if (withWildcard) {
            // With withWildcard set, the path gets a trailing "\*" so it is read as recursive. For
            // example, "D:\A" becomes "D:\A\*".
            _cDir = Path.Combine(_cDir, "*");
          }

          paths.Add(_cDir);

          // сохраняем исключённые пути
          paths.AddRange(_trailing);
        }
        catch (Exception _ex) {
          // Path.Combine failed. The children's entries were already removed, so this subtree adds
          // nothing; the error is logged and also shown in the main form's log.
          ErrorLog.LogInfo(StringLookup.Get(75) + _ex.Message + StringLookup.Get(1171) + _cDir + ")");
          MainForm.Instance?.AddLogLine(string.Format(CultureInfo.CurrentCulture, StringLookup.Get(1172), _ex.Message, _cDir));
        }
      }
      else {
        // Incomplete: this level is reported as incomplete, and the node's bare path, which
        // AddPaths reads as the folder alone, goes before its children's entries.
        complete = false;

        // for incomplete add parent
        paths.Insert(_iIdx, nodes[_ii].Name);
      }
    }
  }
  #endregion

  #region GetSearchPaths(has_wildcard) - Передает в поиск все выбранные пользователем папки

  /// <summary>
  /// Передает в поиск все выбранные пользователем папки
  /// </summary>
  /// <param name="withWildcard"></param>
  /// <returns></returns>
  private string[] GetSearchPaths(bool withWildcard) {
    // Tree paths come first, then the captions (file paths) of checked archive nodes; the
    // completeness result is discarded.
    List<string> _lPaths = new List<string>();
    CollectCheckedPaths(treeView.Nodes, _lPaths, withWildcard, out bool _);
    IEnumerable<string> _slArchivePaths = _archivesRootNode.Nodes.OfType<TreeNode>().Where(_ => _.Checked).Select(_ => _.Text);
    _lPaths.AddRange(_slArchivePaths);
    return _lPaths.ToArray();
  }
  #endregion

  #endregion

  public long GetMinSizeLimit() {
    if (minSizeCheckBox.Checked) {
      // The value is shifted left ten bits per unit step: "3" with index 2 gives 3 << 20 = 3145728
      // bytes, and text that cannot be parsed gives 0.
      return TextUtil.ParseLong(minSizeTextBox.Text, 0L) << (10 * minSizeUnitComboBox.SelectedIndex);
    }

    return 0;
  }

  public long GetMaxSizeLimit() {
    if (maxSizeCheckBox.Checked) {
      return TextUtil.ParseLong(maxSizeTextBox.Text, 0L) << (10 * maxSizeUnitComboBox.SelectedIndex);
    }

    // long.MaxValue stands for no maximum, which LoadProfile recognises.
    return long.MaxValue;
  }

  /// <summary>
  /// Shared by OK and Continue; Continued records which of the two was used. The dialog closes
  /// through the button's DialogResult, while this sets the class's own property for callers.
  /// </summary>
  private void OnOkClick(object sender, EventArgs e) {
    // ignore rights error
    AppPaths.Current.Search.Continued = sender == continueButton;
    DialogResult = DialogResult.OK;
  }

  /// <summary>
  /// Состояние диалоговой формы
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public new DialogResult DialogResult { get; set; }

  /// <summary>
  /// Saves the controls into the active profile, then fills the settings' paths from the tab in
  /// view. The tree is read through GetSearchPaths; the text box is split on new lines and
  /// semicolons, with entries trimmed and empties dropped. Network folders, existing archives, WMI
  /// disks and usable drives are stored too.
  /// </summary>
  public SearchSettings BuildSettings() {
    SearchSettings _eSs = AppPaths.Current.Search;
    SaveProfile(_eSs.ActiveProfile);
    // the order of calls is important!
    if (ReferenceEquals(pathsTabControl.SelectedTab, treeTabPage)) _eSs.Paths = GetSearchPaths(true);

    if (ReferenceEquals(pathsTabControl.SelectedTab, textTabPage)) {
      // save plain text
      _eSs.Paths = TextUtil.Split(pathsTextBox.Text, Environment.NewLine, ";", StringSplitOptions.RemoveEmptyEntries).Select(_ => _.Trim()).ToArray();
    }

    _eSs.NetworkFolders = _networkFolders.ToArray();
    _eSs.Archives = _archiveFiles.Where(File.Exists).ToArray();
    // Hands over the disk and drive lists from the last refresh.
    _eSs.RememberDisks(_wmiDisks, _drives);
    return _eSs;
  }
  #region Public utilities

  /// <summary>
  /// Получение списка дисков, относящихся к физическому диску.
  /// </summary>
  /// <param name="diskInfo"></param>
  /// <returns></returns>
  public static IEnumerable<string> GetDriveFolders(WmiDiskDriveInfo diskInfo) {
    // Drive names for a physical disk, resolved through the settings' disk layout.
    return DiskUtil.GetDriveNames(diskInfo, AppPaths.Current.Search.DiskLayout);
  }

  /// <summary>
  /// Создает аргумент из массива строк
  /// </summary>
  /// <param name="paths"></param>
  /// <returns></returns>
  public static string JoinPaths(string[] paths) {
    // Null or empty gives ""; otherwise the entries are joined by ";", which SaveProfile splits
    // again, so ["*.tmp", "*.bak"] gives "*.tmp;*.bak".
    if (ListUtil.IsNullOrEmpty(paths)) return string.Empty;

    return string.Join(";", paths.ToArray());
  }
  #endregion

  /// <summary>
  /// Raised by the minimum text box and unit combo, and called from OnMinSizeCheckedChanged. For
  /// example, 512 B enables the reparse box, while 1 KB (1024 bytes) disables it.
  /// </summary>
  private void OnMinSizeChanged(object sender, EventArgs e) {
    // The reparse option is available only while the minimum size is under 800 bytes; GetMinSizeLimit
    // returns 0 when the minimum box is off.
    skipReparseCheckBox.Enabled = GetMinSizeLimit() < 800;
  }

  private void OnFilterTextChanged(object sender, EventArgs e) {
    if (sender is TextBox eTxt) {
      // Red while the text holds an invalid path character; SaveProfile drops such entries.
      eTxt.BackColor = eTxt.Text.IndexOfAny(Path.GetInvalidPathChars()) < 0 ? SystemColors.Window : Color.Red;
    }
  }

  private void OnCheckAllClick(object sender, EventArgs e) {
    // Shared by the check-all and uncheck-all buttons and menu items; only the check-all pair
    // carries the tag compared here.
    string _tag = sender is ToolStripItem _eItem ? TextUtil.AsText(_eItem.Tag) : null;
    CheckAllNodes(_tag == StringLookup.Get(665));
  }

  /// <summary>
  /// Checked/unchecked all nodes
  /// </summary>
  /// <param name="isChecked"></param>
  private void CheckAllNodes(bool isChecked) {
    // Sets every top-level node and every drive node under a disk node. Disk nodes refuse checks
    // themselves, so their drives are set directly.
    for (int _ii = 0; _ii < treeView.Nodes.Count; _ii++) {
      TreeNode _eNode = treeView.Nodes[_ii];
      SetChecked(_eNode, isChecked);
      if (_eNode.Tag is WmiDiskDriveInfo) {
        foreach (TreeNode _fNode in _eNode.Nodes.OfType<TreeNode>()) SetChecked(_fNode, isChecked);
      }
    }
  }

  /// <summary>
  /// Redraws the button from its clean image in imageList, crossed in red while checked, then
  /// updates its tooltip and rebuilds the drive nodes, since IsDriveUsable reads these buttons.
  /// OnGroupByDiskChanged also calls it.
  /// </summary>
  private void OnDriveFilterChanged(object sender, EventArgs e) {
    ToolStripButton _eTsb = sender as ToolStripButton;
    if (_eTsb == null) return;

    string _cKey = TextUtil.AsText(_eTsb.Tag);
    Image _image = imageList.Images[_cKey];
    if (_image != null) {
      if (_eTsb.Checked) {
        // Drawn on a copy, so the stored image stays clean for the next toggle.
        Bitmap _eBitmap = new Bitmap(_image);
        using (Graphics _gDraw = Graphics.FromImage(_eBitmap)) {
          Pen _ePen = new Pen(Color.Red);
          GraphicsUtil.DrawLine(_gDraw, _ePen, 0, 0, _eBitmap.Size.Width, _eBitmap.Size.Height);
          GraphicsUtil.DrawLine(_gDraw, _ePen, 0, _eBitmap.Size.Height, _eBitmap.Size.Width, 0);
        }

        _image = _eBitmap;
      }

      _eTsb.Image = _image;
    }

    UpdateButtonToolTip(_eTsb);

    UpdateDriveNodes();
  }

  /// <summary>
  /// Устанавливаем только подсказку
  /// </summary>
  /// <param name="button"></param>
  private void UpdateButtonToolTip(ToolStripButton button) {
    string _cKey = TextUtil.AsText(button.Tag);
    // Cleared first, so a missing key leaves no stale tooltip.
    button.ToolTipText = null;
    // A checked button uses the key derived in the constructor.
    if (button.Checked) _cKey = _cKey.Replace(StringLookup.Get(1176), StringLookup.Get(608));
    if (_toolTipTexts.ContainsKey(_cKey)) button.ToolTipText = _toolTipTexts[_cKey];
  }

  /// <summary>
  /// Проверка наличия поддиректорий
  /// </summary>
  /// <param name="path"></param>
  /// <returns></returns>
  private static bool HasSubdirectories(string path) {
    // An error counts as having no subfolders and is logged; UpdateDriveNodes then removes the
    // drive's placeholder.
    try {
      if (FolderQueries.HasSubfolders(path)) {
        return true;
      }
    }
    catch (Exception _ex) {
      ErrorLog.LogInfo(StringLookup.Get(75) + _ex.Message + StringLookup.Get(1177) + path + ")");
    }

    return false;
  }

  /// <summary>Выбор сетевой папки</summary>
  private void AddNetworkFolder() {
    // The dialog opens in the network view and requires an existing folder; cancelling adds
    // nothing.
    FolderDialog _eFolderDialog = new FolderDialog {
      Description = Resources.Text102,
      ShowNewFolderButton = false,
      AllowTyping = true,
      MustExist = true,
      SelectedPath = StringLookup.Get(1151),
      RootFolder = FolderDialog.StartFolder.Network
    };
    if (_eFolderDialog.ShowDialog() != DialogResult.OK) return;

    AddNetworkFolderPath(_eFolderDialog.SelectedPath);
  }

  /// <summary>
  /// The path is ignored when it equals a listed folder (ignoring case) or when
  /// ItemFlags.IsInside(listed, path) holds. When IsInside(path, listed) holds instead, that entry
  /// is replaced. Otherwise the path is appended.
  /// </summary>
  private void AddNetworkFolderPath(string path) {
    // предотвращаем вставку несколько идентичных путей
    if (_networkFolders.Any(_ => TextUtil.EqualsIgnoreCase(_, path) || ItemFlags.IsInside(_, path))) {
      return;
    }

    bool _bInnerPath = false;
    for (int _ii = 0; _ii < _networkFolders.Count; _ii++) {
      if (!ItemFlags.IsInside(path, _networkFolders[_ii])) continue;

      // заменяем вложенный путь общим
      _networkFolders[_ii] = path;
      _bInnerPath = true;
      break;
    }

    if (!_bInnerPath) _networkFolders.Add(path);

    TreeNode _eNode = _networkRootNode;
    if (_eNode != null) {
      // Collapsing and expanding again runs ExpandNode so the new folder shows; a collapsed root
      // picks it up on its next expand.
      if (_eNode.IsExpanded) {
        _eNode.Collapse(); _eNode.Expand();
      }
    }
  }

  /// <summary>Выбор файла архива</summary>
  private void AddArchive() {
    // The filter is set on every call, replacing the designer's.
    openArchiveDialog.Filter = StringLookup.Get(1178);
    if (openArchiveDialog.ShowDialog() != DialogResult.OK) return;

    AddArchivePath(openArchiveDialog.FileName);
  }

  /// <summary>
  /// Duplicates are ignored case-insensitively. A file that fails IsValidArchive, which has already
  /// told the user, is not added.
  /// </summary>
  private void AddArchivePath(string path) {
    // предотвращаем добавление несколько идентичных файлов
    if (_archiveFiles.Any(_ => _.Equals(path, StringComparison.OrdinalIgnoreCase))) {
      return;
    }

    if (IsValidArchive(path)) {
      _archiveFiles.Add(path);
      TreeNode _eNode = _archivesRootNode;
      if (_eNode != null) {
        // Same refresh as for network folders.
        if (_eNode.IsExpanded) {
          _eNode.Collapse(); _eNode.Expand();
        }
      }
    }
  }

  /// <summary>
  /// Opening the file with ZipFile.OpenRead decides validity, and the file is closed at once. Failures are
  /// reported to the user and give false.
  /// </summary>
  private static bool IsValidArchive(string path) {
    try {
      using (ZipFile.OpenRead(path)) {
        return true;
      }
    }
    catch (InvalidDataException) {
      // Not a zip: the message has no path.
      MessageBox.Show(Resources.Text100);
    }
    catch (Exception _ex) {
      // Any other failure shows its message together with the path.
      MessageBox.Show(TextUtil.Format(Resources.Text101, _ex.Message, path));
    }

    return false;
  }

  /// <summary>
  /// Создаёт набор данных
  /// </summary>
  private void CreateProfile(SearchSettings settings) {
    // Asks for a name. Cancel or a blank name restores the previous selection, and an existing
    // name selects that profile; otherwise the new profile becomes active. OnNewProfileClick
    // passes BuildSettings(), so the active profile holds the current values before it is copied.
    NameDialog _rdlg = new NameDialog("", "");
    _rdlg.Text = TranslationEntry.GetText(Translations.Lookup(TextUtil.AsText(newProfileButton.Tag), null, null));
    if (_rdlg.ShowDialog() != DialogResult.OK || TextUtil.IsBlank(_rdlg.EnteredName)) {
      // устанавливаем старое значение
      profileComboBox.SelectedItem = settings.ActiveProfile;
      return;
    }

    if (settings.Profiles.Find(_rdlg.EnteredName) != null) {
      // такое имя уже есть
      profileComboBox.SelectedItem = settings.Profiles.Find(_rdlg.EnteredName);
      return;
    }

    try {
      // The new profile is made from the active one with CopyAs, so it starts from the current
      // settings.
      SearchProfile _eProfile = settings.ActiveProfile.CopyAs(_rdlg.EnteredName);

      settings.Profiles.Add(_eProfile);
      settings.ActiveProfile = _eProfile;
      // Refilling selects the new profile, and OnProfileChanged loads it.
      FillProfiles(settings);
    }
    catch (Exception _ex) {
      // On failure the previous selection is restored.
      ErrorLog.Log(_ex, StringLookup.Get(1179));
      // устанавливаем старое значение
      profileComboBox.SelectedItem = settings.ActiveProfile;
    }
  }

  /// <summary>
  /// Posts the action to the UI thread through the main form's BeginInvoke, which this form's
  /// workers use. If MainForm.Instance is null or the post throws, the error is logged instead.
  /// </summary>
  private static void InvokeOnMainForm(Action action) {
    try {
      MainForm.Instance.BeginInvoke(action);
    }
    catch (Exception _e) {
      ErrorLog.Log(_e, StringLookup.Get(1181));
      MainForm.Instance?.AddLogLine(_e.Message);
    }
  }

  /// <summary>
  /// Показ формы
  /// </summary>
  /// <param name="canContinue"></param>
  public void ShowForm(bool canContinue) {
    // Continue is enabled only when canContinue is true.
    continueButton.Enabled = canContinue;
    // ShowDialog blocks until the dialog closes; OnFormClosing saves the settings.
    ShowDialog();
  }

  private void SetDriveSlow(TreeNode node, bool isSlow, DriveEntry drive) {
    // The drive's slow key is its key in the settings; without a key, nothing is stored.
    string _cDriveRoot = drive.SlowKey;
    if (!TextUtil.IsEmpty(_cDriveRoot)) {
      AppPaths.Current.Search.SetSlow(_cDriveRoot, isSlow);
      node.Text = GetDriveCaption(drive);
    }
  }

  public async Task InitializeAsync() {
    // Lets a caller load WMI data before the form is shown.
    await RefreshWmiDrivesAsync();
  }

  #region Event handlers

  private void OnTreeBeforeCheck(object sender, TreeViewCancelEventArgs e) {
    // Disk nodes, and nodes whose state picture is beyond indeterminate such as action nodes and
    // greyed network folders, cannot change their check.
    if (e.Node?.Tag is WmiDiskDriveInfo) {
      e.Cancel = true;
    }
    if (e.Node?.StateImageIndex > StateIndeterminate) {
      e.Cancel = true;
    }
  }

  private void OnTreeAfterCheck(object sender, TreeViewEventArgs e) {
    // Each check change is handled here. Exclusions and empty roots refuse the check, and the
    // state picture and CheckedStates are updated. Children follow unless Shift is held or
    // ForceCheck is running, and then the parents are recomputed. Nested calls from the cascade
    // raise _checkDepth.
    _checkDepth++;
    try {
      if (e.Node == null) {
        return;
      }

      string _cName = e.Node.Name;
      if (_excludeRegexes.Any(_ => _.IsMatch(_cName))) {
        // Clearing the check re-enters this handler, which finds the node unchecked and returns.
        if (e.Node.Checked) {
          e.Node.Checked = false;
        }
        return;
      }

      if (_cName == StringLookup.Get(1168) && e.Node.Checked) {
        // Checking the archives root with no archives is undone; otherwise the root is expanded so
        // archive nodes exist for the cascade.
        if (_archiveFiles.Count == 0) {
          e.Node.Checked = false;
          return;
        }
        if (!e.Node.IsExpanded) {
          e.Node.Expand();
        }
      }

      if (_cName == StringLookup.Get(1151) && e.Node.Checked) {
        // Same rule for the network root.
        if (_networkFolders.Count == 0) {
          e.Node.Checked = false;
          return;
        }
        if (!e.Node.IsExpanded) {
          e.Node.Expand();
        }
      }

      e.Node.StateImageIndex = e.Node.Checked ? StateChecked : StateUnchecked;
      CheckedStates[e.Node] = e.Node.Checked;
      // With Shift held, or during ForceCheck, the node is checked alone.
      if ((ModifierKeys & Keys.Shift) == 0 && !_forceCheck) {
        for (int _ii = 0; _ii < e.Node.Nodes.Count; _ii++) {
          SetChecked(e.Node.Nodes[_ii], e.Node.Checked);
        }
      }
      else if (!e.Node.Checked) {
        // Unchecking alone leaves the children as they are; if any child still shows a state above
        // unchecked, the node shows as indeterminate.
        for (int _ii = 0; _ii < e.Node.Nodes.Count; _ii++) {
          if (e.Node.Nodes[_ii].StateImageIndex > StateUnchecked) {
            e.Node.StateImageIndex = StateIndeterminate;
            break;
          }
        }
      }

      // Parents are updated after the children, so the children's states are already final.
      UpdateParentState(e.Node.Parent);
    }
    finally {
      _checkDepth--;
      if (_checkDepth == 0) {
        // Rebuilt once per user action, when the outermost call finishes.
        selectedPathsTextBox.Text = string.Join(Environment.NewLine, GetSearchPaths(true));
      }
    }
  }

  private void OnTreeBeforeExpand(object sender, TreeViewCancelEventArgs e) {
    // Runs on every expand, so the children reflect the disk each time a node opens.
    ExpandNode(e.Node);
  }

  private void OnTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
    if (e.Button == MouseButtons.Left) {
      // Left clicks on the two action nodes open their dialogs.
      if (e.Node?.Name == StringLookup.Get(1160)) {
        AddNetworkFolder();
        return;
      }
      if (e.Node?.Name == StringLookup.Get(1162)) {
        AddArchive();
      }
    }
    else if (e.Button == MouseButtons.Right && treeView.SelectedNode != e.Node) {
      // A right click selects the node, so the context menu acts on it.
      treeView.SelectedNode = e.Node;
    }
  }

  private void OnTreeKeyDown(object sender, KeyEventArgs e) {
    // Only Space, and only if nothing has handled the key yet.
    if (e.Handled || (e.KeyData & Keys.KeyCode) != Keys.Space) {
      return;
    }

    TreeNode _eNode = treeView.SelectedNode;
    if (_eNode != null) {
      // Toggling Checked raises the check events, as a mouse click does.
      _eNode.Checked = !_eNode.Checked;
      e.Handled = true;
    }
  }

  private void OnTreeMouseDown(object sender, MouseEventArgs e) {
    TreeViewHitTestInfo _eHit = treeView.HitTest(e.Location);
    // The tree has no check boxes, only state pictures from StateImageList, so a click on a
    // picture is turned into a toggle here. The add-network node is excluded by name, and other
    // blocked nodes are refused by OnTreeBeforeCheck.
    if (_eHit.Node != null && _eHit.Location == TreeViewHitTestLocations.StateImage && _eHit.Node.Name != StringLookup.Get(1160)) {
      _eHit.Node.Checked = !_eHit.Node.Checked;
    }
  }

  private void OnTreeMenuOpening(object sender, CancelEventArgs e) {
    // A child of the network root other than the action node; for it the check-all items are
    // hidden and the remove item is shown.
    bool _bNetworkFolder = _networkRootNode != null && treeView.SelectedNode != null && treeView.SelectedNode.Parent == _networkRootNode && treeView.SelectedNode.Name != StringLookup.Get(1160);
    bool _bArchive = treeView.SelectedNode != null && treeView.SelectedNode.Parent == _archivesRootNode && treeView.SelectedNode.Name != StringLookup.Get(1162);
    // Hidden unless one of the cases below applies.
    slowDriveMenuItem.Available = false;
    if (treeView.SelectedNode?.Tag is DriveEntry _eDrive) {
      (bool, bool) _speed = GetDriveSpeed(_eDrive);
      // An SSD shows the item checked but disabled, and OnSlowDriveClick ignores disabled items.
      if (_speed.Item1) {
        slowDriveMenuItem.Available = true;
        slowDriveMenuItem.Enabled = false;
        slowDriveMenuItem.Checked = true;
        slowDriveMenuItem.Text = Resources.Text218;
      }
      else if (TextUtil.HasText(_eDrive.SlowKey)) {
        // A drive with a slow key can be toggled; the text and check follow its stored state.
        slowDriveMenuItem.Available = true;
        slowDriveMenuItem.Enabled = true;
        if (_speed.Item2) {
          slowDriveMenuItem.Checked = true;
          slowDriveMenuItem.Text = Resources.Text220;
        }
        else {
          slowDriveMenuItem.Checked = false;
          slowDriveMenuItem.Text = Resources.Text219;
        }
      }
    }
    else if (treeView.SelectedNode?.Tag is ArchiveEntry _eArchive) {
      (bool, bool) _speed = GetSlowState(ArchiveEntry.GetBasePath(_eArchive));
      // Archive links are toggled through their base path.
      slowDriveMenuItem.Available = true;
      slowDriveMenuItem.Enabled = true;
      if (_speed.Item2) {
        slowDriveMenuItem.Checked = true;
        slowDriveMenuItem.Text = Resources.Text220;
      }
      else {
        slowDriveMenuItem.Checked = false;
        slowDriveMenuItem.Text = Resources.Text219;
      }
    }
    else if (treeView.SelectedNode?.Tag is WmiDiskDriveInfo _eDisk && !_eDisk.IsSsd) {
      // A non-SSD disk node shows the item checked when any of its drives is marked slow.
      slowDriveMenuItem.Available = true;
      slowDriveMenuItem.Enabled = true;
      slowDriveMenuItem.Checked = false;
      slowDriveMenuItem.Text = Resources.Text219;
      foreach (TreeNode _eChild in treeView.SelectedNode.Nodes) {
        if (_eChild.Tag is DriveEntry _eChildDrive && GetDriveSpeed(_eChildDrive).Item2) {
          slowDriveMenuItem.Checked = true;
          slowDriveMenuItem.Text = Resources.Text220;
          break;
        }
      }
    }

    slowDriveSeparator.Available = slowDriveMenuItem.Available;
    checkAllMenuItem.Available = uncheckAllMenuItem.Available = !_bNetworkFolder;
    removeNetworkFolderMenuItem.Available = _bNetworkFolder;
    removeArchiveMenuItem.Available = _bArchive;
    string _cPath = treeView.SelectedNode?.Name ?? string.Empty;
    // Open folder is offered only for node names that are existing directories, and never for
    // archive nodes.
    openFolderSeparator.Available = openFolderMenuItem.Available = !_bArchive && Directory.Exists(_cPath);
  }

  private void OnRemoveNetworkFolderClick(object sender, EventArgs e) {
    if (_networkRootNode == null || treeView.SelectedNode == null || treeView.SelectedNode.Parent != _networkRootNode || treeView.SelectedNode.Name == StringLookup.Get(1160)) {
      return;
    }

    // The node's name is the folder path as stored in the list.
    _networkFolders.Remove(treeView.SelectedNode.Name);
    treeView.SelectedNode.Remove();
    // The root's state is recomputed without the removed child.
    UpdateParentState(_networkRootNode);
  }

  private void OnRemoveArchiveClick(object sender, EventArgs e) {
    if (treeView.SelectedNode != null && treeView.SelectedNode.Parent == _archivesRootNode && treeView.SelectedNode.Name != StringLookup.Get(1162)) {
      // Archive node names carry the marker prefix, which is removed to match the list entry.
      _archiveFiles.Remove(treeView.SelectedNode.Name.Replace(StringLookup.Get(1170), string.Empty));
      treeView.SelectedNode.Remove();
      UpdateParentState(_archivesRootNode);
    }
  }

  private void OnSlowDriveClick(object sender, EventArgs e) {
    if (!(sender is ToolStripMenuItem _eItem) || !_eItem.Enabled) {
      return;
    }

    // The new state is the opposite of what the menu showed.
    bool _bSlow = !_eItem.Checked;
    if (treeView.SelectedNode?.Tag is DriveEntry _eDrive) {
      // A drive under a disk node marks every drive of that disk the same way.
      if (treeView.SelectedNode.Parent?.Tag is WmiDiskDriveInfo) {
        foreach (TreeNode _eNode in treeView.SelectedNode.Parent.Nodes) {
          if (_eNode.Tag is DriveEntry _eNodeDrive) {
            SetDriveSlow(_eNode, _bSlow, _eNodeDrive);
          }
        }
      }
      else {
        SetDriveSlow(treeView.SelectedNode, _bSlow, _eDrive);
      }
    }
    else if (treeView.SelectedNode?.Tag is ArchiveEntry _eArchive) {
      if (!_eArchive.HasBasePath) {
        return;
      }

      // Archives are marked slow by their base path from GetBasePath; the caption is then rebuilt from the
      // stored value.
      AppPaths.Current.Search.SetSlow(ArchiveEntry.GetBasePath(_eArchive), !_eItem.Checked);
      (bool, bool) _state = GetSlowState(ArchiveEntry.GetBasePath(_eArchive));
      // The caption is rebuilt from the stored value rather than from _bSlow.
      treeView.SelectedNode.Text = GetNodeCaption(treeView.SelectedNode.Name, _state.Item2);
    }
    else if (treeView.SelectedNode?.Tag is WmiDiskDriveInfo) {
      // A disk node marks all of its drives.
      foreach (TreeNode _eNode in treeView.SelectedNode.Nodes) {
        if (_eNode.Tag is DriveEntry _eNodeDrive) {
          SetDriveSlow(_eNode, _bSlow, _eNodeDrive);
        }
      }
    }
  }

  private void OnOpenFolderClick(object sender, EventArgs e) {
    string _cPath = treeView.SelectedNode?.Name ?? string.Empty;
    if (Directory.Exists(_cPath)) {
      LinkUtil.OpenFolder(_cPath);
    }
  }

  private void OnCancelClick(object sender, EventArgs e) {
    // Sets this class's property; the cancel button's DialogResult closes the dialog.
    DialogResult = DialogResult.Cancel;
  }

  private void OnLimitThreadsChanged(object sender, EventArgs e) {
    // The thread count can be edited only while limiting is on.
    threadCountComboBox.Enabled = limitThreadsCheckBox.Checked;
  }

  private void OnMinSizeCheckedChanged(object sender, EventArgs e) {
    minSizeUnitComboBox.Enabled = minSizeTextBox.Enabled = minSizeCheckBox.Checked;
    if (minSizeCheckBox.Checked) {
      minSizeTextBox.Focus();
    }
    // Turning the minimum off can enable the reparse option again, so the option is re-evaluated
    // here.
    OnMinSizeChanged(this, EventArgs.Empty);
  }

  private void OnMaxSizeCheckedChanged(object sender, EventArgs e) {
    maxSizeUnitComboBox.Enabled = maxSizeTextBox.Enabled = maxSizeCheckBox.Checked;
    if (maxSizeCheckBox.Checked) {
      maxSizeTextBox.Focus();
    }
  }

  private void OnGroupByDiskChanged(object sender, EventArgs e) {
    // The field is updated even while the form is hidden; the tree is rebuilt only when visible,
    // or else on the next VisibleChanged.
    _groupByDisk = !groupByDiskButton.Checked;
    if (!Visible) {
      return;
    }
    OnDriveFilterChanged(sender, e);
  }

  private void OnNewProfileClick(object sender, EventArgs e) {
    // BuildSettings first saves the current values into the active profile, so the new profile
    // copies them.
    CreateProfile(BuildSettings());
  }

  private void OnRenameProfileClick(object sender, EventArgs e) {
    if (!(profileComboBox.SelectedItem is SearchProfile _eProfile)) {
      return;
    }

    NameDialog _rdlg = new NameDialog(_eProfile.Name, "");
    // A blank or cancelled name leaves the profile unchanged; refilling the combo shows the new
    // name.
    if (_rdlg.ShowDialog() == DialogResult.OK && !TextUtil.IsBlank(_rdlg.EnteredName)) {
      _eProfile.Rename(_rdlg.EnteredName);
      FillProfiles(AppPaths.Current.Search);
    }
  }

  private void OnDeleteProfileClick(object sender, EventArgs e) {
    // The default profile cannot be deleted.
    if (!(profileComboBox.SelectedItem is SearchProfile _eProfile) || _eProfile.IsDefault) {
      return;
    }

    if (MessageBox.Show(TextUtil.Format(Resources.Text160, _eProfile.Name), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
      return;
    }

    try {
      // The default becomes active before the removal, so the active profile does not remain the
      // deleted one.
      AppPaths.Current.Search.ActiveProfile = AppPaths.Current.Search.Profiles.Default;
      AppPaths.Current.Search.Profiles.Remove(_eProfile);
      FillProfiles(AppPaths.Current.Search);
    }
    catch (Exception _ex) {
      ErrorLog.Log(_ex, StringLookup.Get(1180));
    }
  }

  private void OnProfileChanged(object sender, EventArgs e) {
    SearchSettings _eSs = AppPaths.Current.Search;
    // Index 0 is the default profile, which cannot be renamed or deleted.
    renameProfileButton.Enabled = deleteProfileButton.Enabled = profileComboBox.SelectedIndex > 0;
    _eSs.ActiveProfile = profileComboBox.SelectedItem as SearchProfile;
    // LoadProfile first saves the previously loaded profile, and it returns early before the form
    // is shown.
    LoadProfile(_eSs.ActiveProfile);
    profileComboBox.Focus();
  }

  private void OnPathsTabSelected(object sender, TabControlEventArgs e) {
    if (pathsTabControl.SelectedTab == textTabPage) {
      // Switching to the text tab shows the tree's selection, one path per line.
      pathsTextBox.Text = string.Join(Environment.NewLine, GetSearchPaths(true));
    }

    if (pathsTabControl.SelectedTab == treeTabPage) {
      // Switching to the tree parses the text: lines and semicolons separate entries, which are
      // trimmed, and empty ones are dropped.
      string[] _aPaths = TextUtil.Split(pathsTextBox.Text, Environment.NewLine, ";", StringSplitOptions.RemoveEmptyEntries).Select(_ => _.Trim()).ToArray();
      CheckAllNodes(false);
      foreach (string _cPath in _aPaths) {
        // Entries ending with StringLookup.Get(91) go to AddArchivePath first, so AddPaths can
        // find their nodes later.
        if (_cPath.EndsWith(StringLookup.Get(91), StringComparison.OrdinalIgnoreCase)) {
          AddArchivePath(_cPath);
        }
      }

      for (int _ii = 0; _ii < _aPaths.Length; _ii++) {
        string _cPath = _aPaths[_ii];
        // Other entries without "*" are made recursive, so "D:\Data" becomes "D:\Data\*".
        if (!_cPath.EndsWith("*", StringComparison.Ordinal) && !_cPath.EndsWith(StringLookup.Get(91), StringComparison.OrdinalIgnoreCase)) {
          try {
            _aPaths[_ii] = Path.Combine(_cPath, "*");
          }
          catch {
            // If Path.Combine rejects the text, invalid characters are stripped and a separator
            // plus "*" is appended instead.
            _aPaths[_ii] = PathHelper.ReplaceInvalidChars(_aPaths[_ii], '#').Replace("#", string.Empty);
            _aPaths[_ii] = PathHelper.AddTrailingSeparator(_aPaths[_ii]) + "*";
          }
        }

        // Uses the entry as typed; a network path registers its share root as a network folder so
        // that the tree can hold the path.
        if (_cPath.StartsWith(StringLookup.Get(1151), StringComparison.Ordinal)) {
          PathHelper _eNetPath = PathHelper.Parse(_cPath.TrimEnd('*'));
          AddNetworkFolderPath(PathHelper.ToText(_eNetPath.GetShareRoot()));
        }
      }

      // Checks the parsed paths in the tree, which was cleared above.
      AddPaths(_aPaths);
    }
  }

  private void OnFormClosing(object sender, FormClosingEventArgs e) {
    // Closing is cancelled and the form only hides, so the same instance can be shown again;
    // settings and window size are saved on every close. A modal dialog is only hidden when it
    // closes anyway, and cancelling its close would leave its owner disabled.
    e.Cancel = !Modal;
    // The form is hidden first; then the settings are rebuilt from the controls, the window size
    // is stored under the form's name, and everything is saved.
    Visible = false;
    AppPaths.Current.Search = BuildSettings();
    AppPaths.Current.SetWindowSize(StringLookup.Get(1163), Size);
    AppPaths.Current.Save();
  }

  private void OnFormShown(object sender, EventArgs e) {
    _isShown = true;
    // Reset on each showing, so closing without OK reports Cancel.
    DialogResult = DialogResult.Cancel;
    TranslationEntry _eFormatArgs = Translations.Lookup(TextUtil.AsText(findSkippedCheckBox.Tag), StringLookup.Get(513), null);
    if (TranslationEntries.IsSet(_eFormatArgs)) {
      string _cArg1 = StringLookup.Get(1173);
      string _cArg2 = StringLookup.Get(1174);
      string _cArg3 = StringLookup.Get(1175);
      _eFormatArgs = TranslationEntry.FromText(TextUtil.Format(_eFormatArgs.Text, _cArg2, _cArg1, _cArg3));
    }
    toolTip.SetToolTip(findSkippedCheckBox, TranslationEntry.GetText(_eFormatArgs));
    // Cleared so LoadProfile does not skip the active profile as already loaded and has nothing to
    // save first.
    _currentProfile = null;
    LoadProfile(AppPaths.Current.Search.ActiveProfile);
  }

  #endregion

  protected override void Dispose(bool disposing) {
    // Disposing the container releases the context menu, image list and tooltip that were created
    // with it.
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Designer layout: builds the controls, wires the tree, button and form events, and fills
  /// imageList indexes 0 to 3 with the three state pictures plus one more image.
  /// </summary>
  private void InitializeComponent() {
    components = new Container();
    ComponentResourceManager resources = new ComponentResourceManager(typeof(PathPickerForm));
    treeView = new TreeView();
    treeContextMenu = new ContextMenuStrip(components);
    checkAllMenuItem = new ToolStripMenuItem();
    uncheckAllMenuItem = new ToolStripMenuItem();
    removeNetworkFolderMenuItem = new ToolStripMenuItem();
    removeArchiveMenuItem = new ToolStripMenuItem();
    slowDriveSeparator = new ToolStripSeparator();
    slowDriveMenuItem = new ToolStripMenuItem();
    extraMenuItem = new ToolStripMenuItem();
    extraSubMenuItem = new ToolStripMenuItem();
    extraMenuSeparator = new ToolStripSeparator();
    openFolderSeparator = new ToolStripSeparator();
    openFolderMenuItem = new ToolStripMenuItem();
    imageList = new ImageList(components);
    okButton = new Button();
    cancelButton = new Button();
    optionsGroupBox = new GroupBox();
    threadsGroupBox = new GroupBox();
    threadCountComboBox = new ComboBox();
    threadCountLabel = new Label();
    limitThreadsCheckBox = new CheckBox();
    compareGroupBox = new GroupBox();
    checkEmptyFilesCheckBox = new CheckBox();
    dontMixDrivesCheckBox = new CheckBox();
    searchRecycleCheckBox = new CheckBox();
    scanGroupBox = new GroupBox();
    minSizeCheckBox = new CheckBox();
    maxSizeCheckBox = new CheckBox();
    minSizeTextBox = new TextBox();
    preferHardLinkCheckBox = new CheckBox();
    findSkippedCheckBox = new CheckBox();
    followPartitionsCheckBox = new CheckBox();
    maxSizeTextBox = new TextBox();
    minSizeUnitComboBox = new ComboBox();
    maxSizeUnitComboBox = new ComboBox();
    skipReparseCheckBox = new CheckBox();
    excludeLabel = new Label();
    includeLabel = new Label();
    skipCdRomButton = new ToolStripButton();
    skipNetworkButton = new ToolStripButton();
    skipRemovableButton = new ToolStripButton();
    toolStrip = new ToolStrip();
    uncheckAllButton = new ToolStripButton();
    checkAllButton = new ToolStripButton();
    checkSeparator = new ToolStripSeparator();
    diskSeparator = new ToolStripSeparator();
    groupByDiskButton = new ToolStripButton();
    extraLabel1 = new Label();
    extraLabel2 = new Label();
    optionsPanel = new Panel();
    buttonsTableLayoutPanel = new TableLayoutPanel();
    continueButton = new Button();
    newProfileButton = new Button();
    renameProfileButton = new Button();
    deleteProfileButton = new Button();
    profileTableLayoutPanel = new TableLayoutPanel();
    profileLabel = new Label();
    profileComboBox = new ComboBox();
    filterTableLayoutPanel = new TableLayoutPanel();
    includeFilterTextBox = new TextBox();
    excludeFilterTextBox = new TextBox();
    toolTip = new ToolTip(components);
    textPathsLabel = new Label();
    selectedPathsLabel = new Label();
    pathsTabControl = new TabControl();
    treeTabPage = new TabPage();
    treeSplitContainer = new SplitContainer();
    selectedPathsTextBox = new TextBox();
    textTabPage = new TabPage();
    pathsTextBox = new TextBox();
    openArchiveDialog = new OpenFileDialog();
    mainSplitContainer = new SplitContainer();
    treeContextMenu.SuspendLayout();
    optionsGroupBox.SuspendLayout();
    threadsGroupBox.SuspendLayout();
    compareGroupBox.SuspendLayout();
    scanGroupBox.SuspendLayout();
    toolStrip.SuspendLayout();
    optionsPanel.SuspendLayout();
    buttonsTableLayoutPanel.SuspendLayout();
    profileTableLayoutPanel.SuspendLayout();
    filterTableLayoutPanel.SuspendLayout();
    pathsTabControl.SuspendLayout();
    treeTabPage.SuspendLayout();
    ((ISupportInitialize)treeSplitContainer).BeginInit();
    treeSplitContainer.Panel1.SuspendLayout();
    treeSplitContainer.Panel2.SuspendLayout();
    treeSplitContainer.SuspendLayout();
    textTabPage.SuspendLayout();
    ((ISupportInitialize)mainSplitContainer).BeginInit();
    mainSplitContainer.Panel1.SuspendLayout();
    mainSplitContainer.Panel2.SuspendLayout();
    mainSplitContainer.SuspendLayout();
    SuspendLayout();
    //
    // treeView
    //
    treeView.BorderStyle = BorderStyle.FixedSingle;
    treeView.ContextMenuStrip = treeContextMenu;
    treeView.Dock = DockStyle.Fill;
    treeView.ImageIndex = 0;
    treeView.ImageList = imageList;
    treeView.Location = new Point(0, 0);
    treeView.Name = "";
    treeView.SelectedImageIndex = 0;
    treeView.ShowNodeToolTips = true;
    treeView.Size = new Size(236, 340);
    treeView.StateImageList = imageList;
    treeView.TabIndex = 0;
    treeView.BeforeCheck += OnTreeBeforeCheck;
    treeView.AfterCheck += OnTreeAfterCheck;
    treeView.BeforeExpand += OnTreeBeforeExpand;
    treeView.NodeMouseClick += OnTreeNodeMouseClick;
    treeView.KeyDown += OnTreeKeyDown;
    treeView.MouseDown += OnTreeMouseDown;
    //
    // treeContextMenu
    //
    treeContextMenu.Items.AddRange(new ToolStripItem[] { checkAllMenuItem, uncheckAllMenuItem, removeNetworkFolderMenuItem, removeArchiveMenuItem, slowDriveSeparator, slowDriveMenuItem, extraMenuItem, openFolderSeparator, openFolderMenuItem });
    treeContextMenu.Name = "";
    treeContextMenu.Size = new Size(263, 170);
    treeContextMenu.Opening += OnTreeMenuOpening;
    //
    // checkAllMenuItem
    //
    checkAllMenuItem.Name = "";
    checkAllMenuItem.Size = new Size(262, 22);
    checkAllMenuItem.Tag = StringLookup.Get(665);
    checkAllMenuItem.Text = StringLookup.Get(666);
    checkAllMenuItem.Click += OnCheckAllClick;
    //
    // uncheckAllMenuItem
    //
    uncheckAllMenuItem.Name = "";
    uncheckAllMenuItem.Size = new Size(262, 22);
    uncheckAllMenuItem.Tag = StringLookup.Get(667);
    uncheckAllMenuItem.Text = StringLookup.Get(668);
    uncheckAllMenuItem.Click += OnCheckAllClick;
    //
    // removeNetworkFolderMenuItem
    //
    removeNetworkFolderMenuItem.Name = "";
    removeNetworkFolderMenuItem.Size = new Size(262, 22);
    removeNetworkFolderMenuItem.Tag = StringLookup.Get(1182);
    removeNetworkFolderMenuItem.Text = StringLookup.Get(1183);
    removeNetworkFolderMenuItem.Click += OnRemoveNetworkFolderClick;
    //
    // removeArchiveMenuItem
    //
    removeArchiveMenuItem.Name = "";
    removeArchiveMenuItem.Size = new Size(262, 22);
    removeArchiveMenuItem.Text = StringLookup.Get(1184);
    removeArchiveMenuItem.Click += OnRemoveArchiveClick;
    //
    // slowDriveSeparator
    //
    slowDriveSeparator.Name = "";
    slowDriveSeparator.Size = new Size(259, 6);
    //
    // slowDriveMenuItem
    //
    slowDriveMenuItem.Name = "";
    slowDriveMenuItem.Size = new Size(262, 22);
    slowDriveMenuItem.Text = StringLookup.Get(1157);
    slowDriveMenuItem.Click += OnSlowDriveClick;
    //
    // extraMenuItem
    //
    extraMenuItem.DropDownItems.AddRange(new ToolStripItem[] { extraSubMenuItem, extraMenuSeparator });
    extraMenuItem.Name = "";
    extraMenuItem.Size = new Size(262, 22);
    extraMenuItem.Text = StringLookup.Get(1185);
    extraMenuItem.Visible = false;
    //
    // extraSubMenuItem
    //
    extraSubMenuItem.Name = "";
    extraSubMenuItem.Size = new Size(113, 22);
    extraSubMenuItem.Text = StringLookup.Get(1186);
    //
    // extraMenuSeparator
    //
    extraMenuSeparator.Name = "";
    extraMenuSeparator.Size = new Size(110, 6);
    //
    // openFolderSeparator
    //
    openFolderSeparator.Name = "";
    openFolderSeparator.Size = new Size(259, 6);
    //
    // openFolderMenuItem
    //
    openFolderMenuItem.Name = "";
    openFolderMenuItem.Size = new Size(262, 22);
    openFolderMenuItem.Tag = StringLookup.Get(645);
    openFolderMenuItem.Text = StringLookup.Get(645);
    openFolderMenuItem.Click += OnOpenFolderClick;
    //
    // imageList
    //
    imageList.Images.AddRange(new Image[] { IconSet.StateUnchecked, IconSet.StateChecked, IconSet.StateMixed, IconSet.Cross });
    imageList.TransparentColor = Color.Lime;
    imageList.Images.SetKeyName(0, StringLookup.Get(637));
    imageList.Images.SetKeyName(1, StringLookup.Get(638));
    imageList.Images.SetKeyName(2, StringLookup.Get(639));
    imageList.Images.SetKeyName(3, StringLookup.Get(1167));
    //
    // okButton
    //
    okButton.AutoSize = true;
    okButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    okButton.DialogResult = DialogResult.OK;
    okButton.Location = new Point(3, 3);
    okButton.MinimumSize = new Size(100, 24);
    okButton.Name = "";
    okButton.Size = new Size(100, 24);
    okButton.TabIndex = 4;
    okButton.Tag = StringLookup.Get(1188);
    okButton.Text = StringLookup.Get(1189);
    okButton.UseVisualStyleBackColor = true;
    okButton.Click += OnOkClick;
    //
    // cancelButton
    //
    cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    cancelButton.AutoSize = true;
    cancelButton.DialogResult = DialogResult.Cancel;
    cancelButton.Location = new Point(285, 3);
    cancelButton.MinimumSize = new Size(75, 24);
    cancelButton.Name = "";
    cancelButton.Size = new Size(75, 24);
    cancelButton.TabIndex = 5;
    cancelButton.Tag = StringLookup.Get(580);
    cancelButton.Text = StringLookup.Get(593);
    cancelButton.UseVisualStyleBackColor = true;
    cancelButton.Click += OnCancelClick;
    //
    // optionsGroupBox
    //
    optionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    optionsGroupBox.Controls.Add(threadsGroupBox);
    optionsGroupBox.Controls.Add(compareGroupBox);
    optionsGroupBox.Controls.Add(scanGroupBox);
    optionsGroupBox.FlatStyle = FlatStyle.Flat;
    optionsGroupBox.Location = new Point(0, 89);
    optionsGroupBox.MinimumSize = new Size(350, 0);
    optionsGroupBox.Name = "";
    optionsGroupBox.Size = new Size(370, 381);
    optionsGroupBox.TabIndex = 3;
    optionsGroupBox.TabStop = false;
    //
    // threadsGroupBox
    //
    threadsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    threadsGroupBox.Controls.Add(threadCountComboBox);
    threadsGroupBox.Controls.Add(threadCountLabel);
    threadsGroupBox.Controls.Add(limitThreadsCheckBox);
    threadsGroupBox.Location = new Point(6, 288);
    threadsGroupBox.Name = "";
    threadsGroupBox.Size = new Size(358, 67);
    threadsGroupBox.TabIndex = 12;
    threadsGroupBox.TabStop = false;
    threadsGroupBox.Tag = StringLookup.Get(1190);
    threadsGroupBox.Text = StringLookup.Get(1191);
    //
    // threadCountComboBox
    //
    threadCountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    threadCountComboBox.FormattingEnabled = true;
    threadCountComboBox.Location = new Point(6, 41);
    threadCountComboBox.Name = "";
    threadCountComboBox.Size = new Size(39, 21);
    threadCountComboBox.TabIndex = 18;
    //
    // threadCountLabel
    //
    threadCountLabel.AutoSize = true;
    threadCountLabel.Location = new Point(47, 44);
    threadCountLabel.Name = "";
    threadCountLabel.Size = new Size(211, 13);
    threadCountLabel.TabIndex = 17;
    threadCountLabel.Tag = StringLookup.Get(1192);
    threadCountLabel.Text = StringLookup.Get(1193);
    toolTip.SetToolTip(threadCountLabel, resources.GetString(StringLookup.Get(1194)));
    //
    // limitThreadsCheckBox
    //
    limitThreadsCheckBox.AutoSize = true;
    limitThreadsCheckBox.Checked = true;
    limitThreadsCheckBox.CheckState = CheckState.Checked;
    limitThreadsCheckBox.Location = new Point(9, 18);
    limitThreadsCheckBox.Name = "";
    limitThreadsCheckBox.Size = new Size(311, 17);
    limitThreadsCheckBox.TabIndex = 16;
    limitThreadsCheckBox.Tag = StringLookup.Get(1195);
    limitThreadsCheckBox.Text = StringLookup.Get(1196);
    toolTip.SetToolTip(limitThreadsCheckBox, StringLookup.Get(1197));
    limitThreadsCheckBox.UseVisualStyleBackColor = true;
    limitThreadsCheckBox.CheckedChanged += OnLimitThreadsChanged;
    //
    // compareGroupBox
    //
    compareGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    compareGroupBox.Controls.Add(checkEmptyFilesCheckBox);
    compareGroupBox.Controls.Add(dontMixDrivesCheckBox);
    compareGroupBox.Controls.Add(searchRecycleCheckBox);
    compareGroupBox.Location = new Point(7, 169);
    compareGroupBox.Name = "";
    compareGroupBox.Size = new Size(357, 85);
    compareGroupBox.TabIndex = 11;
    compareGroupBox.TabStop = false;
    compareGroupBox.Tag = StringLookup.Get(1198);
    compareGroupBox.Text = StringLookup.Get(1199);
    //
    // checkEmptyFilesCheckBox
    //
    checkEmptyFilesCheckBox.AutoSize = true;
    checkEmptyFilesCheckBox.Checked = true;
    checkEmptyFilesCheckBox.CheckState = CheckState.Checked;
    checkEmptyFilesCheckBox.FlatStyle = FlatStyle.Flat;
    checkEmptyFilesCheckBox.Location = new Point(9, 18);
    checkEmptyFilesCheckBox.Name = "";
    checkEmptyFilesCheckBox.Size = new Size(193, 17);
    checkEmptyFilesCheckBox.TabIndex = 13;
    checkEmptyFilesCheckBox.Tag = StringLookup.Get(1200);
    checkEmptyFilesCheckBox.Text = StringLookup.Get(1201);
    toolTip.SetToolTip(checkEmptyFilesCheckBox, StringLookup.Get(1202));
    checkEmptyFilesCheckBox.UseVisualStyleBackColor = true;
    //
    // dontMixDrivesCheckBox
    //
    dontMixDrivesCheckBox.AutoSize = true;
    dontMixDrivesCheckBox.FlatStyle = FlatStyle.Flat;
    dontMixDrivesCheckBox.Location = new Point(9, 40);
    dontMixDrivesCheckBox.Name = "";
    dontMixDrivesCheckBox.Size = new Size(228, 17);
    dontMixDrivesCheckBox.TabIndex = 14;
    dontMixDrivesCheckBox.Tag = StringLookup.Get(1203);
    dontMixDrivesCheckBox.Text = StringLookup.Get(1204);
    toolTip.SetToolTip(dontMixDrivesCheckBox, StringLookup.Get(1205));
    dontMixDrivesCheckBox.UseVisualStyleBackColor = true;
    //
    // searchRecycleCheckBox
    //
    searchRecycleCheckBox.AutoSize = true;
    searchRecycleCheckBox.Checked = true;
    searchRecycleCheckBox.CheckState = CheckState.Checked;
    searchRecycleCheckBox.FlatStyle = FlatStyle.Flat;
    searchRecycleCheckBox.Location = new Point(9, 62);
    searchRecycleCheckBox.Name = "";
    searchRecycleCheckBox.Size = new Size(233, 17);
    searchRecycleCheckBox.TabIndex = 15;
    searchRecycleCheckBox.Tag = StringLookup.Get(1206);
    searchRecycleCheckBox.Text = StringLookup.Get(1207);
    toolTip.SetToolTip(searchRecycleCheckBox, StringLookup.Get(1208));
    searchRecycleCheckBox.UseVisualStyleBackColor = true;
    //
    // scanGroupBox
    //
    scanGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    scanGroupBox.Controls.Add(minSizeCheckBox);
    scanGroupBox.Controls.Add(maxSizeCheckBox);
    scanGroupBox.Controls.Add(minSizeTextBox);
    scanGroupBox.Controls.Add(preferHardLinkCheckBox);
    scanGroupBox.Controls.Add(findSkippedCheckBox);
    scanGroupBox.Controls.Add(followPartitionsCheckBox);
    scanGroupBox.Controls.Add(maxSizeTextBox);
    scanGroupBox.Controls.Add(minSizeUnitComboBox);
    scanGroupBox.Controls.Add(maxSizeUnitComboBox);
    scanGroupBox.Controls.Add(skipReparseCheckBox);
    scanGroupBox.Location = new Point(7, 10);
    scanGroupBox.Name = "";
    scanGroupBox.Size = new Size(357, 153);
    scanGroupBox.TabIndex = 10;
    scanGroupBox.TabStop = false;
    scanGroupBox.Tag = StringLookup.Get(1209);
    scanGroupBox.Text = StringLookup.Get(1210);
    //
    // minSizeCheckBox
    //
    minSizeCheckBox.AutoSize = true;
    minSizeCheckBox.FlatStyle = FlatStyle.Flat;
    minSizeCheckBox.Location = new Point(9, 18);
    minSizeCheckBox.Name = "";
    minSizeCheckBox.Size = new Size(77, 17);
    minSizeCheckBox.TabIndex = 7;
    minSizeCheckBox.Tag = StringLookup.Get(1211);
    minSizeCheckBox.Text = StringLookup.Get(1212);
    minSizeCheckBox.UseVisualStyleBackColor = true;
    minSizeCheckBox.CheckedChanged += OnMinSizeCheckedChanged;
    //
    // maxSizeCheckBox
    //
    maxSizeCheckBox.AutoSize = true;
    maxSizeCheckBox.FlatStyle = FlatStyle.Flat;
    maxSizeCheckBox.Location = new Point(9, 40);
    maxSizeCheckBox.Name = "";
    maxSizeCheckBox.Size = new Size(80, 17);
    maxSizeCheckBox.TabIndex = 8;
    maxSizeCheckBox.Tag = StringLookup.Get(1213);
    maxSizeCheckBox.Text = StringLookup.Get(1214);
    maxSizeCheckBox.UseVisualStyleBackColor = true;
    maxSizeCheckBox.CheckedChanged += OnMaxSizeCheckedChanged;
    //
    // minSizeTextBox
    //
    minSizeTextBox.BorderStyle = BorderStyle.FixedSingle;
    minSizeTextBox.Enabled = false;
    minSizeTextBox.Location = new Point(95, 18);
    minSizeTextBox.Name = "";
    minSizeTextBox.Size = new Size(62, 20);
    minSizeTextBox.TabIndex = 7;
    minSizeTextBox.Text = "0";
    minSizeTextBox.TextChanged += OnMinSizeChanged;
    //
    // preferHardLinkCheckBox
    //
    preferHardLinkCheckBox.AutoSize = true;
    preferHardLinkCheckBox.FlatStyle = FlatStyle.Flat;
    preferHardLinkCheckBox.ForeColor = Color.DarkGreen;
    preferHardLinkCheckBox.Location = new Point(8, 130);
    preferHardLinkCheckBox.Name = "";
    preferHardLinkCheckBox.Size = new Size(282, 17);
    preferHardLinkCheckBox.TabIndex = 12;
    preferHardLinkCheckBox.Tag = StringLookup.Get(1215);
    preferHardLinkCheckBox.Text = StringLookup.Get(1216);
    toolTip.SetToolTip(preferHardLinkCheckBox, resources.GetString(StringLookup.Get(1217)));
    preferHardLinkCheckBox.UseVisualStyleBackColor = true;
    //
    // findSkippedCheckBox
    //
    findSkippedCheckBox.AutoSize = true;
    findSkippedCheckBox.FlatStyle = FlatStyle.Flat;
    findSkippedCheckBox.Location = new Point(8, 108);
    findSkippedCheckBox.Name = "";
    findSkippedCheckBox.Size = new Size(348, 17);
    findSkippedCheckBox.TabIndex = 12;
    findSkippedCheckBox.Tag = StringLookup.Get(1218);
    findSkippedCheckBox.Text = StringLookup.Get(1219);
    toolTip.SetToolTip(findSkippedCheckBox, resources.GetString(StringLookup.Get(1220)));
    findSkippedCheckBox.UseVisualStyleBackColor = true;
    //
    // followPartitionsCheckBox
    //
    followPartitionsCheckBox.AutoSize = true;
    followPartitionsCheckBox.Checked = true;
    followPartitionsCheckBox.CheckState = CheckState.Checked;
    followPartitionsCheckBox.FlatStyle = FlatStyle.Flat;
    followPartitionsCheckBox.Location = new Point(9, 86);
    followPartitionsCheckBox.Name = "";
    followPartitionsCheckBox.Size = new Size(277, 17);
    followPartitionsCheckBox.TabIndex = 11;
    followPartitionsCheckBox.Tag = StringLookup.Get(1221);
    followPartitionsCheckBox.Text = StringLookup.Get(1222);
    toolTip.SetToolTip(followPartitionsCheckBox, resources.GetString(StringLookup.Get(1223)));
    followPartitionsCheckBox.UseVisualStyleBackColor = true;
    //
    // maxSizeTextBox
    //
    maxSizeTextBox.BorderStyle = BorderStyle.FixedSingle;
    maxSizeTextBox.Enabled = false;
    maxSizeTextBox.Location = new Point(95, 40);
    maxSizeTextBox.Name = "";
    maxSizeTextBox.Size = new Size(62, 20);
    maxSizeTextBox.TabIndex = 8;
    maxSizeTextBox.Text = "0";
    //
    // minSizeUnitComboBox
    //
    minSizeUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    minSizeUnitComboBox.FlatStyle = FlatStyle.Flat;
    minSizeUnitComboBox.FormattingEnabled = true;
    minSizeUnitComboBox.Items.AddRange(new object[] { "B", StringLookup.Get(883), StringLookup.Get(884) });
    minSizeUnitComboBox.Location = new Point(163, 17);
    minSizeUnitComboBox.Name = "";
    minSizeUnitComboBox.Size = new Size(50, 21);
    minSizeUnitComboBox.TabIndex = 7;
    minSizeUnitComboBox.Tag = "";
    minSizeUnitComboBox.TextChanged += OnMinSizeChanged;
    //
    // maxSizeUnitComboBox
    //
    maxSizeUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    maxSizeUnitComboBox.Enabled = false;
    maxSizeUnitComboBox.FlatStyle = FlatStyle.Flat;
    maxSizeUnitComboBox.FormattingEnabled = true;
    maxSizeUnitComboBox.Items.AddRange(new object[] { "B", StringLookup.Get(883), StringLookup.Get(884) });
    maxSizeUnitComboBox.Location = new Point(163, 39);
    maxSizeUnitComboBox.Name = "";
    maxSizeUnitComboBox.Size = new Size(50, 21);
    maxSizeUnitComboBox.TabIndex = 8;
    maxSizeUnitComboBox.Tag = "";
    //
    // skipReparseCheckBox
    //
    skipReparseCheckBox.AutoSize = true;
    skipReparseCheckBox.Enabled = false;
    skipReparseCheckBox.FlatStyle = FlatStyle.Flat;
    skipReparseCheckBox.Location = new Point(9, 64);
    skipReparseCheckBox.Name = "";
    skipReparseCheckBox.Size = new Size(281, 17);
    skipReparseCheckBox.TabIndex = 9;
    skipReparseCheckBox.Tag = StringLookup.Get(205);
    skipReparseCheckBox.Text = StringLookup.Get(1224);
    toolTip.SetToolTip(skipReparseCheckBox, StringLookup.Get(1225));
    skipReparseCheckBox.UseVisualStyleBackColor = true;
    //
    // excludeLabel
    //
    excludeLabel.AutoSize = true;
    excludeLabel.Location = new Point(3, 0);
    excludeLabel.Name = "";
    excludeLabel.Padding = new Padding(0, 4, 0, 0);
    excludeLabel.Size = new Size(45, 17);
    excludeLabel.TabIndex = 4;
    excludeLabel.Tag = StringLookup.Get(1226);
    excludeLabel.Text = StringLookup.Get(1227);
    excludeLabel.TextAlign = ContentAlignment.MiddleLeft;
    //
    // includeLabel
    //
    includeLabel.AutoSize = true;
    includeLabel.Location = new Point(3, 26);
    includeLabel.Name = "";
    includeLabel.Padding = new Padding(0, 4, 0, 0);
    includeLabel.Size = new Size(48, 17);
    includeLabel.TabIndex = 7;
    includeLabel.Tag = StringLookup.Get(1228);
    includeLabel.Text = StringLookup.Get(1229);
    includeLabel.TextAlign = ContentAlignment.MiddleLeft;
    //
    // skipCdRomButton
    //
    skipCdRomButton.BackColor = Color.Transparent;
    skipCdRomButton.CheckOnClick = true;
    skipCdRomButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    skipCdRomButton.Image = IconSet.SkipCdRom;
    skipCdRomButton.ImageTransparentColor = Color.Magenta;
    skipCdRomButton.Name = "";
    skipCdRomButton.Size = new Size(23, 20);
    skipCdRomButton.Tag = StringLookup.Get(212);
    skipCdRomButton.Text = StringLookup.Get(1230);
    skipCdRomButton.CheckedChanged += OnDriveFilterChanged;
    //
    // skipNetworkButton
    //
    skipNetworkButton.BackColor = Color.Transparent;
    skipNetworkButton.CheckOnClick = true;
    skipNetworkButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    skipNetworkButton.Image = IconSet.SkipNetwork;
    skipNetworkButton.ImageTransparentColor = Color.Magenta;
    skipNetworkButton.Name = "";
    skipNetworkButton.Size = new Size(23, 20);
    skipNetworkButton.Tag = StringLookup.Get(213);
    skipNetworkButton.Text = StringLookup.Get(1231);
    skipNetworkButton.CheckedChanged += OnDriveFilterChanged;
    //
    // skipRemovableButton
    //
    skipRemovableButton.BackColor = Color.Transparent;
    skipRemovableButton.CheckOnClick = true;
    skipRemovableButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    skipRemovableButton.Image = IconSet.SkipRemovable;
    skipRemovableButton.ImageTransparentColor = Color.Magenta;
    skipRemovableButton.Name = "";
    skipRemovableButton.Size = new Size(23, 20);
    skipRemovableButton.Tag = StringLookup.Get(214);
    skipRemovableButton.Text = StringLookup.Get(1232);
    skipRemovableButton.CheckedChanged += OnDriveFilterChanged;
    //
    // toolStrip
    //
    toolStrip.CanOverflow = false;
    toolStrip.Items.AddRange(new ToolStripItem[] { uncheckAllButton, checkAllButton, checkSeparator, skipCdRomButton, skipNetworkButton, skipRemovableButton, diskSeparator, groupByDiskButton });
    toolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
    toolStrip.Location = new Point(0, 0);
    toolStrip.Name = "";
    toolStrip.RenderMode = ToolStripRenderMode.System;
    toolStrip.Size = new Size(250, 23);
    toolStrip.Stretch = true;
    toolStrip.TabIndex = 12;
    toolStrip.Text = StringLookup.Get(1233);
    //
    // uncheckAllButton
    //
    uncheckAllButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    uncheckAllButton.Image = IconSet.UncheckAll;
    uncheckAllButton.ImageTransparentColor = Color.Magenta;
    uncheckAllButton.Name = "";
    uncheckAllButton.Size = new Size(23, 20);
    uncheckAllButton.Tag = StringLookup.Get(667);
    uncheckAllButton.Text = StringLookup.Get(668);
    uncheckAllButton.Click += OnCheckAllClick;
    //
    // checkAllButton
    //
    checkAllButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    checkAllButton.Image = IconSet.CheckAll;
    checkAllButton.ImageTransparentColor = Color.Magenta;
    checkAllButton.Name = "";
    checkAllButton.Size = new Size(23, 20);
    checkAllButton.Tag = StringLookup.Get(665);
    checkAllButton.Text = StringLookup.Get(666);
    checkAllButton.Click += OnCheckAllClick;
    //
    // checkSeparator
    //
    checkSeparator.Name = "";
    checkSeparator.Size = new Size(6, 23);
    //
    // diskSeparator
    //
    diskSeparator.Name = "";
    diskSeparator.Size = new Size(6, 23);
    //
    // groupByDiskButton
    //
    groupByDiskButton.Checked = true;
    groupByDiskButton.CheckOnClick = true;
    groupByDiskButton.CheckState = CheckState.Checked;
    groupByDiskButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    groupByDiskButton.Image = IconSet.HardDisk;
    groupByDiskButton.ImageTransparentColor = Color.Magenta;
    groupByDiskButton.Name = "";
    groupByDiskButton.Size = new Size(23, 20);
    groupByDiskButton.Tag = StringLookup.Get(1234);
    groupByDiskButton.Text = StringLookup.Get(1235);
    groupByDiskButton.ToolTipText = StringLookup.Get(1236);
    groupByDiskButton.CheckedChanged += OnGroupByDiskChanged;
    //
    // extraLabel1
    //
    extraLabel1.AutoSize = true;
    extraLabel1.Location = new Point(289, 35);
    extraLabel1.Name = "";
    extraLabel1.Padding = new Padding(0, 4, 0, 0);
    extraLabel1.Size = new Size(68, 17);
    extraLabel1.TabIndex = 13;
    extraLabel1.Text = StringLookup.Get(1237);
    //
    // extraLabel2
    //
    extraLabel2.AutoSize = true;
    extraLabel2.Location = new Point(289, 60);
    extraLabel2.Name = "";
    extraLabel2.Padding = new Padding(0, 4, 0, 0);
    extraLabel2.Size = new Size(62, 17);
    extraLabel2.TabIndex = 14;
    extraLabel2.Text = StringLookup.Get(1238);
    //
    // optionsPanel
    //
    optionsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    optionsPanel.Controls.Add(buttonsTableLayoutPanel);
    optionsPanel.Controls.Add(newProfileButton);
    optionsPanel.Controls.Add(renameProfileButton);
    optionsPanel.Controls.Add(extraLabel1);
    optionsPanel.Controls.Add(extraLabel2);
    optionsPanel.Controls.Add(deleteProfileButton);
    optionsPanel.Controls.Add(profileTableLayoutPanel);
    optionsPanel.Controls.Add(filterTableLayoutPanel);
    optionsPanel.Controls.Add(optionsGroupBox);
    optionsPanel.Location = new Point(0, 0);
    optionsPanel.MinimumSize = new Size(380, 0);
    optionsPanel.Name = "";
    optionsPanel.Size = new Size(380, 503);
    optionsPanel.TabIndex = 15;
    //
    // buttonsTableLayoutPanel
    //
    buttonsTableLayoutPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    buttonsTableLayoutPanel.AutoSize = true;
    buttonsTableLayoutPanel.ColumnCount = 3;
    buttonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    buttonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    buttonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    buttonsTableLayoutPanel.Controls.Add(okButton, 0, 0);
    buttonsTableLayoutPanel.Controls.Add(cancelButton, 2, 0);
    buttonsTableLayoutPanel.Controls.Add(continueButton, 1, 0);
    buttonsTableLayoutPanel.Location = new Point(7, 471);
    buttonsTableLayoutPanel.Name = "";
    buttonsTableLayoutPanel.RowCount = 1;
    buttonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
    buttonsTableLayoutPanel.Size = new Size(363, 30);
    buttonsTableLayoutPanel.TabIndex = 17;
    //
    // continueButton
    //
    continueButton.AutoSize = true;
    continueButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    continueButton.DialogResult = DialogResult.OK;
    continueButton.Enabled = false;
    continueButton.Location = new Point(122, 3);
    continueButton.Margin = new Padding(16, 3, 3, 3);
    continueButton.MinimumSize = new Size(100, 24);
    continueButton.Name = "";
    continueButton.Size = new Size(100, 24);
    continueButton.TabIndex = 4;
    continueButton.Tag = StringLookup.Get(1239);
    continueButton.Text = StringLookup.Get(1240);
    continueButton.UseVisualStyleBackColor = true;
    continueButton.Click += OnOkClick;
    //
    // newProfileButton
    //
    newProfileButton.Image = IconSet.Add;
    newProfileButton.Location = new Point(292, 3);
    newProfileButton.Margin = new Padding(2, 1, 2, 3);
    newProfileButton.Name = "";
    newProfileButton.Size = new Size(22, 22);
    newProfileButton.TabIndex = 2;
    newProfileButton.Tag = StringLookup.Get(1241);
    toolTip.SetToolTip(newProfileButton, StringLookup.Get(1242));
    newProfileButton.UseVisualStyleBackColor = true;
    newProfileButton.Click += OnNewProfileClick;
    //
    // renameProfileButton
    //
    renameProfileButton.Enabled = false;
    renameProfileButton.Image = IconSet.RenameProfile;
    renameProfileButton.Location = new Point(348, 3);
    renameProfileButton.Margin = new Padding(2, 1, 2, 3);
    renameProfileButton.Name = "";
    renameProfileButton.Size = new Size(22, 22);
    renameProfileButton.TabIndex = 2;
    renameProfileButton.Tag = StringLookup.Get(1244);
    toolTip.SetToolTip(renameProfileButton, StringLookup.Get(1245));
    renameProfileButton.UseVisualStyleBackColor = true;
    renameProfileButton.Click += OnRenameProfileClick;
    //
    // deleteProfileButton
    //
    deleteProfileButton.Image = IconSet.DeleteProfile;
    deleteProfileButton.Location = new Point(320, 3);
    deleteProfileButton.Margin = new Padding(2, 1, 2, 3);
    deleteProfileButton.Name = "";
    deleteProfileButton.Size = new Size(22, 22);
    deleteProfileButton.TabIndex = 2;
    deleteProfileButton.Tag = StringLookup.Get(1246);
    toolTip.SetToolTip(deleteProfileButton, StringLookup.Get(1247));
    deleteProfileButton.UseVisualStyleBackColor = true;
    deleteProfileButton.Click += OnDeleteProfileClick;
    //
    // profileTableLayoutPanel
    //
    profileTableLayoutPanel.ColumnCount = 2;
    profileTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    profileTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    profileTableLayoutPanel.Controls.Add(profileLabel, 0, 0);
    profileTableLayoutPanel.Controls.Add(profileComboBox, 1, 0);
    profileTableLayoutPanel.Location = new Point(3, 3);
    profileTableLayoutPanel.Name = "";
    profileTableLayoutPanel.RowCount = 1;
    profileTableLayoutPanel.RowStyles.Add(new RowStyle());
    profileTableLayoutPanel.Size = new Size(284, 30);
    profileTableLayoutPanel.TabIndex = 16;
    //
    // profileLabel
    //
    profileLabel.AutoSize = true;
    profileLabel.Font = new Font(StringLookup.Get(544), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
    profileLabel.Location = new Point(1, 0);
    profileLabel.Margin = new Padding(1, 0, 3, 0);
    profileLabel.Name = "";
    profileLabel.Padding = new Padding(0, 5, 0, 0);
    profileLabel.Size = new Size(47, 18);
    profileLabel.TabIndex = 15;
    profileLabel.Tag = StringLookup.Get(1248);
    profileLabel.Text = StringLookup.Get(1249);
    //
    // profileComboBox
    //
    profileComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    profileComboBox.FormattingEnabled = true;
    profileComboBox.Items.AddRange(new object[] { StringLookup.Get(1250) });
    profileComboBox.Location = new Point(54, 2);
    profileComboBox.Margin = new Padding(3, 2, 3, 3);
    profileComboBox.Name = "";
    profileComboBox.Size = new Size(227, 21);
    profileComboBox.TabIndex = 1;
    profileComboBox.SelectedIndexChanged += OnProfileChanged;
    //
    // filterTableLayoutPanel
    //
    filterTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    filterTableLayoutPanel.ColumnCount = 2;
    filterTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
    filterTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    filterTableLayoutPanel.Controls.Add(excludeLabel, 0, 0);
    filterTableLayoutPanel.Controls.Add(includeLabel, 0, 1);
    filterTableLayoutPanel.Controls.Add(includeFilterTextBox, 1, 1);
    filterTableLayoutPanel.Controls.Add(excludeFilterTextBox, 1, 0);
    filterTableLayoutPanel.Location = new Point(0, 32);
    filterTableLayoutPanel.Name = "";
    filterTableLayoutPanel.RowCount = 2;
    filterTableLayoutPanel.RowStyles.Add(new RowStyle());
    filterTableLayoutPanel.RowStyles.Add(new RowStyle());
    filterTableLayoutPanel.Size = new Size(287, 55);
    filterTableLayoutPanel.TabIndex = 16;
    //
    // includeFilterTextBox
    //
    includeFilterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    includeFilterTextBox.BorderStyle = BorderStyle.FixedSingle;
    includeFilterTextBox.Location = new Point(57, 29);
    includeFilterTextBox.Name = "";
    includeFilterTextBox.Size = new Size(227, 20);
    includeFilterTextBox.TabIndex = 6;
    includeFilterTextBox.Tag = StringLookup.Get(1251);
    toolTip.SetToolTip(includeFilterTextBox, resources.GetString(StringLookup.Get(1252)));
    includeFilterTextBox.TextChanged += OnFilterTextChanged;
    //
    // excludeFilterTextBox
    //
    excludeFilterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    excludeFilterTextBox.BorderStyle = BorderStyle.FixedSingle;
    excludeFilterTextBox.Location = new Point(57, 3);
    excludeFilterTextBox.Name = "";
    excludeFilterTextBox.Size = new Size(227, 20);
    excludeFilterTextBox.TabIndex = 5;
    excludeFilterTextBox.Tag = StringLookup.Get(1253);
    excludeFilterTextBox.Text = "*";
    toolTip.SetToolTip(excludeFilterTextBox, StringLookup.Get(1254));
    excludeFilterTextBox.TextChanged += OnFilterTextChanged;
    //
    // toolTip
    //
    toolTip.AutoPopDelay = 10000;
    toolTip.InitialDelay = 500;
    toolTip.ReshowDelay = 100;
    //
    // textPathsLabel
    //
    textPathsLabel.AutoSize = true;
    textPathsLabel.Dock = DockStyle.Top;
    textPathsLabel.Location = new Point(3, 3);
    textPathsLabel.Name = "";
    textPathsLabel.Size = new Size(91, 13);
    textPathsLabel.TabIndex = 1;
    textPathsLabel.Tag = StringLookup.Get(1255);
    textPathsLabel.Text = StringLookup.Get(1256);
    toolTip.SetToolTip(textPathsLabel, resources.GetString(StringLookup.Get(1257)));
    //
    // selectedPathsLabel
    //
    selectedPathsLabel.AutoSize = true;
    selectedPathsLabel.Dock = DockStyle.Top;
    selectedPathsLabel.Location = new Point(0, 6);
    selectedPathsLabel.Name = "";
    selectedPathsLabel.Size = new Size(91, 13);
    selectedPathsLabel.TabIndex = 3;
    selectedPathsLabel.Tag = StringLookup.Get(1255);
    selectedPathsLabel.Text = StringLookup.Get(1256);
    toolTip.SetToolTip(selectedPathsLabel, resources.GetString(StringLookup.Get(1258)));
    //
    // pathsTabControl
    //
    pathsTabControl.Controls.Add(treeTabPage);
    pathsTabControl.Controls.Add(textTabPage);
    pathsTabControl.Dock = DockStyle.Fill;
    pathsTabControl.Location = new Point(0, 23);
    pathsTabControl.Multiline = true;
    pathsTabControl.Name = "";
    pathsTabControl.SelectedIndex = 0;
    pathsTabControl.Size = new Size(250, 480);
    pathsTabControl.TabIndex = 16;
    pathsTabControl.Selected += OnPathsTabSelected;
    //
    // treeTabPage
    //
    treeTabPage.BackColor = SystemColors.Control;
    treeTabPage.Controls.Add(treeSplitContainer);
    treeTabPage.Location = new Point(4, 22);
    treeTabPage.Name = "";
    treeTabPage.Padding = new Padding(3);
    treeTabPage.Size = new Size(242, 454);
    treeTabPage.TabIndex = 0;
    treeTabPage.Tag = StringLookup.Get(1259);
    treeTabPage.Text = StringLookup.Get(1260);
    //
    // treeSplitContainer
    //
    treeSplitContainer.Dock = DockStyle.Fill;
    treeSplitContainer.Location = new Point(3, 3);
    treeSplitContainer.Name = "";
    treeSplitContainer.Orientation = Orientation.Horizontal;
    treeSplitContainer.Panel1.Controls.Add(treeView);
    treeSplitContainer.Panel2.Controls.Add(selectedPathsTextBox);
    treeSplitContainer.Panel2.Controls.Add(selectedPathsLabel);
    treeSplitContainer.Panel2.Padding = new Padding(0, 6, 0, 0);
    treeSplitContainer.Size = new Size(236, 448);
    treeSplitContainer.SplitterDistance = 340;
    treeSplitContainer.TabIndex = 0;
    //
    // selectedPathsTextBox
    //
    selectedPathsTextBox.Dock = DockStyle.Fill;
    selectedPathsTextBox.Location = new Point(0, 19);
    selectedPathsTextBox.Multiline = true;
    selectedPathsTextBox.Name = "";
    selectedPathsTextBox.ReadOnly = true;
    selectedPathsTextBox.ScrollBars = ScrollBars.Both;
    selectedPathsTextBox.Size = new Size(236, 85);
    selectedPathsTextBox.TabIndex = 0;
    //
    // textTabPage
    //
    textTabPage.BackColor = SystemColors.Control;
    textTabPage.Controls.Add(textPathsLabel);
    textTabPage.Controls.Add(pathsTextBox);
    textTabPage.Location = new Point(4, 22);
    textTabPage.Name = "";
    textTabPage.Padding = new Padding(3);
    textTabPage.Size = new Size(242, 454);
    textTabPage.TabIndex = 1;
    textTabPage.Tag = StringLookup.Get(1261);
    textTabPage.Text = StringLookup.Get(1261);
    //
    // pathsTextBox
    //
    pathsTextBox.AcceptsReturn = true;
    pathsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    pathsTextBox.Location = new Point(3, 19);
    pathsTextBox.Multiline = true;
    pathsTextBox.Name = "";
    pathsTextBox.ScrollBars = ScrollBars.Both;
    pathsTextBox.Size = new Size(236, 433);
    pathsTextBox.TabIndex = 0;
    pathsTextBox.WordWrap = false;
    //
    // openArchiveDialog
    //
    openArchiveDialog.Filter = StringLookup.Get(1262);
    //
    // mainSplitContainer
    //
    mainSplitContainer.Dock = DockStyle.Fill;
    mainSplitContainer.Location = new Point(0, 0);
    mainSplitContainer.Name = "";
    mainSplitContainer.Panel1.Controls.Add(pathsTabControl);
    mainSplitContainer.Panel1.Controls.Add(toolStrip);
    mainSplitContainer.Panel1MinSize = 250;
    mainSplitContainer.Panel2.Controls.Add(optionsPanel);
    mainSplitContainer.Panel2MinSize = 380;
    mainSplitContainer.Size = new Size(636, 503);
    mainSplitContainer.SplitterDistance = 250;
    mainSplitContainer.TabIndex = 17;
    //
    // PathPickerForm
    //
    AcceptButton = okButton;
    AutoScaleDimensions = new SizeF(6F, 13F);
    AutoScaleMode = AutoScaleMode.Font;
    CancelButton = cancelButton;
    ClientSize = new Size(636, 503);
    Controls.Add(mainSplitContainer);
    FormBorderStyle = FormBorderStyle.SizableToolWindow;
    MaximizeBox = false;
    MinimizeBox = false;
    MinimumSize = new Size(652, 520);
    Name = StringLookup.Get(1163);
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Tag = StringLookup.Get(1263);
    Text = StringLookup.Get(1264);
    FormClosing += OnFormClosing;
    Shown += OnFormShown;
    VisibleChanged += OnVisibleChanged;
    treeContextMenu.ResumeLayout(false);
    optionsGroupBox.ResumeLayout(false);
    threadsGroupBox.ResumeLayout(false);
    threadsGroupBox.PerformLayout();
    compareGroupBox.ResumeLayout(false);
    compareGroupBox.PerformLayout();
    scanGroupBox.ResumeLayout(false);
    scanGroupBox.PerformLayout();
    toolStrip.ResumeLayout(false);
    toolStrip.PerformLayout();
    optionsPanel.ResumeLayout(false);
    optionsPanel.PerformLayout();
    buttonsTableLayoutPanel.ResumeLayout(false);
    buttonsTableLayoutPanel.PerformLayout();
    profileTableLayoutPanel.ResumeLayout(false);
    profileTableLayoutPanel.PerformLayout();
    filterTableLayoutPanel.ResumeLayout(false);
    filterTableLayoutPanel.PerformLayout();
    pathsTabControl.ResumeLayout(false);
    treeTabPage.ResumeLayout(false);
    treeSplitContainer.Panel1.ResumeLayout(false);
    treeSplitContainer.Panel2.ResumeLayout(false);
    treeSplitContainer.Panel2.PerformLayout();
    ((ISupportInitialize)treeSplitContainer).EndInit();
    treeSplitContainer.ResumeLayout(false);
    textTabPage.ResumeLayout(false);
    textTabPage.PerformLayout();
    mainSplitContainer.Panel1.ResumeLayout(false);
    mainSplitContainer.Panel1.PerformLayout();
    mainSplitContainer.Panel2.ResumeLayout(false);
    ((ISupportInitialize)mainSplitContainer).EndInit();
    mainSplitContainer.ResumeLayout(false);
    ResumeLayout(false);
  }

  /// <summary>
  /// Check states of this form's nodes, keyed by node; they are released with the form.
  /// </summary>
  private readonly Dictionary<TreeNode, bool> CheckedStates = new Dictionary<TreeNode, bool>();
}
