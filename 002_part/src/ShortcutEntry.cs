/// <summary>TODO</summary>
internal class ShortcutEntry
{
}
