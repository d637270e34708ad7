/// <summary>TODO</summary>
internal class GridRow
{
}
