using System.Collections.Generic;
using System.Linq;

/// <summary>The user's tool list shown under MoreMenuItem (ScanSession.UserTools),
/// kept in the settings (AppPaths.Tools).</summary>
internal class ToolList
{
    /// <summary>The items of the list.</summary>
    public List<MenuItemModel> Items { get; set; } = AppPaths.Current.Tools.Select(text => new MenuItemModel { Text = text }).ToList();

    /// <summary>Saves the list.</summary>
    public void Save()
    {
        AppPaths.Current.Tools = Items.Select(item => item.Text);
        AppPaths.Current.Save();
    }
}
