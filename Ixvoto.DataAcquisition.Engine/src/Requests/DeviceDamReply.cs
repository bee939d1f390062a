/*
 * A reply base class tied to one device: the network interface is passed to DamReply, and the
 * device is kept for read-only access through ParentDevice.
 */
#region Using directives


#endregion

namespace Ixvoto.DataAcquisition.Engine.Requests {
    public abstract class DeviceDamReply : DamReply {
        private Device _parentDevice;

        public DeviceDamReply(NetworkInterface parentNetworkInterface, Device parentDevice)
            : base(parentNetworkInterface) {
            _parentDevice = parentDevice;
        }

        public Device ParentDevice {
            get {
                return _parentDevice;
            }
        }
    }
}
