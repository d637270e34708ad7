/// <summary>TODO</summary>
internal class TaskbarProgress
{
}
