using System;
using System.Collections.Generic;

namespace Ixvoto.BiosUpdater {

	/// <summary>
	/// One exchange on the serial port: the bytes to send, the bytes received and the outcome
	/// </summary>
	public class CommunicationFrame {

		/// <summary>
		/// Bytes to send
		/// </summary>
		public byte[] sendData = new byte[0];

		/// <summary>
		/// Bytes received as reply
		/// </summary>
		public byte[] receiveData = new byte[0];

		/// <summary>
		/// Number of bytes received
		/// </summary>
		public int receiveBytes;

		/// <summary>
		/// True if the reply wait ended by timeout
		/// </summary>
		public bool timeoutFired;

		/// <summary>
		/// Exception raised by the last exchange, null if none
		/// </summary>
		public Exception communicationException { get; private set; }

		/// <summary>
		/// Sets the bytes to send
		/// </summary>
		/// <param name="data"></param>
		public void SetSendData(IList<byte> data) {
			sendData = new byte[data.Count];
			data.CopyTo(sendData, 0);
		}

		/// <summary>
		/// Sets the exception of the last exchange
		/// </summary>
		/// <param name="e"></param>
		public void SetException(Exception e) {
			communicationException = e;
		}

	}

}
