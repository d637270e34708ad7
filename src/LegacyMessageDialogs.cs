using System.Windows.Forms;

/// <summary>A message box with a check box.</summary>
internal static class LegacyMessageDialogs
{
    /// <summary>
    /// Shows <paramref name="text"/> with a check box (none when <paramref name="checkText"/> is
    /// empty) and the footer below it; the box's state comes back through
    /// <paramref name="isChecked"/>, also when the user says no.
    /// </summary>
    public static DialogResult Show(string text, string caption, string checkText, ref bool isChecked, string footer,
        MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        CheckBox checkBox = MessageDialogs.CreateCheckBox(checkText, isChecked);
        DialogResult result = MessageDialogs.ShowWindow(caption, icon, buttons, MessageDialogs.CreateLabel(text), checkBox, MessageDialogs.CreateLabel(footer));
        if (checkBox != null)
        {
            isChecked = checkBox.Checked;
        }
        return result;
    }
}
