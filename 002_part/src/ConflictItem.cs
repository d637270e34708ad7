/// <summary>TODO</summary>
internal class ConflictItem
{
}
