using System.Text;

/// <summary>The error or failure texts of a search (ScanSession.mjc / mjd), shown in the errors balloon.</summary>
internal class px
{
    private readonly StringBuilder text = new StringBuilder();

    public override string ToString() => text.ToString();
}
