/// <summary>TODO</summary>
internal class ArchiveEntry
{
}
