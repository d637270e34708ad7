using System;

internal static class EventHolder
{
    /// <summary>The hover handler shared by all drop-down buttons; created on first use.</summary>
    public static EventHandler RefreshRequested;
}
