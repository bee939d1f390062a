using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Ixvoto.BusinessObjects.Connections
{
	using Common;
	using Constants;
	using Trace;

	/// <summary>
	///   Summary description for ESocks4aHandler
	/// </summary>
	public class ESocks4aHandler : Socks4XHandler
	{
		#region Constructors

		public ESocks4aHandler(IPEndPoint proxyEP, string username, string password) : base(proxyEP, username, password)
		{
		}

		#endregion //Constructors

		#region Connection approaches
		/// <summary>
		/// This is the method that will establish connection with the SOCKS v4 server, when run in non-DNS mode
		/// </summary>
		 /// <param name="destinationEP"></param>
		 /// <param name="socket"></param>
		 /// <returns></returns>
		public override bool ConnectToSocksXProxy(Socket socket, IPEndPoint destinationEP)
		{
			// The address is passed on as text; since 4a always sends it as a domain name, the
			// proxy resolves it.
			return this.ConnectToSocksXProxy(socket, destinationEP.Address.ToString(), destinationEP.Port);
		}

		/// <summary>
		/// This is the method that will establish connection with the SOCKS v4 server, when run in DNS mode
		/// </summary>
		/// <param name="destinationDomain"></param>
		/// <param name="destinationport"></param>
		/// <param name="socket"></param>
		/// <returns></returns>
		public override bool ConnectToSocksXProxy(Socket socket, string destinationDomain, int destinationport)
		{
			Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "ConnectToSocks4aProxy",
				new object[]
				{
					this.ProxyEP,
					destinationDomain,
					this.Username, "********"
				}, "  Connecting to Proxy...");

			return this.ConnectToSocks4XProxy(
				socket,
				() => this.PrepareConnectRequest(socket, destinationDomain, destinationport));
		}
		#endregion

		protected override string[] TagSocksHandler { get { return new string[] { "Socks4aHandler" }; } }

		#region private methods

		/// <summary>
		/// Builds the 4a request: version, command, port, placeholder address, username plus zero,
		/// then the domain.
		/// </summary>
		private byte[] PrepareConnectRequest(Socket socket, string domain, int port)
		{
			ChainOfArrays<byte> request = new ChainOfArrays<byte>();

			// version 4
			request.Add((byte)4);

			// Establish TCP stream connection 
			if (socket.ProtocolType != ProtocolType.Udp)
			{
				request.Add((byte)1);
			}

			// port
			byte[] portBits = BitConverter.GetBytes((UInt16)port);
			// BitConverter gives host order; reversing yields the big-endian port, assuming a
			// little-endian host. Port 1080 becomes 0x04 0x38.
			System.Array.Reverse(portBits);
			request.Add(portBits);

			// Address 0.0.0.x tells the proxy to resolve the domain itself
			var address = IPAddress.Parse("0.0.0.69");
			if (address != null)
			{
				// IP
				switch (address.AddressFamily)
				{
					case AddressFamily.InterNetwork://ip4
						request.Add(address.GetAddressBytes());
						break;
					case AddressFamily.InterNetworkV6://ip6
						break;
				}
			}

			//Username
			request.Add(Encoding.ASCII.GetBytes(this.Username));
			
			// End username
			request.Add((byte)0);

			// DNS 
			request.Add(Encoding.Default.GetBytes(domain));

			// End domain
			request.Add((byte)0);
			return request.MergeAll();
		}
		#endregion //private methods
	}
}
