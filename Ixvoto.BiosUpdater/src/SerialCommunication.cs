using Ixvoto.Trace;
using System;
using System.IO.Ports;
using System.Diagnostics;
using TraceLevel = Ixvoto.Trace.TraceLevel;


namespace Ixvoto.BiosUpdater
{
	#region Serial comm handler class
	public static class SerialCommunication
	{
		#region Public decalarations and objects
		/// <summary>
		/// Enum to represent port status
		/// </summary>
		public enum PortStatus
		{
			Open,
			Closed,
			Unavailable
		}

		/// <summary>
		/// PortStatusChanged event
		/// </summary>
		public static event PortStatusChangedHandler PortStatusChanged;

		/// <summary>
		/// Raises the PortStatusChanged event
		/// </summary>
		/// <param name="e"></param>
		public static void OnPortChangeStatusEvent(PortChangeStatusEventArgs e)
		{
			if (PortStatusChanged != null)
			{
				// Listeners receive a fresh object as sender, so they should rely on the event
				// args and not on the sender.
				PortStatusChanged(new object(), e);
			}
		}

		
        #endregion

        #region Public properties

        /// <summary>
        /// default receive and send timeout for serial port is 200ms 
        /// </summary>
        private static int _timeout = 200;

        static SerialPort _comPort;
		/// <summary>
		/// Serial port object
		/// </summary>
		public static SerialPort ComPort
		{
			get
			{
				if (_comPort == null)
				{
					// Default settings until SetComPort is called: COM1, 9600 baud, odd parity, 8
					// data bits, one stop bit, no handshake.
					_comPort = new SerialPort("COM1", 9600, Parity.Odd, 8, StopBits.One);
					_comPort.Handshake = System.IO.Ports.Handshake.None;
				}
				return _comPort;
			}
			// Assigning a new port does not close the previous one.
			set { _comPort = value; }
		}

		/// <summary>
		/// Serial frame object
		/// </summary>
		static CommunicationFrame _frame;
		public static CommunicationFrame Frame
		{
			get
			{
				if (_frame == null)
				{
					// Created lazily, so send methods can always dereference Frame. Its sendData
					// must still be set before sending.
					_frame = new CommunicationFrame();
				}
				return _frame;
			}
			set { _frame = value; }
		}

		/// <summary>
		/// Communication timeout, in milliseconds
		/// </summary>
		public static int Timeout
		{
			// Timeout only drives the polling loops below. It is never set as the SerialPort read
			// or write timeout.
			get { return _timeout; }
			set { _timeout = value; }
		}

		#endregion

		#region Public methods


		/// <summary>
		/// Opens the com port
		/// </summary>
		/// <returns>True if port opened and false if port failed to open</returns>
		public static bool OpenComPort()
		{
			bool retVal = true;								// flag to check if port has been changed
			bool comPortStatus;								// current status of com port
			bool opened = false;
			PortStatus s;

			try
			{
				comPortStatus = ComPort.IsOpen;				// get old status
				// SerialPort.Open throws if the port is already open or in use. Either case lands
				// in the catch, so the method reports Unavailable and returns false.
				ComPort.Open();								// open the port
				// check to see if port status has changed
				if (comPortStatus != ComPort.IsOpen)
				{
					opened = true;
				}
				// generate event to update where appropriate
				s = ComPort.IsOpen ? PortStatus.Open : PortStatus.Closed;
				retVal = ComPort.IsOpen;					// update return value
			}
			catch (Exception)
			{
				retVal = false;
				String.Format("Serial port {0} is unavailable.\nPlease check it is not in use to another application",
							ComPort.PortName);
				s = PortStatus.Unavailable;
				opened = true;
			}
			// The event fires only when the open state actually changed or the open failed. A call
			// that leaves the state as it was raises nothing.
			if (opened)
			{
				OnPortChangeStatusEvent(new PortChangeStatusEventArgs(s));
			}

			if (!retVal)
			{
				MultiTracer.Trace(TraceLevel.Error, "Unable to open port " + ComPort.PortName);
			}
			return retVal;

		}

