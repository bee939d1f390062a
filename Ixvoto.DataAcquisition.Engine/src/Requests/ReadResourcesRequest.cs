/*
 * Reads the device's resource addresses into a fresh memory map at background read priority, then
 * turns that map into resource values and returns a reply that updates the blackboard.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// Reads the memory the device's resources lie in and puts their values on the blackboard.
    /// </summary>
    public class ReadResourcesRequest : ReadMemoryMapRequest
    {
        public ReadResourcesRequest(Device device)
            : base(device, device.ResourceOperations.MemoryAddresses, new MemoryMap(), PriorityQueueLevel.BackgroundRead)
        {
        }

        /// <summary>
        /// The base finalizer runs first and its reply is dropped. The reply returned here, when
        /// applied, puts the values on the shared blackboard and raises the device's
        /// resource-values event.
        /// </summary>
        protected override DamReply MemoryMapActionFinalizer()
        {
            base.MemoryMapActionFinalizer();
            ResourceDataValueList values = ParentDevice.ResourceOperations.ExtractResourceValues(MemoryMap);
            return new UpdateBlackboardReply(ParentNetworkInterface, ParentDevice, values);
        }

        protected override string OperationDescription
        {
            get { return "Reading Device Resources"; }
        }
    }
}
