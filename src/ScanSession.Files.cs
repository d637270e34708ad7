using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The file operations on the checked entries: delete (to the recycle bin or for good), move or
/// copy to a folder, replace copies by hard links to the kept file, process. Each runs on a worker
/// thread as the session's job, shows its progress, and at its end drops or updates the entries it
/// changed and hands the window an OperationResult (ISessionAware.ShowOperationResult). A file that
/// cannot be changed is a failure (Session.Failures and the log); the others go on.
/// </summary>
internal sealed partial class ScanSession
{
    /// <summary>Moves and copies of the last Transfer whose target was in the way, waiting for the user's choice.</summary>
    private readonly List<PendingTransfer> pendingTransfers = new List<PendingTransfer>();

    /// <summary>Files the operations since the last search could not change (ScanTotals.FailedCount).</summary>
    private int fileFailures;

    /// <summary>
    /// Deletes the files (containers) of <paramref name="entries"/>: to the recycle bin when
    /// <paramref name="useRecycleBin"/> or <paramref name="moveMode"/> (the recycle-bin item), else for good.
    /// Their entries leave the results.
    /// </summary>
    public void RemoveListedRows(List<FileEntry> entries, bool moveMode, bool useRecycleBin)
    {
        RunOperation(entries.Count, operation =>
        {
            foreach (FileEntry entry in entries)
            {
                string path = entry.Container;
                operation.Try(path, () =>
                {
                    Remove(path, moveMode || useRecycleBin);
                    operation.Removed.Add(path);
                });
                operation.Step();
            }
        });
    }

    /// <summary>
    /// Moves (or copies, <paramref name="copy"/>) each entry to its target file path. A target
    /// in the way is replaced when <paramref name="overwrite"/>, else it is a conflict for the user to
    /// resolve (ApplyResolutions). A moved entry stays in the results at its new place.
    /// <paramref name="keepStructure"/> only tells how the targets were made (ExportDialog).
    /// </summary>
    public void Transfer(List<KeyValuePair<FileEntry, string>> targets, bool copy, bool overwrite, bool keepStructure)
    {
        pendingTransfers.Clear();
        RunOperation(targets.Count, operation =>
        {
            foreach (KeyValuePair<FileEntry, string> target in targets)
            {
                TransferOne(operation, new PendingTransfer(target.Key, target.Value, copy), overwrite);
                operation.Step();
            }
        });
    }

    /// <summary>
    /// Carries out the user's choices (by the entry's path) for the conflicts of the last Transfer:
    /// Overwrite replaces the file in the way, Rename puts the entry beside it under a free name,
    /// Skip leaves both. Conflicts without a choice stay for a later call unless
    /// <paramref name="dropUnresolved"/>; null gives no choices.
    /// </summary>
    public void ApplyResolutions(Dictionary<string, Resolution> resolutions, bool dropUnresolved)
    {
        List<PendingTransfer> chosen = new List<PendingTransfer>();
        List<PendingTransfer> open = new List<PendingTransfer>();
        foreach (PendingTransfer pending in pendingTransfers)
        {
            Resolution choice = Resolution.None;
            resolutions?.TryGetValue(PathHelper.ToText(pending.Entry.FullPath), out choice);
            if (choice == Resolution.None)
            {
                open.Add(pending);
            }
            else if (choice != Resolution.Skip)
            {
                chosen.Add(choice == Resolution.Rename ? new PendingTransfer(pending.Entry, GetFreeName(pending.Target), pending.Copy) : pending);
            }
        }
        pendingTransfers.Clear();
        if (!dropUnresolved)
        {
            pendingTransfers.AddRange(open);
        }
        if (chosen.Count == 0)
        {
            return;
        }
        RunOperation(chosen.Count, operation =>
        {
            foreach (PendingTransfer pending in chosen)
            {
                TransferOne(operation, pending, true);
                operation.Step();
            }
        });
    }

