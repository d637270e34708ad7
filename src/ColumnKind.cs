/// <summary>What a grid column shows.</summary>
internal enum ColumnKind
{
    Tree,
    Icon,
    Kind,
    Name,
    Source,
    Status,
    Count,
    Date,
    Total,
    Separator,
    Path,
}
