using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// Puts values read from a device on the engine's blackboard and tells the device's
    /// listeners.
    /// </summary>
    public class UpdateBlackboardReply : DeviceDamReply
    {
        private readonly ResourceDataValueList _values;

        public UpdateBlackboardReply(NetworkInterface parentNetworkInterface, Device parentDevice, ResourceDataValueList values)
            : base(parentNetworkInterface, parentDevice)
        {
            _values = values;
        }

        public override void Apply()
        {
            ParentNetworkInterface.Dam.SharedBlackboard.Update(_values);
            ParentDevice.RaiseResourceValuesUpdated();
        }
    }
}