    /// <summary>
    /// Replaces each checked entry's file by a hard link to the kept file of its group (its first
    /// unchecked file; when all are checked, its first file), so the copies take the room of one.
    /// Files on another volume than the kept one cannot be linked (a failure).
    /// </summary>
    public void CreateLinks()
    {
        IList<EntryGroup> groups = GetAllGroups();
        RunOperation(groups.Sum(group => group.Count(entry => entry.IsChecked)), operation =>
        {
            foreach (EntryGroup group in groups)
            {
                FileEntry kept = group.FirstOrDefault(entry => !entry.IsChecked && IsOnDisk(entry)) ?? group.FirstOrDefault(IsOnDisk);
                foreach (FileEntry entry in group.Where(entry => entry.IsChecked))
                {
                    if (kept != null && entry != kept && IsOnDisk(entry))
                    {
                        operation.Try(entry.FullPath, () =>
                        {
                            if (ReplaceByLink(kept.FullPath, entry.FullPath, false))
                            {
                                operation.Result.Entries.Add(entry);
                            }
                        });
                    }
                    operation.Step();
                }
                SetLinkInfo(group);
            }
        });
    }

    /// <summary>
    /// Processes the checked copies: each checked entry whose group keeps an unchecked file on disk
    /// is removed (to the recycle bin as the delete prompt last chose, Options.UseRecycleBin); with
    /// <paramref name="replaceByLinks"/> a hard link to the kept file takes its place (the entry stays),
    /// with <paramref name="removeEmptyFolders"/> the folders this leaves empty are removed too.
    /// </summary>
    public void Process(bool replaceByLinks, bool removeEmptyFolders)
    {
        bool useRecycleBin = Options.UseRecycleBin;
        IList<EntryGroup> groups = GetAllGroups();
        RunOperation(groups.Sum(group => group.Count(entry => entry.IsChecked)), operation =>
        {
            HashSet<string> folders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (EntryGroup group in groups)
            {
                FileEntry kept = group.FirstOrDefault(entry => !entry.IsChecked && IsOnDisk(entry));
                foreach (FileEntry entry in group.Where(entry => entry.IsChecked))
                {
                    if (kept != null && IsOnDisk(entry))
                    {
                        string path = entry.FullPath;
                        operation.Try(path, () =>
                        {
                            // The kept file may have gone since the search: then this copy stays (a failure).
                            if (!File.Exists(kept.FullPath))
                            {
                                throw new FileNotFoundException(null, kept.FullPath);
                            }
                            if (replaceByLinks)
                            {
                                if (ReplaceByLink(kept.FullPath, path, useRecycleBin))
                                {
                                    operation.Result.Entries.Add(entry);
                                }
                            }
                            else
                            {
                                Remove(path, useRecycleBin);
                                operation.Removed.Add(entry.Container);
                            }
                            folders.Add(entry.Location.GetPath());
                        });
                    }
                    operation.Step();
                }
                if (replaceByLinks)
                {
                    SetLinkInfo(group);
                }
            }
            if (removeEmptyFolders)
            {
                foreach (string folder in folders.OrderByDescending(folder => folder.Length))
                {
                    operation.Try(folder, () =>
                    {
                        if (Directory.Exists(folder) && !Directory.EnumerateFileSystemEntries(folder).Any())
                        {
                            Directory.Delete(folder);
                        }
                    });
                }
            }
        });
    }

