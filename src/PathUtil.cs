/// <summary>Texts for the column filter kinds.</summary>
internal static class PathUtil
{
    /// <summary>True when the filter kind compares nothing.</summary>
    public static bool IsEmpty(EntryKind kind) => kind == EntryKind.None;

    /// <summary>The name of the kind as the filter bar and the filter row show it: a sign, the same in every language (none for None).</summary>
    public static string GetKindName(EntryKind kind)
    {
        switch (kind)
        {
            case EntryKind.Contains:
                return "*";
            case EntryKind.Equal:
                return "=";
            case EntryKind.Less:
                return "<";
            case EntryKind.Greater:
                return ">";
            default:
                return string.Empty;
        }
    }
}
