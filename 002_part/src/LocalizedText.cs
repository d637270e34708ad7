/// <summary>TODO</summary>
internal class LocalizedText
{
}
