using System;
using System.Net;
using System.Net.Sockets;

namespace Ixvoto.BusinessObjects.Connections
{
	/// <summary>
	/// Socket connect and send that give up after the ConnectionFactoryTimeout setting instead of
	/// blocking without end.
	/// </summary>
	public static class Socketeer
	{
		/// <summary>
		/// True when the socket is connected within the timeout; on timeout the socket is closed.
		/// </summary>
		public static bool ManagedAsyncConnect(this Socket socket, EndPoint endPoint)
		{
			IAsyncResult result = socket.BeginConnect(endPoint, null, null);
			if (!result.AsyncWaitHandle.WaitOne(GenericSettings.ConnectionFactoryTimeout.Value))
			{
				socket.Close();
				return false;
			}
			try
			{
				socket.EndConnect(result);
			}
			catch (SocketException)
			{
				return false;
			}
			return socket.Connected;
		}

		/// <summary>
		/// True when the whole buffer is sent within the timeout.
		/// </summary>
		public static bool ManagedAsyncSend(this Socket socket, byte[] buffer)
		{
			IAsyncResult result = socket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, null, null);
			if (!result.AsyncWaitHandle.WaitOne(GenericSettings.ConnectionFactoryTimeout.Value))
			{
				return false;
			}
			try
			{
				return socket.EndSend(result) == buffer.Length;
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
