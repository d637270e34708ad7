/// <summary>TODO</summary>
internal enum FilterMode2
{
    Toggle,
}
