using System;
using System.IO;

internal static class ProgramFiles
{
    /// <summary>The path of a file in the program's folder; null when <paramref name="mustExist"/>
    /// is set and the file is not there.</summary>
    public static string Locate(string fileName, bool mustExist)
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        return !mustExist || File.Exists(path) ? path : null;
    }
}
