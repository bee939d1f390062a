using System;
using System.Net;
using System.Net.Sockets;

namespace Ixvoto.BusinessObjects.Connections
{
	using Common;
	using Trace;
	/// <summary>
	///   Class for creating Socks 4 Connections
	/// </summary>
	public class ESocks4Handler : Socks4XHandler
	{
		#region Constructor

		/// <summary>
		///   Socks4 Constructor
		/// </summary>
		/// <param name="proxyEP"> </param>
		/// <param name="username"> </param>
		/// <param name="password"> </param>
		public ESocks4Handler(IPEndPoint proxyEP, string username, string password) : base(proxyEP, username, password)
		{
		}

		#endregion //Constructor

		#region Connection approaches
		/// <summary>
		/// This is the method that will establish connection with the SOCKS v4 server
		/// </summary>
		/// <param name="destinationEP"> The destination end point</param>
		/// <param name="socket"> System.Net.Sockets.Socket object to connect through</param>
		/// <returns>A Boolean data type. <see cref="ESocks4aHandler.ConnectToSocks4XProxy"/></returns>
		public override bool ConnectToSocksXProxy(Socket socket, IPEndPoint destinationEP)
		{
			Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "ConnectToSocks4aProxy",
				new object[]
				{
					this.ProxyEP,
					destinationEP,
					this.Username, "********"
				}, "  Connecting to Proxy...");

			return this.ConnectToSocks4XProxy(
				socket,
				() => this.PrepareConnectRequest(socket, destinationEP));
		}

		/// <summary>
		/// A DNS connect is not supported in the Socks 4 Protocol.
		/// </summary>
		/// <param name="destinationDomain"> </param>
		/// <param name="destinationport"> The destination port for the connection</param>
		/// <param name="socket">System.Net.Sockets.Socket object to connect through.</param>
		/// <returns>Not Supported Method: returns false.</returns>
		public override bool ConnectToSocksXProxy(Socket socket, string destinationDomain, int destinationport)
		{
			// SOCKS 4 cannot carry a hostname, so a connect by domain always fails without
			// touching the socket.
			return false;
		}
		#endregion

		protected override string[] TagSocksHandler { get { return new string[] { "Socks4Handler" }; } }

		#region Private methods

		/// <summary>
		/// Prepares a connect request to send to Socks Service
		/// </summary>
		/// <param name="destination"> The destination end point</param>
		/// <param name="socket"> </param>
		/// <returns>A Byte Stream as the ConnectRequest to send</returns>
		private byte[] PrepareConnectRequest(Socket socket, IPEndPoint destination)
		{
			ChainOfArrays<byte> request = new ChainOfArrays<byte>();

			// Version 4
			request.Add((byte)4);

			// TCP or UDP Socket stream...here is TCP
			if (socket.ProtocolType != ProtocolType.Udp)
			{
				request.Add((byte)1);
			}

			// Destination Port 
			byte[] portBits = BitConverter.GetBytes((UInt16)destination.Port);
			// Gives network byte order on a little-endian host; port 80 is sent as 0x00 0x50.
			Array.Reverse(portBits);
			request.Add(portBits);

			// Destination IP Address
			IPAddress address = destination.Address;
			if (address != null)
			{
				// Only IPv4 addresses are written; an IPv6 or null address leaves out the four
				// address bytes.
				switch (address.AddressFamily)
				{
					case AddressFamily.InterNetwork://ip4
						request.Add(address.GetAddressBytes());
						break;
					case AddressFamily.InterNetworkV6://ip6
						break;
				}
			}

			// Username
			request.Add(System.Text.Encoding.ASCII.GetBytes(this.Username));
			
			// Delimiter
			request.Add((byte)0);
			return request.MergeAll();
		}
		#endregion //Private methods
	}
}
// EOF
