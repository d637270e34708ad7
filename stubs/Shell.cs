// Stand-in: the Windows shell's "open" (ShellExecute: a web or mail address opens in the browser or
// mail program, a file in the program registered for it). There is no Windows shell here, so this
// starts the program named by the setting AppPaths.Current.ShellOpener (by default xdg-open, the
// desktop's opener on this machine) with the address or path as its one argument.
// It also stands in for the shell's "edit" verb (the opener has no other verb here), its "Open with"
// dialog (the user picks the program in a file dialog) and a file's properties window (a window that
// lists the file system's properties of the file).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal static class Shell
{
    /// <summary>Opens <paramref name="target"/> (an address or a path) with the system's opener.</summary>
    public static void Open(string target)
    {
        // As ShellExecute, an empty target opens nothing and is an error.
        if (TextUtil.IsEmpty(target))
        {
            throw new ArgumentException(string.Empty, nameof(target));
        }
        using (Process.Start(new ProcessStartInfo(AppPaths.Current.ShellOpener, Quote(target)) { UseShellExecute = false }))
        {
        }
    }

    /// <summary>Opens the file <paramref name="path"/> for editing: as Open, there being no edit verb here.</summary>
    public static void Edit(string path)
    {
        Open(path);
    }

    /// <summary>"Open with": the user picks a program, which is started with <paramref name="path"/> as its one argument.</summary>
    public static void OpenWith(string path, IWin32Window owner)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            if (dialog.ShowDialog(owner) == DialogResult.OK)
            {
                using (Process.Start(new ProcessStartInfo(dialog.FileName, Quote(path)) { UseShellExecute = false }))
                {
                }
            }
        }
    }

    /// <summary>Shows the properties of the file or folder <paramref name="path"/> as the file system gives them, in a window of their own.</summary>
    public static void ShowProperties(string path)
    {
        FileSystemInfo info = Directory.Exists(path) ? new DirectoryInfo(path) : (FileSystemInfo)new FileInfo(path);
        Form form = new Form { Text = info.Name, ShowInTaskbar = false, Size = new Size(420, 480), StartPosition = FormStartPosition.CenterScreen };
        form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = info, ToolbarVisible = false, HelpVisible = false });
        // Esc closes it, as it closes the shell's properties dialog.
        form.KeyPreview = true;
        form.KeyDown += (sender, e) =>
        {
            if (e.KeyCode == Keys.Escape)
            {
                form.Close();
            }
        };
        form.Show();
    }

    // Mono splits the argument text as a POSIX shell does: inside single quotes every character is
    // itself, and a single quote is closed, escaped and opened again.
    internal static string Quote(string text)
    {
        return "'" + text.Replace("'", "'\\''") + "'";
    }
}
