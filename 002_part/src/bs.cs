/// <summary>TODO</summary>
internal class bs
{
}
