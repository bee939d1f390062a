/*
 * Abstract base for a field bus transport. Subclasses implement setup, sending, asynchronous
 * receive and the timing queries. Dispose makes sure Destroy runs at most once per instance.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
	public abstract class FieldBus : IDisposable
	{
		protected const int MAX_RECEIVE_SIZE = 512;
		bool _destroyed;

		protected FieldBus()
		{
			_destroyed = false;
		}
		public abstract bool PatchedSetup();
		public abstract void Destroy();
		/// <summary>
		/// The _destroyed flag turns repeated Dispose calls into no-ops. Calling Destroy directly
		/// does not set the flag.
		/// </summary>
		public void Dispose()
		{
			if (!_destroyed)
			{
				Destroy();
				_destroyed = true;
			}
		}
		public abstract void Send(FieldBusAccess streamToBeSent);
		public abstract void AsynchronousReceive(List<FieldBusAccess> listOfAwaitingStreams);
		public abstract uint WorstCaseTimeExtimation(uint timeout, uint pollingTime);
		abstract internal void ResetBus();
		abstract internal TimingPolicy TimingBehavior { get; }
		abstract internal uint ExtraLatency { get; }
	}
}
