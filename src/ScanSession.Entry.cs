using System;
using System.IO;

/// <summary>Working with one entry: open it, its folder or its properties through the system's shell, rename it.</summary>
internal sealed partial class ScanSession
{
    /// <summary>Opens the entry's file with the system's handler.</summary>
    public void Open(FileEntry entry)
    {
        Shell.Open(entry.FullPath);
    }

    /// <summary>Opens the folder that holds the entry.</summary>
    public void OpenLocation(FileEntry entry)
    {
        Shell.Open(entry.Location.GetPath());
    }

    /// <summary>Opens the current entry for editing.</summary>
    public void Edit()
    {
        FileEntry entry = CurrentEntry;
        if (entry != null)
        {
            Shell.Edit(entry.FullPath);
        }
    }

    /// <summary>Shows the properties of the entry's file.</summary>
    public void ShowProperties(FileEntry entry)
    {
        Shell.ShowProperties(entry.FullPath);
    }

    /// <summary>
    /// Renames the entry's file on disk to <paramref name="name"/> in its folder, then the entry. An empty
    /// name or the name it has changes nothing; a name that is taken is refused by the file system, whose
    /// message is shown, and the entry keeps its name.
    /// </summary>
    public void Rename(EntryGroup group, FileEntry entry, string name)
    {
        if (entry == null || TextUtil.IsBlank(name) || name == entry.Name)
        {
            return;
        }
        string oldPath = entry.FullPath;
        string newPath = Path.Combine(entry.Location.GetPath(), name);
        try
        {
            if (entry.IsDirectory)
            {
                Directory.Move(oldPath, newPath);
            }
            else
            {
                File.Move(oldPath, newPath);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Log(ex, nameof(Rename));
            MainForm.Instance?.ShowError(ex.Message);
            return;
        }
        if (string.Equals(entry.Container, oldPath, StringComparison.OrdinalIgnoreCase))
        {
            entry.Container = newPath;
        }
        entry.Name = name;
        IsModified = true;
    }

    /// <summary>Double click on an entry's name: opens the file.</summary>
    public void OpenOnDoubleClick(FileEntry entry)
    {
        Open(entry);
    }

    /// <summary>Double click on an entry's folder or source: opens that folder (<paramref name="folder"/>).</summary>
    public void OpenFolderOnDoubleClick(FileEntry entry, string folder)
    {
        Shell.Open(folder);
    }
}