		/// <summary>
		/// Closes the com port
		/// </summary>
		/// <returns>True if port is closed and false if port failed to close</returns>
		public static bool CloseComPort()
		{
			bool retVal = true;								// flag to check if port has been changed
			bool comPortStatus;								// current status of com port
			bool closed = false;
			PortStatus s;

			try
			{
				comPortStatus = ComPort.IsOpen;				// get old status
				// Close on a port that is already closed does nothing. The state does not change,
				// so no event is raised.
				ComPort.Close();							// close the port
				// check to see if port status has changed
				if (comPortStatus != ComPort.IsOpen)
				{
					closed = true;
				}
				// generate event to update where appropriate
				s = ComPort.IsOpen ? PortStatus.Open : PortStatus.Closed;
				retVal = !ComPort.IsOpen;					// update return value
			}
			catch (Exception)
			{
				retVal = false;
				s = PortStatus.Unavailable;
				closed = true;
			}
			if (closed)
			{
				OnPortChangeStatusEvent(new PortChangeStatusEventArgs(s));
			}

			if (!retVal)
			{
				MultiTracer.Trace(TraceLevel.Error, "Unable to close port " + ComPort.PortName);
			}
			return retVal;
		}

		/// <summary>
		/// Sets the port properties of the passed port name, using the passed parameters
		/// </summary>
		/// <param name="portName"></param>
		/// <param name="baudRate"></param>
		/// <param name="parity"></param>
		/// <param name="dataBits"></param>
		/// <param name="stopBits"></param>
		public static void SetComPort(String portName,
					  int baudRate,
					  Parity parity,
					  Int32 dataBits,
					  StopBits stopBits)
		{
			// PortName cannot be changed while the port is open, so the port is closed first. It
			// is not reopened here. The next send opens it with the new settings.
			if (ComPort.IsOpen)
			{
				CloseComPort();
			}
			ComPort.BaudRate = baudRate;
			ComPort.DataBits = dataBits;
			ComPort.Parity = parity;
			ComPort.StopBits = stopBits;
			ComPort.PortName = portName;

		}

		public static void SetComPort(int baudRate,
					  Parity parity,
					  int dataBits,
					  StopBits stopBits)
		{
			// This overload also closes the port, so the new settings take effect on the next
			// open.
			if (ComPort.IsOpen)
			{
				CloseComPort();
			}
			ComPort.BaudRate = baudRate;
			ComPort.DataBits = dataBits;
			ComPort.Parity = parity;
			ComPort.StopBits = stopBits;
		}

		/// <summary>
		/// Must be used only with micronet frame.
		/// </summary>
		/// <returns></returns>
		public static bool MicronetSendAndGetReply()
		{
			bool retVal = true;						// return value
			Frame.SetException(null);

			if (Frame.sendData.Length <= 0)
			{
				retVal = false;
				MultiTracer.Trace(TraceLevel.Error, "Error in communication frame: No data to send");
				
			}
			else
			{
				// if serial port is closed, open it
				if (!ComPort.IsOpen)
				{
					OpenComPort();
				}
				// now send the serial frame
				if (!ComPort.IsOpen)
				{
					retVal = false;
					MultiTracer.Trace(TraceLevel.Error, "Error in communication frame: Port is closed");				
				}
				else
				{
					Process currentProcess = Process.GetCurrentProcess();
					ProcessPriorityClass priorityBeforeTx = currentProcess.PriorityClass;

					try
					{
						{
							ComPort.DiscardInBuffer();					// clear input buffer
							ComPort.DiscardOutBuffer();					// clear output buffer

							byte[] dummyByte = new byte[1];
							dummyByte[0] = MICRONET_WAKE_UP_FIX_BYTE;

							byte[] sendByte = new byte[1];
							sendByte[0] = Frame.sendData[0];

							// For a one-byte frame this array is empty, and the second write sends
							// nothing.
							byte[] rest = new byte[Frame.sendData.Length - 1];
							for (int i = 1; i < Frame.sendData.Length; i++) rest[i - 1] = Frame.sendData[i];

							// now send frame data

							currentProcess.PriorityClass = ProcessPriorityClass.RealTime;

							// The first byte of a Micronet frame is always sent alone with odd
							// parity, whatever parity the port was set to before.
							ComPort.Parity = System.IO.Ports.Parity.Odd;
							// Received bytes with a parity error are replaced by this value (130)
							// instead of being dropped. The reply can then arrive under the even
							// parity set below and still keep its length. Mono does not implement
							// ParityReplace (it throws); there the exchange goes on without it.
							try { ComPort.ParityReplace = VALUE_FOR_PARITY_MISMATCH_PADDING; } catch (NotImplementedException) { }
							ComPort.Write(sendByte, 0, 1);
							
							System.Threading.Thread.Sleep(POLLING_INTERVAL);

							// The remaining bytes go out with even parity, so the device sees the
							// first byte and the rest of the frame with different parity bits. The
							// 10 ms sleep above lets the first byte leave before the parity
							// changes.
							ComPort.Parity = System.IO.Ports.Parity.Even;
							ComPort.Write(rest, 0, rest.Length);
							// now read bytes from the port. First wait for the specified timeout
							// to see if there are more bytes for receive. Once timeout is reached,
							// read available bytes from port
							MicronetWaitForReplyTimeout();
						}
					}
					catch (SystemException e)
					{
						Frame.SetException(e);
					}
					finally
					{
						currentProcess.PriorityClass = priorityBeforeTx;
					}
					
				}
			}


			// The port is always closed after a Micronet exchange, even on success. The next call
			// reopens it lazily. The other send methods leave it open.
			CloseComPort();
			// Succeeds only if the frame had data, the port opened, nothing threw, and at least
			// one reply byte was read.
			return (retVal && Frame.communicationException == null && Frame.receiveBytes > 0);
		}

