using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Message boxes with check boxes (the Process prompt), and the window the other message dialogs
/// (LegacyMessageDialogs, UpdatePrompt) are built with.
/// </summary>
internal static class MessageDialogs
{
    /// <summary>
    /// A message box with two check boxes: the secondary one (with its note below it) and the
    /// primary one, then the footer. The boxes' states come back through the ref arguments, also
    /// when the user says no.
    /// </summary>
    public static DialogResult Show(string text, string caption, string secondaryCheckText, ref bool secondaryChecked, string secondaryNote,
        string checkText, ref bool isChecked, string footer, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        CheckBox secondary = CreateCheckBox(secondaryCheckText, secondaryChecked);
        CheckBox primary = CreateCheckBox(checkText, isChecked);
        DialogResult result = ShowWindow(caption, icon, buttons, CreateLabel(text), secondary, CreateLabel(secondaryNote), primary, CreateLabel(footer));
        if (secondary != null)
        {
            secondaryChecked = secondary.Checked;
        }
        if (primary != null)
        {
            isChecked = primary.Checked;
        }
        return result;
    }

    /// <summary>A label for <paramref name="text"/>, or null when there is no text.</summary>
    internal static Label CreateLabel(string text)
    {
        if (TextUtil.IsBlank(text))
        {
            return null;
        }
        return new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0), UseMnemonic = false, Margin = new Padding(3, 3, 3, 9) };
    }

    /// <summary>A check box for <paramref name="text"/>, or null when there is no text.</summary>
    internal static CheckBox CreateCheckBox(string text, bool isChecked)
    {
        if (TextUtil.IsBlank(text))
        {
            return null;
        }
        return new CheckBox { Text = text, Checked = isChecked, AutoSize = true, MaximumSize = new Size(480, 0) };
    }

    /// <summary>
    /// Shows a modal window with the icon on the left, the given controls (nulls left out) stacked
    /// on the right and the buttons below; returns the button pressed (closing the window is
    /// Cancel, or No when there is no Cancel button).
    /// </summary>
    internal static DialogResult ShowWindow(string caption, MessageBoxIcon icon, MessageBoxButtons buttons, params Control[] body)
    {
        using (Form form = new Form())
        {
            DialogStyle.Apply(form, 10);
            form.Text = caption ?? string.Empty;

            // The icon and the message side by side, the buttons below at the right.
            FlowLayoutPanel layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            FlowLayoutPanel message = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            Icon systemIcon = GetIcon(icon);
            if (systemIcon != null)
            {
                message.Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(3, 3, 12, 3) });
            }
            FlowLayoutPanel content = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach (Control control in body)
            {
                if (control != null)
                {
                    content.Controls.Add(control);
                }
            }
            message.Controls.Add(content);
            layout.Controls.Add(message);

            FlowLayoutPanel buttonRow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Anchor = AnchorStyles.Right, Margin = new Padding(3, 12, 3, 3) };
            List<DialogResult> results = GetResults(buttons);
            Button first = null;
            // Right to left: the last result is added first so the buttons read in the usual order.
            for (int i = results.Count - 1; i >= 0; i--)
            {
                Button button = new Button { Text = GetButtonText(results[i], results), DialogResult = results[i], AutoSize = true, MinimumSize = new Size(80, 0) };
                buttonRow.Controls.Add(button);
                first = button;
                if (results[i] == DialogResult.Cancel || (results[i] == DialogResult.No && !results.Contains(DialogResult.Cancel)))
                {
                    form.CancelButton = button;
                }
            }
            form.AcceptButton = first;
            layout.Controls.Add(buttonRow);
            form.Controls.Add(layout);

            DialogResult result = form.ShowDialog(Form.ActiveForm ?? MainForm.Instance);
            // The close box gives Cancel; a prompt with no Cancel button answers No instead.
            if (!results.Contains(result))
            {
                result = results.Contains(DialogResult.Cancel) ? DialogResult.Cancel : results.Contains(DialogResult.No) ? DialogResult.No : results[results.Count - 1];
            }
            return result;
        }
    }

    private static List<DialogResult> GetResults(MessageBoxButtons buttons)
    {
        switch (buttons)
        {
            case MessageBoxButtons.OKCancel:
                return new List<DialogResult> { DialogResult.OK, DialogResult.Cancel };
            case MessageBoxButtons.AbortRetryIgnore:
                return new List<DialogResult> { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
            case MessageBoxButtons.YesNoCancel:
                return new List<DialogResult> { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            case MessageBoxButtons.YesNo:
                return new List<DialogResult> { DialogResult.Yes, DialogResult.No };
            case MessageBoxButtons.RetryCancel:
                return new List<DialogResult> { DialogResult.Retry, DialogResult.Cancel };
            default:
                return new List<DialogResult> { DialogResult.OK };
        }
    }

    /// <summary>
    /// The program's own OK and Cancel texts: the going-ahead button (OK, Yes) shows OK, the
    /// backing-out one (Cancel, or No when there is no Cancel) shows Cancel. The others (No beside
    /// Cancel, Abort, Retry, Ignore) have no text in the program's strings and show the caption that
    /// Windows Forms' message box gives them.
    /// </summary>
    private static string GetButtonText(DialogResult result, List<DialogResult> results)
    {
        if (result == DialogResult.OK || result == DialogResult.Yes)
        {
            return StringLookup.Get(1189);
        }
        if (result == DialogResult.Cancel || (result == DialogResult.No && !results.Contains(DialogResult.Cancel)))
        {
            return StringLookup.Get(593);
        }
        return "&" + result;
    }

    private static Icon GetIcon(MessageBoxIcon icon)
    {
        switch (icon)
        {
            case MessageBoxIcon.Question:
                return SystemIcons.Question;
            case MessageBoxIcon.Exclamation:
                return SystemIcons.Exclamation;
            case MessageBoxIcon.Asterisk:
                return SystemIcons.Information;
            case MessageBoxIcon.Hand:
                return SystemIcons.Error;
            default:
                return null;
        }
    }
}
