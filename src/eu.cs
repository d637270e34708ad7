/// <summary>
/// Feature gates of the licensed edition (recycle bin search, skipped files, network folders).
/// They stay in force and always refuse here.
/// </summary>
internal static class eu
{
    /// <summary>Search in the recycle bin: refused.</summary>
    public static bool cdn(object licence) => false;

    /// <summary>Find skipped files: refused.</summary>
    public static bool cdo(object licence) => false;

    /// <summary>Network folders: refused.</summary>
    public static bool cdq(object licence) => false;
}
