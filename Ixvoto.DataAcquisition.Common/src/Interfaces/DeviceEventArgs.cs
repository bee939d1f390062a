/*
 * Event data carrying a device and its network coordinates as a uint. Both properties stay
 * settable after construction, and the protected fields let subclasses bypass the setters.
 */
using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    public class DeviceEventArgs : EventArgs
    {
        protected IDaDevice _device;
        protected uint _networkCoordinates;

        public DeviceEventArgs(IDaDevice device, uint networkCoordinates)
        {
            Device = device;
            NetworkCoordinates = networkCoordinates;
        }

        public IDaDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public uint NetworkCoordinates
        {
            get { return _networkCoordinates; }
            set { _networkCoordinates = value; }
        }
    }
}