    /// <summary>
    /// Sets what the grid and the link commands know of the entries' files: FileId (the file's index
    /// on its volume), LinkCount (how many of these entries' files are on the same volume, itself
    /// included: the copies that can be one file with hard links) and IsLinked (another of these
    /// entries is the same file). Entries not on disk (folders, archive members) are left as they are.
    /// The search calls it for each group it finds.
    /// </summary>
    internal static void SetLinkInfo(IEnumerable<FileEntry> entries)
    {
        List<KeyValuePair<FileEntry, ulong>> volumes = new List<KeyValuePair<FileEntry, ulong>>();
        foreach (FileEntry entry in entries.Where(IsOnDisk))
        {
            try
            {
                HardLink.GetInfo(entry.FullPath, out ulong volume, out ulong fileIndex, out int _);
                entry.FileId = fileIndex;
                volumes.Add(new KeyValuePair<FileEntry, ulong>(entry, volume));
            }
            catch (IOException)
            {
                entry.FileId = 0;
            }
        }
        foreach (KeyValuePair<FileEntry, ulong> item in volumes)
        {
            FileEntry entry = item.Key;
            entry.LinkCount = volumes.Count(other => other.Value == item.Value);
            entry.IsLinked = volumes.Any(other => other.Key != entry && other.Value == item.Value && other.Key.FileId == entry.FileId);
        }
    }

    private static bool IsOnDisk(FileEntry entry) => !entry.IsDirectory && !entry.Location.HasSource;

    /// <summary>Deletes a file or folder, or sends it to the recycle bin.</summary>
    private static void Remove(string path, bool useRecycleBin)
    {
        if (useRecycleBin)
        {
            RecycleBin.Send(path);
        }
        else if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }
        else
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Makes <paramref name="path"/> a hard link to <paramref name="kept"/>, its file deleted or sent to
    /// the recycle bin; false when it already is one.
    /// </summary>
    private static bool ReplaceByLink(string kept, string path, bool useRecycleBin)
    {
        HardLink.GetInfo(kept, out ulong keptVolume, out ulong keptIndex, out int _);
        HardLink.GetInfo(path, out ulong volume, out ulong index, out int _);
        if (volume == keptVolume && index == keptIndex)
        {
            return false;
        }
        // The link is made beside the file first, so the file is only removed once the link is there.
        string temporary = Path.Combine(Path.GetDirectoryName(path), "." + Guid.NewGuid().ToString("N") + ".tmp");
        HardLink.Create(kept, temporary);
        try
        {
            Remove(path, useRecycleBin);
        }
        catch
        {
            File.Delete(temporary);
            throw;
        }
        File.Move(temporary, path);
        return true;
    }

    /// <summary>Moves or copies one entry; a target in the way is a conflict unless <paramref name="overwrite"/>.</summary>
    private void TransferOne(Operation operation, PendingTransfer transfer, bool overwrite)
    {
        FileEntry entry = transfer.Entry;
        string source = entry.FullPath;
        operation.Try(source, () =>
        {
            string target = Path.GetFullPath(transfer.Target);
            if (string.Equals(Path.GetFullPath(source), target, StringComparison.OrdinalIgnoreCase))
            {
                // Already there.
                return;
            }
            if (File.Exists(target) || Directory.Exists(target))
            {
                if (!overwrite)
                {
                    lock (pendingTransfers)
                    {
                        pendingTransfers.Add(transfer);
                    }
                    operation.Result.Conflicts.Add(new KeyValuePair<FileEntry, FileEntry>(entry, new FileEntry(target)));
                    return;
                }
                File.Delete(target);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (transfer.Copy)
            {
                File.Copy(source, target);
            }
            else
            {
                File.Move(source, target);
                operation.Moved.Add(new KeyValuePair<FileEntry, string>(entry, target));
                operation.Result.Entries.Add(entry);
            }
        });
    }

    /// <summary>The target with " (2)", " (3)"... before its extension: the first such name that is free.</summary>
    private static string GetFreeName(string target)
    {
        string folder = Path.GetDirectoryName(target);
        string name = Path.GetFileNameWithoutExtension(target);
        string extension = Path.GetExtension(target);
        for (int i = 2; ; i++)
        {
            string path = Path.Combine(folder, name + " (" + i + ")" + extension);
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                return path;
            }
        }
    }

