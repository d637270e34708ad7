using System.Globalization;
using System.Linq;

internal static class ColumnHelper
{
    public static bool IsOneOf(int value, int[] values) => values.Contains(value);

    /// <summary>
    /// Invariant culture keeps the digits identical under every user locale.
    /// </summary>
    public static string ToInvariantString(int value) => value.ToString(CultureInfo.InvariantCulture);
}
