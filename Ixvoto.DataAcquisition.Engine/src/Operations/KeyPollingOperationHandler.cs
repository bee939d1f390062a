namespace Ixvoto.DataAcquisition.Engine.Operations
{
    using Ixvoto.DataAcquisition.Common.Interfaces;
    using Ixvoto.DataAcquisition.Engine;
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Engine.Requests;
    using System;

    /// <summary>
    /// This class actively polls an InterfaceKeys trough the protocol driver, and notifies 
    /// any update of Interface Key, for the selected NetworkInterface.
    /// </summary>
    public class KeyPollingOperationHandler : IKeyPollingOperationHandler
    {
		#region EVENTS
		
		/// <summary>
		/// Event throw then a key is stored in the Engine.
		/// Contain the updated <see cref="IInterfaceKey"/> instance,
		/// as <see cref="EventArgs.Value"/> in the payload.
		/// </summary>
		public event EventHandler<EventArgs<IInterfaceKey>> InterfaceKeyPinged;

		#endregion

		#region FIELDS

		/// <summary>
		/// The <see cref="NetworkInterface"/> instance this protocol driver is bound to. 
		/// </summary>
		private NetworkInterface _parentInterface = null;

		#endregion

		/// <summary>
		/// Constructor. Set the parent <see cref="NetworkInterface"/> instance.
		/// </summary>
		/// <param name="parentNetworkInterface">the parentNetwork</param>
		public KeyPollingOperationHandler(NetworkInterface parentNetworkInterface)
		{
			_parentInterface = parentNetworkInterface;
		}

        /// <summary>
        /// OPERATION : Schedules a Discovery request to get an Interface key.
        /// </summary>
        public void PollKey()
        {
            // A key request is only scheduled when the interface already holds a key object to
            // fill; otherwise the event fires at once so initialization does not wait forever.
            if (_parentInterface.InterfaceKey != null)
            {
                KeyDiscoveryRequest request = new KeyDiscoveryRequest(_parentInterface);
                // The event is raised only after the discovery completes, so subscribers see the
                // key the request has just updated.
                request.DiscoveryComplete += new EventHandler<EventArgs>(delegate
                {
					ThrowInterfaceKeyPingedEvent();
                });
                // The request goes through the interface queue rather than running here, so this
                // call returns before the key is read.
                _parentInterface.ForwardDamRequest(request);
            }
            else
            {
                //if the configured driver does not support automatic key detection, allow
                //the NetworkSystem to proceed with the NetworkInterface LaunchInitialization method.
                ThrowInterfaceKeyPingedEvent();
            }
        }

		/// <summary>
		/// Fires an event to allow the continuation of Network Interface initialization.
		/// </summary>
		private void ThrowInterfaceKeyPingedEvent()
		{
			// Launch the synch event
			if (InterfaceKeyPinged != null)
			{
				// The payload is the interface's current key, which is null on the branch where no
				// key exists.
				InterfaceKeyPinged(this, new EventArgs<IInterfaceKey>(_parentInterface.InterfaceKey));
			}
		}
    }
}
