// Stand-in: the licence rule that offers the "remember my answer" box when removing entries.
// Without the licence server it always refuses.
internal static class SharedProfile
{
    public static bool IsShared(LicenseInfo license) => false;
}
