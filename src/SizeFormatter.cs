using System.Globalization;

/// <summary>Numbers and byte sizes as text.</summary>
internal static class SizeFormatter
{
    /// <summary>The number with group separators of the current culture.</summary>
    public static string FormatNumber(long value) => value.ToString("N0", CultureInfo.CurrentCulture);

    /// <summary>The size in the largest unit (B, KB, MB, GB: Resources.Text7-10) that keeps it at 1 or more.</summary>
    public static string Format(long bytes)
    {
        string[] units = { Resources.Text7, Resources.Text8, Resources.Text9, Resources.Text10 };
        double value = bytes;
        int unit = 0;
        while (unit < units.Length - 1 && System.Math.Abs(value) >= 1024)
        {
            value /= 1024;
            unit++;
        }
        return value.ToString(unit == 0 ? "0" : "0.##", CultureInfo.CurrentCulture) + " " + units[unit];
    }
}
