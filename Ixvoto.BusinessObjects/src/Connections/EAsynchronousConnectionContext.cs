using System.Net.Sockets;
using System.Text;

namespace Ixvoto.BusinessObjects.Connections
{
	/// <summary>
	/// this class provides a description of the context under which
	/// asynchronous connection will be performed.
	/// </summary>
	public class EAsynchronousConnectionContext
	{
		/// <summary>
		/// Fixed when the instance is created; ReceivedBuffer is not resized if this value is
		/// changed later.
		/// </summary>
		public int BufferSize { get; set; }

		public Socket WorkingSocket { get; set; }

		public byte[] ReceivedBuffer { get; set; }

		public StringBuilder ReceivedData { get; set; }

		/// <summary>
		/// The only way to instantiate this type.
		/// </summary>
		/// <param name="bufferSize">
		/// the amount of storage to allocate for session data
		/// </param>
		public EAsynchronousConnectionContext(int bufferSize)
		{
			this.BufferSize = bufferSize;
			this.WorkingSocket = null;
			// The buffer is allocated once, with the size passed to the constructor.
			this.ReceivedBuffer = new byte[BufferSize];
			this.ReceivedData = new StringBuilder();
		}
	}
}
