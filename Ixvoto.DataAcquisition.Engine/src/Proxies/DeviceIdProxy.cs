/*
 * Archives a device id as its integer address and rebuilds a DeviceId from that address on demand,
 * so only Address goes into the archive.
 */
using System;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of a device id.
    /// </summary>
    [Serializable]
    [ArchiveType(40011)]
    public sealed class DeviceIdProxy
    {
        private const uint ADDRESS_PID = 1;

        public DeviceIdProxy()
        {
        }

        public DeviceIdProxy(DeviceId deviceId)
        {
            // A null device id leaves Address at its default of 0.
            if (deviceId != null)
            {
                Address = deviceId.Address;
            }
        }

        [ArchiveProperty(ADDRESS_PID)]
        public int Address { get; set; }

        public DeviceId DeviceId
        {
            // Each read builds a new DeviceId from the current Address.
            get { return new DeviceId(Address); }
        }
    }
}
