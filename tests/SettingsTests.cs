/*
 * Checks that the language, the shortcuts and the layout a user sets are kept. Each Ui.Run starts
 * the program afresh, and runs within one test share one settings folder, so a later run sees what
 * an earlier one saved. Texts are gathered by key through the form's CollectTranslations into a
 * sink. The language test changes every gathered text, then checks the texts after picking the
 * language, after a restart and back at the default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Language (J12), shortcuts (J13), settings and layout (J14), each kept across a restart.</summary>
public class SettingsTests
{
    /// <summary>
    /// Keeps every key in Keys, null and repeats included, so indexes follow the order of the
    /// source; Texts keeps the first text given for each non-null key.
    /// </summary>
    private sealed class Sink : IStringSink
    {
        public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();
        public readonly List<string> Keys = new List<string>();

        public void Add(string key, string text)
        {
            Keys.Add(key);
            if (key != null && !Texts.ContainsKey(key))
            {
                Texts[key] = text;
            }
        }
    }

    /// <summary>
    /// The form's translatable texts by key, the first text winning for a key given twice.
    /// </summary>
    private static Dictionary<string, string> Collect(MainForm form)
    {
        var sink = new Sink();
        form.CollectTranslations(sink);
        return sink.Texts;
    }

    private static T Get<T>(MainForm form, string name) => Ui.Get<T>(form, name);

    [Fact]
    public void ChosenLanguageFileChangesEveryCollectedTextAndTheResourceTextsAndIsChosenAgainAtTheNextStart()
    {
        string file = Translations.GetLanguageFile("zz-Test");
        var resources = new Sink();
        Resources.CopyTo(resources);
        // The key at index 7 is taken as the one behind Text7, so the language file can override a
        // resource text too.
        string resourceKey = resources.Keys[7], resourceText = Resources.Text7, menuText = null;
        Dictionary<string, string> before = null, changed = null;
        List<string> own = null;
        try
        {
            Ui.Run(form =>
            {
                menuText = Get<ToolStripMenuItem>(form, "OptionsMenu").Text;
                before = Collect(form);
                // Each text gets a ~ added, so any text the file fails to set shows up as
                // unchanged in the check in translated.
                changed = before.ToDictionary(pair => pair.Key, pair => pair.Value + "~");
                changed[(string)Get<ToolStripMenuItem>(form, "OptionsMenu").Tag] = "Optionen";
                // A newline in a value is written as a backslash and n, so reading the file must
                // turn it back into a newline.
                changed[(string)Get<DataGridViewColumn>(form, "FolderColumn").Tag] = "Name\nzz";
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // Also a line with no = that must be skipped, and a value split at the first =
                // only, which gives Text7 the text x=y.
                File.WriteAllLines(file, changed.Select(pair => pair.Key + "=" + pair.Value.Replace("\n", "\\n"))
                    .Concat(new[] { "a line without a separator", resourceKey + "=x=y" }));
                // The window sets these texts itself: the status bar, the language and mode items, the update button.
                own = Get<StatusStrip>(form, "StatusBar").Items.Cast<ToolStripItem>().Select(item => item.Tag as string)
                    .Concat(new[] { "LanguageMenuItem", "ModeStopMenuItem" }.Select(name => (string)Get<ToolStripMenuItem>(form, name).Tag))
                    .Concat(new[] { (string)Get<ToolStripButton>(form, "UpdateButton").Tag }).Where(key => key != null).ToList();
            });
            Action<MainForm> translated = form =>
            {
                Assert.Equal("Optionen", Get<ToolStripMenuItem>(form, "OptionsMenu").Text);
                Assert.Equal("Name\nzz", Get<DataGridViewColumn>(form, "FolderColumn").HeaderText);
                Assert.Equal("x=y", Resources.Text7);
                Dictionary<string, string> after = Collect(form);
                // Every key except those starting with one of the window's own keys must read back
                // its changed text.
                Assert.Empty(changed.Keys.Where(key => !own.Any(key.StartsWith) && after[key] != changed[key]).ToList());
            };
            // Second start: the file alone changes nothing until the language is picked from its
            // menu item.
            Ui.Run(form =>
            {
                Assert.Equal(menuText, Get<ToolStripMenuItem>(form, "OptionsMenu").Text);
                Get<ToolStripMenuItem>(form, "LanguageMenuItem").DropDownItems["zz-Test"].PerformClick();
                translated(form);
            });
            // Third start: the chosen language comes back from the saved settings.
            Ui.Run(form =>
            {
                translated(form);
                Get<ToolStripMenuItem>(form, "DefaultLanguageMenuItem").PerformClick();
                Assert.Equal(menuText, Get<ToolStripMenuItem>(form, "OptionsMenu").Text);
                Assert.Equal(resourceText, Resources.Text7);
                // The default language is the texts kept at start (Resources' text where a key is
                // shared). Without a language, Collect gives an item's text as its tool tip.
                Dictionary<string, string> back = Collect(form);
                // Keys ending with the suffix StringLookup gives for 513 are left out along with
                // the window's own keys.
                Assert.Empty(before.Keys.Where(key => !own.Any(key.StartsWith) && !key.EndsWith(StringLookup.Get(513)) && back[key] != Translations.Fallback[key]).ToList());
            });
            // Fourth start stays at the default language.
            Ui.Run(form => Assert.Equal(menuText, Get<ToolStripMenuItem>(form, "OptionsMenu").Text));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ShortcutChangedInTheDialogRunsItsCommandOnceAndIsWrittenAndAShortcutFileIsReadAtStart()
    {
        string shortcutFile = null;
        try
        {
            Ui.Run(form =>
            {
                var target = Get<ToolStripMenuItem>(form, "RenameMenuItem");
                int count = 0;
                // PerformClick below opens the dialog, and the checks after it need the dialog
                // finished, so the timer, ticking while it is open, selects the command, presses
                // F11 and closes it.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    KeyBindingDialog dialog = Application.OpenForms.OfType<KeyBindingDialog>().FirstOrDefault();
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    // The number of shortcuts, later the expected line count of the shortcut file.
                    count = dialog.Shortcuts.Count;
                    // Selects the row of the rename command, found by the key in the menu item's
                    // Tag.
                    Ui.Find<ListView>(dialog).Items[dialog.Shortcuts.FindIndex(entry => entry.Key == (string)target.Tag)].Selected = true;
                    Ui.Call(Ui.Find<TextBox>(dialog), "OnKeyDown", new KeyEventArgs(Keys.F11));
                    // Setting DialogResult ends the dialog with OK.
                    dialog.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Get<ToolStripMenuItem>(form, "ShortcutsMenuItem").PerformClick();
                Assert.Equal(Keys.F11, target.ShortcutKeys);
                int clicks = 0;
                target.Click += (sender, e) => clicks++;
                // The key goes through the window as the message loop hands it on.
                var grid = Get<DataGridView>(form, "ResultsGrid");
                // A window message for F11 aimed at the grid, with the key code as its wParam.
                Message message = Message.Create(grid.Handle, 0x100, (IntPtr)(int)Keys.F11, IntPtr.Zero);
                // Only a message that preprocessing leaves unprocessed goes on to WndProc, as in
                // the message loop, so whichever path handles it the command must run exactly
                // once.
                if (grid.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
                {
                    Ui.Call(grid, "WndProc", message);
                }
                Assert.Equal(1, clicks);
                shortcutFile = Get<string>(form, "ShortcutFilePath");
                // The shortcut file holds one line per shortcut.
                Assert.Equal(count, File.ReadAllLines(shortcutFile).Length);
                // A file in the form that LoadShortcutFile reads.
                File.WriteAllLines(shortcutFile, new[] { target.Tag + "=F12" });
            });
            // Next start: the line key=F12 written above sets the rename item's shortcut.
            Ui.Run(form => Assert.Equal(Keys.F12, Get<ToolStripMenuItem>(form, "RenameMenuItem").ShortcutKeys));
        }
        finally
        {
            // Stays null if the first run failed before reading the path.
            if (shortcutFile != null)
            {
                File.Delete(shortcutFile);
            }
        }
    }

    [Fact]
    public void FontSizeWindowSizeColumnOrderAndWidthAndToolListSurviveARestart()
    {
        int[] order = null;
        Func<MainForm, int[]> displayOrder = form => Get<DataGridView>(form, "ResultsGrid").Columns.Cast<DataGridViewColumn>().Select(column => column.DisplayIndex).ToArray();
        Func<ToolStripMenuItem, string[]> texts = menu => menu.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        Ui.Run(form =>
        {
            // The tool list, edited in its dialog, fills its menu and a second menu tagged for it
            // with items of its own.
            var second = new ToolStripMenuItem { Tag = StringLookup.Get(727) };
            Get<ToolStripDropDownButton>(form, "FileActionsDropDown").DropDownItems.Add(second);
            // The handler waits for the dialog that the click below opens; the blank line between
            // t1 and t2 yields no item.
            Ui.OnDialog<RecentListDialog>(dialog =>
            {
                Ui.Find<TextBox>(dialog).Text = "t1" + Environment.NewLine + Environment.NewLine + "t2";
                Ui.Find<FlowLayoutPanel>(dialog).Controls.OfType<Button>().First(button => button.DialogResult == DialogResult.OK).PerformClick();
            });
            Get<ToolStripMenuItem>(form, "MoreSettingsMenuItem").PerformClick();
            var more = Get<ToolStripMenuItem>(form, "MoreMenuItem");
            // The menu holds the tools, an item with empty text, then the settings item itself.
            Assert.Equal(new[] { "t1", "t2", string.Empty, StringLookup.Get(834) }, texts(more));
            Assert.Same(Get<ToolStripMenuItem>(form, "MoreSettingsMenuItem"), more.DropDownItems[3]);
            Assert.All(more.DropDownItems.Cast<ToolStripItem>(), item => Assert.Same(more, item.OwnerItem));
            Assert.Equal(texts(more), texts(second));

            Get<ToolStripMenuItem>(form, "UnitsMbMenuItem").PerformClick();
            form.Size = new Size(600, 420);
            var grid = Get<DataGridView>(form, "ResultsGrid");
            grid.Columns[3].DisplayIndex = 1;
            grid.Columns[5].DisplayIndex = 2;
            grid.Columns[3].Width = 77;
            order = displayOrder(form);
            // The order must differ from the default, or its check after the restart would prove
            // nothing.
            Assert.NotEqual(Enumerable.Range(0, order.Length), order);
        });
        Ui.Run(form =>
        {
            Assert.True(Get<ToolStripMenuItem>(form, "UnitsMbMenuItem").Checked);
            Assert.Equal(Get<Font[]>(form, "FormFonts")[2], form.Font);
            Assert.Equal(new Size(600, 420), form.Size);
            Assert.Equal(order, displayOrder(form));
            Assert.Equal(77, Get<DataGridView>(form, "ResultsGrid").Columns[3].Width);
            // Only the first two items, the tools, are checked here.
            Assert.Equal(new[] { "t1", "t2" }, texts(Get<ToolStripMenuItem>(form, "MoreMenuItem")).Take(2));

            // Units back to automatic and the columns to their default order.
            Get<ToolStripMenuItem>(form, "UnitsAutoMenuItem").PerformClick();
            Ui.Call(form, "ResetColumnOrder");
        });
    }
}
