/// <summary>
/// The Help menu's links: the program's website, the offer, the contact page and the updates page.
/// Each opens its address (a setting) with the system's opener.
/// </summary>
internal static class ToolActions
{
    public static void OpenWebsite()
    {
        Shell.Open(AppPaths.Current.WebsiteAddress);
    }

    public static void OpenOffer()
    {
        Shell.Open(AppPaths.Current.OfferAddress);
    }

    public static void OpenContact()
    {
        Shell.Open(AppPaths.Current.ContactAddress);
    }

    public static void CheckForUpdates()
    {
        Shell.Open(AppPaths.Current.UpdatesAddress);
    }
}
