/*
 * Carries field-bus exchanges over UDP and tunes a polling timeout from how replies arrive.
 * SetupUDPBus, or PatchedSetup once both endpoints are known, must create the socket before Send
 * does anything, and Destroy closes it. Send tags each frame with a fresh 16-bit sequence number,
 * stores it on the access and sends it to the main or Modbus port of one IP address.
 * AsynchronousReceive drains every pending datagram, gives each to the awaiting accesses with the
 * same sequence number, and reports every datagram and every pending ResetBus to UdpReplyWindow,
 * whose average latency becomes ExtraLatency.
 */
using System;
using System.Collections.Generic;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
using System.Net;
using System.Net.Sockets;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
    public class UDPBus : FieldBus
    {
        private const int RX_BUFFER_SIZE = 512;

        /// <summary>
        /// Multiplier applied to the current polling timeout when a reply is missing or unmatched.
        /// With a current value of 40, the figure recorded is 120.
        /// </summary>
        private const int COST_OF_A_TIME_OUT = 3;

        private IPEndPoint _localEndPoint;
        private IPEndPoint _remoteEndPoint;
        private Socket _socket = null;
        private UdpReplyWindow _heuristicPollingTimeoutComputer;
        /// <summary>
        /// CookOne increments before returning, so the first frame carries 2.
        /// </summary>
        private UInt16 _sequenceNumber = 1;
        uint _currentPollingTimeout;
        /// <summary>
        /// Counts ResetBus calls not yet reported. Each AsynchronousReceive call reports at most
        /// one of them as a timeout.
        /// </summary>
        int _skippedTimeout;

        public UDPBus()
        {
            _localEndPoint = null;
            _remoteEndPoint = null;
            _heuristicPollingTimeoutComputer = new UdpReplyWindow();
        }

        public override void Destroy()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
        }

        /// <summary>
        /// Returns false until both endpoints exist. It rebuilds the bus from the stored local
        /// address and the two stored ports.
        /// </summary>
        public override bool PatchedSetup()
        {
            if ((_localEndPoint == null) || (_remoteEndPoint == null))
            {
                return false;
            }
            return SetupUDPBus(_localEndPoint.Address,(UInt16)_localEndPoint.Port,(UInt16)_remoteEndPoint.Port);
        }

        public bool SetupUDPBus(IPAddress ipAddress, UInt16 mainPort, UInt16 nativeModbusPort)
        {
            _localEndPoint = CreateEndPoint(ipAddress, mainPort);
            _remoteEndPoint = CreateEndPoint(ipAddress, nativeModbusPort);
            // Reset closes any earlier socket and opens a new one. It returns false if creating or
            // binding the socket throws.
            return Reset();
        }

        public override void Send(FieldBusAccess streamToBeSent)
        {
            // With no socket the access is dropped silently, and its timer and state stay
            // untouched.
            if (_socket == null)
            {
                return;
            }

            ushort sequence_number = CookOne();
            // The number is stored on the access so AsynchronousReceive can match the reply to it.
            streamToBeSent.SequenceNumber = sequence_number;
            byte[] datagram = UDPTools.EmbedSequenceNumberIntoDatagram(streamToBeSent.SentBytes, sequence_number);
            try
            {
                lock (_socket)
                {
                    EngineLog.AddMessage4Analysis(EngineLogClass._X_CAN_FRAMES, string.Format(EngineTypes.string_F9F223466E0BFB7DB99F7AD8E0F891F8, this, datagram == null ? EngineTypes.string_F5154CC05827BB9A0261E9817B19FC5A : BitConverter.ToString(datagram), _localEndPoint));
                    // Modbus traffic goes to the endpoint built from nativeModbusPort. Every other
                    // protocol goes to the mainPort endpoint.
                    if (streamToBeSent.RoutingProtocol != RoutingProtocol.Modbus)
                    {
                        int i = _socket.SendTo(datagram, _localEndPoint);
                    }
                    else
                    {
                        int j = _socket.SendTo(datagram, _remoteEndPoint);
                    }
                }
                streamToBeSent.TimeOut.Start();
                streamToBeSent.Status.State = ValueStage.Started;
            }
            catch
            {
                // The timer is still started after a failed send, and Finished makes the exchange
                // count as ended with nothing received.
                EngineLog.AddMessage(EngineLogClass._X_W_XPORT, EngineTypes.string_E010D0EF090466883F6448F673057E23, EngineTypes.string_DB158D806C093F02D38DF697D8FB9604);
                streamToBeSent.TimeOut.Start();
                streamToBeSent.Status.State = ValueStage.Finished;
            }
        }

        public override void AsynchronousReceive(List<FieldBusAccess> listOfAwaitingStreams)
        {
            // A pending reset is reported with time 0. UpdatePollingTimeout replaces that 0 with
            // the penalty value.
            if (_skippedTimeout > 0)
            {
                _skippedTimeout--;
                UpdatePollingTimeout(0,UDPReplyType.Timeout);
            }

            Queue<byte[]> datagrams = ReadExternalFrames();

            while (datagrams.Count > 0)
            {
                byte[] datagram = datagrams.Dequeue();
                ushort received_sequence_number = UDPTools.ExtractSequenceNumberFromDatagram(datagram);
                UDPReplyType report_type = UDPReplyType.Unmatched;
                UInt32 firstTimeSeen = 0;
                // The loop does not stop at the first match: every access with this sequence
                // number gets the frame, and firstTimeSeen keeps the elapsed time of the last one.
                for (int i = 0; i < listOfAwaitingStreams.Count; i++)
                {
                    FieldBusAccess awaiting_stream = listOfAwaitingStreams[i];
                    if (awaiting_stream.SequenceNumber == received_sequence_number)
                    {
                        byte[] frame = UDPTools.ExtractPacketFromDatagram(datagram);
                        awaiting_stream.ReceivedBytes = frame;
                        // A new status object replaces the old one, so its RetryToGo starts again
                        // at 0.
                        awaiting_stream.Status = new FieldBusAccessStatus(ValueStage.Running);
                        LogReceivedExpectedDatagram(awaiting_stream);
                        report_type = UDPReplyType.Matched;
                        firstTimeSeen = awaiting_stream.TimeOut.ElapsedTime;
                    }
                }
                if (report_type == UDPReplyType.Unmatched)
                    LogReceivedUnexpectedDatagram(received_sequence_number);
                // Each datagram adds one record: a matched reply with its measured time, an
                // unmatched one with the penalty value.
                UpdatePollingTimeout(firstTimeSeen, report_type);
            }
        }

        /// <summary>
        /// The timeout argument is ignored; polling time alone bounds the wait.
        /// </summary>
        public override uint WorstCaseTimeExtimation(uint timeout, uint pollingTime)
        {
            return pollingTime;
        }

        internal override TimingPolicy TimingBehavior
        {
            get { return TimingPolicy.NetworkWins | TimingPolicy.EnableHeuristicPolling; }
        }

        internal override uint ExtraLatency
        {
            get { return _currentPollingTimeout; }
        }

        /// <summary>
        /// This only counts the reset. Its effect on timing appears on the next
        /// AsynchronousReceive.
        /// </summary>
        internal override void ResetBus()
        {
            _skippedTimeout++;
        }

        private bool Reset()
        {
            try
            {
                if (_socket != null)
                {
                    _socket.Close();
                }
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Port 0 lets the system pick a local port, and replies to the frames sent from it
                // arrive there.
                _socket.Bind(new IPEndPoint(IPAddress.Any, 0));
            }
            catch (Exception)
            {
                return false;
            }
            return true;            
        }

        /// <summary>
        /// The Available check keeps ReceiveFrom from blocking. The loop stops at the first empty
        /// read or the first exception, which is logged.
        /// </summary>
        private Queue<byte[]> ReadExternalFrames()
        {
            byte[] receiving_pocket = new byte[RX_BUFFER_SIZE];
            int number_of_bytes_received;
            Queue<byte[]> reception = new Queue<byte[]>();

            do
            {
                IPEndPoint remote_address = new IPEndPoint(IPAddress.Any, 0);
                EndPoint sender = (EndPoint)remote_address;
                number_of_bytes_received = 0;
                try
                {
                    if (_socket != null && _socket.Available > 0)
                    {
                        number_of_bytes_received = _socket.ReceiveFrom(receiving_pocket, ref sender);
                    }
                }
                catch (Exception e)
                {
                    EngineLog.AddMessage(EngineLogClass._X_CRITICAL_ERROR, new string[] { e.Message, e.StackTrace });
                }
                if (number_of_bytes_received > 0)
                {
                    Byte[] new_one = new byte[number_of_bytes_received];
                    // The exact-length copy is needed because the 512-byte pocket is reused for
                    // the next datagram.
                    Array.Copy(receiving_pocket, new_one, number_of_bytes_received);
                    reception.Enqueue(new_one);
                }
            }
            while (number_of_bytes_received > 0);
            return reception;
        }


        private ushort CookOne()
        {
            // Wrapping skips 0: 65535 becomes 0 and then 1.
            _sequenceNumber++;
            if (_sequenceNumber == 0)
                _sequenceNumber++;
            return _sequenceNumber;
        }

        /// <summary>
        /// The latest average latency from the window becomes the next polling timeout. While that
        /// value is still 0, the penalty is also 0.
        /// </summary>
        private void UpdatePollingTimeout(UInt32 expectedResponseTime, UDPReplyType reportType)
        {
            if (reportType == UDPReplyType.Timeout || reportType == UDPReplyType.Unmatched)
            {
                // En cas de timeout, on surestime le timeout en tablant
                // sur le pire cas qui est celui où la trame a été perdue.
                expectedResponseTime = _currentPollingTimeout;
                expectedResponseTime *= COST_OF_A_TIME_OUT;
            }
            // Informée d'une nouvelle situation, l'unité de computation (regulateur)
            // peut nous informer d'une nouvelle valeur de timeout à utiliser (régulée).
            _heuristicPollingTimeoutComputer.RecordReply(
                new Pair<UDPReplyType, UInt32>(reportType, expectedResponseTime));
            _heuristicPollingTimeoutComputer.Recalculate();
            int new_value_timeout = _heuristicPollingTimeoutComputer.AverageLatency;
            int second_type_reply_count = _heuristicPollingTimeoutComputer.SecondTypeReplyCount;
            _currentPollingTimeout = (uint)new_value_timeout;
            string log_string = EngineTypes.string_AE8CA52E93C27DC1C40FD121C474F637 + new_value_timeout + EngineTypes.string_82C1E39B5C62E0DA9EE51B693A52B0B8 + second_type_reply_count;
            EngineLog.AddMessage(EngineLogClass._X_UDP_STATISTICS_ONLY, log_string);
        }

        private static IPEndPoint CreateEndPoint(IPAddress ipAddress, UInt16 port)
        {
            IPEndPoint local = new IPEndPoint(ipAddress, port);
            return local;
        }


        private static void LogReceivedExpectedDatagram(FieldBusAccess expectedField)
        {
            string message = string.Format(EngineTypes.string_F9EB16F316FDE4EFAFDD30D8C6D3C003, expectedField.SequenceNumber, expectedField.TimeOut.ElapsedTime);
            if (expectedField.IdentificationString != null)
                message = message + EngineTypes.string_9F989F6E5AFE798E7210B27A56099D26 + expectedField.IdentificationString;
            EngineLog.AddMessage(EngineLogClass._X_SUCCESS, message);
        }

        private static void LogReceivedUnexpectedDatagram(uint sequenceNumber)
        {
            string message = string.Format(EngineTypes.string_6681939967AC68F41501D26B1025C7A1, sequenceNumber);
            EngineLog.AddMessage(EngineLogClass._X_REJECTED_DATAGRAM, message);
        }
    }
}