    /// <summary>Runs <paramref name="work"/> on a worker thread as the session's job; its end comes back on this (the UI) thread.</summary>
    private void RunOperation(int total, Action<Operation> work)
    {
        Operation operation = new Operation(this, SynchronizationContext.Current, total);
        Results.Job = operation.Job;
        host.ShowProgress(0, ProgressBarStyle.Continuous);
        BackgroundTasks.RunWithFaultLogging(() =>
        {
            try
            {
                work(operation);
            }
            finally
            {
                operation.Job.IsFinished = true;
                operation.Job.Watch.Stop();
                operation.Post(() => EndOperation(operation));
            }
        });
    }

    /// <summary>
    /// Takes what an operation did into the results: removed files leave them (a group left with
    /// fewer than two entries holds no duplicates and goes too), moved entries get their new place.
    /// Then the window reloads its pages and rows (RemoveDuplicateFinished) and gets the result.
    /// </summary>
    private void EndOperation(Operation operation)
    {
        foreach (KeyValuePair<FileEntry, string> moved in operation.Moved)
        {
            FileEntry entry = moved.Key;
            entry.Location = new ItemFlags(Path.GetDirectoryName(moved.Value));
            entry.SourceLocation = entry.Location;
            entry.Container = moved.Value;
            entry.Name = Path.GetFileName(moved.Value);
        }
        if (operation.Removed.Count > 0)
        {
            List<EntryGroup> groups = new List<EntryGroup>();
            foreach (EntryGroup group in GetAllGroups())
            {
                List<FileEntry> left = group.Where(entry => !operation.Removed.Contains(entry.Container)).ToList();
                if (left.Count == group.Count)
                {
                    groups.Add(group);
                }
                else if (left.Count > 1)
                {
                    left.ForEach(entry => entry.CopyCount = left.Count);
                    SetLinkInfo(left);
                    groups.Add(new EntryGroup(group.Id, left) { IsCollapsed = group.IsCollapsed });
                }
            }
            Results.Clear();
            groups.ForEach(Results.Add);
        }
        IsModified = true;
        RemoveDuplicateFinished = true;
        NeedsRefresh = true;
        host.ResetProgress();
        host.ShowOperationResult(operation.Result);
    }

    /// <summary>A move or copy of an entry to a target file path.</summary>
    private sealed class PendingTransfer
    {
        public PendingTransfer(FileEntry entry, string target, bool copy)
        {
            Entry = entry;
            Target = target;
            Copy = copy;
        }

        public FileEntry Entry { get; }

        public string Target { get; }

        public bool Copy { get; }
    }

    /// <summary>A running file operation: its job, what it changed, and its reports to the window.</summary>
    private sealed class Operation
    {
        private readonly ScanSession session;
        private readonly SynchronizationContext ui;
        private int shownPermille;

        public Operation(ScanSession session, SynchronizationContext ui, int total)
        {
            this.session = session;
            this.ui = ui;
            Job.Total = total;
            Job.Watch.Start();
        }

        public TransferJob Job { get; } = new TransferJob();

        public ProgressSession.OperationResult Result { get; } = new ProgressSession.OperationResult();

        /// <summary>The files (containers) removed; their entries leave the results.</summary>
        public HashSet<string> Removed { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The entries moved, with their new full paths.</summary>
        public List<KeyValuePair<FileEntry, string>> Moved { get; } = new List<KeyValuePair<FileEntry, string>>();

        /// <summary>Runs one change; a failure is reported and the operation goes on.</summary>
        public void Try(string path, Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                Interlocked.Increment(ref session.fileFailures);
                string text = path + ": " + ex.Message;
                session.Failures.Add(text);
                session.host.AddLogLine(text);
            }
        }

        /// <summary>Counts one item done and shows the progress when its thousandth changed.</summary>
        public void Step()
        {
            int permille;
            lock (Job)
            {
                Job.Progress.Done++;
                permille = (int)(Job.Progress.Done * 1000 / Math.Max(1L, Job.Total));
                if (permille == shownPermille)
                {
                    return;
                }
                shownPermille = permille;
            }
            Post(() => session.host.ShowProgress(permille, ProgressBarStyle.Continuous));
        }

        public void Post(Action action)
        {
            ui.Post(state => action(), null);
        }
    }
}
