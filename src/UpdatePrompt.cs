using System;
using System.Windows.Forms;

/// <summary>The prompt that offers a newer version.</summary>
internal static class UpdatePrompt
{
    /// <summary>
    /// Asks Yes/No whether to get version <paramref name="newVersion"/>: <paramref name="caption"/>
    /// is the question, <paramref name="text"/> the list of changes, and the download address is
    /// shown as a link that opens it.
    /// </summary>
    public static DialogResult ShowUpdate(string text, string caption, string newVersion, string downloadUrl)
    {
        TextBox changes = null;
        if (TextUtil.HasText(text))
        {
            changes = new TextBox { Text = text, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Width = 480, Height = 160, TabStop = false };
        }
        LinkLabel link = null;
        if (TextUtil.HasText(downloadUrl))
        {
            link = new LinkLabel { Text = downloadUrl, AutoSize = true, UseMnemonic = false };
            link.LinkClicked += delegate
            {
                try
                {
                    Shell.Open(downloadUrl);
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ex, downloadUrl);
                    MainForm.Instance?.ShowError(ex.Message);
                }
            };
        }
        return MessageDialogs.ShowWindow(TextUtil.Join(new[] { AppInfo.Title, newVersion }, " "), MessageBoxIcon.Question, MessageBoxButtons.YesNo,
            MessageDialogs.CreateLabel(caption), changes, link);
    }
}
