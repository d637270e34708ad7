/// <summary>TODO</summary>
internal class sj
{
}
