/// <summary>TODO</summary>
internal class LicenseInfo
{
}
