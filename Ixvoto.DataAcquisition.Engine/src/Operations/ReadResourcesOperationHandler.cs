using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace Ixvoto.DataAcquisition.Engine.Operations
{
    /// <summary>
    /// Reads the device's resources once; their values go on the blackboard, and GotReply tells
    /// when the read is over.
    /// </summary>
    public class ReadResourcesOperationHandler : OperationHandler, IDeviceReadResourcesOperationHandler
    {
        public event EventHandler<EventArgs<ICompletable>> GotReply;

        public ReadResourcesOperationHandler(int operationId, Device device)
            : base(operationId, device)
        {
        }

        /// <summary>
        /// False when the device has nothing to read yet.
        /// </summary>
        public bool Execute()
        {
            if (OperationManager.DriverDefinition == null || OperationManager.ResourceModels == null)
            {
                return false;
            }
            DamRequest request = OperationManager.CreateAcquisitionRequest();
            request.Replied += delegate(object sender, EventArgs<DamReply> e)
            {
                if (GotReply != null)
                {
                    GotReply(this, new EventArgs<ICompletable>(e.Value));
                }
            };
            OperationManager.ForwardDamRequest(request);
            return true;
        }
    }
}
