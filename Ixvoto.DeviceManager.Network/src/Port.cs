using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO.Ports;
using System.Threading;

namespace Ixvoto.DeviceManager.Network
{
    /// <summary>
    /// The one serial port of the device manager. Open and Close may be nested: an Open of the
    /// port already open does nothing, and Close(true) leaves it open for the caller that
    /// opened it first. A frame sent is answered by one frame, which ends when it holds the
    /// length its header gives, or else when the line stays silent for a few milliseconds. A port that an application setting maps to a terminal
    /// device is opened as that terminal.
    /// </summary>
    public class Port
    {
        #region Constants

        private const int RENVORA_BAUDRATE = 19200;
        private const int ANSWER_TIMEOUT = 1000; // ms to the first byte of an answer
        private const int FRAME_END_SILENCE = 50; // ms of silence that ends a frame

        #endregion

        #region Exceptions

        public class RenvoraResponseChecksumException : ApplicationException
        {
            public RenvoraResponseChecksumException() { }
        }

        public class ModbusResponseChecksumException : ApplicationException
        {
            public ModbusResponseChecksumException() { }
        }

        #endregion

        #region Data receive

        public delegate void DataReceiveHandler(byte[] receivedBuffer);
        public event DataReceiveHandler DataReceived;

        #endregion

        private static Port _instance = new Port();

        private SerialPort _serialPort = null;
        private TerminalStream _terminal = null;
        private Parity _parity = Parity.None;
        private System.IO.Ports.StopBits _stopBits = System.IO.Ports.StopBits.One;
        private Thread _receiveThread = null;
        private volatile bool _receiving = false;

        private Port()
        {
        }

        public static Port Instance
        {
            get { return _instance; }
        }

        public string[] SerialPortCollection
        {
            get { return SerialPort.GetPortNames(); }
        }

        public void Open(string portName)
        {
            Open(portName, false);
        }

        /// <summary>
        /// Opens the port; with receiveData the frames that arrive unasked are handed to
        /// DataReceived. The application setting named as the port (e.g. "COM3") gives the
        /// device the name stands for; without it the name is used as it is.
        /// </summary>
        public void Open(string portName, bool receiveData)
        {
            if (_serialPort != null || _terminal != null)
            {
                return;
            }

            string deviceName = ConfigurationManager.AppSettings[portName ?? string.Empty];
            if (deviceName != null)
            {
                _terminal = new TerminalStream(deviceName);
            }
            else
            {
                SerialPort serialPort = new SerialPort(portName, RENVORA_BAUDRATE, _parity, 8, _stopBits);
                serialPort.Open();
                _serialPort = serialPort;
            }
            discardInBuffer();

            if (receiveData)
            {
                _receiving = true;
                _receiveThread = new Thread(receiveLoop);
                _receiveThread.IsBackground = true;
                _receiveThread.Start();
            }
        }

        public void Close()
        {
            Close(false);
        }

        /// <summary>
        /// Closes the port unless keepPortOpen is set.
        /// </summary>
        public void Close(bool keepPortOpen)
        {
            if (keepPortOpen || (_serialPort == null && _terminal == null))
            {
                return;
            }

            _receiving = false;
            if (_receiveThread != null && _receiveThread != Thread.CurrentThread)
            {
                _receiveThread.Join(ANSWER_TIMEOUT + FRAME_END_SILENCE);
            }
            _receiveThread = null;

            if (_terminal != null)
            {
                _terminal.Close();
            }
            else if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            _serialPort = null;
            _terminal = null;
        }

        /// <summary>
        /// Settings of a device wired straight to the port (no interface in between).
        /// </summary>
        public void ApplyPortSettingsForModbusDirectConnection(DeviceProxy.ParityType parityType, DeviceProxy.StopBits stopBits)
        {
            switch (parityType)
            {
                case DeviceProxy.ParityType.Even: _parity = Parity.Even; break;
                case DeviceProxy.ParityType.Odd: _parity = Parity.Odd; break;
                default: _parity = Parity.None; break;
            }
            _stopBits = (stopBits == DeviceProxy.StopBits.Two) ? System.IO.Ports.StopBits.Two : System.IO.Ports.StopBits.One;
        }

        /// <summary>
        /// Back to the settings of the Renvora interface.
        /// </summary>
        public void ApplyDefaultRenvoraSerialPortSettings()
        {
            _parity = Parity.None;
            _stopBits = System.IO.Ports.StopBits.One;
        }

