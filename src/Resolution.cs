/// <summary>The user's choice for a file operation conflict (ConflictItem.Choice).</summary>
internal enum Resolution
{
    /// <summary>Nothing chosen.</summary>
    None,

    /// <summary>Leave the entry where it is; the file in its way stays.</summary>
    Skip,

    /// <summary>The entry replaces the file in its way.</summary>
    Overwrite,

    /// <summary>Keep both: the entry goes under another name.</summary>
    Rename,
}
