using System;

internal static class HashKey
{
    /// <summary>The hash as hexadecimal text, usable as a dictionary key.</summary>
    public static string FromHash(byte[] hash) => BitConverter.ToString(hash).Replace("-", string.Empty);
}
