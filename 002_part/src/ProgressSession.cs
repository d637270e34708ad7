/// <summary>TODO</summary>
internal class ProgressSession
{
    /// <summary>TODO</summary>
    internal class OperationResult
    {
    }
}
