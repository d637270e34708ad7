using System;
using System.Collections.Generic;

/// <summary>A list rented from <see cref="ListPool{T}.Shared"/>; Dispose gives it back.</summary>
internal sealed class PooledList<T> : IDisposable
{
    private List<T> list;

    /// <summary>Takes over a list rented from ListPool&lt;T&gt;.Shared.</summary>
    public PooledList(List<T> list)
    {
        this.list = list;
    }

    public List<T> List => list ?? throw new ObjectDisposedException(nameof(PooledList<T>));

    public void Dispose() => ListPool<T>.Shared.Return(ref list);
}
