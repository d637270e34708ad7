using System.IO;
using System.Threading;

/// <summary>
/// Counts only FileStream instances. Each RegisterStream call should be paired with one
/// UnregisterStream for the same stream, or the count drifts.
/// </summary>
public static class FileStreamCounter
{
    private static int openCount; // FileStream에 대한 참조 수
    private static int peakCount; // FileStream에 대한 최대 참조 수

    /// <summary>
    /// 현재 참조 수 (FileStream만 카운트)
    /// </summary>
    public static int OpenStreamCount => openCount;

    /// <summary>
    /// 최대 참조 수 (FileStream만 카운트)
    /// </summary>
    public static int PeakStreamCount => peakCount;

    /// <summary>
    /// FileStream 의 참조 수 카운터 증가
    /// </summary>
    public static int RegisterStream(Stream stream)
    {
        // FileStream인 경우에만 카운트
        if (stream is FileStream)
        {
            // 스레드 안전한 증가
            int current = Interlocked.Increment(ref openCount);

            // 최대값 갱신 (동시성 문제 가능성 있으므로 Interlocked.CompareExchange 사용)
            int peak = peakCount; // 현재 최대값 읽기
            // If another thread changed peakCount after it was read, the exchange is tried again
            // with the value it found, until that value is at least this count.
            while (current > peak)
            {
                // 최대값보다 크면 Interlocked.CompareExchange를 사용하여 안전하게 업데이트 시도
                peak = Interlocked.CompareExchange(ref peakCount, current, peak);
            }
            return current;
        }
        // 다른 Stream 타입은 카운트하지 않고 현재 값 반환
        return openCount;
    }

    /// <summary>
    /// FileStream 의 참조 수 카운터 감소
    /// </summary>
    public static int UnregisterStream(Stream stream)
    {
        // FileStream인 경우에만 카운트
        if (stream is FileStream)
        {
            // 스레드 안전한 감소
            return Interlocked.Decrement(ref openCount);
        }
        // 다른 Stream 타입은 카운트하지 않고 현재 값 반환
        return openCount;
    }
}
