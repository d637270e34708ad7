/// <summary>TODO</summary>
internal class FileOpenContext
{
}
