// Stand-in: replaces the Windows shell icon lookup (SHGetFileInfo and the system image list), which
// does not exist here. Every file, folder and file type gets a copy of the generic Windows logo
// icon with icon id 0; a path that does not exist gets no icon. Each call returns a new Icon that
// the caller may dispose.
using System.Drawing;
using System.IO;

internal static class ShellIcons
{
    // Mono's system icons hold only a large image, which new Icon(icon, 16, 16) keeps; the shell's
    // small icons are 16x16.
    private static Icon NewIcon()
    {
        using (Bitmap small = new Bitmap(SystemIcons.WinLogo.ToBitmap(), 16, 16))
        {
            return Icon.FromHandle(small.GetHicon());
        }
    }

    /// <summary>The icon of a file type, by extension or file name.</summary>
    public static Icon GetTypeIcon(string nameOrExtension, out int iconId)
    {
        iconId = 0;
        return NewIcon();
    }

    /// <summary>The icon of an existing file, folder or drive; null when the path does not exist.</summary>
    public static Icon GetPathIcon(string path, out int iconId, bool openFolder)
    {
        iconId = 0;
        return File.Exists(path) || Directory.Exists(path) ? NewIcon() : null;
    }

    /// <summary>The icon of a path; <paramref name="uncached"/> is set when the caller keeps no copy.</summary>
    public static Icon GetIcon(string path, bool uncached)
    {
        return NewIcon();
    }
}
