/// <summary>MainForm's Document; declared only, no member is used.</summary>
internal class DocumentModel
{
}
