/// <summary>TODO</summary>
internal enum MenuChoice
{
    Primary,
}
