/// <summary>What the filter dialog is used for.</summary>
internal enum FilterMode
{
    /// <summary>Filtering the results view.</summary>
    Default,
    /// <summary>Choosing the entries to mark.</summary>
    Selection,
}
