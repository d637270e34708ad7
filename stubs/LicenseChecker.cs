// Stand-in: the licence check (kp.fim, RegistrationCheck) asks the vendor's licence server, which
// cannot be had here. It always refuses.
internal static class LicenseChecker
{
    public static bool IsValid(LicenseInfo license) => false;
}