        /// <summary>
        /// Sends the packet and returns the answer, typed from its content. No answer within the
        /// timeout throws TimeoutException; a wrong checksum throws the checksum exception of
        /// the protocol.
        /// </summary>
        public Packet SendPacket(Packet packet, bool isModbusDirectConnection)
        {
            discardInBuffer();
            writeBytes(packet.ToByteArray());

            byte[] answer = readFrame();
            return createAnswerPacket(answer, isModbusDirectConnection);
        }

        public void SendPacketWithNoAnswer(byte[] packet)
        {
            writeBytes(packet);
        }

        private void writeBytes(byte[] bytes)
        {
            if (_terminal != null)
            {
                _terminal.Write(bytes);
            }
            else
            {
                _serialPort.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Reads what has arrived, waiting up to timeout ms; nothing throws TimeoutException.
        /// </summary>
        private int readBytes(byte[] buffer, int timeout)
        {
            if (_terminal != null)
            {
                return _terminal.Read(buffer, timeout);
            }
            _serialPort.ReadTimeout = timeout;
            return _serialPort.Read(buffer, 0, buffer.Length);
        }

        private void discardInBuffer()
        {
            if (_terminal != null)
            {
                try
                {
                    while (true) _terminal.Read(new byte[1024], 0);
                }
                catch (TimeoutException)
                {
                    // nothing left
                }
            }
            else
            {
                _serialPort.DiscardInBuffer();
            }
        }

        /// <summary>
        /// Reads one frame: waits for its first byte up to the answer timeout, then takes bytes
        /// until the frame has the length its header gives, or until the line is silent.
        /// </summary>
        private byte[] readFrame()
        {
            List<byte> frame = new List<byte>();
            byte[] buffer = new byte[1024];

            int count = readBytes(buffer, ANSWER_TIMEOUT);
            for (int i = 0; i < count; i++) frame.Add(buffer[i]);

            try
            {
                while (!Packet.RenvoraHelper.IsFrameComplete(frame.ToArray()))
                {
                    count = readBytes(buffer, FRAME_END_SILENCE);
                    for (int i = 0; i < count; i++) frame.Add(buffer[i]);
                }
            }
            catch (TimeoutException)
            {
                // silence: the frame is complete
            }

            return frame.ToArray();
        }

        private Packet createAnswerPacket(byte[] answer, bool isModbusDirectConnection)
        {
            Packet.PacketType type;

            if (isModbusDirectConnection)
            {
                byte[] crc = Packet.ModbusHelper.CalculateCRC(answer, answer.Length - 2);
                if (answer.Length < 4 || crc[0] != answer[answer.Length - 2] || crc[1] != answer[answer.Length - 1])
                {
                    throw new ModbusResponseChecksumException();
                }
                type = Packet.ModbusHelper.GetPacketTypeFromAnswer(answer);
            }
            else if (answer[0] == Packet.RenvoraHelper.START_BYTE)
            {
                answer = Packet.RenvoraHelper.Remove82FromReceived(answer);
                if (!Packet.RenvoraHelper.ValidateCRC(answer))
                {
                    throw new RenvoraResponseChecksumException();
                }
                type = Packet.RenvoraHelper.GetPacketTypeFromAnswer(answer);
            }
            else if (answer[0] == Packet.MicronetHelper.STX)
            {
                if (answer.Length < 7 || Packet.MicronetHelper.CalculateChecksum(answer, 1, answer.Length - 2) != answer[answer.Length - 1])
                {
                    throw new RenvoraResponseChecksumException();
                }
                type = Packet.MicronetHelper.GetPacketTypeFromAnswer(answer);
            }
            else if (answer[0] == Packet.MicronetHelper.ACK)
            {
                type = Packet.PacketType.Ack;
            }
            else
            {
                type = Packet.PacketType.Nack;
            }

            Packet answerPacket = new Packet(Packet.ProtocolType.Renvora, type);
            answerPacket.Add(answer);
            return answerPacket;
        }

        /// <summary>
        /// Hands every frame that arrives to DataReceived until the port is closed.
        /// </summary>
        private void receiveLoop()
        {
            while (_receiving)
            {
                try
                {
                    byte[] frame = Packet.RenvoraHelper.Remove82FromReceived(readFrame());
                    if (DataReceived != null && frame.Length > 0)
                    {
                        DataReceived(frame);
                    }
                }
                catch (TimeoutException)
                {
                    // nothing arrived: keep listening
                }
                catch (Exception)
                {
                    if (!_receiving) break;
                }
            }
        }
    }
}
