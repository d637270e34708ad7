/// <summary>TODO</summary>
internal class FileEntry
{
}
