// LAN adapter stand-in (stubs/UdpAdapter), not part of the program: a UDP responder on 127.0.0.1 for
// the data-acquisition engine's UDP bus. A datagram is a sequence number (2 bytes, high first) and a
// Modbus RTU frame; a frame whose CRC checks is answered by the device of ../ModbusDevice/DeviceModel.cs,
// the reply sent back to the sender with the same sequence number and its own CRC. Frames that fail
// the CRC, or that the device doesn't answer, get no reply (the engine's time-out path).
// Usage: UdpAdapter --main-port <port> --modbus-port <port> --file <device.txt>; prints
// "listening <main> <modbus>" when ready.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ModbusDevice;

namespace UdpAdapter
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int mainPort = 0;
            int modbusPort = 0;
            string file = null;
            for (int index = 0; index < args.Length; index++)
            {
                switch (args[index])
                {
                    case "--main-port": mainPort = int.Parse(args[++index]); break;
                    case "--modbus-port": modbusPort = int.Parse(args[++index]); break;
                    case "--file": file = args[++index]; break;
                    default: Console.Error.WriteLine("Unknown argument " + args[index]); return 2;
                }
            }
            DeviceModel device = file == null ? new DeviceModel() : DeviceModel.Load(file);
            UdpClient main = new UdpClient(new IPEndPoint(IPAddress.Loopback, mainPort));
            UdpClient modbus = new UdpClient(new IPEndPoint(IPAddress.Loopback, modbusPort));
            Console.WriteLine("listening " + ((IPEndPoint)main.Client.LocalEndPoint).Port + " " + ((IPEndPoint)modbus.Client.LocalEndPoint).Port);
            Console.Out.Flush();
            Thread mainThread = new Thread(() => Serve(main, device));
            mainThread.IsBackground = true;
            mainThread.Start();
            Serve(modbus, device);
            return 0;
        }

        private static void Serve(UdpClient socket, DeviceModel device)
        {
            while (true)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                byte[] datagram = socket.Receive(ref sender);
                byte[] reply = Answer(datagram, device);
                if (reply != null)
                {
                    socket.Send(reply, reply.Length, sender);
                }
            }
        }

        /// <summary>
        /// The reply datagram; null when the frame is too short, fails its CRC or gets no answer.
        /// </summary>
        private static byte[] Answer(byte[] datagram, DeviceModel device)
        {
            if (datagram.Length < 2 + 4)
            {
                return null;
            }
            int frameLength = datagram.Length - 2;
            byte[] frame = new byte[frameLength - 2];
            Array.Copy(datagram, 2, frame, 0, frame.Length);
            byte[] crc = DeviceModel.Crc(frame, frame.Length);
            if (datagram[datagram.Length - 2] != crc[0] || datagram[datagram.Length - 1] != crc[1])
            {
                return null;
            }
            byte[] pdu = device.Answer(frame);
            if (pdu == null)
            {
                return null;
            }
            byte[] replyCrc = DeviceModel.Crc(pdu, pdu.Length);
            byte[] reply = new byte[2 + pdu.Length + 2];
            reply[0] = datagram[0];
            reply[1] = datagram[1];
            Array.Copy(pdu, 0, reply, 2, pdu.Length);
            reply[reply.Length - 2] = replyCrc[0];
            reply[reply.Length - 1] = replyCrc[1];
            return reply;
        }
    }
}
