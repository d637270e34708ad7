/// <summary>The filter of a text column; it compares with "contains" unless told otherwise.</summary>
internal class LinkedEntry : ColumnInfo
{
    public LinkedEntry()
    {
        Kind = EntryKind.Contains;
    }
}
