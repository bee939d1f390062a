namespace Ixvoto.Constants
{
    /// <summary>
    /// define the constants related to the device management.
    /// </summary>
    public static class DeviceConstants
    {
        public const byte LAN_ADAPTER_DEFAULT_IP1 = 192;
        public const byte LAN_ADAPTER_DEFAULT_IP2 = 160;
        public const byte LAN_ADAPTER_DEFAULT_IP3 = 1;
        public const byte LAN_ADAPTER_DEFAULT_IP4 = 0;
        /// <summary>
        /// The port is a string, not a number, so callers parse it if they need a number.
        /// </summary>
        public const string LAN_ADAPTER_DEFAULT_UDP_PORT = "56789";
    }
}
