/// <summary>TODO</summary>
internal class xs
{
}
