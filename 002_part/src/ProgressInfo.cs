/// <summary>TODO</summary>
internal class ProgressInfo
{
}
