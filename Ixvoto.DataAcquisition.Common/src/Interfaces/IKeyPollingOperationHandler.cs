using System;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface handling the asynchronous call to poll Network Interface Keys.
    /// </summary>
    public interface IKeyPollingOperationHandler
    {
        /// <summary>
        /// Starts polling the Network Interface Key.
        /// </summary>
        void PollKey();

        /// <summary>
        /// Returns a non-null EventArgs when the key has been polled.
        /// </summary>
        event EventHandler<EventArgs<IInterfaceKey>> InterfaceKeyPinged;
    }
}
