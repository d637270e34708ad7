using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The preview window: follows the session's current entry and shows it, a picture as a picture,
/// anything else as its details and, when the file holds text, the start of that text.
/// </summary>
internal class PreviewForm : Form
{
    /// <summary>How much of a text file is shown.</summary>
    private const int TextLength = 4096;

    private readonly ScanSession session;

    private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Visible = false };

    private readonly TextBox details = new TextBox { Dock = DockStyle.Fill, Height = 150, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, TabStop = false };

    private readonly Timer followTimer = new Timer { Interval = 250 };

    private FileEntry shownEntry;

    private bool released;

    public PreviewForm(ScanSession session)
    {
        this.session = session;
        MainForm.ApplyMainIconAndFont(this);
        Text = StringLookup.Get(914);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        Size = new Size(360, 420);

        // The picture fills what the details below leave.
        Controls.Add(picture);
        Controls.Add(details);

        followTimer.Tick += delegate { ShowEntry(this.session?.CurrentEntry); };
        VisibleChanged += delegate
        {
            followTimer.Enabled = Visible;
            if (Visible)
            {
                ShowEntry(this.session?.CurrentEntry);
            }
            else
            {
                // Hidden when the results are cleared: the next showing reads the entry again.
                shownEntry = null;
                SetPicture(null);
            }
        };
        FormClosing += delegate (object sender, FormClosingEventArgs e)
        {
            // The main window shows this window again later; only Release really closes it.
            if (!released && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        };
    }

    /// <summary>Closes the window and frees it.</summary>
    public void Release()
    {
        released = true;
        followTimer.Stop();
        SetPicture(null);
        Close();
        Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            followTimer.Dispose();
        }
        base.Dispose(disposing);
    }

    private void ShowEntry(FileEntry entry)
    {
        if (entry == shownEntry)
        {
            return;
        }
        shownEntry = entry;
        SetPicture(null);
        if (entry == null)
        {
            details.Text = string.Empty;
            return;
        }
        StringBuilder text = new StringBuilder();
        text.AppendLine(entry.FullPath);
        text.AppendLine(SizeFormatter.Format(entry.Size));
        if (!ValueChecks.IsUnset(entry.Modified))
        {
            text.AppendLine(entry.Modified.ToString("g"));
        }
        if (TextUtil.HasText(entry.Details))
        {
            text.AppendLine(entry.Details);
        }
        if (ThumbnailLoader.IsImageFile(entry.Name))
        {
            ThumbnailLoader.Instance().Load(entry.FullPath, new Size(1024, 1024), this, delegate (Image image)
            {
                if (shownEntry == entry)
                {
                    SetPicture(image);
                }
                else
                {
                    image?.Dispose();
                }
            });
        }
        else if (!entry.IsDirectory)
        {
            string content = ReadText(entry.FullPath);
            if (content != null)
            {
                text.AppendLine();
                text.Append(content);
            }
        }
        details.Text = text.ToString();
    }

    /// <summary>The start of the file as text, or null when it is not text (holds a zero byte) or can't be read.</summary>
    private static string ReadText(string path)
    {
        try
        {
            byte[] buffer = new byte[TextLength];
            int count;
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                count = stream.Read(buffer, 0, buffer.Length);
            }
            if (Array.IndexOf(buffer, (byte)0, 0, count) >= 0)
            {
                return null;
            }
            return Encoding.UTF8.GetString(buffer, 0, count).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }
        catch (Exception ex)
        {
            ErrorLog.Log(ex, path);
            return null;
        }
    }

    private void SetPicture(Image image)
    {
        Image old = picture.Image;
        picture.Image = image;
        picture.Visible = image != null;
        // Without a picture the details take the whole window.
        details.Dock = image != null ? DockStyle.Bottom : DockStyle.Fill;
        old?.Dispose();
    }
}
