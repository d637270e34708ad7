/// <summary>TODO</summary>
internal enum HitBlock
{
    Default,
}
