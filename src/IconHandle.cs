using System;
using System.Drawing;

/// <summary>An icon lent out for drawing; disposing it frees the icon only if the handle owns it (icons from the cache stay).</summary>
internal class IconHandle : IDisposable
{
    private readonly bool owned;

    /// <param name="icon">The icon, or null.</param>
    /// <param name="owned">True when the icon is not cached and must be freed with the handle.</param>
    public IconHandle(Icon icon, bool owned)
    {
        Icon = icon;
        this.owned = owned;
    }

    public Icon Icon { get; }

    public void Dispose()
    {
        if (owned)
        {
            Icon?.Dispose();
        }
    }
}
