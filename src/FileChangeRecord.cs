/*
 * Pairs a file-system watcher event with a UTC time before which it should not be processed; the
 * other properties read straight through to the wrapped event.
 */
using System;
using System.IO;

public readonly struct FileChangeRecord
{
    private readonly FileSystemEventArgs fileEvent;
    private readonly DateTime processAfter;

    public FileSystemEventArgs FileEvent => this.fileEvent;

    public DateTime ProcessAfter => this.processAfter;

    public string FileName => PathHelper.GetFileName(this.FileEvent.Name);

    public WatcherChangeTypes ChangeType => this.FileEvent.ChangeType;

    public string FullPath => this.FileEvent.FullPath;

    public FileChangeRecord(FileSystemEventArgs args, int delayMs)
    {
        this.fileEvent = args;
        // The deadline is fixed once, at construction, in UTC: a delay of 500 yields half a second
        // after this line runs.
        this.processAfter = DateTime.UtcNow.AddMilliseconds(delayMs);
    }

    public override string ToString()
    {
        return $"FullPath: {FileEvent.FullPath}, \n" +
            $"ChangeType: {FileEvent.ChangeType}, \n" +
            $"ProcessAfter: {ProcessAfter}";
    }
}
