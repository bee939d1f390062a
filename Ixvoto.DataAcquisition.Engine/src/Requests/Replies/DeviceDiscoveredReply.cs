using System;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests.Replies
{
    /// <summary>
    /// The end of the detection at some coordinates: tells the interface's listeners which
    /// coordinates were polled and, when a device answered, that it was found.
    /// </summary>
    public class DeviceDiscoveredReply : DamReply
    {
        private readonly Device _device;
        private readonly NetworkCoordinates _networkCoordinates;
        private readonly bool _existingDevice;

        public DeviceDiscoveredReply(NetworkInterface parentNetworkInterface, Device device, NetworkCoordinates networkCoordinates, bool existingDevice)
            : base(parentNetworkInterface)
        {
            _device = device;
            _networkCoordinates = networkCoordinates;
            _existingDevice = existingDevice;
        }

        public override void Apply()
        {
            ParentNetworkInterface.OnDeviceCoordinatesPolled(_device, _networkCoordinates, _existingDevice);
        }
    }
}
