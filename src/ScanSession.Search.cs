using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// The search: walks the chosen places, keeps the files the profile lets through, groups them
/// by size and then by a hash of their content, and puts the groups in the store page by page.
/// </summary>
internal sealed partial class ScanSession
{
    private readonly object searchLock = new object();

    /// <summary>The running (or last) search's stop signal.</summary>
    private CancellationTokenSource searchCancel;

    /// <summary>Files and folders of the last search that could not be read.</summary>
    private int searchErrors;

    /// <summary>Searches the places the path picker chose (<paramref name="profile"/>.Paths), or <paramref name="paths"/> when given, with the active profile's options.</summary>
    public void Start(SearchSettings profile, string[] paths)
    {
        Search(profile.ActiveProfile, ListUtil.IsNullOrEmpty(paths) ? profile.Paths : paths, profile.nog, null);
    }

    /// <summary>
    /// Searches folders dropped on the grid or named on the command line (each folder with its
    /// sub-folders; files and archives as they are) with the options of the named profile, or of
    /// the active one when there is no such profile.
    /// </summary>
    public void OpenPaths(string[] paths, string profileName, string startFile)
    {
        SearchSettings settings = Options.Search;
        SearchProfile profile = settings.Profiles.Find(profileName) ?? settings.ActiveProfile;
        string[] places = paths.Select(path => Directory.Exists(path) ? Path.Combine(path, "*") : path).ToArray();
        Search(profile, places, settings.nog, startFile);
    }

    /// <summary>Stops the running search; the groups found so far stay.</summary>
    public void Cancel()
    {
        searchCancel?.Cancel();
    }

    /// <summary>
    /// Starts a search in place of the results (and of a search still running). Called on the UI
    /// thread; the search runs on its own and reports to the window on this thread.
    /// </summary>
    private void Search(SearchProfile profile, string[] places, long limit, string startFile)
    {
        CancellationTokenSource cancel = new CancellationTokenSource();
        lock (searchLock)
        {
            searchCancel?.Cancel();
            searchCancel = cancel;
            Results.Clear();
            Errors.Clear();
            Failures.Clear();
            searchErrors = 0;
            fileFailures = 0;
            SearchFinished = false;
        }
        TransferJob job = new TransferJob();
        job.Watch.Start();
        Results.Job = job;
        host.PrepareNewScan();
        host.ShowProgress(0, ProgressBarStyle.Marquee);
        foreach (string place in places)
        {
            host.AddLogLine(place);
        }
        SearchRun run = new SearchRun(this, profile, places, limit, startFile, job, cancel.Token, SynchronizationContext.Current);
        BackgroundTasks.RunWithFaultLogging(run.Run);
    }

    /// <summary>One search: what it looks for, what it found, and its reports to the window.</summary>
    private sealed class SearchRun
    {
        private readonly ScanSession session;
        private readonly SearchProfile profile;
        private readonly string[] places;
        private readonly long limit;
        private readonly string startFile;
        private readonly TransferJob job;
        private readonly CancellationToken token;
        private readonly SynchronizationContext ui;
        private readonly HashSet<string> excluded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Regex[] skippedFolders;
        private readonly Regex[] leftOut;
        private readonly Regex[] searchedOnly;
        private readonly List<Candidate> candidates = new List<Candidate>();
        private int groupCount;
        private int entryCount;
        private int shownPercent;
        private long lastPage;

        public SearchRun(ScanSession session, SearchProfile profile, string[] places, long limit, string startFile, TransferJob job, CancellationToken token, SynchronizationContext ui)
        {
            this.session = session;
            this.profile = profile;
            this.places = places;
            this.limit = limit;
            this.startFile = startFile;
            this.job = job;
            this.token = token;
            this.ui = ui;
            skippedFolders = session.Options.Search.ExcludedFolders.Select(pattern => new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant)).ToArray();
            leftOut = profile.ExcludeMasks.Select(MaskToRegex).ToArray();
            searchedOnly = profile.IncludeMasks.Select(MaskToRegex).ToArray();
        }

