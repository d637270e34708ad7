/// <summary>TODO</summary>
internal class EntryGroup
{
}
