/// <summary>Texts for the column filter kinds.</summary>
internal static class PathUtil
{
    /// <summary>True when the filter kind compares nothing.</summary>
    public static bool IsEmpty(EntryKind kind) => kind == EntryKind.None;

    /// <summary>The name of the kind as the filter bar shows it.</summary>
    public static string GetKindName(EntryKind kind) => throw new System.NotImplementedException("J9 Filter results");
}
