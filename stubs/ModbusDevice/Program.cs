// Modbus device stand-in (stubs/ModbusDevice), not part of the program: a Modbus TCP responder on
// 127.0.0.1 for the data-acquisition engine's Modbus TCP bus. Each request (MBAP header + PDU) is
// answered by the device of DeviceModel.cs with the same transaction and protocol ids.
// Usage: ModbusDevice --port <port> --file <device.txt> [--silent-unit]; prints "listening <port>"
// when ready. With --silent-unit the device never answers, for the engine's time-out path.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ModbusDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 5020;
            string file = null;
            bool silent = false;
            for (int index = 0; index < args.Length; index++)
            {
                switch (args[index])
                {
                    case "--port": port = int.Parse(args[++index]); break;
                    case "--file": file = args[++index]; break;
                    case "--silent-unit": silent = true; break;
                    default: Console.Error.WriteLine("Unknown argument " + args[index]); return 2;
                }
            }
            DeviceModel device = file == null ? new DeviceModel() : DeviceModel.Load(file);
            // The listener is bound to the loopback address only, and without --port it uses 5020,
            // unlike a Modbus TCP server on a network, which serves at its own address on the
            // registered port 502.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening " + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.Out.Flush();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client, device, silent));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private static void Serve(TcpClient client, DeviceModel device, bool silent)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                byte[] header = new byte[7];
                while (ReadExactly(stream, header, header.Length))
                {
                    int length = (header[4] << 8) | header[5];
                    if (length < 2)
                    {
                        return;
                    }
                    byte[] pdu = new byte[length];
                    pdu[0] = header[6];
                    if (!ReadExactly(stream, pdu, 1, length - 1))
                    {
                        return;
                    }
                    byte[] reply = silent ? null : device.Answer(pdu);
                    if (reply == null)
                    {
                        continue;
                    }
                    byte[] frame = new byte[6 + reply.Length];
                    Array.Copy(header, frame, 4);
                    frame[4] = (byte)(reply.Length >> 8);
                    frame[5] = (byte)reply.Length;
                    Array.Copy(reply, 0, frame, 6, reply.Length);
                    stream.Write(frame, 0, frame.Length);
                }
            }
        }

        private static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            return ReadExactly(stream, buffer, 0, count);
        }

        private static bool ReadExactly(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read;
                try
                {
                    read = stream.Read(buffer, offset, count);
                }
                catch (IOException)
                {
                    return false;
                }
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
                count -= read;
            }
            return true;
        }
    }
}
