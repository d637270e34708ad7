/// <summary>Counts and sizes of a set of result groups, shown in the status bar.</summary>
internal struct ScanTotals
{
    public int TotalCount { get; set; }

    public int DuplicateFilesCount { get; set; }

    public int ErrorCount { get; set; }

    public int FailedCount { get; set; }

    public long TotalBytes { get; set; }

    /// <summary>Bytes that stay when the duplicates are removed.</summary>
    public long RemainBytes { get; set; }

    /// <summary>The sums of these totals and <paramref name="other"/>.</summary>
    public ScanTotals Merge(ScanTotals other)
    {
        return new ScanTotals
        {
            TotalCount = TotalCount + other.TotalCount,
            DuplicateFilesCount = DuplicateFilesCount + other.DuplicateFilesCount,
            ErrorCount = ErrorCount + other.ErrorCount,
            FailedCount = FailedCount + other.FailedCount,
            TotalBytes = TotalBytes + other.TotalBytes,
            RemainBytes = RemainBytes + other.RemainBytes
        };
    }
}
