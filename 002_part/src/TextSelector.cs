internal static class TextSelector
{
    /// <summary>The label drawn after the name of an entry that is shared with other results.</summary>
    public static string GetExistLabel(FileEntry entry) => throw new System.NotImplementedException("J4 Browse results");
}
