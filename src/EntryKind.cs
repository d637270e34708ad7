/// <summary>How a column filter compares.</summary>
internal enum EntryKind
{
    None,
    Contains,
    Equal,
    Less,
    Greater,
}
