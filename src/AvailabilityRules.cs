/// <summary>When the premium tools and the File menu's items may be used.</summary>
internal static class AvailabilityRules
{
    /// <summary>Whether the licence allows the premium tools.</summary>
    public static bool IsAllowed(LicenseInfo license) => LicenseChecker.IsValid(license);

    /// <summary>Whether the File menu's items may be used: not while a search of the session runs.</summary>
    public static bool IsAvailable(ScanSession session) => session != null && !ScanSession.IsRunning;
}
