using System;

namespace Ixvoto.DataAcquisition.Engine.Operations
{
    /// <summary>
    /// An operation a caller asks of a device, under the caller's operation id.
    /// </summary>
    public abstract class OperationHandler
    {
        private readonly int _operationId;
        private readonly Device _device;

        protected OperationHandler(int operationId, Device device)
        {
            _operationId = operationId;
            _device = device;
        }

        public int OperationID
        {
            get { return _operationId; }
        }

        /// <summary>
        /// The device the operation works on.
        /// </summary>
        protected Device OperationManager
        {
            get { return _device; }
        }
    }
}
