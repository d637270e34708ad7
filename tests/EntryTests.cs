using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>J7 Work with one entry and J8 Copy information: the grid menu's items on the results of a search.</summary>
public class EntryTests
{
    /// <summary>Searches <paramref name="root"/> through the form's own search and waits for its groups in the grid.</summary>
    private static List<FileEntry> Search(MainForm form, string root)
        => Ui.Search(form, root).GetAllGroups().SelectMany(g => g).ToList();

    /// <summary>
    /// Single throws when the search found no entry at that path, or found it twice.
    /// </summary>
    private static FileEntry Entry(List<FileEntry> entries, string root, string path) => entries.Single(e => e.FullPath == Path.Combine(root, path));

    /// <summary>Selects the entry's row as a right click does, so it is the current entry.</summary>
    private static int Select(MainForm form, FileEntry entry)
    {
        DataGridView grid = Ui.Find<DataGridView>(form);
        // Compares by reference, so the entry must be the very object the grid holds; First throws
        // when no row shows it.
        int row = Enumerable.Range(0, grid.RowCount).First(i => Ui.Call(form, "GetEntryAt", i) == entry);
        Ui.Call(form, "SelectRowByIndex", row);
        return row;
    }

    private static void Click(MainForm form, string item) => Ui.Get<ToolStripMenuItem>(form, item).PerformClick();

    /// <summary>Rename from the grid menu: the name cell's edit, typed and ended as the user does.</summary>
    private static void Rename(MainForm form, FileEntry entry, string name)
    {
        DataGridView grid = Ui.Find<DataGridView>(form);
        Select(form, entry);
        Click(form, "RenameMenuItem");
        // Without edit mode EditingControl is null, and the next line would fail with a less clear
        // error.
        Assert.True(grid.IsCurrentCellInEditMode);
        grid.EditingControl.Text = name;
        grid.EndEdit();
    }

    /// <summary>
    /// Shared by every OnNextDialog call, so a window that is still open after being answered is
    /// not answered again by a later timer.
    /// </summary>
    private static readonly HashSet<Form> Answered = new HashSet<Form>();

