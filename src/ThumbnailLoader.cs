using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Loads the pictures the preview window and the hover popup show, in the background, and keeps
/// the small copies it made. Each caller gets its own copy, which it disposes.
/// </summary>
internal sealed class ThumbnailLoader
{
    private static readonly ThumbnailLoader instance = new ThumbnailLoader();

    private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".ico" };

    private readonly object sync = new object();

    private readonly Dictionary<string, Image> cache = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

    /// <summary>Raised by CancelPending and Clear; a load started before that is dropped.</summary>
    private int generation;

    public static ThumbnailLoader Instance() => instance;

    /// <summary>The file is of a kind that is shown as a picture.</summary>
    public static bool IsImageFile(string path)
    {
        return Array.IndexOf(ImageExtensions, Path.GetExtension(path ?? string.Empty).ToLowerInvariant()) >= 0;
    }

    /// <summary>
    /// Loads the picture of <paramref name="path"/> reduced to fit <paramref name="maxSize"/> and
    /// hands a copy to <paramref name="done"/> on the thread of <paramref name="target"/> (null when
    /// the file can't be read as a picture). Nothing is handed over when the load was cancelled or
    /// the target is gone.
    /// </summary>
    public void Load(string path, Size maxSize, Control target, Action<Image> done)
    {
        string key = path + "|" + maxSize.Width + "x" + maxSize.Height;
        int started;
        lock (sync)
        {
            started = generation;
            if (cache.TryGetValue(key, out Image cached))
            {
                done(new Bitmap(cached));
                return;
            }
        }
        Task.Run(delegate
        {
            Image thumbnail = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
                using (Image image = Image.FromStream(stream))
                {
                    thumbnail = Reduce(image, maxSize);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex, path);
            }
            lock (sync)
            {
                if (started != generation)
                {
                    thumbnail?.Dispose();
                    return;
                }
                if (thumbnail != null)
                {
                    cache[key] = thumbnail;
                }
            }
            if (target.IsDisposed || !target.IsHandleCreated)
            {
                return;
            }
            target.BeginInvoke(new Action(delegate
            {
                Image copy;
                lock (sync)
                {
                    if (started != generation || target.IsDisposed)
                    {
                        return;
                    }
                    copy = thumbnail == null ? null : new Bitmap(thumbnail);
                }
                done(copy);
            }));
        });
    }

    /// <summary>Stops the loads not yet done: their pictures are not handed over.</summary>
    public void CancelPending()
    {
        lock (sync)
        {
            generation++;
        }
    }

    /// <summary>Cancels the pending loads and forgets the loaded pictures.</summary>
    public void Clear()
    {
        lock (sync)
        {
            generation++;
            foreach (Image image in cache.Values)
            {
                image.Dispose();
            }
            cache.Clear();
        }
    }

    private static Image Reduce(Image image, Size maxSize)
    {
        double scale = Math.Min(1.0, Math.Min((double)maxSize.Width / image.Width, (double)maxSize.Height / image.Height));
        int width = Math.Max(1, (int)(image.Width * scale));
        int height = Math.Max(1, (int)(image.Height * scale));
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.DrawImage(image, 0, 0, width, height);
        }
        return bitmap;
    }
}