		/// <summary>
		/// Sends the serial frame to the associated serial port
		/// </summary>
		/// <returns>True if message sent correctly and false if message not sent</returns>
		public static bool SendAndGetReply()
		{
			bool retVal = true;						// return value
			// reset exception in frame class
			Frame.SetException(null);
			// check to see if we can actually sent this frame
			// if there is nothing to send there is no point in proceeding
			if (Frame.sendData.Length <= 0)
			{
				retVal = false;
				MultiTracer.Trace(TraceLevel.Error, "Error in communication frame: No data to send to device");
			}
			else
			{
				// if serial port is closed, open it
				if (!ComPort.IsOpen)
				{
					OpenComPort();
				}
				// now send the serial frame
				if (!ComPort.IsOpen)
				{
					retVal = false;
					MultiTracer.Trace(TraceLevel.Error, "Error in communication frame: Port is closed");
				}
				else
				{
					try
					{
						ComPort.DiscardInBuffer();					// clear input buffer
						ComPort.DiscardOutBuffer();					// clear output buffer
						// now send frame data
						ComPort.Write(Frame.sendData, 0, Frame.sendData.Length);
						// now read bytes from the port. First wait for the specified timeout
						// to see if there are more bytes for receive. Once timeout is reached,
						// read available bytes from port
						WaitForReplyTimeout();
					}
					catch (SystemException e)
					{
						Frame.SetException(e);
					}
				}
			}
			// As above, an empty reply counts as failure even without an exception.
			return (retVal && Frame.communicationException == null && Frame.receiveBytes > 0);
		}

		const int POLLING_INTERVAL = 10;
		const int MICRONET_POLLING_INTERVAL = 50;
		const byte MICRONET_WAKE_UP_FIX_BYTE = 85;
		const byte MICRONET_START_OF_FRAME_BYTE = 130;
		const byte VALUE_FOR_PARITY_MISMATCH_PADDING = 130;

