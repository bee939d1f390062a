/*
 * Runs the data-acquisition engine's jobs the way a host does: each test builds a
 * DataAcquisitionModule, creates a Modbus interface on some hardware and waits on the engine's
 * events through ManualResetEvents with time-outs. Device processes are started with dotnet from
 * the stubs folder and killed in finally blocks. Tests that read devices also need a driver, so
 * DriverFolder writes one into a fresh temporary folder first. The remote test serves a second
 * module's commands over a loopback TCP socket, so a local module reaches the device only through
 * that module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Xunit;

namespace Ixvoto.Tests.DataAcquisition
{
    /// <summary>
    /// Jobs of the data-acquisition engine, through DataAcquisitionModule as a host uses it, against
    /// the device stand-ins of stubs/ (ModbusDevice, UdpAdapter) serving stubs/ModbusDevice/device.txt:
    /// unit 1, family "1234", holding register 100 = 250, register 200 = 0.
    /// </summary>
    public class EngineJobTests
    {
        /// <summary>
        /// One fieldbus policy shared by these tests; the remote test passes its own, with 3000 in
        /// place of 500 as first value.
        /// </summary>
        private static readonly FieldbusPolicy Policy = new FieldbusPolicy(500, 10, 1, 3);

        [Fact]
        public void ConfiguredInterface_IsSavedAndLoadedByAnotherModule()
        {
            IDataAcquisitionModule dam = new DataAcquisitionModule();
            // No process is started on this port: the test uses only the interface's stored
            // settings, not a connection.
            Assert.NotNull(dam.CreateInterface(3, "plant", Settings(new ModbusTcpIpInterface(new IPEndPoint(IPAddress.Loopback, FreePort()))), Policy));
            IDataAcquisitionModule other = new DataAcquisitionModule();
            // Stays null unless ConfigurationLoaded fires; then loaded.Keys throws and the test
            // fails.
            Dictionary<uint, NetworkInterfaceStatus> loaded = null;
            ((DataAcquisitionModule)other).ConfigurationLoaded += (sender, e) => loaded = e.Value;

            // The saved configuration of one module goes straight into another, so interface 3 and
            // its description must come through the save and load alone.
            other.LoadConfiguration(dam.SaveConfiguration());

            Assert.Equal(new uint[] { 3 }, loaded.Keys);
            Assert.Equal("plant", other.NetworkInterfaces[3].Description);
        }

        [Fact]
        public void TimeValue_IsArchivedAndReadBack_AsIsTheSizeOfANumericValue()
        {
            TimeDataValue time = new TimeDataValue();
            time.SetValue(new DateTime(1, 1, 1, 10, 20, 30));
            NumericDataValue number = new NumericDataValue(true, 0, NumericDataValueBinarySize.Two);

            // BinaryClone archives a value and reads it back; the time is set on the smallest
            // date, so only the time of day is checked.
            Assert.Equal(new DateTime(1, 1, 1, 10, 20, 30), ((TimeDataValue)BinarizationHelpers.BinaryClone(time)).GetValue());
            Assert.Equal(NumericDataValueBinarySize.Two, ((NumericDataValue)BinarizationHelpers.BinaryClone(number)).BinaryDataSize);
        }

        [Fact]
        public void NotAndNegation_OfABooleanReadAsTrue_GiveFalse()
        {
            // A controller's true need not be 0x01: any non-zero byte reads as true.
            foreach (RpnOperator unary in new RpnOperator[] { new RpnOperatorNot(), new RpnOperatorNegate() })
            {
                BooleanDataValue value = new BooleanDataValue();
                value.RawBytes = new byte[] { 0x02 };
                RpnItemStack stack = new RpnItemStack();
                stack.Push(new RpnValue(value));

                // Solve reports success; the operator is then expected to have replaced the pushed
                // value with its result.
                Assert.True(unary.Solve(stack, null));
                // GetValue returns an object, so the comparison is with a boxed false.
                Assert.Equal(false, stack.PopValue().GetValue());
            }
        }

        [Fact]
        public void ModbusTcp_SilentDevice_TimesOutAndTheScanFindsNothing()
        {
            int port = FreePort();
            // The test expects a device started with --silent-unit to leave each request
            // unanswered, so every access times out and the scan's list comes back empty.
            Process device = StartStandIn("ModbusDevice", "--port " + port + " --silent-unit");
            try
            {
                IDaNetworkInterface modbus = ModbusTcp(port);

                Assert.Empty(Scan(modbus));
            }
            finally
            {
                // Killed in finally so the process doesn't outlive a failing assertion.
                device.Kill();
            }
        }

        [Fact]
        public void ModbusTcp_ReadsTheResourceValue_AndWritesAParameter()
        {
            int port = FreePort();
            Process device = StartStandIn("ModbusDevice", "--port " + port);
            try
            {
                ReadAndWrite(new ModbusTcpIpInterface(new IPEndPoint(IPAddress.Loopback, port)));
            }
            finally
            {
                device.Kill();
            }
        }

        [Fact]
        public void LanAdapter_ReadsTheResourceValue_AndWritesAParameterOverUdp()
        {
            int mainPort = FreePort();
            int modbusPort = FreePort();
            // FreePort gives numbers free for TCP on loopback; the adapter binds one UDP socket on
            // each and serves both with the same device.
            Process adapter = StartStandIn("UdpAdapter", "--main-port " + mainPort + " --modbus-port " + modbusPort);
            try
            {
                // UDPSettings takes the ports as ushort; FreePort's numbers always fit.
                LANAdapterInterface lanAdapter = new LANAdapterInterface { UDPSettings = new UDPSettings(IPAddress.Loopback, (ushort)mainPort, (ushort)modbusPort) };
                ReadAndWrite(lanAdapter);
            }
            finally
            {
                adapter.Kill();
            }
        }

        [Fact]
        public void RemoteEngine_ScansTheDeviceOfItsInterface_ThroughCommandsOverTcp()
        {
            int port = FreePort();
            Process device = StartStandIn("ModbusDevice", "--port " + port);
            // Port 0 lets the system choose; the interface at 337 is given the chosen endpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            try
            {
                // The remote engine: a module with one Modbus TCP interface, its commands served over TCP by this host.
                DataAcquisitionModule remote = new DataAcquisitionModule();
                Assert.NotNull(remote.CreateInterface(7, "plant", Settings(new ModbusTcpIpInterface(new IPEndPoint(IPAddress.Loopback, port))), Policy));
                // Static hooks: an identity encoder and a decoder that joins the received chain
                // with MergeAll, so commands travel as plain bytes; the setting holds for the rest
                // of the process.
                DamRemoteHelpers.Encoder = data => data;
                DamRemoteHelpers.Decoder = chain => chain.MergeAll();
                listener.Start();
                // A background thread, so it can't keep the test process alive; it serves a single
                // client.
                new Thread(() => ServeRemoteCommands(listener, remote)) { IsBackground = true }.Start();

                // Setting up the bus asks the remote engine for its interfaces (RCGetInterfaceInfo);
                // each access of the scan travels as an RCInjectFieldBusAccess.
                IDataAcquisitionModule local = new DataAcquisitionModule { DriverFolder = DriverFolder() };
                IDaNetworkInterface remoteInterface = local.CreateInterface(1, "remote", Settings(new VirtualLANAdapterInterface((IPEndPoint)listener.LocalEndpoint)), new FieldbusPolicy(3000, 10, 1, 3));

                Assert.Equal(new[] { 1 }, Scan(remoteInterface));
            }
            finally
            {
                // Stopping the listener ends a pending accept with a SocketException, which
                // ServeRemoteCommands catches.
                listener.Stop();
                device.Kill();
            }
        }

        /// <summary>
        /// Scans the device, registers it and runs the acquisition until its resource is on the
        /// blackboard; then writes 300 into its parameter and reads it back.
        /// </summary>
        private static void ReadAndWrite(InterfaceType hardware)
        {
            IDataAcquisitionModule dam = new DataAcquisitionModule { DriverFolder = DriverFolder() };
            IDaNetworkInterface networkInterface = dam.CreateInterface(1, "field bus", Settings(hardware), Policy);
            // The interface must first detect unit 1 before its resources can be scanned.
            Assert.Equal(new[] { 1 }, Scan(networkInterface));
            ManualResetEvent resourcesRead = new ManualResetEvent(false);
            // Handlers are attached before each Start call so an event raised quickly can't be
            // missed.
            networkInterface.ScanForResourcesTerminated += (sender, e) => resourcesRead.Set();
            networkInterface.StartScanForResources(new List<uint> { 1 });
            Assert.True(resourcesRead.WaitOne(20000));
            // Only registered devices take part in the acquisition loop started next.
            networkInterface.RegisterDevices(new List<uint> { 1 });
            ManualResetEvent loopDone = new ManualResetEvent(false);
            networkInterface.AcquisitionLoopCompleted += (sender, e) => loopDone.Set();
            networkInterface.StartAutoAcquisition();
            Assert.True(loopDone.WaitOne(20000));
            // One completed loop is enough to put the resource on the blackboard.
            networkInterface.StopAutoAcquisition();

            IDaDevice device = networkInterface.RegisteredDevices[0];
            ResourceCoordinates register100 = new ResourceCoordinates(1, device.Id, new ResourceId("TEMP"));
            // TEMP is the driver's resource on holding register 100, which the device file sets to
            // 250.
            Assert.Equal(250m, dam.Blackboard.GetResourceValue(register100).GetValue());

            IParameterOperationHandler parameters = device.GetParameterOperationHandler(0, 0, 1);
            // The first parameter is the driver's only one, id 2; GetEmptyDataValue gives a value
            // of its type to fill.
            IDataValue value = parameters.GetParameters(null)[0].GetEmptyDataValue();
            value.SetValue(300m);
            IDictionary<uint, bool> written = null;
            IDictionary<uint, IDataValue> read = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // One event serves both handlers; it is reset between the write and the read so the
            // read waits for its own result.
            parameters.WritingTerminated += (sender, e) => { written = e.WritingOperationsStatus; done.Set(); };
            parameters.ReadingTerminated += (sender, e) => { read = e.RetrievedParametersValues; done.Set(); };
            // Keyed by parameter id 2, as declared in DriverFolder; written[2] reports whether
            // that write succeeded.
            parameters.StartValuesWriting(new Dictionary<uint, IDataValue> { { 2, value } });
            Assert.True(done.WaitOne(10000) && written[2]);
            done.Reset();
            parameters.StartValuesAcquisition(new List<uint> { 2 }, false);
            Assert.True(done.WaitOne(10000));
            // Reading 300 back shows the write reached register 200, whose file value is 0.
            Assert.Equal(300m, read[2].GetValue());
        }

        private static IDaNetworkInterface ModbusTcp(int port)
        {
            IDataAcquisitionModule dam = new DataAcquisitionModule { DriverFolder = DriverFolder() };
            return dam.CreateInterface(1, "modbus", Settings(new ModbusTcpIpInterface(new IPEndPoint(IPAddress.Loopback, port))), Policy);
        }

        private static InterfaceSettings Settings(InterfaceType hardware)
        {
            // The Modbus protocol gets serial port settings even when the hardware is TCP or UDP.
            ListOfPortSettings ports = new ListOfPortSettings { { NetworkProtocol.Modbus, new BasicSerialPortSettings() } };
            return new InterfaceSettings { NetworkProtocol = NetworkProtocol.Modbus, InterfaceType = hardware, ListOfSerialSettings = ports };
        }

        private static int[] Scan(IDaNetworkInterface networkInterface)
        {
            ManualResetEvent terminated = new ManualResetEvent(false);
            networkInterface.ScanForDevicesTerminated += (sender, e) => terminated.Set();
            // Returns the addresses of the detected devices, for example {1} when unit 1 answers.
            networkInterface.StartScanForDevices(new List<uint> { 1 });
            // Waits up to 30 seconds; if the scan never ends the assertion fails.
            Assert.True(terminated.WaitOne(30000));
            List<int> found = new List<int>();
            foreach (IDaDevice device in networkInterface.DetectedDevices)
            {
                found.Add(device.Id.Address);
            }
            return found.ToArray();
        }

        /// <summary>
        /// A folder holding one driver file: a Modbus device of model "1234" (its family string),
        /// with holding register 100 as resource and register 200 as parameter.
        /// </summary>
        private static string DriverFolder()
        {
            // A new folder per call, named by a Guid in "N" form (32 hex digits), so calls and
            // runs never share driver files.
            string folder = Path.Combine(Path.GetTempPath(), "dam-drivers-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Model 1234 is the code the family rule below maps the device's family "1234" to.
            ASCIIIdentityCode model = new ASCIIIdentityCode(1234, IdentityCodeClass.AsModelCode);
            Driver driver = new Driver();
            driver.Anagraphics = new Anagraphics
            {
                OriginalFilename = "stand-in.drv",
                GenerationGuid = Guid.NewGuid(),
                NetworkProtocol = NetworkProtocol.Modbus,
                DetectionSequence = new DetectionSequence { new DalvatoModbusFamilyRule(new uint[] { 1234 }) { IdentityCodeClass = IdentityCodeClass.AsModelCode } },
                AnagraphicLookup = new SerializableDictionary<IdentityCode, AnagraphicRecord> { { model, new AnagraphicRecord("Stand-in", "Stand-in") } },
                Models = new IdentityCode[] { model },
            };
            driver.AutoAcquisitionBody = new AutoAcquisitionBody();
            // Resource id 1 reads one 16-bit holding register at 100.
            driver.AutoAcquisitionBody.Resources.Add(1, new NumericResourceSpecification
            {
                Id = 1,
                ResourceId = new ResourceIdProxy(new ResourceId("TEMP")),
                ValueAccessCoordinates = new AccessCoordinates { MemoryAddress = new ModbusRegisterAddress_H10H03(100, 1), BitCount = 16 },
            });
            driver.ParametersBody = new ParametersBody();
            // Parameter id 2 reads and writes one 16-bit register at 200, in access class 0.
            driver.ParametersBody.Parameters.Add(2, new NumericParameterSpecification
            {
                Id = 2,
                ResourceId = new ResourceIdProxy(new ResourceId("SET")),
                AccessClasses = new[] { 0 },
                ValueAccessCoordinates = new AccessCoordinates { MemoryAddress = new ModbusRegisterAddress_H10H03(200, 1), BitCount = 16 },
            });
            // The module loads drivers from this file in its DriverFolder.
            driver.SaveBinary(Path.Combine(folder, "stand-in.drv"));
            // Ends with a directory separator, the form DriverFolder is given in every use here.
            return folder + Path.DirectorySeparatorChar;
        }

        private static int FreePort()
        {
            // Binding port 0 makes the system pick a free port, which is read back and released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts a device stand-in of stubs/ on the sample device and waits until it listens.
        /// </summary>
        private static Process StartStandIn(string name, string arguments)
        {
            // The stubs folder is taken one level above the test's base directory.
            string stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs");
            string program = Path.Combine(stubs, name, "bin", name + ".dll");
            string device = Path.Combine(stubs, "ModbusDevice", "device.txt");
            // Paths are quoted so spaces survive; every program is given the sample device file.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + program + "\" " + arguments + " --file \"" + device + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            Process process = Process.Start(start);
            // ReadLine blocks until the program prints its "listening" line after binding, so no
            // request is sent too early; if the process exits first, ReadLine returns null and the
            // assertion fails.
            Assert.StartsWith("listening", process.StandardOutput.ReadLine());
            return process;
        }

        private static void ServeRemoteCommands(TcpListener listener, DataAcquisitionModule remote)
        {
            try
            {
                // Accepts one client; disposing closes its socket when the loop ends.
                using (Socket client = listener.AcceptSocket())
                {
                    byte[] buffer = new byte[65536];
                    int length;
                    // Receive returns 0 when the client closes, which ends the loop.
                    while ((length = client.Receive(buffer)) > 0)
                    {
                        // The pause lets the rest of a request arrive; the loop below appends
                        // whatever is waiting, so a request split over several segments is
                        // executed whole.
                        Thread.Sleep(100);
                        while (client.Available > 0)
                        {
                            // Appends after the bytes already held, into the space left in the
                            // 65536-byte buffer.
                            length += client.Receive(buffer, length, buffer.Length - length, SocketFlags.None);
                        }
                        byte[] request = new byte[length];
                        Array.Copy(buffer, request, length);
                        // ExecuteRemote runs the command on the remote module and its reply goes
                        // back in one Send.
                        client.Send(remote.ExecuteRemote(request));
                    }
                }
            }
            catch (SocketException)
            {
            }
        }
    }
}
