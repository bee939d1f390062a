using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Remotization
{
    /// <summary>
    /// This class describes a remote command used to query all the available interfaces and to obtain 
    /// basic information on the network configuration parameters: IP Address, Network Mask, Default Gateway and 
    /// IP Address for the DNS Server.
    /// </summary>
    [Serializable]
    [ArchiveType(50004)]
    [ArchiveType(32101, typeof(Dictionary<UInt32, NetworkInterfaceConfigurationArguments>))]
    public class RCGetInterfaceInfo : DamRemoteCommand
    {
        public RCGetInterfaceInfo()
        {
        }

        public override void StartExecute()
        {
        }

        /// <summary>
        /// Always returns false, so there is never anything to wait for and the result is built at
        /// once in EndExecute.
        /// </summary>
        public override bool WaitCondition()
        {
            return false;
        }

        public override Object EndExecute()
        {
            // The dictionary is built fresh on each call and keyed by the same ids as
            // Dam.NetworkInterfaces, so the keys are unique and Add never fails.
            Dictionary<UInt32, NetworkInterfaceConfigurationArguments> networkInterfaces = new Dictionary<UInt32, NetworkInterfaceConfigurationArguments>();
            foreach (KeyValuePair<UInt32, NetworkInterface> nii in Dam.InterfaceRegistry)
            {
                networkInterfaces.Add(nii.Key, nii.Value.NetworkInterfaceConfigurationArguments);
            }
            return networkInterfaces;
        }
    }
}
