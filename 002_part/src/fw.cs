/// <summary>TODO</summary>
internal class fw
{
}
