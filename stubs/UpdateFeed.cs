// Stand-in: the vendor's update server (which answers "which version is the newest, where is its
// installer, what changed") cannot be had here. This replaces it with a local text file whose
// address is the setting AppPaths.Current.UpdateFeed (a file path or a file: URI). Each line of
// the file is key=value: "version", "url" (the installer, a file path or file: URI) and "change"
// (one line of the change list, repeatable); the same keys prefixed with "prerelease." describe
// the prerelease channel. Downloading copies the installer file. stubs/update-feed.txt is such a
// feed for tries (it offers 1.0.0.1 with stubs/update-setup.txt as its installer).
using System;
using System.Collections.Generic;
using System.IO;

internal static class UpdateFeed
{
    private const string PrereleasePrefix = "prerelease.";

    /// <summary>The release the feed at <paramref name="address"/> offers, or null when it names none.</summary>
    public static Release Read(string address, bool prerelease)
    {
        string prefix = prerelease ? PrereleasePrefix : string.Empty;
        Release release = new Release();
        foreach (string line in File.ReadAllLines(ToLocalPath(address)))
        {
            int separator = line.IndexOf('=');
            if (separator <= 0)
            {
                continue;
            }
            string key = line.Substring(0, separator).Trim();
            string value = line.Substring(separator + 1).Trim();
            if (key == prefix + "version")
            {
                release.Version = Version.Parse(value);
            }
            else if (key == prefix + "url")
            {
                // A relative address is taken from the feed's folder.
                release.DownloadUrl = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ToLocalPath(address))), ToLocalPath(value));
            }
            else if (key == prefix + "change")
            {
                release.Changes.Add(value);
            }
        }
        return release.Version == null ? null : release;
    }

    /// <summary>Copies the installer at <paramref name="url"/> into <paramref name="folder"/> and returns the copy's path.</summary>
    public static string Download(string url, string folder)
    {
        string source = ToLocalPath(url);
        Directory.CreateDirectory(folder);
        string target = Path.Combine(folder, Path.GetFileName(source));
        // An installer that already lies in the folder is not copied onto itself (that empties it).
        if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
        {
            File.Copy(source, target, true);
        }
        return target;
    }

    private static string ToLocalPath(string address)
    {
        return Uri.TryCreate(address, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : address;
    }

    internal sealed class Release
    {
        public Version Version { get; set; }

        public string DownloadUrl { get; set; }

        public List<string> Changes { get; } = new List<string>();
    }
}
