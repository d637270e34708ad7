using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

/// <summary>The About window, and the program's name used as the caption of its message boxes.</summary>
internal class AppInfo : Form
{
    /// <summary>The product name from the assembly's attributes.</summary>
    public static string Title =>
        typeof(AppInfo).Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? typeof(AppInfo).Assembly.GetName().Name;

    public AppInfo()
    {
        MainForm.ApplyMainIconAndFont(this);
        Text = Title;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(320, 100);
        Controls.Add(new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleCenter,
            Text = Title + " " + typeof(AppInfo).Assembly.GetName().Version,
        });
        // The same button as the help window's, so the window can be closed without a title bar.
        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        Controls.Add(ok);
        AcceptButton = ok;
        CancelButton = ok;
    }
}
