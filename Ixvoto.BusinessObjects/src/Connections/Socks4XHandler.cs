/*
 * Runs the SOCKS4-style handshake shared by subclasses. It connects to the proxy, builds the
 * request through a delegate the caller supplies, sends it, and reads the reply status to decide
 * whether the socket stays open. Subclasses supply only the request bytes and their trace tags.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Ixvoto.BusinessObjects.Connections
{
	using Common;
	using Trace;

	public abstract class Socks4XHandler : ESocksHandler
	{
		public Socks4XHandler(IPEndPoint proxyEP, string username, string password)
			: base(proxyEP, username, password)
		{
		}

		public bool ConnectToSocks4XProxy(Socket socket, Socks4ConnectRequestProvider requestProvider)
		{
			try
			{
				// TCP Connect to SOCKS Proxy
				bool connected = socket.ManagedAsyncConnect(ProxyEP);
				if (!connected)
				{
					Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "  Can't connect to Proxy");
					//connection not established;
					return false;
				}
				else
				{
					Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "  Connected to Proxy");
				}
				
				Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "Preparing Connect request ...");
				// The delegate runs only after the proxy connection succeeds, so no request is
				// built for a proxy that cannot be reached.
				byte[] message = requestProvider.Invoke();
			
				Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "  Sending Connect request...");
				socket.ManagedAsyncSend(message);
				
				byte[] buffer = new byte[512];
				// A single Receive into 512 bytes is taken as the whole reply, and byte 1 of that
				// reply holds the status code.
				socket.Receive(buffer);
				
				//
				// Check Response
				// 
				byte status = buffer[1];

				switch (status)
				{
					case 90: // request granted
						Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, ESocksHandler.errorMsgSocks4[status]);
						break;

					case 91: // request rejected or failed
					case 92: // request rejected, no identd
					case 93: // request rejected, identd problem
						Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, ESocksHandler.errorMsgSocks4[status]);
						socket.Close();
						break;

					default:
						socket.Close();
						break;
				}

				// Every status other than 90 closes the socket, so only a granted request returns
				// true. For example, status 91 gives false.
				return socket.Connected;
			}
			catch (Exception ex)
			{
				// An exception, including one thrown by the delegate, is traced and returned as
				// false without closing the socket.
				Tracer.Trace(TraceScopeExtender.Scope(TraceLevel.Info, this.TagSocksHandler), this, "Error", ex);
				return false;
			}
		}

		public override byte[] PrepareSocks5UDPDatagrams(IPEndPoint destination, byte[] data, ushort fragmentNumber)
		{
			return null;
		}
	}
}
