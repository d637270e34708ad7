/// <summary>
/// How the results are grouped. The values are the indexes of the entries of GroupModeBox (four,
/// filled with the texts Resources.Text214..Text217).
/// </summary>
internal enum GroupMode
{
}
