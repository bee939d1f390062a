namespace Ixvoto.DeviceManager.Network
{
    /// <summary>
    /// Identity of the network interface read from its protection block: firmware version,
    /// serial number and authorization level.
    /// </summary>
    public struct NetworkInterfaceInformation
    {
        public ushort Version;
        public uint SerialNumber;
        public AuthorizationLevel Authorization;
    }
}
