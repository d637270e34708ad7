/// <summary>TODO</summary>
internal class SearchProfile
{
}
