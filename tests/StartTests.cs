using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    private static T Find<T>(Control parent) where T : Control
        => parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);

    [Fact]
    public void MainWindowOpensWithMenusAndGridAndClosingSavesTheSettings()
    {
        string folder = Path.Combine(Path.GetTempPath(), "dupfinder-start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable(AppPaths.FolderVariable, folder);
        int menuItems = -1, exitCode = -1;
        bool hasGrid = false;
        Exception failure = null;
        var thread = new Thread(() =>
        {
            try
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    MainForm form = MainForm.Instance;
                    if (form == null || !form.Visible)
                    {
                        return;
                    }
                    Application.Idle -= idle;
                    menuItems = Find<MenuStrip>(form)?.Items.Count ?? 0;
                    hasGrid = Find<DataGridView>(form) != null;
                    form.Close();
                };
                Application.Idle += idle;
                exitCode = nh.gnr(new string[0]);
            }
            catch (Exception ex)
            {
                failure = ex;
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the main window did not close");
        Assert.Null(failure);
        Assert.Equal(0, exitCode);
        Assert.True(menuItems > 0);
        Assert.True(hasGrid);
        Assert.True(File.Exists(Path.Combine(folder, "settings.txt")));
    }
}
