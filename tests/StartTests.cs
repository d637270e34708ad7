/*
 * Starts the program once, then checks the window had a menu bar with items and a grid, the exit
 * code was 0, and closing wrote settings.txt in the test's settings folder.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainWindowOpensWithMenusAndGridAndClosingSavesTheSettings()
    {
        int menuItems = 0;
        bool hasGrid = false;
        int exitCode = Ui.Run(form =>
        {
            menuItems = Ui.Find<MenuStrip>(form).Items.Count;
            hasGrid = Ui.Find<DataGridView>(form) != null;
        });
        Assert.Equal(0, exitCode);
        Assert.True(menuItems > 0);
        Assert.True(hasGrid);
        Assert.True(File.Exists(Path.Combine(Ui.SettingsFolder, "settings.txt")));
    }
}
