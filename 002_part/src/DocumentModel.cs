/// <summary>TODO</summary>
internal class DocumentModel
{
}
