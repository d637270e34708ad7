using System.Reflection;

/// <summary>
/// Facts about the build of the running program.
/// </summary>
internal static class BuildInfo
{
    /// <summary>
    /// True when the informational version has a pre-release part, e.g. 2.1.0-beta1; build
    /// metadata after '+' is not counted.
    /// </summary>
    public static bool IsPreview
    {
        get
        {
            string version = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? string.Empty;
            int metadata = version.IndexOf('+');
            if (metadata >= 0)
            {
                version = version.Substring(0, metadata);
            }

            return version.IndexOf('-') >= 0;
        }
    }
}
