using System;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The end of a device's configuration from its memory: tells the interface's listeners that
    /// the device's resources were found.
    /// </summary>
    public class ConfigurationReply : DeviceDamReply
    {
        public ConfigurationReply(NetworkInterface parentNetworkInterface, Device parentDevice)
            : base(parentNetworkInterface, parentDevice)
        {
        }

        public override void Apply()
        {
            ParentNetworkInterface.OnResourceFound(ParentDevice);
        }
    }
}
