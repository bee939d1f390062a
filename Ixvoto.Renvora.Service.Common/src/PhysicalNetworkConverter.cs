/*
 * Converts arrays of networks both ways, null to null. Going out, each network is copied and its
 * scan adapter profile is flattened into three fields. Coming back, the profile is rebuilt from
 * those fields and the device and resource back-links are restored, since the service form holds
 * none.
 */
using System.Collections.Generic;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// Networks between their business form and their service form. Beside the members copied by
    /// name (DTOConverter), the scan adapter profile travels as its three values, and on the way
    /// back each device gets its network and each resource its device again.
    /// </summary>
    public static class PhysicalNetworkConverter
    {
        public static PhysicalNetwork4Service[] ToService(IList<PhysicalNetwork> networks)
        {
            if (networks == null)
            {
                return null;
            }
            // Same length and order as the input list.
            PhysicalNetwork4Service[] result = new PhysicalNetwork4Service[networks.Count];
            for (int i = 0; i < networks.Count; i++)
            {
                result[i] = DTOConverter.Convert<PhysicalNetwork4Service>(networks[i]);
                // Without a profile the three fields keep their defaults: 0, 0 and null.
                if (networks[i].ScanAdapterProfile != null)
                {
                    result[i].ScanAdapterProfileId = networks[i].ScanAdapterProfile.Id;
                    result[i].ScanAdapterProfileRetry = networks[i].ScanAdapterProfile.Retry;
                    result[i].ScanAdapterProfileFactors = networks[i].ScanAdapterProfile.FactorsString;
                }
            }
            return result;
        }

        public static IList<PhysicalNetwork> FromService(PhysicalNetwork4Service[] networks)
        {
            if (networks == null)
            {
                return null;
            }
            List<PhysicalNetwork> result = new List<PhysicalNetwork>();
            foreach (PhysicalNetwork4Service network4Service in networks)
            {
                PhysicalNetwork network = DTOConverter.Convert<PhysicalNetwork>(network4Service);
                // The factors text alone decides whether a profile is rebuilt: a network sent out
                // without a profile arrives with null factors and gets none, whatever Id and Retry
                // hold.
                if (network4Service.ScanAdapterProfileFactors != null)
                {
                    network.ScanAdapterProfile = new AdapterProfile(network4Service.ScanAdapterProfileId,
                        network4Service.ScanAdapterProfileRetry, network4Service.ScanAdapterProfileFactors);
                }
                // Devices must be non-null here; each device and each of its resources get their
                // parent again.
                foreach (PhysicalDevice device in network.Devices)
                {
                    device.Network = network;
                    foreach (PhysicalResource resource in device.Resources)
                    {
                        resource.Device = device;
                    }
                }
                result.Add(network);
            }
            return result;
        }
    }
}
