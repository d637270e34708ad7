using System;
using System.IO;
using System.Windows.Forms;

internal static class CommonPaths
{
    /// <summary>The program's folder in the user's application data (made when missing).</summary>
    public static PathHelper UserDataFolder
    {
        get
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
            Directory.CreateDirectory(folder);
            return PathHelper.Parse(folder);
        }
    }
}
