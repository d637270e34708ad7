/// <summary>TODO</summary>
internal interface ISessionAware
{
}
