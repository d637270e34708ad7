/// <summary>TODO</summary>
internal class ItemFlags
{
}
