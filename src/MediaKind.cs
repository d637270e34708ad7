using System;

/// <summary>A 128-bit content hash used as a cache key; equal bytes give equal keys.</summary>
internal sealed class MediaKind : IEquatable<MediaKind>
{
    private readonly ulong low;
    private readonly ulong high;

    /// <param name="hash">The 16 bytes of the hash.</param>
    public MediaKind(byte[] hash)
    {
        low = BitConverter.ToUInt64(hash, 0);
        high = BitConverter.ToUInt64(hash, 8);
    }

    public bool Equals(MediaKind other) => other != null && low == other.low && high == other.high;

    public override bool Equals(object obj) => Equals(obj as MediaKind);

    public override int GetHashCode() => (low ^ high).GetHashCode();
}
