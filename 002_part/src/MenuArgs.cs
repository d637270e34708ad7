using System;

/// <summary>Argument arrays for invoking a menu item's click method by reflection.</summary>
internal static class MenuArgs
{
    public static object[] Wrap(object[] args) => args;
}
