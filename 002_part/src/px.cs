/// <summary>TODO</summary>
internal class px
{
}
