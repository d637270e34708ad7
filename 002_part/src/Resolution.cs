/// <summary>The user's choice for a file operation conflict (ConflictItem.Choice).</summary>
internal enum Resolution
{
    None,
}
