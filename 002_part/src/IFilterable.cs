/// <summary>TODO</summary>
internal interface IFilterable
{
}
