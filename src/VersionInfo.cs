using System.Reflection;

/// <summary>
/// The program's version as its assembly carries it.
/// </summary>
internal static class VersionInfo
{
    public static string Version => Assembly.GetExecutingAssembly().GetName().Version.ToString();
}
