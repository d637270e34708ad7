internal static class TextSelector
{
    /// <summary>
    /// The label drawn over the folder cell of an entry that is shared with other results: the
    /// folder text itself, which the grid draws again in the label colour.
    /// </summary>
    public static string GetLocationText(FileEntry entry) => entry.Location.ToString();
}
