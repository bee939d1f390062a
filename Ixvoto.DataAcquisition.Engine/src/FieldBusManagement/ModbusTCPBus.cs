/*
 * Carries Modbus requests over one TCP socket. Send drops the last two bytes of an access's frame,
 * puts a six-byte header in front, and SendReceive flushes stale input, sends the packet and polls
 * until the reply's header length is met or the timeout passes. The reply loses its header and
 * gets two trailing bytes filled by ModbusHelper.AddCRC before it is stored on the access with its
 * status. The socket is shared state: it is replaced on reconnect and nulled on a failed connect
 * or by Destroy, and the stored endpoint lets later calls reconnect.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;


using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Connections;
using Ixvoto.Common;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    public class ModbusTCPBus : FieldBus
    {
        private const Int32 RECEIVE_BUF_MAX = 50;
        /// <summary>
        /// Used by SendReceive when the access carries no TimeOut.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 1000;
        private Socket m_Socket;
        private IPEndPoint m_ipEndPoint;
        private byte[] m_ReceiveBuf = new byte[2048];

        public ModbusTCPBus() { m_Socket = null; }

        static Object mutex = new Object();
        
        /// <summary>
        /// Calling this on a connected socket closes it and starts a new one. A failed connect
        /// closes and nulls the socket, so the next Send builds a fresh one. Any exception gives
        /// false.
        /// </summary>
        public bool SetupConnection(IPEndPoint ipEndPoint)
        {
            try
            {
                if (m_Socket == null)
                    m_Socket = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                if (m_Socket.Connected)
                {
                    m_Socket.Close();
                    m_Socket = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                }
                // Stored before connecting, so later reconnects in Send and SendReceive target
                // this endpoint even if this attempt fails.
                m_ipEndPoint = ipEndPoint;
                
                if(!Socketeer.ManagedAsyncConnect(m_Socket, m_ipEndPoint))
                {
                    m_Socket.Close();
                    m_Socket = null;
                    return false;
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Drops bytes left from earlier exchanges so that SendReceive does not count them as part
        /// of the next reply.
        /// </summary>
        private void ClearSocketRXBuffer()
        {
            // Flush all pending data from socket
            while (m_Socket.Available > 0)
            {
                Int32 bytes = m_Socket.Available;                               // Get amount of data available on socket
                Byte[] buff = new Byte[bytes];
                try
                {
                    Int32 n = m_Socket.Receive(buff);
                    EngineLog.AddMessage(EngineLogClass.Debug, new string[] { "Flushed RX buffer before sending!" });
                }
                catch (Exception exc)
                {
                    EngineLog.AddMessage(EngineLogClass.Debug, new string[] { "Error trying to flush RX buffer!", exc.Message });
                }
            }
        }
        
        /// <summary>
        /// SentBytes with fewer than two bytes or more than 257 make Convert.ToByte throw, and the
        /// catch turns that into Failed2.
        /// </summary>
        public override void Send(FieldBusAccess streamToBeSent)
        {
            try
            {
                // With no socket, after a failed connect or after Destroy, a reconnect is tried;
                // if it fails the method returns without changing the stream's status.
                if (m_Socket == null)
                {
                    bool b = SetupConnection(m_ipEndPoint);
                }
                if (m_Socket == null)
                    return;

                lock (m_Socket)
                {
                    if (!m_Socket.Connected)
                    {
                        if (!SetupConnection(m_ipEndPoint))
                        {
                            streamToBeSent.TimeOut.Start();
                            streamToBeSent.Status.State = ValueStage.Failed2;
                            return;
                        }
                    }
                    
                    Byte[] m_SentBytes = streamToBeSent.SentBytes;
                    Byte tid_hi = m_SentBytes[0];
                    Byte tid_lo = m_SentBytes[1];
                    // Transaction id, protocol id and length high byte are zero, and byte 5 is the
                    // payload length. For example, an 8-byte SentBytes gives a 12-byte packet with
                    // byte 5 equal to 6, followed by its first six bytes.
                    Byte[] m_SentPacket = new Byte[6+m_SentBytes.Length-2];
                    m_SentPacket[0] = 0;
                    m_SentPacket[1] = 0;
                    m_SentPacket[2] = 0;
                    m_SentPacket[3] = 0;
                    m_SentPacket[4] = 0;
                    m_SentPacket[5] = Convert.ToByte(m_SentBytes.Length-2);
                    Array.Copy(m_SentBytes, 0, m_SentPacket, 6, m_SentBytes.Length- 2);
                    streamToBeSent.Status.State = ValueStage.Sent;
                    
                    Byte[] m_ReceivedPacket = SendReceive(m_SentPacket, streamToBeSent.TimeOut);
                    
                    if ((m_ReceivedPacket != null) && (m_ReceivedPacket.Length>0))
                    {
                        streamToBeSent.Status.State = ValueStage.Received;
                        // A 13-byte reply gives n = 7 and a 9-byte array. A reply of one to five
                        // bytes makes n negative, which throws and ends in Failed2.
                        Int32 n = m_ReceivedPacket.Length - 6;
                        Byte[] m_ReceivedBytes = new byte[n+2];                         // do not ignore last crc of sent command+2
                        Array.Copy(m_ReceivedPacket, 6, m_ReceivedBytes, 0, n);

                        ModbusHelper.AddCRC(m_ReceivedBytes, n);

                        streamToBeSent.ReceivedBytes = m_ReceivedBytes;
                    }
                    else
                    {
                        // An empty reply, from a timeout or a failed reconnect in SendReceive,
                        // leaves the stream Sent with no bytes.
                        streamToBeSent.Status.State = ValueStage.Sent;
                        streamToBeSent.ReceivedBytes = null;
                    }
                 }
            }
            catch (Exception exc)
            {
                streamToBeSent.TimeOut.Start();
                streamToBeSent.Status.State = ValueStage.Failed2;
                string t = exc.Message;
            }
        }


        /// <summary>
        /// Returns all bytes received until the length given in the header has arrived and a poll
        /// finds nothing more, or until the timeout; it returns an empty array on a failed reconnect.
        /// </summary>
        private Byte[] SendReceive(Byte[] sendBytes, TimeOut Timeout)
        {
            // A missing TimeOut is replaced with one of DEFAULT_TIMEOUT.
            if (Timeout == null)
                Timeout = new TimeOut(DEFAULT_TIMEOUT);
            if (!m_Socket.Connected)
            {
                if (!SetupConnection(m_ipEndPoint))
                    return (new byte[0]);
            }

            // The flush comes after any reconnect and just before sending, so only bytes that
            // arrive after the request are collected; the timeout restarted below covers only the
            // wait for the reply.
            ClearSocketRXBuffer();

            Socketeer.ManagedAsyncSend(m_Socket, sendBytes);

            // Synchronously wait for response from socket
            Timeout.Start();
            List<Byte> received = new List<Byte>();
            bool somethingHasBeenRead = false;
            bool jumpAheadReading;
            while (true)
            {
                jumpAheadReading = false;
                try
                {
                    if (m_Socket.Available > 0)
                    {
                        Int32 bytes = m_Socket.Available;                               // Get amount of data available on socket
                        Byte[] buff = new Byte[bytes];                                  // Make buffer big enough to hold data
                        Int32 n = m_Socket.Receive(buff);                               // Read all data from socket                       
                        // Receive may return fewer bytes than Available reported, so the buffer is
                        // trimmed to the count actually read.
                        if (n != bytes)
                        {
                            Byte[] newbuf = new byte[n];
                            Array.Copy(buff, newbuf, n);
                            buff = newbuf;
                        }
                        received.AddRange(buff);
                        somethingHasBeenRead = true;
                        jumpAheadReading = true;
                    }
                }
                catch (Exception Err)
                {
                    // A socket error ends the wait and returns whatever was read so far.
                    break;
                }
                // The loop ends on the first empty poll after the whole reply, as given by the
                // header length, has arrived. Otherwise it spins until the timeout.
                if ((somethingHasBeenRead) && (!jumpAheadReading) && (received.Count >= 6)
                    && (received.Count >= 6 + ((received[4] << 8) | received[5])))
                    break;
                // For example, a header ending 00 07 needs 6 + 7 = 13 bytes before an empty poll
                // stops the loop.
                if (Timeout.IsElapsed())
                    break;
            }

            return received.ToArray();
        }
        
        /// <summary>
        /// Replies are collected inside Send, so there is nothing to receive here.
        /// </summary>
        public override void AsynchronousReceive(List<FieldBusAccess> listOfAwaitingStreams)
        {
        }

        public override bool PatchedSetup()
        {
            return true;
        }

        /// <summary>
        /// The endpoint is kept, so a Send after Destroy reconnects to it.
        /// </summary>
        public override void Destroy()
        {
            if (m_Socket != null)
            {
                m_Socket.Close();
                m_Socket = null;
            }
        }

        /// <summary>
        /// Errors from starting the send or receive go to ReportSocketError, which has an empty
        /// body, so they are not rethrown.
        /// </summary>
        private void AsyncSend(FieldBusAccess stream, Byte[] data)
        {
            try
            {
                IAsyncResult sendresult = m_Socket.BeginSend(data, 0, data.Length,
                    SocketFlags.None, new AsyncCallback(SendCallback), null);
                IAsyncResult receiveresult = m_Socket.BeginReceive(m_ReceiveBuf, 0, m_ReceiveBuf.Length,
                    SocketFlags.None, new AsyncCallback(ReceiveCallback), m_Socket);
            }
            catch (Exception e)
            {
                ReportSocketError(e);
            }
            if (m_ReceiveBuf.Length > 0)
            {
                stream.ReceivedBytes = m_ReceiveBuf;
                stream.Status.State = ValueStage.Received;
            }
            else
                stream.Status.State = ValueStage.Sent;
        }

        void SendCallback(IAsyncResult res)
        {
            if (!res.IsCompleted)
                ReportSocketError(null);
        }

        void ReceiveCallback(IAsyncResult res)
        {
            if (!res.IsCompleted)
                ReportSocketError(null);
            UInt16 transaction = BitConverter.ToUInt16(m_ReceiveBuf, 0);
            Byte unitID = m_ReceiveBuf[7];
            Byte[] buffer = res.AsyncState as Byte[];
        }

        private void ReportSocketError(Exception exc)
        {
        }

        public override uint WorstCaseTimeExtimation(uint timeout, uint pollingTime)
        {
            // For example, 1000 and 200 give 1200; uint addition wraps on overflow in the default
            // unchecked context.
            return timeout + pollingTime;
        }

        internal override void ResetBus()
        {
        }

        internal override TimingPolicy TimingBehavior
        {
            get { return TimingPolicy.InstrumentWins; }
        }

        internal override uint ExtraLatency
        {
            get { return 0; }
        }
    }
}
