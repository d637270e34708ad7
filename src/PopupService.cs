using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The popup shown while the pointer is over an entry: the entry's picture when it is one, and
/// its name, size and date. It never takes the focus.
/// </summary>
internal sealed class PopupService
{
    private static readonly PopupService instance = new PopupService();

    private static readonly Size PictureSize = new Size(200, 200);

    private PopupWindow window;

    private FileEntry shownEntry;

    public static PopupService Instance() => instance;

    /// <summary>The window the popup belongs to.</summary>
    public Form Owner { get; set; }

    /// <summary>Shows the popup for <paramref name="entry"/> next to <paramref name="location"/> (screen coordinates).</summary>
    public void ShowFor(FileEntry entry, Point location)
    {
        if (window == null || window.IsDisposed)
        {
            window = new PopupWindow();
            shownEntry = null;
        }
        if (window.Owner != Owner && !window.Visible)
        {
            window.Owner = Owner;
        }
        if (entry != shownEntry)
        {
            shownEntry = entry;
            window.Details.Text = TextUtil.Join(new[]
            {
                entry.Name,
                SizeFormatter.Format(entry.Size),
                ValueChecks.IsUnset(entry.Modified) ? string.Empty : entry.Modified.ToString("g"),
            }, Environment.NewLine);
            window.SetPicture(null);
            if (ThumbnailLoader.IsImageFile(entry.Name))
            {
                FileEntry requested = entry;
                ThumbnailLoader.Instance().Load(entry.FullPath, PictureSize, window, delegate (Image image)
                {
                    if (shownEntry == requested && window != null && !window.IsDisposed)
                    {
                        window.SetPicture(image);
                    }
                    else
                    {
                        image?.Dispose();
                    }
                });
            }
        }
        // 16 pixels below and right of the pointer, kept on the pointer's screen.
        Rectangle area = Screen.FromPoint(location).WorkingArea;
        Point position = new Point(location.X + 16, location.Y + 16);
        if (position.X + window.Width > area.Right)
        {
            position.X = Math.Max(area.Left, location.X - 16 - window.Width);
        }
        if (position.Y + window.Height > area.Bottom)
        {
            position.Y = Math.Max(area.Top, location.Y - 16 - window.Height);
        }
        window.Location = position;
        if (!window.Visible)
        {
            // Mono's Form.Show focuses the shown window even without activation: the focus goes back.
            Control focused = Owner;
            while (focused is ContainerControl container && container.ActiveControl != null)
            {
                focused = container.ActiveControl;
            }
            window.Show();
            focused?.Focus();
        }
    }

    /// <summary>Hides the popup, if it shows.</summary>
    public void HidePopup()
    {
        shownEntry = null;
        if (window != null && !window.IsDisposed && window.Visible)
        {
            window.Hide();
            window.SetPicture(null);
        }
    }

    /// <summary>The popup window: a picture above a few lines of text, shown without activation.</summary>
    private sealed class PopupWindow : Form
    {
        private readonly PictureBox picture = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Visible = false };

        public PopupWindow()
        {
            MainForm.ApplyMainIconAndFont(this);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Text = string.Empty;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            Padding = new Padding(4);
            Details = new Label { AutoSize = true, MaximumSize = new Size(400, 0), UseMnemonic = false };
            FlowLayoutPanel layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            layout.Controls.Add(picture);
            layout.Controls.Add(Details);
            Controls.Add(layout);
            // Handle made now, so pictures loaded in the background can be handed over.
            CreateHandle();
        }

        public Label Details { get; }

        protected override bool ShowWithoutActivation => true;

        /// <summary>Shows <paramref name="image"/> (null: none), disposing the one shown before.</summary>
        public void SetPicture(Image image)
        {
            Image old = picture.Image;
            picture.Image = image;
            picture.Visible = image != null;
            old?.Dispose();
        }
    }
}
