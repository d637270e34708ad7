/// <summary>TODO</summary>
internal class ColumnInfo
{
}
