/*
 * Carries field bus traffic over TCP to a remote unit. Each outgoing access is wrapped in a remote
 * command and sent as a service packet. Reply bytes are collected until the line goes quiet or the
 * timeout ends. SetupConnection connects, asks the remote for its network interfaces and keeps the
 * first interface id, which every later injected access is addressed to. Before each command a
 * dropped socket is reconnected to the last endpoint. Replies are decoded with
 * DamRemoteHelpers.Decoder and deserialized; any failure yields null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using BinaryConversion;
using Ixvoto.Common;
using Ixvoto.BusinessObjects.Connections;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Remotization;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
	public class TCPBus : FieldBus
	{
		/// <summary>
		/// Milliseconds slept between socket polls while no new data has arrived.
		/// </summary>
		private const int sendingTickTime = 50;
		/// <summary>
		/// Milliseconds used as the timeout when a command comes without its own TimeOut.
		/// </summary>
		private const int globalTimeOut = 1000;

		private Socket _theSocket;
		private IPEndPoint _thePEP;
		/// <summary>
		/// Key of the first interface reported by the remote; every injected access is addressed to
		/// it.
		/// </summary>
		uint _theNetworkRemoteId;

		public TCPBus() : base()
		{
			_theSocket = null;
		}
		/// <summary>
		/// A socket that is already connected is closed and replaced, so the connect starts fresh.
		/// If the connect fails or no interface reply comes back, the socket is closed, dropped and
		/// false is returned. An empty interface dictionary also returns false, but the socket
		/// stays open.
		/// </summary>
		public bool SetupConnection(IPEndPoint ep)
		{
			if (_theSocket == null)
			{
				_theSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			}
			if (_theSocket.Connected)
			{
				_theSocket.Close();
				_theSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			}
			_thePEP = ep;
			if (!Socketeer.ManagedAsyncConnect(_theSocket, ep))
			{
				_theSocket.Close();
				_theSocket = null;
				return false;
			}

			// get some connection's specific values
			RCGetInterfaceInfo rcGII = new RCGetInterfaceInfo();
			Dictionary<uint, NetworkInterfaceConfigurationArguments> networkInterfaces
				= RunRemoteCommand<Dictionary<uint, NetworkInterfaceConfigurationArguments>>(rcGII);
			if (networkInterfaces == null)
			{
				_theSocket.Close();
				_theSocket = null;
				return false;
			}
			// Only the first entry's key is used, because the loop returns on its first pass.
			foreach (KeyValuePair<uint, NetworkInterfaceConfigurationArguments> item in networkInterfaces)
			{
				_theNetworkRemoteId = item.Key;
				return true;
			}

			return false;
		}
		public override bool PatchedSetup()
		{
			return true;
		}
		public override void Destroy()
		{
			if (_theSocket != null)
			{
				_theSocket.Close();
				_theSocket = null;
			}
		}
		/// <summary>
		/// A reply sets the state to Running and attaches the bytes. No reply resets the state to
		/// Started with no bytes.
		/// </summary>
		public override void Send(FieldBusAccess streamToBeSent)
		{
			RCInjectFieldBusAccess rcIFBA = new RCInjectFieldBusAccess(_theNetworkRemoteId, streamToBeSent);
			byte[] response = RunRemoteCommand<byte[]>(rcIFBA, streamToBeSent.TimeOut);
			if (response != null)
			{
				streamToBeSent.Status.State = ValueStage.Running;
				streamToBeSent.ReceivedBytes = response;
			}
			else
			{
				streamToBeSent.Status.State = ValueStage.Started;
				streamToBeSent.ReceivedBytes = null;
			}
		}
		public override void AsynchronousReceive(List<FieldBusAccess> listOfAwaitingStreams)
		{
			// no asynchronous reception is expected at this moment
			return;
		}
		/// <summary>
		/// Worst case is the timeout plus one polling period; for example, 1000 and 50 give 1050.
		/// </summary>
		public override uint WorstCaseTimeExtimation(uint timeout, uint pollingTime)
		{
			return timeout + pollingTime;
		}

		internal override void ResetBus()
		{
			return;
		}
		internal override TimingPolicy TimingBehavior
		{
			get { return TimingPolicy.InstrumentWins; }
		}
		internal override uint ExtraLatency
		{
			get { return 0; }
		}

		/// <summary>
		/// Reconnects if needed and returns an empty chain if that fails. It then discards stale
		/// bytes, sends the packet and polls for the reply. Reading stops at the timeout, on a
		/// receive exception, or on the first poll that finds nothing new after some data has come.
		/// </summary>
		ChainOfArrays<byte> RunRemoteCommand(byte[] aPacketToBeSent, TimeOut tmo)
		{
			if((_theSocket == null || !_theSocket.Connected) && !SetupConnection(_thePEP))
				return new ChainOfArrays<byte>();

			SweepTheInputBuffer();

			// issue the transmission
			bool retcode = Socketeer.ManagedAsyncSend(_theSocket, aPacketToBeSent);

			// receive the result, start timeouts
			tmo.Start();
			ChainOfArrays<byte> received = new ChainOfArrays<byte>();
			bool partialReception = false;
			bool somethingArrived = false;
			do
			{
				// Sleeps only when the previous poll got nothing, so chunks that arrive back to
				// back are read without delay.
				if(!somethingArrived)
				{
					Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
					Thread.Sleep(sendingTickTime);
					Thread.CurrentThread.Priority = ThreadPriority.Normal;
				}
				somethingArrived = false;
				if (_theSocket.Available > 0)
				{
					// something has arrived
					int howMuch = _theSocket.Available;
					// receive it
					byte[] receivedString = new byte[howMuch];
					try
					{
						int received_length = _theSocket.Receive(receivedString);
						// Receive can return fewer bytes than Available reported, so the buffer is
						// trimmed to keep unused zero bytes out of the chain.
						if (received_length != howMuch)
						{
							byte[] resizedString = new byte[received_length];
							Array.Copy(receivedString, resizedString, received_length);
							receivedString = resizedString;
						}
						received.Add(receivedString);
						somethingArrived = true;
						partialReception = true;
					}
					catch (System.Exception)
					{
						// perhaps its over
						break;
						// at least for the moment
					}
				}
				// After data has arrived, one poll with no new bytes counts as the end of the
				// reply.
				if (partialReception && !somethingArrived)
					break;
			}
			while (!tmo.IsElapsed());

			return received;
		}

		/// <summary>
		/// Without a TimeOut the 1000 ms default is used, and the command's Timeout is set to the
		/// same duration. An empty reply, a missing decoder, a null decode, or an object of another
		/// type all return null.
		/// </summary>
		T RunRemoteCommand<T>(DamRemoteCommand theCommand, TimeOut tmo) where T : class
		{
			if (tmo == null)
			{
				tmo = new TimeOut(globalTimeOut);
				theCommand.Timeout = globalTimeOut;
			}
			else
			{
				theCommand.Timeout = tmo.Duration;
			}
			ChainOfArrays<byte> response = RunRemoteCommand(theCommand.ToServicePacket(), tmo);
			if (response.Count > 0)
			{
				if (DamRemoteHelpers.Decoder != null)
				{
					byte[] binaryImage = DamRemoteHelpers.Decoder(response);
					if (binaryImage != null)
					{
						Object deserObject = BinarizationHelpers.BinaryDeserialize(binaryImage);
						return deserObject as T;
					}
				}
			}
			return default(T);
		}
		T RunRemoteCommand<T>(DamRemoteCommand theCommand) where T : class
		{
			return RunRemoteCommand<T>(theCommand, null);
		}
		/// <summary>
		/// Reads and logs any bytes already waiting before a send, so leftovers from an earlier
		/// exchange are not taken as part of the next reply. Receive exceptions are swallowed.
		/// </summary>
		void SweepTheInputBuffer()
		{
			while (_theSocket.Available > 0)
			{
				int howMuch = _theSocket.Available;
				byte[] receivedString = new byte[howMuch];
				try
				{
					_theSocket.Receive(receivedString);
					EngineLog.AddMessage(EngineLogClass.RemoteOpCode, new[] { "TCP Garbage received" });
				}
				catch (System.Exception)
				{
					// Absorb silently exceptions
				}
			}
		}
	}
}
