/// <summary>TODO</summary>
internal interface IPathPickerHost
{
}
