// Stand-in: the licence rules that unlock the premium tools and the File menu's items. Without the
// licence server they always refuse.
internal static class AvailabilityRules
{
    /// <summary>Whether the licence allows the premium tools.</summary>
    public static bool IsAllowed(LicenseInfo license) => false;

    /// <summary>Whether the licence allows the File menu's items for this session.</summary>
    public static bool IsAvailable(ScanSession session) => false;
}
