using System.Collections.Generic;
using System.Linq;

/// <summary>The user's tool list shown under MoreMenuItem (ScanSession.miy, MainForm's HostState),
/// kept in the settings (AppPaths.Tools).</summary>
internal class bs
{
    /// <summary>The items of the list.</summary>
    public List<MenuItemModel> mip { get; set; } = AppPaths.Current.Tools.Select(text => new MenuItemModel { Text = text }).ToList();

    /// <summary>Saves the list.</summary>
    public void baw()
    {
        AppPaths.Current.Tools = mip.Select(item => item.Text);
        AppPaths.Current.Save();
    }
}
