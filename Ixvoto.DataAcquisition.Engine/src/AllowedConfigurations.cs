using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Which interface configurations the engine can run.
    /// </summary>
    internal static class AllowedConfigurations
    {
        /// <summary>
        /// A configuration must name a field bus protocol the engine speaks.
        /// </summary>
        internal static bool IsItAllowed(NetworkProtocol protocol, NetworkInterfaceHardwareType hardwareType, bool isExportable)
        {
            return (protocol & NetworkProtocol.MicronetAndModbus) != NetworkProtocol.None;
        }
    }
}
