/// <summary>TODO</summary>
internal class ItemRow : GridRow
{
}
