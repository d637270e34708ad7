/// <summary>MainForm's ConsiderCreatingOrClearingIconCache; declared only, no member is used.</summary>
internal class IconCache
{
}
