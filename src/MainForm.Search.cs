/// <summary>The window's side of the search: the pages of groups it hands over.</summary>
internal sealed partial class MainForm
{
    /// <summary>
    /// Takes the groups the search found since the last page (totals, icons) and shows all rows;
    /// at the end of the search the progress bar, percent, time left and title are reset.
    /// </summary>
    public void ShowSearchResults(bool finished)
    {
        if (finished)
        {
            HideProgress();
            ResetProgress();
        }
        LoadNextPage();
        ReloadRows(true);
    }
}
