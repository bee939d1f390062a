using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Ixvoto.BusinessObjects.Connections
{
	/// <summary>
	/// Base of the handlers that open a connection to a destination through a SOCKS proxy.
	/// </summary>
	public abstract class ESocksHandler
	{
		/// <summary>
		/// Meaning of the status byte of a SOCKS 4 reply.
		/// </summary>
		protected static readonly Dictionary<int, string> errorMsgSocks4 = new Dictionary<int, string>
		{
			{ 90, "Request granted" },
			{ 91, "Request rejected or failed" },
			{ 92, "Request rejected: the SOCKS server cannot connect to identd on the client" },
			{ 93, "Request rejected: the client program and identd report different user-ids" },
		};

		protected ESocksHandler(IPEndPoint proxyEP, string username, string password)
		{
			ProxyEP = proxyEP;
			Username = username;
			Password = password;
		}

		public IPEndPoint ProxyEP { get; private set; }

		public string Username { get; private set; }

		public string Password { get; private set; }

		/// <summary>
		/// Trace scope tags of the handler.
		/// </summary>
		protected abstract string[] TagSocksHandler { get; }

		/// <summary>
		/// Connects the socket to the proxy and asks it for the destination; false when either step fails.
		/// </summary>
		public abstract bool ConnectToSocksXProxy(Socket socket, IPEndPoint destinationEP);

		public abstract bool ConnectToSocksXProxy(Socket socket, string destinationDomain, int destinationport);

		/// <summary>
		/// Wraps data in a UDP relay datagram; null where the protocol has no UDP relay.
		/// </summary>
		public virtual byte[] PrepareSocks5UDPDatagrams(IPEndPoint destination, byte[] data, ushort fragmentNumber)
		{
			return null;
		}
	}
}
