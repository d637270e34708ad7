/// <summary>TODO</summary>
internal class AppPaths
{
}
