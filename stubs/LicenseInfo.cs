// Stand-in: the licence data (a registration key checked against the vendor's licence server) is
// not part of this source. This object stands for "no valid licence": every check on it refuses.
internal sealed class LicenseInfo
{
    private LicenseInfo()
    {
    }

    /// <summary>The licence data of this installation. There is no key here, so it never validates.</summary>
    public static LicenseInfo Read() => new LicenseInfo();

    public bool IsExpired() => true;

    /// <summary>Whether the licence unlocks the registered edition's features (the alternate mode and its limit).</summary>
    public bool IsRegistered() => false;
}
