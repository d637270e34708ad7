internal static class Limits
{
    /// <summary>The group size (bytes) from which a group compared only in part is labelled so:
    /// the search compares in part (FileEntry.IsPartial) only files of at least this size.</summary>
    public static long GroupThreshold => 64L * 1024 * 1024;
}
