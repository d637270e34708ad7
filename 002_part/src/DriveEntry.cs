/// <summary>TODO</summary>
internal class DriveEntry
{
}
