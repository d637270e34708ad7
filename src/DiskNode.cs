/// <summary>A tree node together with the physical disk it stands for.</summary>
internal class DiskNode<T1, T2>
{
    public DiskNode(T1 node, T2 driveInfo)
    {
        Node = node;
        DriveInfo = driveInfo;
    }

    public T1 Node { get; }

    public T2 DriveInfo { get; }
}
