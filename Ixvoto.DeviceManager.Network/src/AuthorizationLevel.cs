namespace Ixvoto.DeviceManager.Network
{
    /// <summary>
    /// Authorization level stored in the network interface protection block.
    /// </summary>
    public enum AuthorizationLevel
    {
        Complete = 0,
        Manufacturer = 1,
        Service = 2,
        EndUser = 3,
        Clone = 4
    }
}
