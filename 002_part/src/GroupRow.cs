/// <summary>TODO</summary>
internal class GroupRow : GridRow
{
}
