/// <summary>A results file to open into a window.</summary>
internal class FileOpenContext
{
    public MainForm owner;

    public string fileName;

    /// <summary>Loads <see cref="fileName"/> into <see cref="owner"/> while showing progress.</summary>
    public void RunWithProgress()
    {
        throw new System.NotImplementedException("J11 Save and load results");
    }
}
