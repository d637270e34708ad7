/// <summary>
/// A conflict of a file operation, shown in the ResolutionDialog: the entry, the file that is in
/// its way, and the user's choice.
/// </summary>
internal class ConflictItem
{
    public ConflictItem(FileEntry entry, FileEntry existing)
    {
        Entry = entry;
        Existing = existing;
    }

    public FileEntry Entry { get; }

    public FileEntry Existing { get; }

    public Resolution Choice { get; set; }
}
