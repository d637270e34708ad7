using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Checks for a newer version of the program, downloads its installer and starts it when the
/// program closes. The newest version is read from the update feed whose address is the setting
/// AppPaths.Current.UpdateFeed (stubs/UpdateFeed.cs). Callbacks and events run on the thread that
/// called <see cref="Initialize"/> when it has a synchronization context.
/// </summary>
internal sealed class MainController
{
    private SynchronizationContext context;

    private bool stopped;

    private object checkState;

    private Action<int> checkProgress;

    private Action<object> checkDone;

    private bool checkPrerelease;

    /// <summary>Raised with the message when a check or download fails.</summary>
    public event Action<string> ErrorOccurred;

    /// <summary>The newer version the last check found; null when there is none.</summary>
    public Version NewerVersion { get; private set; }

    public string NewVersion { get; private set; }

    /// <summary>Whether the last check failed; its error went to <see cref="ErrorOccurred"/>.</summary>
    public bool CheckFailed { get; private set; }

    /// <summary>Where the newer version's installer is; null when there is no newer version.</summary>
    public string DownloadUrl { get; private set; }

    public IList<string> Changes { get; private set; } = new List<string>();

    /// <summary>The downloaded installer; empty until <see cref="DownloadUpdate"/> has downloaded it.</summary>
    public string LoadedFile { get; private set; } = string.Empty;

    /// <summary>When the last check succeeded.</summary>
    public DateTime LastCheck => AppPaths.Current.LastRefresh;

    /// <summary>Whether the program is registered; the licence check always refuses here.</summary>
    public bool IsRegistered { get; private set; }

    /// <summary>With <paramref name="useCallingThread"/>, callbacks are posted to the calling thread's synchronization context.</summary>
    public void Initialize(bool useCallingThread)
    {
        context = useCallingThread ? SynchronizationContext.Current : null;
    }

    /// <summary>Asks the licence check again whether the program is registered.</summary>
    public void CheckNow()
    {
        IsRegistered = LicenseChecker.IsValid(ScanSession.GetLicense());
    }

    /// <summary>Prepares a check; <see cref="EndCheck"/> runs it. <paramref name="done"/> gets <paramref name="state"/> back.</summary>
    public void BeginCheck(object state, Action<int> progress, Action<object> done)
    {
        checkState = state;
        checkProgress = progress;
        checkDone = done;
        checkPrerelease = false;
    }

    /// <summary>Makes the prepared check look at the prerelease channel as well.</summary>
    public void CheckPrerelease(Action<int> progress)
    {
        checkPrerelease = true;
        checkProgress = progress;
    }

    /// <summary>Runs the prepared check in the background.</summary>
    public void EndCheck()
    {
        object state = checkState;
        Action<int> progress = checkProgress;
        Action<object> done = checkDone;
        bool prerelease = checkPrerelease;
        string address = AppPaths.Current.UpdateFeed;
        Version current = typeof(MainController).Assembly.GetName().Version;
        progress?.Invoke(0);
        Task.Run(() =>
        {
            UpdateFeed.Release newest = null;
            Exception error = null;
            try
            {
                newest = UpdateFeed.Read(address, false);
                UpdateFeed.Release preview = prerelease ? UpdateFeed.Read(address, true) : null;
                if (preview != null && (newest == null || preview.Version > newest.Version))
                {
                    newest = preview;
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            Post(() =>
            {
                CheckFailed = error != null;
                if (error != null)
                {
                    ErrorOccurred?.Invoke(error.Message);
                }
                else
                {
                    bool isNewer = newest != null && newest.Version > current;
                    NewerVersion = isNewer ? newest.Version : null;
                    NewVersion = isNewer ? newest.Version.ToString() : null;
                    DownloadUrl = isNewer ? newest.DownloadUrl : null;
                    Changes = isNewer ? newest.Changes : new List<string>();
                    AppPaths.Current.LastRefresh = DateTime.Now;
                }
                progress?.Invoke(100);
                done?.Invoke(state);
            });
        });
    }

    /// <summary>Whether the installer of the newer version has been downloaded.</summary>
    public bool IsUpdateDownloaded()
    {
        return TextUtil.HasText(LoadedFile) && File.Exists(LoadedFile);
    }

    /// <summary>Downloads the newer version's installer in the background; <paramref name="done"/> gets whether it succeeded.</summary>
    public void DownloadUpdate(Action<bool> done)
    {
        string url = DownloadUrl;
        string folder = Path.GetTempPath();
        Task.Run(() =>
        {
            string file = null;
            Exception error = null;
            try
            {
                file = UpdateFeed.Download(url, folder);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            Post(() =>
            {
                if (error != null)
                {
                    ErrorOccurred?.Invoke(error.Message);
                }
                else
                {
                    LoadedFile = file;
                }
                done?.Invoke(error == null);
            });
        });
    }

    /// <summary>Starts the downloaded installer; false when there is none to start.</summary>
    public bool StartInstaller()
    {
        if (!IsUpdateDownloaded())
        {
            return false;
        }
        Shell.Open(LoadedFile);
        return true;
    }

    /// <summary>Drops the results of checks and downloads still running; called when the program closes.</summary>
    public void Stop()
    {
        stopped = true;
    }

    private void Post(Action action)
    {
        if (context == null)
        {
            if (!stopped)
            {
                action();
            }
            return;
        }
        context.Post(_ =>
        {
            if (!stopped)
            {
                action();
            }
        }, null);
    }
}
