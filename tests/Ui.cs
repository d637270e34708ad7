using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

/// <summary>Runs test code against the program's main window, started as Program.Main starts it.</summary>
internal static class Ui
{
    /// <summary>
    /// The settings folder of the current test: each test starts with fresh settings, and the
    /// programs one test starts one after the other share them (as a restart does).
    /// </summary>
    public static string SettingsFolder { get; private set; }

    private static System.Reflection.MethodBase lastTest;

    private static void UseSettingsOfCurrentTest()
    {
        System.Reflection.MethodBase test = new System.Diagnostics.StackTrace().GetFrames()
            .Select(f => f.GetMethod()).FirstOrDefault(m => m.IsDefined(typeof(Xunit.FactAttribute), false));
        if (test == null || test != lastTest)
        {
            lastTest = test;
            SettingsFolder = Path.Combine(Path.GetTempPath(), "dupfinder-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(AppPaths.FolderVariable, SettingsFolder);
        }
    }

    static Ui()
    {
        // Under the test runner the program's command line (ProcessCommandLineArgs, at Shown) would
        // name the test assembly, an existing file it would open as results.
        SetCommandLine("DupFinder.exe");
    }

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern int mono_runtime_set_main_args(int argc, string[] argv);

    /// <summary>Sets the process's command line that the program reads (Mono).</summary>
    public static void SetCommandLine(params string[] args) => mono_runtime_set_main_args(args.Length, args);

    // Mono's WindowsFormsSynchronizationContext posts through a control made on the first thread
    // that used it, so every program of the test process runs on this one STA thread.
    private static readonly System.Collections.Concurrent.BlockingCollection<Action> Jobs = new System.Collections.Concurrent.BlockingCollection<Action>();

    private static readonly Thread UiThread = StartUiThread();

    private static Thread StartUiThread()
    {
        var thread = new Thread(() =>
        {
            foreach (Action job in Jobs.GetConsumingEnumerable())
            {
                job();
            }
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return thread;
    }

    /// <summary>
    /// Starts the program (AppStart.Run) on the UI thread, runs <paramref name="test"/> on it once the
    /// main window shows, then closes the window. Returns the exit code; rethrows what the test threw.
    /// </summary>
    public static int Run(Action<MainForm> test, int timeoutSeconds = 120)
    {
        UseSettingsOfCurrentTest();
        int exitCode = -1;
        Exception failure = null;
        var done = new ManualResetEventSlim();
        Jobs.Add(() =>
        {
            try
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    MainForm form = MainForm.Instance;
                    if (form == null || !form.Visible)
                    {
                        return;
                    }
                    Application.Idle -= idle;
                    try
                    {
                        dialogFailure = null;
                        test(form);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    failure ??= dialogFailure;
                    form.Close();
                };
                Application.Idle += idle;
                exitCode = AppStart.Run(new string[0]);
            }
            catch (Exception ex)
            {
                failure ??= ex;
            }
            finally
            {
                done.Set();
            }
        });
        if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
        {
            throw new TimeoutException("the main window did not close");
        }
        if (failure != null)
        {
            throw new Exception("failed in the UI thread", failure);
        }
        return exitCode;
    }

    /// <summary>
    /// Runs <paramref name="act"/> once on the next visible window of type T (such as a dialog that a
    /// handler is about to show modally), from the UI thread's idle time.
    /// </summary>
    private static Exception dialogFailure;

    public static void OnDialog<T>(Action<T> act, Func<T, bool> which = null) where T : Form
    {
        EventHandler idle = null;
        idle = (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
            if (dialog != null)
            {
                Application.Idle -= idle;
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    // A failing step must not leave the modal dialog open: that would hang every test.
                    dialogFailure = ex;
                    dialog.DialogResult = DialogResult.Cancel;
                }
            }
        };
        Application.Idle += idle;
    }

    /// <summary>Lets the UI thread handle its messages until <paramref name="done"/> holds (or the time runs out).</summary>
    public static bool WaitFor(Func<bool> done, int timeoutSeconds = 60)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
        while (!done())
        {
            if (DateTime.UtcNow > end)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>
    /// Searches <paramref name="root"/> through the form's own OpenPaths (the drop on the grid), with no
    /// minimum size, and waits until the search is done and its groups are in the grid.
    /// </summary>
    public static ScanSession Search(MainForm form, string root)
    {
        ScanSession session = Get<ScanSession>(form, "Session");
        AppPaths.Current.Search.ActiveProfile.MinSize = 0;
        Call(form, "OpenPaths", new[] { root }, string.Empty, string.Empty);
        Xunit.Assert.True(WaitFor(() => session.Results.Job != null && session.Results.Job.IsFinished && !Get<ToolStripProgressBar>(form, "ScanProgressBar").Available));
        return session;
    }

    /// <summary>The first control of type T inside <paramref name="parent"/>.</summary>
    public static T Find<T>(Control parent) where T : Control
        => parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);

    /// <summary>A private or internal member of the form, by name (fields, properties).</summary>
    public static T Get<T>(object target, string name)
    {
        var type = target.GetType();
        const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
        var field = type.GetField(name, all);
        if (field != null)
        {
            return (T)field.GetValue(target);
        }
        return (T)type.GetProperty(name, all).GetValue(target);
    }

    /// <summary>Calls a private or internal method of <paramref name="target"/> by name.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
        var method = target.GetType().GetMethods(all).First(m => m.Name == name && m.GetParameters().Length == args.Length);
        return method.Invoke(target, args);
    }

    /// <summary>Makes a folder tree under a new temp folder: each pair is a relative path and its content.</summary>
    public static string MakeTree(params (string path, string content)[] files)
    {
        string root = Path.Combine(Path.GetTempPath(), "dupfinder-tree-" + Guid.NewGuid().ToString("N"));
        foreach (var (path, content) in files)
        {
            string full = Path.Combine(root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            File.WriteAllText(full, content);
        }
        Directory.CreateDirectory(root);
        return root;
    }
}
