// Stand-in: TODO
namespace WmiDriveInfo.WmiObjects
{
}
namespace WmiDriveInfo.WmiObjects
{
    internal class WmiDiskDriveInfo
    {
    }
}
