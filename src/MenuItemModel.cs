/// <summary>An entry of the user's tool list in the grid menu.</summary>
internal class MenuItemModel
{
    /// <summary>The caption of the menu item.</summary>
    public string Text { get; set; }
}
