/// <summary>TODO</summary>
internal class ResultWriter
{
}
