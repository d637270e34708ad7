/// <summary>TODO</summary>
internal class MainController
{
}
