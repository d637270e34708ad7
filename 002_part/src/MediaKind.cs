/// <summary>TODO</summary>
internal class MediaKind
{
}