		/// <summary>
		/// Wait for reply from device until timeout or until bytes have been received
		/// </summary>
		private static void MicronetWaitForReplyTimeout()
		{
			bool timeoutFired = false;						// result of waiting
			int numOfBytesReceivedBefore = 0;				// used to check received bytes
			int numBytesReceived;							// used to check received bytes

			// tick counts used to optimize receiving timeout
			bool firstPollingTick = false;
			bool timeoutStarted = false;
			int firstPollingTickCount = 0;
			int lastRecieveTickCount = 0;

			do
			{
				numBytesReceived = ComPort.BytesToRead;
				if (numBytesReceived == numOfBytesReceivedBefore)
				{
					if (firstPollingTick == false)
					{
						firstPollingTickCount = Environment.TickCount;
						firstPollingTick = true;
					}

					int currentTickCount = Environment.TickCount;
					// Subtracting TickCount values as int still gives the right elapsed time when
					// the counter wraps.
					int currentPollingTimeMs = currentTickCount - firstPollingTickCount;

					
					// Micronet waits for 50 ms of silence instead of 10 ms before the timeout
					// window starts, which gives the slower reply time to begin.
					if (currentPollingTimeMs > MICRONET_POLLING_INTERVAL)
					{
						if (!timeoutStarted)
						{
							lastRecieveTickCount = Environment.TickCount;
							timeoutStarted = true;
						}
						else
						{
							int currentTimeoutElapsedTimeMs = currentTickCount - lastRecieveTickCount;
							if (currentTimeoutElapsedTimeMs >= Timeout)
							{
								timeoutFired = true;
							}
						}
					}
				}
				else
				{
					lastRecieveTickCount = Environment.TickCount;
					timeoutStarted = false;
					firstPollingTick = false;
				}
				numOfBytesReceivedBefore = numBytesReceived;

				if (timeoutStarted && numBytesReceived > 0) break;
			}
			while (!timeoutFired);

			Frame.timeoutFired = timeoutFired;

			Frame.receiveBytes = ComPort.BytesToRead;
			Frame.receiveData = new byte[ComPort.BytesToRead];
			// Mono's SerialPort.Read waits for data on a zero count, where .NET returns 0 at once.
			if (Frame.receiveBytes > 0) ComPort.Read(Frame.receiveData, 0, ComPort.BytesToRead);
		}



		/// <summary>
		/// Wait for reply from device until timeout
		/// </summary>
		private static void WaitForReplyTimeout()
		{
			bool timeoutFired = false;						// result of waiting
			int numOfBytesReceivedBefore = 0;				// used to check received bytes
			int numBytesReceived;							// used to check received bytes

			// tick counts used to optimize receiving timeout
			bool firstPollingTick = false;
			bool timeoutStarted = false;
			int firstPollingTickCount = 0;
			int lastRecieveTickCount = 0;

			do
			{
				numBytesReceived = ComPort.BytesToRead;
				if (numBytesReceived == numOfBytesReceivedBefore)
				{
					if (firstPollingTick == false)
					{
						firstPollingTickCount = Environment.TickCount;
						firstPollingTick = true;
					}

					int currentTickCount = Environment.TickCount;
					int currentPollingTimeMs = currentTickCount - firstPollingTickCount;


					// Two phases. First the byte count must stay unchanged for more than 10 ms.
					// Then the timeout window opens. If bytes are already waiting, the loop exits
					// at once. If none have arrived, it runs until Timeout more ms pass with no
					// new byte. With the defaults, a silent device gives up after about 10 + 200 =
					// 210 ms. Any new byte resets both phases.
					if (currentPollingTimeMs > POLLING_INTERVAL)
					{
						if (!timeoutStarted)
						{
							lastRecieveTickCount = Environment.TickCount;
							timeoutStarted = true;
						}
						else
						{
							int currentTimeoutElapsedTimeMs = currentTickCount - lastRecieveTickCount;
							if (currentTimeoutElapsedTimeMs >= Timeout)
							{
								timeoutFired = true;
							}
						}
					}
				}
				else
				{
					lastRecieveTickCount = Environment.TickCount;
					timeoutStarted = false;
					firstPollingTick = false;
				}
				numOfBytesReceivedBefore = numBytesReceived;

				// Exits as soon as the line has been quiet for the polling interval and at least
				// one byte is waiting.
				if (timeoutStarted && numBytesReceived > 0) break;
			}
			while (!timeoutFired);

			Frame.timeoutFired = timeoutFired;

			// receiveBytes is zero when the device never answered. Callers use that as the failure
			// signal.
			Frame.receiveBytes = ComPort.BytesToRead;
			Frame.receiveData = new byte[ComPort.BytesToRead];
			// Mono's SerialPort.Read waits for data on a zero count, where .NET returns 0 at once.
			if (Frame.receiveBytes > 0) ComPort.Read(Frame.receiveData, 0, ComPort.BytesToRead);
		}

