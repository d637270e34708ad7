/// <summary>How ScanSession.ToggleMarks changes the marks of the given entries.</summary>
internal enum MarkChange
{
    /// <summary>Each entry's mark is flipped.</summary>
    Toggle,
    /// <summary>The entries are marked.</summary>
    Include,
    /// <summary>The entries are unmarked.</summary>
    Exclude,
}
