/// <summary>TODO</summary>
internal class TransferJob
{
}