		/// <summary>
		/// Wait for reply from device until timeout or until received as many bytes as
		/// specified in bytesExpected
		/// </summary>
		/// <param name="bytesExpected"></param>
		private static void WaitForReplyTimeout(int bytesExpected)
		{
			bool timeoutFired = false;						// result of waiting
			int numOfBytesReceivedBefore = 0;				// used to check received bytes
			int numBytesReceived;							// used to check received bytes

			// tick counts used to optimize receiving timeout
			bool firstPollingTick = false;
			bool timeoutStarted = false;
			int firstPollingTickCount = 0;
			int lastRecieveTickCount = 0;

			do
			{
				numBytesReceived = ComPort.BytesToRead;
				if (numBytesReceived == numOfBytesReceivedBefore)
				{
					if (firstPollingTick == false)
					{
						firstPollingTickCount = Environment.TickCount;
						firstPollingTick = true;
					}

					int currentTickCount = Environment.TickCount;
					int currentPollingTimeMs = currentTickCount - firstPollingTickCount;


					if (currentPollingTimeMs > POLLING_INTERVAL)
					{
						if (!timeoutStarted)
						{
							lastRecieveTickCount = Environment.TickCount;
							timeoutStarted = true;
						}
						else
						{
							int currentTimeoutElapsedTimeMs = currentTickCount - lastRecieveTickCount;
							if (currentTimeoutElapsedTimeMs >= Timeout)
							{
								timeoutFired = true;
							}
						}
					}
				}
				else
				{
					lastRecieveTickCount = Environment.TickCount;
					timeoutStarted = false;
					firstPollingTick = false;
				}
				numOfBytesReceivedBefore = numBytesReceived;

				// Exits once the line is quiet and at least bytesExpected bytes are waiting. With
				// bytesExpected of 0, it exits after the first quiet interval even if nothing
				// came.
				if (timeoutStarted && numBytesReceived >= bytesExpected) break;
			}
			while (!timeoutFired);

			Frame.timeoutFired = timeoutFired;

			Frame.receiveBytes = ComPort.BytesToRead;
			Frame.receiveData = new byte[ComPort.BytesToRead];
			// Mono's SerialPort.Read waits for data on a zero count, where .NET returns 0 at once.
			if (Frame.receiveBytes > 0) ComPort.Read(Frame.receiveData, 0, ComPort.BytesToRead);
		}

		/// <summary>
		/// Sends the serial frame to the associated serial port without checking the reply
		/// </summary>
		/// <returns>True if message sent correctly and false if message not sent</returns>
		public static bool Send()
		{
			Frame.SetException(null);

			if (Frame.sendData.Length > 0)
			{
				if (!ComPort.IsOpen)
				{
					OpenComPort();
				}

				if (ComPort.IsOpen)
				{
					try
					{
						ComPort.Write(Frame.sendData, 0, Frame.sendData.Length);
						WaitForReplyTimeout();
					}
					catch (Exception e)
					{
						Frame.SetException(e);
					}
				}
				else
				{
					Frame.SetException(new Exception("Port closed"));
				}
			}
			else
			{
				Frame.SetException(new Exception("No data to send"));
			}

			// Success here only means the write did not throw. The wait still runs and fills
			// receiveData, but an empty reply still returns true. Unlike the other senders,
			// buffers are not discarded first.
			return (Frame.communicationException == null);
		}

		/// <summary>
		/// Sends the serial frame to the associated serial port
		/// </summary>
		/// <param name="bytesExpected">Expected number of bytes</param>
		/// <returns>True if message sent correctly and false if message not sent</returns>
		public static bool SendAndGetReply(int bytesExpected)
		{
			Frame.SetException(null);
			if (Frame.sendData.Length > 0)
			{
				if (!ComPort.IsOpen)
				{
					OpenComPort();
				}

				if (ComPort.IsOpen)
				{
					try
					{
						ComPort.DiscardInBuffer();					// clear input buffer
						ComPort.DiscardOutBuffer();					// clear output buffer
                        
						ComPort.Write(Frame.sendData, 0, Frame.sendData.Length);
						WaitForReplyTimeout(bytesExpected);
					}
					catch (Exception e) { Frame.SetException(e); }
				}
				else { Frame.SetException(new Exception("Port closed")); }
			}
			else
			{
				Frame.SetException(new Exception("No data to send to device"));
			}
			// Failure is recorded as an exception in Frame rather than in a trace. Callers inspect
			// communicationException for the reason.
			return (Frame.communicationException == null && Frame.receiveBytes > 0);
		}
		#endregion
	}

	#endregion

}
