internal static class StateChecks
{
    /// <summary>True while less than <paramref name="limit"/> is done.</summary>
    public static bool IsBelow(TransferJob.ProgressCount progress, long limit) => progress.Done < limit;

    /// <summary>True once all of <paramref name="total"/> is done.</summary>
    public static bool IsComplete(TransferJob.ProgressCount progress, long total) => progress.Done >= total;
}
