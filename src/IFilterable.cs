/// <summary>What the find window asks of the results window.</summary>
internal interface IFilterable
{
    /// <summary>Sets the text to find and the columns it is looked for in.</summary>
    void SetSearch(string text, bool inPath, bool inName, bool inSource);

    /// <summary>The next matching row from <paramref name="startRow"/> on, or -1.</summary>
    int FindNext(int startRow, bool select);

    /// <summary>Checks or unchecks the selected match, then finds the next one.</summary>
    int CheckAndFindNext(bool isChecked);

    /// <summary>Checks or unchecks every match.</summary>
    int CheckAllMatches(bool isChecked);
}
