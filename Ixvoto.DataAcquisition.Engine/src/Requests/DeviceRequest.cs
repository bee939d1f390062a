/*
 * A request tied to one device and attached to that device's parent network interface.
 */
using System;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// A request working on one device.
    /// </summary>
    public abstract class DeviceRequest : DamRequest
    {
        private readonly Device _parentDevice;

        /// <summary>
        /// The request's network interface is always the device's ParentInterface, read once here.
        /// </summary>
        protected DeviceRequest(Device device)
            : base(device.ParentInterface)
        {
            _parentDevice = device;
        }

        public Device ParentDevice
        {
            get { return _parentDevice; }
        }
    }
}
