/// <summary>TODO</summary>
internal class ScanSession
{
}
