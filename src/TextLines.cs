using System.Text;

/// <summary>The error or failure texts of a search (ScanSession.Errors / Failures), shown in the errors balloon.</summary>
internal class TextLines
{
    private readonly StringBuilder text = new StringBuilder();

    /// <summary>Appends a line of text (from any thread).</summary>
    public void Add(string line)
    {
        lock (text)
        {
            text.AppendLine(line);
        }
    }

    /// <summary>Drops all lines (a new search starts).</summary>
    public void Clear()
    {
        lock (text)
        {
            text.Clear();
        }
    }

    public override string ToString()
    {
        lock (text)
        {
            return text.ToString();
        }
    }
}