        public void Run()
        {
            try
            {
                foreach (string place in places.Where(p => p.StartsWith("-", StringComparison.Ordinal)))
                {
                    excluded.Add(FolderOf(place.Substring(1), out bool _).TrimEnd(PathSeparators));
                }
                foreach (string place in places.Where(p => p.Length > 0 && !p.StartsWith("-", StringComparison.Ordinal)))
                {
                    try
                    {
                        AddPlace(place);
                    }
                    catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
                    {
                        Fail(place, ex);
                    }
                }
                Compare();
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                job.IsFinished = true;
                job.Watch.Stop();
                Post(true);
            }
        }

        /// <summary>A folder ("…\*" with its sub-folders, else only its own files), an archive's files, or one file.</summary>
        private void AddPlace(string place)
        {
            string path = FolderOf(place, out bool recursive);
            if (IsSkippedDrive(path))
            {
                return;
            }
            if (Directory.Exists(path))
            {
                AddFolder(path, recursive);
            }
            else if (File.Exists(path) && IsArchive(path))
            {
                AddArchive(path);
            }
            else
            {
                AddFile(new FileInfo(path));
            }
        }

        /// <summary>The drive kinds the profile skips (CD-ROM, network, removable).</summary>
        private bool IsSkippedDrive(string path)
        {
            DriveType type;
            try
            {
                type = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).DriveType;
            }
            catch (ArgumentException)
            {
                // A network folder (\\server\share) is no drive: it is searched as a plain folder.
                return false;
            }
            return (profile.SkipCdRom && type == DriveType.CDRom) || (profile.SkipNetwork && type == DriveType.Network) || (profile.SkipRemovable && type == DriveType.Removable);
        }

        private void AddFolder(string folder, bool recursive)
        {
            token.ThrowIfCancellationRequested();
            if (excluded.Contains(folder.TrimEnd(PathSeparators)))
            {
                return;
            }
            FileSystemInfo[] items;
            try
            {
                items = new DirectoryInfo(folder).GetFileSystemInfos();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                Fail(folder, ex);
                return;
            }
            foreach (FileSystemInfo item in items)
            {
                if (item is FileInfo file)
                {
                    AddFile(file);
                }
                else if (recursive && IsFollowed((DirectoryInfo)item))
                {
                    AddFolder(item.FullName, true);
                }
            }
        }

        /// <summary>
        /// Folders that are links (reparse points, mounted partitions) are entered only with "follow
        /// partitions" and without "skip reparse points"; the recycle bin only with its (licensed)
        /// option; folders the settings never allow (ExcludedFolders) not at all.
        /// </summary>
        private bool IsFollowed(DirectoryInfo folder)
        {
            if ((folder.Attributes & FileAttributes.ReparsePoint) != 0 && (!profile.FollowPartitions || profile.SkipReparse))
            {
                return false;
            }
            if (!profile.SearchRecycle && string.Equals(folder.Name, "$Recycle.Bin", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return !skippedFolders.Any(pattern => pattern.IsMatch(folder.FullName));
        }

        private void AddFile(FileInfo file)
        {
            token.ThrowIfCancellationRequested();
            FileEntry entry;
            try
            {
                if (excluded.Contains(file.FullName) || !IsWanted(file.Name) || !seen.Add(file.FullName))
                {
                    return;
                }
                if (profile.SkipReparse && (file.Attributes & FileAttributes.ReparsePoint) != 0)
                {
                    return;
                }
                entry = new FileEntry(file);
                if ((file.Directory.Attributes & FileAttributes.ReparsePoint) != 0)
                {
                    entry.Location = entry.SourceLocation = new ItemFlags(file.DirectoryName) { IsLink = true };
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                Fail(file.FullName, ex);
                return;
            }
            if (IsWanted(entry.Size))
            {
                candidates.Add(new Candidate(entry, null, null));
            }
        }

        /// <summary>The files inside a zip archive; each shows the archive as its source.</summary>
        private void AddArchive(string archive)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(archive))
                {
                    foreach (ZipArchiveEntry item in zip.Entries)
                    {
                        token.ThrowIfCancellationRequested();
                        string inner = item.FullName.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
                        if (item.Name.Length == 0 || !IsWanted(item.Name) || !IsWanted(item.Length) || !seen.Add(Path.Combine(archive, inner)))
                        {
                            continue;
                        }
                        ItemFlags location = new ItemFlags(Path.Combine(archive, Path.GetDirectoryName(inner))) { HasSource = true };
                        FileEntry entry = new FileEntry(item.Name, location)
                        {
                            SourceLocation = new ItemFlags(archive),
                            Container = archive,
                            Size = item.Length,
                            Modified = item.LastWriteTime.LocalDateTime
                        };
                        candidates.Add(new Candidate(entry, archive, item.FullName));
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidDataException)
            {
                Fail(archive, ex);
            }
        }

        /// <summary>The name masks: none of those left out, and one of those searched only (if any).</summary>
        private bool IsWanted(string name)
        {
            return !leftOut.Any(mask => mask.IsMatch(name)) && (searchedOnly.Length == 0 || searchedOnly.Any(mask => mask.IsMatch(name)));
        }

        /// <summary>The size limits; empty files only with "check empty files".</summary>
        private bool IsWanted(long size)
        {
            return size >= profile.MinSize && size <= profile.MaxSize && (size > 0 || profile.CheckEmpty);
        }

        /// <summary>
        /// Groups the files of equal size (and drive, with "do not mix drives") by the hash of their
        /// content, the largest first, on as many threads as the profile allows. Past the limit that
        /// only the licensed mode lifts (SearchSettings.nog), a file is compared by its first bytes
        /// only and its group says so (FileEntry.IsPartial).
        /// </summary>
        private void Compare()
        {
            List<Candidate[]> buckets = candidates
                .GroupBy(c => profile.DontMixDrives ? c.Entry.Size + "|" + Path.GetPathRoot(c.Entry.Container) : c.Entry.Size.ToString())
                .Select(g => g.ToArray())
                .Where(g => g.Length > 1)
                .OrderByDescending(g => g[0].Entry.Size)
                .ToList();
            job.Total = buckets.Sum(b => b.Length * Math.Min(b[0].Entry.Size, limit));
            job.StartTime = job.Watch.ElapsedMilliseconds;
            ParallelOptions options = new ParallelOptions
            {
                CancellationToken = token,
                MaxDegreeOfParallelism = profile.LimitThreads ? Math.Max(1, profile.ThreadCount) : Environment.ProcessorCount
            };
            Parallel.ForEach(Partitioner.Create(buckets, EnumerablePartitionerOptions.NoBuffering), options, CompareBucket);
        }

        private void CompareBucket(Candidate[] bucket)
        {
            List<KeyValuePair<MediaKind, FileEntry>> hashed = new List<KeyValuePair<MediaKind, FileEntry>>();
            foreach (Candidate candidate in bucket)
            {
                MediaKind hash = Hash(candidate);
                if (hash != null)
                {
                    hashed.Add(new KeyValuePair<MediaKind, FileEntry>(hash, candidate.Entry));
                }
            }
            foreach (IGrouping<MediaKind, FileEntry> same in hashed.GroupBy(pair => pair.Key, pair => pair.Value).Where(g => g.Count() > 1))
            {
                List<FileEntry> entries = same.OrderBy(e => e.FullPath, StringComparer.OrdinalIgnoreCase).ToList();
                if (!string.IsNullOrEmpty(startFile) && !entries.Any(e => string.Equals(e.FullPath, startFile, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                AddGroup(entries, same.Key);
            }
        }

        /// <summary>The hash of the file's content (up to the limit), or null when it cannot be read (an error).</summary>
        private MediaKind Hash(Candidate candidate)
        {
            FileEntry entry = candidate.Entry;
            try
            {
                if (candidate.Archive == null)
                {
                    using (FileStream stream = new FileStream(entry.Container, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete, 1 << 16))
                    {
                        return Hash(stream);
                    }
                }
                using (ZipArchive zip = ZipFile.OpenRead(candidate.Archive))
                using (Stream stream = zip.GetEntry(candidate.Member).Open())
                {
                    return Hash(stream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidDataException)
            {
                Fail(entry.FullPath, ex);
                return null;
            }
        }

        private MediaKind Hash(Stream stream)
        {
            XxHash128 hash = new XxHash128();
            byte[] buffer = new byte[1 << 16];
            long left = limit;
            int read;
            while (left > 0 && (read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
            {
                token.ThrowIfCancellationRequested();
                hash.Append(new ReadOnlySpan<byte>(buffer, 0, read));
                left -= read;
                lock (job)
                {
                    job.Progress.Done += read;
                }
                ReportProgress();
            }
            return new MediaKind(hash.GetCurrentHash());
        }

        private void AddGroup(List<FileEntry> entries, MediaKind hash)
        {
            lock (session.searchLock)
            {
                // A search that was cancelled or replaced adds nothing more.
                if (token.IsCancellationRequested)
                {
                    return;
                }
                int id = ++groupCount;
                foreach (FileEntry entry in entries)
                {
                    entry.ContentHash = hash;
                    entry.GroupId = id;
                    entry.CopyCount = entries.Count;
                    entry.Number = ++entryCount;
                    entry.IsPartial = entry.Size > limit;
                }
                SetLinkInfo(entries);
                session.Results.Add(new EntryGroup(id, entries));
                // At most one page a second goes to the grid while the search runs.
                if (job.Watch.ElapsedMilliseconds - lastPage >= 1000)
                {
                    lastPage = job.Watch.ElapsedMilliseconds;
                    Post(false);
                }
            }
        }

        /// <summary>Shows the progress in whole percents of the bytes to compare.</summary>
        private void ReportProgress()
        {
            int percent;
            lock (job)
            {
                percent = job.Total > 0 ? (int)(job.Progress.Done * 100 / job.Total) : 0;
                if (percent == shownPercent)
                {
                    return;
                }
                shownPercent = percent;
            }
            Send(() => session.host.ShowProgress(percent * 10, ProgressBarStyle.Continuous));
        }

        /// <summary>A file or folder that could not be read counts as an error; the search goes on.</summary>
        private void Fail(string path, Exception ex)
        {
            string text = path + ": " + ex.Message;
            Interlocked.Increment(ref session.searchErrors);
            session.Errors.Add(text);
            session.host.AddLogLine(text);
        }

        /// <summary>Hands the groups found so far to the window (LoadNextPage), at the end with the end of the progress display.</summary>
        private void Post(bool finished)
        {
            lock (session.searchLock)
            {
                if (session.searchCancel?.Token != token)
                {
                    // Replaced by a newer search, which now owns the window's display.
                    return;
                }
                session.Sorting = session.sorting;
                session.SearchFinished = true;
            }
            Send(() => session.host.ShowSearchResults(finished));
        }

        private void Send(Action action)
        {
            ui.Post(state => action(), null);
        }

        /// <summary>The path of a place; "…\*" (recursive) loses its "*" and keeps the separator, so "C:\*" gives the root "C:\".</summary>
        private static string FolderOf(string place, out bool recursive)
        {
            string trimmed = place.TrimEnd(PathSeparators);
            recursive = trimmed.EndsWith("*", StringComparison.Ordinal) && (trimmed.Length == 1 || Array.IndexOf(PathSeparators, trimmed[trimmed.Length - 2]) >= 0);
            return recursive ? trimmed.Substring(0, trimmed.Length - 1) : place;
        }

        private static bool IsArchive(string path)
        {
            try
            {
                ZipFile.OpenRead(path).Dispose();
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidDataException)
            {
                return false;
            }
        }

        /// <summary>A name mask ("*.tmp", "a?c.txt") as a whole-name pattern, case ignored.</summary>
        private static Regex MaskToRegex(string mask)
        {
            return new Regex("^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }
    }

    /// <summary>A file to compare: on disk, or the <see cref="Member"/> of an <see cref="Archive"/>.</summary>
    private sealed class Candidate
    {
        public Candidate(FileEntry entry, string archive, string member)
        {
            Entry = entry;
            Archive = archive;
            Member = member;
        }

        public FileEntry Entry { get; }

        public string Archive { get; }

        public string Member { get; }
    }
}
