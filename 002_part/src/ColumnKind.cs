/// <summary>TODO</summary>
internal enum ColumnKind
{
    Tree,
}
