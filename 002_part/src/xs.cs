using System;
using System.IO.Compression;

/// <summary>An archive opened for reading; opening throws InvalidDataException when the file is not an archive.</summary>
internal class xs : IDisposable
{
    private readonly ZipArchive _archive;

    public xs(string path)
    {
        _archive = ZipFile.OpenRead(path);
    }

    public void Dispose() => _archive.Dispose();
}
