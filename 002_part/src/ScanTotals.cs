/// <summary>TODO</summary>
internal struct ScanTotals
{
}
