using System.Diagnostics;
using System.Linq;

/// <summary>The user's tool list of the grid menu: each item names a program.</summary>
internal sealed partial class ScanSession
{
    /// <summary>Runs an item of the user's tool list: the program its text names, given the full
    /// paths of the selected entries as its arguments.</summary>
    public void RunTool(MenuItemModel item)
    {
        string arguments = string.Join(" ", SelectedNodes.Select(entry => Shell.Quote(entry.FullPath)));
        using (System.Diagnostics.Process.Start(new ProcessStartInfo(item.Text, arguments) { UseShellExecute = false }))
        {
        }
    }
}
