/// <summary>TODO</summary>
internal class MenuItemModel
{
}
