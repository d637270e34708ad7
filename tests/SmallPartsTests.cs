/*
 * Unit tests of three small parts: the count of open file streams, the record of a file change
 * that is due only after a delay, and the overriding of resource texts by key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class SmallPartsTests
{
    [Fact]
    public void FileStreamCounterCountsOnlyFileStreams()
    {
        string path = Path.GetTempFileName();
        try
        {
            // The counter is static, so counts are taken relative to its value before the test.
            int before = FileStreamCounter.OpenStreamCount;
            using (var file = new FileStream(path, FileMode.Open))
            using (var memory = new MemoryStream())
            {
                Assert.Equal(before + 1, FileStreamCounter.RegisterStream(file));
                // Registering a memory stream leaves the count as it was; each call returns the
                // count after the change.
                Assert.Equal(before + 1, FileStreamCounter.RegisterStream(memory));
                Assert.True(FileStreamCounter.PeakStreamCount >= before + 1);
                Assert.Equal(before + 1, FileStreamCounter.UnregisterStream(memory));
                Assert.Equal(before, FileStreamCounter.UnregisterStream(file));
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void FileChangeRecordIsDueAfterItsDelayAndNamesTheFile()
    {
        var args = new FileSystemEventArgs(WatcherChangeTypes.Changed, Path.GetTempPath(), Path.Combine("sub", "a.txt"));
        DateTime start = DateTime.UtcNow;
        var record = new FileChangeRecord(args, 500);
        // ProcessAfter is the creation time in UTC plus the 500 ms delay, so it lies between the
        // times before and after creation plus 500 ms.
        Assert.InRange(record.ProcessAfter, start.AddMilliseconds(500), DateTime.UtcNow.AddMilliseconds(500));
        // FileName is the last part of the relative name sub/a.txt.
        Assert.Equal("a.txt", record.FileName);
        Assert.Null(new FileChangeRecord(new FileSystemEventArgs(WatcherChangeTypes.Created, "/", null), 0).FileName);
    }

    private sealed class Sink : IStringSink
    {
        public readonly List<KeyValuePair<string, string>> Pairs = new List<KeyValuePair<string, string>>();
        public void Add(string key, string text) => Pairs.Add(new KeyValuePair<string, string>(key, text));
    }

    [Fact]
    public void ResourcesOverridesKeepTextsThatAreNotGiven()
    {
        var sink = new Sink();
        Resources.CopyTo(sink);
        Assert.Equal(505, sink.Pairs.Count);
        string key7 = sink.Pairs[7].Key, key8 = sink.Pairs[8].Key, old7 = Resources.Text7, old8 = Resources.Text8;
        try
        {
            // An empty text keeps the old one, so only Text7 changes.
            Resources.ApplyOverrides(new Dictionary<string, string> { [key7] = "Bytes", [key8] = "" }, (d, k) => d.TryGetValue(k, out var v) ? v : null);
            Assert.Equal("Bytes", Resources.Text7);
            Assert.Equal(old8, Resources.Text8);

            // Overrides not given keep their earlier value: Text7 stays Bytes.
            Resources.ApplyOverrides(new Dictionary<string, string> { [key8] = "Kilobytes" }, (d, k) => d.TryGetValue(k, out var v) ? v : null);
            Assert.Equal("Bytes", Resources.Text7);
            Assert.Equal("Kilobytes", Resources.Text8);

            var after = new Sink();
            Resources.CopyTo(after);
            Assert.Contains(new KeyValuePair<string, string>(key7, "Bytes"), after.Pairs);
        }
        finally
        {
            // Puts the original texts back, since Resources is static and seen by other tests.
            Resources.ApplyOverrides(new Dictionary<string, string> { [key7] = old7, [key8] = old8 }, (d, k) => d.TryGetValue(k, out var v) ? v : null);
        }
    }
}
