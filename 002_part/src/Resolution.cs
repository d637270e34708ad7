/// <summary>TODO</summary>
internal enum Resolution
{
    None,
}
