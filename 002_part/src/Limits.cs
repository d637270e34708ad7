internal static class Limits
{
    /// <summary>The group size (bytes) from which a group compared only in part is labelled so.
    /// The size comes from the search engine's partial comparison.</summary>
    public static long GroupThreshold => throw new System.NotImplementedException("J3 Search for duplicates");
}
