using System;
using System.IO;
using System.Text;

/// <summary>Shortcut files (.lnk) and where they point.</summary>
internal static class TargetInspector
{
    /// <summary>True for the extension of a shell shortcut (with or without the dot).</summary>
    public static bool IsShortcut(string extension)
    {
        return string.Equals(extension?.TrimStart('.'), "lnk", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The shortcut's target, for the entry's tool tip: read from the shell link file itself (its
    /// LinkInfo local or network path, else its relative path); empty when the link names no path.
    /// </summary>
    public static string Describe(FileEntry entry)
    {
        byte[] data = File.ReadAllBytes(entry.FullPath);
        int flags = BitConverter.ToInt32(data, 0x14);
        int offset = BitConverter.ToInt32(data, 0);
        if ((flags & 0x1) != 0)
        {
            offset += 2 + BitConverter.ToUInt16(data, offset);
        }
        if ((flags & 0x2) != 0)
        {
            int infoFlags = BitConverter.ToInt32(data, offset + 8);
            string suffix = ReadAnsi(data, offset + BitConverter.ToInt32(data, offset + 24));
            if ((infoFlags & 0x1) != 0)
            {
                return ReadAnsi(data, offset + BitConverter.ToInt32(data, offset + 16)) + suffix;
            }
            if ((infoFlags & 0x2) != 0)
            {
                int network = offset + BitConverter.ToInt32(data, offset + 20);
                return ReadAnsi(data, network + BitConverter.ToInt32(data, network + 8)) + '\\' + suffix;
            }
            offset += BitConverter.ToInt32(data, offset);
        }
        if ((flags & 0x8) != 0)
        {
            // The string data holds the name (when present) before the relative path.
            bool unicode = (flags & 0x80) != 0;
            if ((flags & 0x4) != 0)
            {
                offset += 2 + BitConverter.ToUInt16(data, offset) * (unicode ? 2 : 1);
            }
            int length = BitConverter.ToUInt16(data, offset);
            return unicode ? Encoding.Unicode.GetString(data, offset + 2, length * 2) : Encoding.Default.GetString(data, offset + 2, length);
        }
        return string.Empty;
    }

    private static string ReadAnsi(byte[] data, int start)
    {
        int end = Array.IndexOf(data, (byte)0, start);
        return Encoding.Default.GetString(data, start, (end < 0 ? data.Length : end) - start);
    }
}
