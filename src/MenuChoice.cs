/// <summary>The mode chosen in the mode drop-down: its first item (ModeStartMenuItem) or the other.</summary>
internal enum MenuChoice
{
    Primary,
    Alternate,
}
