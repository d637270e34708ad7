/// <summary>The filter of a column whose value is typed in as free text.</summary>
internal class TextEntry : ColumnInfo
{
}
