using System;

/// <summary>The Help menu's links: the program's website, the offer, the contact page and the updates page.</summary>
internal static class ToolActions
{
    public static void OpenWebsite()
    {
        throw new NotImplementedException("J17 Help, about, links, updates: website");
    }

    public static void OpenOffer()
    {
        throw new NotImplementedException("J17 Help, about, links, updates: offer");
    }

    public static void OpenContact()
    {
        throw new NotImplementedException("J17 Help, about, links, updates: contact");
    }

    public static void CheckForUpdates()
    {
        throw new NotImplementedException("J17 Help, about, links, updates: updates page");
    }
}
