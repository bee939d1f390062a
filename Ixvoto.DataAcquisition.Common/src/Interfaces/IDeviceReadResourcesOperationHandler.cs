using System;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface handling the asynchronous call to read a device's Resources
    /// </summary>
    public interface IDeviceReadResourcesOperationHandler
    {
        /// <summary>
        /// Gets the operation ID.
        /// </summary>
        /// <value>The Operation ID.</value>
        int OperationID { get; }

        /// <summary>
        /// Executes the requests for ReadResources.
        /// </summary>
        /// <returns>True for a succesful execution, False otherwise.</returns>
        bool Execute();

        /// <summary>
        /// Returns a non-null EventArgs when the operation has completed.
        /// </summary>
        event EventHandler<EventArgs<ICompletable>> GotReply;
    }
}
