using System;

/// <summary>Argument arrays for invoking a menu item's click method by reflection.</summary>
internal static class MenuArgs
{
    /// <summary>The arguments of a click without event data.</summary>
    public static object[] None => new object[] { EventArgs.Empty };

    public static object[] Wrap(object[] args) => args;
}