    /// <summary>Answers the next modal window (a dialog or message box) with <paramref name="answer"/>.</summary>
    private static void OnNextDialog(Action<Form> answer)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !Answered.Contains(f));
            // Add is false for a window already answered; only the timer whose Add succeeds
            // answers the window and stops itself, so each call answers exactly one window.
            if (dialog != null && Answered.Add(dialog))
            {
                timer.Dispose();
                answer(dialog);
            }
        };
        timer.Start();
    }

    [Fact]
    public void RenameAndRenameGroupRenameTheFilesOnDiskAndTheRowsAndRefuseEmptyOrTakenNames()
    {
        string root = Ui.MakeTree(("a/x.txt", "same"), ("b/x.txt", "same"), ("b/y.txt", "same"), ("c/z.txt", "other"), ("c/w.txt", "other"));
        Ui.Run(form =>
        {
            List<FileEntry> entries = Search(form, root);
            DataGridView grid = Ui.Find<DataGridView>(form);
            int nameColumn = Ui.Get<DataGridViewColumn>(form, "FileNameColumn").Index;
            FileEntry ax = Entry(entries, root, "a/x.txt"), bx = Entry(entries, root, "b/x.txt");

            // Rename is enabled while some entry is checked (MainForm.UpdateCommandStates).
            Click(form, "MarkAllMainMenuItem");
            // Polls because checking the entries does not enable the item on the spot.
            Assert.True(Ui.WaitFor(() => Ui.Get<ToolStripMenuItem>(form, "RenameMenuItem").Enabled));
            Rename(form, ax, "renamed.txt");
            Assert.Equal("same", File.ReadAllText(Path.Combine(root, "a/renamed.txt")));
            Assert.False(File.Exists(Path.Combine(root, "a/x.txt")));
            Assert.Equal(Path.Combine(root, "a/renamed.txt"), ax.FullPath);
            // Select's returned row index locates the cell, so this checks the grid's shown text
            // and not just the entry.
            Assert.Equal("renamed.txt", grid[nameColumn, Select(form, ax)].FormattedValue);

            // An empty name changes nothing; a taken one is refused by the file system with a message.
            Rename(form, bx, "");
            // Counts the message boxes. The one timer set here has to see the refusal of the taken
            // name, or the count stays 0.
            int messages = 0;
            OnNextDialog(box => { messages++; box.Close(); });
            Rename(form, bx, "y.txt");
            Assert.Equal(1, messages);
            Assert.True(File.Exists(Path.Combine(root, "b/x.txt")) && File.Exists(Path.Combine(root, "b/y.txt")));
            Assert.Equal("x.txt", bx.Name);

            // Rename group: the dialog's name for every entry of the selected group; the second in c/ is refused.
            FileEntry cz = Entry(entries, root, "c/z.txt");
            // Group header rows come before their entries, so the search starts one row above the
            // entry and walks upward to the first row that is a group row.
            int groupRow = Select(form, cz) - 1;
            while (!(bool)Ui.Call(form, "IsGroupRow", groupRow)) groupRow--;
            Ui.Call(form, "SelectRowByIndex", groupRow);
            OnNextDialog(dialog => { Ui.Get<TextBox>(dialog, "nameBox").Text = "v.txt"; ((Button)dialog.AcceptButton).PerformClick(); });
            OnNextDialog(box => { messages++; box.Close(); });
            Click(form, "RenameGroupMenuItem");
            Assert.True(File.Exists(Path.Combine(root, "c/v.txt")));
            // One of the two was renamed to v.txt. The other stays under its old name because
            // v.txt is already taken.
            Assert.Equal(1, new[] { "c/z.txt", "c/w.txt" }.Count(p => File.Exists(Path.Combine(root, p))));
            Assert.Equal(2, messages);
        });
    }

    [Fact]
    public void CopyItemsPutTheFilesFullPathsFoldersAndTableOfTheCheckedOrSelectedEntriesOnTheClipboard()
    {
        string root = Ui.MakeTree(("a/x.txt", "same"), ("b/x.txt", "same"));
        Ui.Run(form =>
        {
            List<FileEntry> entries = Search(form, root);
            FileEntry ax = Entry(entries, root, "a/x.txt"), bx = Entry(entries, root, "b/x.txt");
            // The form's separator between entries; a single entry is copied with no separator at
            // all.
            string eol = Ui.Get<string>(form, "EndOfLine");

            // Nothing checked: the selected entry.
            Select(form, bx);
            Click(form, "CopyFullPathMenuItem");
            Assert.Equal(bx.FullPath, Clipboard.GetText());
            Click(form, "CopyPathMenuItem");
            // The folder is copied with a trailing separator, for example root/b/.
            Assert.Equal(Path.Combine(root, "b") + Path.DirectorySeparatorChar, Clipboard.GetText());
            Click(form, "CopyNameMenuItem");
            // Puts a file drop list on the clipboard, not text.
            Assert.Equal(new[] { bx.FullPath }, Clipboard.GetFileDropList().Cast<string>());

            // Checked entries come before the selection.
            ax.IsChecked = bx.IsChecked = true;
            Click(form, "CopyFullPathMenuItem");
            Assert.Equal(ax.FullPath + eol + bx.FullPath, Clipboard.GetText());
            Click(form, "CopyPathMenuItem");
            Assert.Equal(Path.Combine(root, "a") + Path.DirectorySeparatorChar + eol + Path.Combine(root, "b") + Path.DirectorySeparatorChar, Clipboard.GetText());
            Click(form, "CopyTableMenuItem");
            // One header line and then one line per checked entry, with fields separated by ';'.
            string[] lines = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.Contains(Ui.Get<DataGridViewColumn>(form, "FileNameColumn").HeaderText, lines[0]);
            Assert.StartsWith("x.txt;", lines[1]);
            Assert.Contains(Path.Combine(root, "b"), lines[2]);
        });
    }

    [Fact]
    public void OpenOpenLocationAndEditHandTheEntrysPathToTheSystemOpener()
    {
        string root = Ui.MakeTree(("a/x y.txt", "same"), ("b/x y.txt", "same"));
        string opened = Path.Combine(root, "opened.log"), opener = Path.Combine(root, "opener.sh");
        // Each run appends its arguments, each followed by '|', and then a newline, so every
        // opener call adds one line.
        File.WriteAllText(opener, "#!/bin/sh\nprintf '%s|' \"$@\" >> '" + opened + "'\necho >> '" + opened + "'\n");
        Process.Start("chmod", "+x '" + opener + "'").WaitForExit();
        Ui.Run(form =>
        {
            List<FileEntry> entries = Search(form, root);
            // Set after the search, so only the menu items below use this opener.
            AppPaths.Current.ShellOpener = opener;
            FileEntry entry = Entry(entries, root, "b/x y.txt");
            Select(form, entry);
            string[] items = { "OpenMenuItem", "OpenLocationMenuItem", "EditMenuItem" };
            for (int i = 0; i < items.Length; i++)
            {
                Click(form, items[i]);
                // The opener runs as its own process, so the test waits up to 10 for the (i + 1)th
                // line.
                Assert.True(Ui.WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == i + 1, 10));
            }
            // The space in "x y.txt" reaches the script as a single argument, and the location is
            // the folder without a trailing separator.
            Assert.Equal(new[] { entry.FullPath + "|", Path.Combine(root, "b") + "|", entry.FullPath + "|" }, File.ReadAllLines(opened));
        });
    }
}
