using System.Windows.Forms;

/// <summary>The look the program's small dialogs share.</summary>
internal static class DialogStyle
{
    /// <summary>
    /// Gives <paramref name="form"/> the main window's icon and font and makes it a fixed dialog
    /// that sizes itself to its controls and opens over its owner.
    /// </summary>
    public static void Apply(Form form, int padding = 8)
    {
        MainForm.ApplyMainIconAndFont(form);
        form.FormBorderStyle = FormBorderStyle.FixedDialog;
        form.MinimizeBox = false;
        form.MaximizeBox = false;
        form.ShowInTaskbar = false;
        form.StartPosition = FormStartPosition.CenterParent;
        form.AutoSize = true;
        form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        form.Padding = new Padding(padding);
    }
}
