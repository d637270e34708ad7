// Stand-in: the Windows hard-link calls (CreateHardLink, and GetFileInformationByHandle for a file's
// volume, file index and number of links). Here the same is done with the system's link() and stat()
// calls of the C library (libc, through P/Invoke); stat's layout is that of Linux on x86-64 and
// 64-bit ARM.
using System;
using System.IO;
using System.Runtime.InteropServices;

internal static class HardLink
{
    [DllImport("libc", EntryPoint = "link", SetLastError = true)]
    private static extern int link(string oldPath, string newPath);

    [DllImport("libc", EntryPoint = "stat", SetLastError = true)]
    private static extern int stat(string path, byte[] buffer);

    [DllImport("libc", EntryPoint = "strerror")]
    private static extern IntPtr strerror(int error);

    /// <summary>Makes <paramref name="newPath"/> a further name of the file <paramref name="existing"/>; both must be on one volume.</summary>
    public static void Create(string existing, string newPath)
    {
        if (link(existing, newPath) != 0)
        {
            throw Error(newPath);
        }
    }

    /// <summary>The volume and file index of <paramref name="path"/> (equal for all its names) and its number of names.</summary>
    public static void GetInfo(string path, out ulong volume, out ulong fileIndex, out int linkCount)
    {
        byte[] buffer = new byte[256];
        if (stat(path, buffer) != 0)
        {
            throw Error(path);
        }
        volume = BitConverter.ToUInt64(buffer, 0);
        fileIndex = BitConverter.ToUInt64(buffer, 8);
        // x86-64: st_nlink is 8 bytes after st_ino; the generic layout (ARM) has st_mode there and a 4-byte st_nlink after it.
        linkCount = RuntimeInformation.ProcessArchitecture == Architecture.X64 ? (int)BitConverter.ToUInt64(buffer, 16) : (int)BitConverter.ToUInt32(buffer, 20);
    }

    private static IOException Error(string path)
    {
        int error = Marshal.GetLastWin32Error();
        return new IOException(path + ": " + Marshal.PtrToStringAnsi(strerror(error)));
    }
}
