using System.Collections.Generic;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace BinaryConversion
{
    /// <summary>
    /// Plans the discovery of devices at a set of network addresses using a set of candidate drivers.
    /// </summary>
    internal class ScanPlanRequest : PlannerRequest
    {
        /// <summary>
        /// The network address used as sender for Micronet discovery
        /// </summary>
        private const byte ScannerStationAddress = 238;

        /// <summary>
        /// The drivers to be tried on each address
        /// </summary>
        private List<Driver> _drivers;

        /// <summary>
        /// The network addresses to be scanned
        /// </summary>
        private List<uint> _addresses;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ScanPlanRequest"/> class.
        /// </summary>
        /// <param name="parentNetworkInterface">The parent network interface.</param>
        /// <param name="drivers">The drivers to be tried on each address.</param>
        /// <param name="addresses">The network addresses to be scanned.</param>
        public ScanPlanRequest(NetworkInterface parentNetworkInterface, List<Driver> drivers, List<uint> addresses)
            : base(parentNetworkInterface)
        {
            this._drivers = drivers;
            this._addresses = addresses;
        }

        /// <summary>
        /// Gets the reply once all planned discovery requests have finished.
        /// </summary>
        /// <returns>The scan completion reply, or null while requests are pending</returns>
        protected override DamReply FinalizeAndGetReply()
        {
            // Returning null tells the planner that discovery requests are still pending, so no
            // completion is reported early.
            if (!this.ArePlannedRequestsCompleted()) return null;

            return new ScanCompletedReply(this.ParentNetworkInterface);
        }

        /// <summary>
        /// Generates one discovery request per address and enabled protocol.
        /// </summary>
        /// <returns>The planned requests</returns>
        protected override List<DamRequest> GeneratePlannedRequests()
        {
            List<DamRequest> plan = new List<DamRequest>();
            // Progress is reset each time a plan is generated, so an earlier scan's counts do not
            // carry over.
            this.ParentNetworkInterface.ScanProgress = new ScanProgress(0, 0);

            // Each protocol's timeout starts from the global timeout and only ever grows to the
            // slowest driver that supports that protocol.
            uint micronetTimeout = this.ParentNetworkInterface.GlobalTimeout;
            uint modbusTimeout = this.ParentNetworkInterface.GlobalTimeout;

            foreach (Driver driver in this._drivers)
            {
                UpdateTimeout(ref micronetTimeout, NetworkProtocol.Micronet, driver);
                UpdateTimeout(ref modbusTimeout, NetworkProtocol.Modbus, driver);
            }

            // Example: a largest timeout of 200 becomes 600 when the NetworkWins flag is set.
            if ((this.ParentNetworkInterface.TimingPolicy & TimingPolicy.NetworkWins) == TimingPolicy.NetworkWins)
            {
                micronetTimeout *= 3;
                modbusTimeout *= 3;
            }

            // Each address yields up to two requests, one per enabled protocol, so 10 addresses
            // with both protocols enabled give 20 requests.
            foreach (uint address in this._addresses)
            {
                DeviceDetectionRequest discoveryRequest;
                if ((this.ParentNetworkInterface.ScanProtocols & NetworkProtocol.Micronet) == NetworkProtocol.Micronet)
                {
                    // The address is cast to byte, so values above 255 wrap; for example 300
                    // becomes 44.
                    MicronetNetworkCoordinates micronetCoordinates = new MicronetNetworkCoordinates(ScannerStationAddress, (byte)address);
                    discoveryRequest = new DeviceDiscoveryRequest(this.ParentNetworkInterface, this._drivers, micronetCoordinates, micronetTimeout);
                    plan.Add(discoveryRequest);
                }
                if ((this.ParentNetworkInterface.ScanProtocols & NetworkProtocol.Modbus) == NetworkProtocol.Modbus)
                {
                    // Every enabled protocol probes the same address with the full set of
                    // candidate drivers.
                    ModbusNetworkCoordinates modbusCoordinates = new ModbusNetworkCoordinates((byte)address);
                    discoveryRequest = new DeviceDiscoveryRequest(this.ParentNetworkInterface, this._drivers, modbusCoordinates, modbusTimeout);
                    plan.Add(discoveryRequest);
                }
            }

            return plan;
        }

        /// <summary>
        /// Raises the timeout to the driver's basic timeout when the driver supports the protocol.
        /// </summary>
        /// <param name="timeout">The timeout to be updated</param>
        /// <param name="protocol">The protocol the timeout refers to</param>
        /// <param name="driver">The driver to be considered</param>
        private static void UpdateTimeout(ref uint timeout, NetworkProtocol protocol, Driver driver)
        {
            // A driver without loaded anagraphics or a basic timeout leaves the timeout unchanged.
            if (!driver.IsAnagraphicsLoaded || driver.Anagraphics == null || !driver.Anagraphics.BasicTimeout.HasValue) return;
            // The driver must support every bit of the requested protocol, or the timeout is left
            // as it is.
            if ((driver.Anagraphics.NetworkProtocol & protocol) != protocol) return;

            uint driverTimeout = driver.Anagraphics.BasicTimeout.Value;
            // Only a larger value is taken, so the result is the maximum over the global timeout
            // and all qualifying drivers.
            if (driverTimeout > timeout)
            {
                timeout = driverTimeout;
            }
        }
    }
}
