/*
 * Drives the path picker dialog that the main form's scan command opens, and checks what it hands
 * on to the search settings or stores as profiles. Each test registers a handler with Ui.OnDialog
 * before the click that opens the dialog, so the handler fills in the fields and closes the
 * dialog. Results are captured into locals and asserted after Ui.Run returns. The second test runs
 * the form twice, so the second run sees only what the first one stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class PickerTests
{
    /// <summary>
    /// Depth first: each node is tested, then its subtree, and FirstOrDefault stops at the first
    /// match, so the first node in tree order wins; null when no node has that name.
    /// </summary>
    private static TreeNode FindNode(TreeNodeCollection nodes, string name) =>
        nodes.Cast<TreeNode>().Select(n => n.Name == name ? n : FindNode(n.Nodes, name)).FirstOrDefault(n => n != null);

    /// <summary>Answers the name dialog that the next profile button opens.</summary>
    private static void Name(PathPickerForm picker, string button, string name)
    {
        // The handler is registered before the button is clicked, because the click opens the
        // dialog and blocks until it closes.
        Ui.OnDialog<NameDialog>(d =>
        {
            Ui.Get<TextBox>(d, "_nameBox").Text = name;
            ((Button)d.AcceptButton).PerformClick();
        });
        Ui.Get<Button>(picker, button).PerformClick();
    }

    [Fact]
    public void NewSearchHandsTheTickedFoldersSizeLimitAndNameFiltersToTheSearch()
    {
        string root = Ui.MakeTree(("a/x.txt", "1"), ("a/skip/y.txt", "2"), ("b/z.txt", "3"));
        string skip = Path.Combine(root, "a", "skip");
        bool diskHoldsRoot = false;
        SearchSettings handedOver = null;
        Ui.Run(form =>
        {
            Ui.OnDialog<PathPickerForm>(picker =>
            {
                var tabs = Ui.Get<TabControl>(picker, "pathsTabControl");
                var tree = Ui.Get<TreeView>(picker, "treeView");
                // Disks are the top-level nodes and drives are their children, so this looks for a
                // drive node named "/" one level down.
                diskHoldsRoot = tree.Nodes.Cast<TreeNode>().Any(disk => disk.Nodes.Cast<TreeNode>().Any(d => d.Name == "/"));
                // The root is typed on the text tab and the tree tab is selected after that, so
                // the tree is expected to hold a node for the root that can be expanded.
                tabs.SelectedTab = Ui.Get<TabPage>(picker, "textTabPage");
                Ui.Get<TextBox>(picker, "pathsTextBox").Text = root;
                tabs.SelectedTab = Ui.Get<TabPage>(picker, "treeTabPage");
                FindNode(tree.Nodes, root).Expand();
                TreeNode a = FindNode(tree.Nodes, Path.Combine(root, "a"));
                // The "+" of a folder with sub-folders comes from a background check.
                Ui.WaitFor(() => a.Nodes.Count > 0, 10);
                a.Expand();
                // Unticking a sub-folder of a ticked folder is what produces the "-" exclusion in
                // the handed-over paths.
                FindNode(tree.Nodes, skip).Checked = false;
                Ui.Get<CheckBox>(picker, "minSizeCheckBox").Checked = true;
                Ui.Get<TextBox>(picker, "minSizeTextBox").Text = "2";
                // Unit index 1 with the value 2 is expected to give 2048 bytes, so that unit
                // stands for 1024.
                Ui.Get<ComboBox>(picker, "minSizeUnitComboBox").SelectedIndex = 1;
                // ".tmp" is a bare extension and is expected to become "*.tmp", while "cache*" is
                // kept as it is.
                Ui.Get<TextBox>(picker, "excludeFilterTextBox").Text = ".tmp;cache*";
                Ui.Get<Button>(picker, "okButton").PerformClick();
            });
            // The settings are read after the picker has closed and before the scan that OK
            // started is cancelled.
            Ui.Call(form, "OnScanClick", null, EventArgs.Empty);
            handedOver = AppPaths.Current.Search;
            Ui.Call(form, "CancelScan");
        });
        Assert.True(diskHoldsRoot, "the root drive is not shown under its disk");
        Assert.Equal(new[] { Path.Combine(root, "*"), "-" + skip }, handedOver.Paths);
        Assert.Equal(2048, handedOver.ActiveProfile.MinSize);
        Assert.Equal(new[] { "*.tmp", "cache*" }, handedOver.ActiveProfile.ExcludeMasks);
    }

    [Fact]
    public void ProfilesAreCreatedRenamedAndDeletedAndSurviveARestart()
    {
        int before = 0, afterEmptyName = 0;
        string active = null, defaultShown = null;
        string[] networkFolders = null;
        object rootDriveTag = null;
        Ui.Run(form =>
        {
            Ui.OnDialog<PathPickerForm>(picker =>
            {
                // Network folders (behind the licence gate, so added directly): a folder inside a listed
                // one is left out or takes its place; one whose name only begins alike is a folder of its own.
                foreach (string folder in new[] { "/net/ab/c", "/net/abc", "/net/ab", "/net/a", "/net/ab/d" })
                {
                    // Traced: /net/ab/c is added; /net/abc stays separate; /net/ab replaces
                    // /net/ab/c in its slot; /net/a is added; /net/ab/d lies inside /net/ab and is
                    // dropped.
                    Ui.Call(picker, "AddNetworkFolderPath", folder);
                }
                networkFolders = Ui.Get<List<string>>(picker, "_networkFolders").ToArray();
                // A drive node removed for having no drive entry comes back with one.
                var tree = Ui.Get<TreeView>(picker, "treeView");
                // Clearing the tag leaves the node with no drive entry, so UpdateDriveNodes must
                // attach a new one.
                FindNode(tree.Nodes, "/").Tag = null;
                Ui.Call(picker, "UpdateDriveNodes");
                rootDriveTag = FindNode(tree.Nodes, "/")?.Tag;
                before = AppPaths.Current.Search.Profiles.Items.Count;
                defaultShown = Ui.Get<ComboBox>(picker, "profileComboBox").Text;
                // A name of only spaces must not create a profile, which the count taken before
                // this call checks.
                Name(picker, "newProfileButton", "  ");
                afterEmptyName = AppPaths.Current.Search.Profiles.Items.Count;
                Name(picker, "newProfileButton", "p1");
                Name(picker, "renameProfileButton", "p2");
                active = AppPaths.Current.Search.ActiveProfile.Name;
                Ui.Get<Button>(picker, "cancelButton").PerformClick();
            });
            Ui.Call(form, "OnScanClick", null, EventArgs.Empty);
        });
        Assert.Equal(new[] { "/net/ab", "/net/abc", "/net/a" }, networkFolders);
        Assert.IsType<DriveEntry>(rootDriveTag);
        Assert.Equal(StringLookup.Get(1250), defaultShown);
        Assert.Equal(before, afterEmptyName);
        Assert.Equal("p2", active);

        bool keptAfterRestart = false, deleted = false;
        // A second run of the form stands for a restart, so p2 must come from the stored settings.
        Ui.Run(form =>
        {
            keptAfterRestart = AppPaths.Current.Search.Profiles.Find("p2") != null;
            Ui.OnDialog<PathPickerForm>(picker =>
            {
                Ui.Get<ComboBox>(picker, "profileComboBox").SelectedItem = AppPaths.Current.Search.Profiles.Find("p2");
                // The predicate matches only the confirmation box by its type name, and Yes
                // confirms the delete.
                Ui.OnDialog<Form>(box => box.DialogResult = DialogResult.Yes, box => box.GetType().Name == "MessageBoxForm");
                Ui.Get<Button>(picker, "deleteProfileButton").PerformClick();
                deleted = AppPaths.Current.Search.Profiles.Find("p2") == null;
                Ui.Get<Button>(picker, "cancelButton").PerformClick();
            });
            Ui.Call(form, "OnScanClick", null, EventArgs.Empty);
        });
        Assert.True(keptAfterRestart);
        Assert.True(deleted);
    }
}
