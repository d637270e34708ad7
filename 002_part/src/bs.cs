using System;
using System.Collections.Generic;

/// <summary>The user's tool list shown under MoreMenuItem (ScanSession.miy, MainForm's HostState).</summary>
internal class bs
{
    /// <summary>The items of the list.</summary>
    public List<MenuItemModel> mip { get; set; } = new List<MenuItemModel>();

    /// <summary>Saves the list.</summary>
    public void baw()
    {
        throw new NotImplementedException("J14 Settings and view options: recent tool list");
    }
}
