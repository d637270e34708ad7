/*
 * Tests whether a path is a reparse point, finds where it leads, and opens folders through the
 * shell. IsLink turns read failures into false. GetTarget uses readlink on Unix-like systems and,
 * on Windows, the final path of an opened handle without the extended-length prefix.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

/// <summary>Links and the system's file browser.</summary>
internal static class LinkUtil
{
    /// <summary>Whether the path is a link, junction or mount point.</summary>
    public static bool IsLink(string path)
    {
        try
        {
            return AttributeUtil.IsReparsePoint(File.GetAttributes(path));
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
        {
            return false;
        }
    }

    /// <summary>The full path the link points to.</summary>
    public static string GetTarget(string path)
    {
        // A '/' separator marks a Unix-like system, which uses readlink; every other system takes
        // the Win32 path below.
        if (Path.DirectorySeparatorChar == '/')
        {
            byte[] buffer = new byte[4096];
            int length = readlink(path, buffer, buffer.Length);
            if (length < 0)
            {
                throw new IOException(path);
            }
            // readlink returns a byte count with no terminator, so only that many bytes are
            // decoded; a relative target is resolved against the link's folder, so /a/b/link
            // pointing to ../x gives /a/x.
            string target = Encoding.UTF8.GetString(buffer, 0, length);
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, target));
        }

        // Windows: the final path of the opened folder (FILE_FLAG_BACKUP_SEMANTICS opens folders).
        using (SafeFileHandle handle = CreateFileW(path, 0, 7, IntPtr.Zero, 3, 0x02000000, IntPtr.Zero))
        {
            if (handle.IsInvalid)
            {
                throw new IOException(path, Marshal.GetHRForLastWin32Error());
            }
            StringBuilder result = new StringBuilder(1024);
            int length = GetFinalPathNameByHandleW(handle, result, result.Capacity, 0);
            // Zero means the call failed, and a length at or above the capacity means the buffer
            // was too small, so both cases throw.
            if (length <= 0 || length >= result.Capacity)
            {
                throw new IOException(path, Marshal.GetHRForLastWin32Error());
            }
            string target = result.ToString();
            // "\\?\C:\x" becomes "C:\x", "\\?\UNC\server\share" becomes "\\server\share".
            if (target.StartsWith(@"\\?\UNC\", StringComparison.Ordinal))
            {
                // Substring(8) drops the eight characters of the UNC prefix, and two leading
                // backslashes are put back.
                return @"\\" + target.Substring(8);
            }
            return target.StartsWith(@"\\?\", StringComparison.Ordinal) ? target.Substring(4) : target;
        }
    }

    /// <summary>Opens the folder in the system's file browser.</summary>
    public static void OpenFolder(string path)
    {
        // With UseShellExecute the shell opens the path by its type, so a folder opens in the file
        // browser instead of being run as a program.
        Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
    }

    [DllImport("libc", SetLastError = true)]
    private static extern int readlink(string path, byte[] buffer, int size);

    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern SafeFileHandle CreateFileW(string name, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template);

    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int GetFinalPathNameByHandleW(SafeFileHandle handle, StringBuilder path, int size, uint flags);
}
