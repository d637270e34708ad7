// Stand-in: the Windows recycle bin (the shell's delete with "allow undo"). There is no recycle bin
// here, so a file or folder goes to the desktop's trash folder of the user's data home, as the
// freedesktop.org trash specification has it: $XDG_DATA_HOME/Trash (else ~/.local/share/Trash), the
// item itself in files/ and a record info/<name>.trashinfo of its original path and the date, so the
// desktop's trash can put it back.
using System;
using System.Globalization;
using System.IO;
using System.Text;

internal static class RecycleBin
{
    /// <summary>The trash folder of the user's data home.</summary>
    public static string Folder
    {
        get
        {
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            if (string.IsNullOrEmpty(dataHome))
            {
                dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
            }
            return Path.Combine(dataHome, "Trash");
        }
    }

    /// <summary>Moves the file or folder <paramref name="path"/> to the trash.</summary>
    public static void Send(string path)
    {
        string source = Path.GetFullPath(path);
        bool isFolder = Directory.Exists(source);
        if (!isFolder && !File.Exists(source))
        {
            throw new FileNotFoundException(null, source);
        }
        string files = Path.Combine(Folder, "files");
        string info = Path.Combine(Folder, "info");
        Directory.CreateDirectory(files);
        Directory.CreateDirectory(info);

        // The record is made first and exclusively: its name is the name the item takes in files/.
        string name = Path.GetFileName(source.TrimEnd(Path.DirectorySeparatorChar));
        string trashName = name;
        string record;
        FileStream stream;
        for (int i = 2; ; i++)
        {
            record = Path.Combine(info, trashName + ".trashinfo");
            if (!File.Exists(Path.Combine(files, trashName)) && !Directory.Exists(Path.Combine(files, trashName)))
            {
                try
                {
                    stream = new FileStream(record, FileMode.CreateNew, FileAccess.Write);
                    break;
                }
                catch (IOException) when (File.Exists(record))
                {
                    // Taken meanwhile: the next name.
                }
            }
            trashName = Path.GetFileNameWithoutExtension(name) + "." + i.ToString(CultureInfo.InvariantCulture) + Path.GetExtension(name);
        }
        using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
        {
            writer.Write("[Trash Info]\nPath=" + Escape(source) + "\nDeletionDate="
                + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\n");
        }
        try
        {
            if (isFolder)
            {
                Directory.Move(source, Path.Combine(files, trashName));
            }
            else
            {
                File.Move(source, Path.Combine(files, trashName));
            }
        }
        catch
        {
            File.Delete(record);
            throw;
        }
    }

    /// <summary>The path as the record keeps it: UTF-8, each byte other than a letter, digit, "-._~" or "/" as %XX.</summary>
    private static string Escape(string path)
    {
        StringBuilder text = new StringBuilder(path.Length);
        foreach (byte b in Encoding.UTF8.GetBytes(path))
        {
            char c = (char)b;
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-._~/".IndexOf(c) >= 0)
            {
                text.Append(c);
            }
            else
            {
                text.Append('%').Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
        }
        return text.ToString();
    }
}
