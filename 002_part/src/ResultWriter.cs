using System.Collections.Generic;

/// <summary>Writes result groups to a results file, with the chosen columns.</summary>
internal class ResultWriter
{
    private readonly IEnumerable<ColumnKind> columns;

    public ResultWriter(IEnumerable<ColumnKind> columns)
    {
        this.columns = columns;
    }

    public void Write(string path, List<EntryGroup> groups)
    {
        throw new System.NotImplementedException("J11 Save and load results");
    }
}
