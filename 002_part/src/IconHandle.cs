/// <summary>TODO</summary>
internal class IconHandle
{
}
