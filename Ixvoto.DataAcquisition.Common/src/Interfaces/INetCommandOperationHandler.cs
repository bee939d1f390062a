using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface handling the asynchronous execution and post execution results of a <see cref="IDaNetworkInterface" />
    /// </summary>
    public interface INetCommandOperationHandler
    {
        /// <summary>
        /// Executes the command
        /// </summary>
        /// <returns>flag indicating success</returns>
        bool Execute(ICommandArgumentCollection args);

        /// <summary>
        /// Gets the operation id.
        /// </summary>
        /// <value>The operation id.</value>
        int OperationID { get; }

        /// <summary>
        /// Occurs when the operation is complete (success, fail or timeout)
        /// </summary>
        event EventHandler<NetworkCommandExecutionEventArgs> OperationComplete;
    }
}
