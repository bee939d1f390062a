using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// This AtomicRequest performs the client detection to assert client balance at startup and device power-up 
    /// or communication recovery
    /// </summary>
    public abstract class ClientDetectionRequest : MultiAddressRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ClientDetectionRequest"/> class.
        /// </summary>
        /// <param name="device">The device whose client is being detected</param>
        public ClientDetectionRequest(Device device)
            : base(device, PriorityQueueLevel.AlarmsOrDevicesDetection)
        {
        }

        /// <summary>
        /// When overridden in a derived class, provides the addresses to be read from the device
        /// </summary>
        /// <param name="driver"></param>
        /// <returns></returns>
        protected override MemoryAddressCollection ProvideAddresses(Driver driver)
        {
            // All three address groups go into one collection so the device is read in a single
            // multi-address pass.
            MemoryAddressCollection addresses = new MemoryAddressCollection();

            // Acquire Resource detection addresses
            driver.GetResourceDetectionAddresses(addresses);

            // Acquire Network detection addresses
            driver.GetNetworkCommandsDetectionAddresses(addresses);

            // Acquire RVD detection addresses
            driver.GetRVDDetectionAddresses(addresses);

            return addresses;
        }

        /// <summary>
        /// Finalizes the request by handing the acquired memory map to <see cref="M:ManageMemoryMap"/>.
        /// </summary>
        /// <param name="map">The memory map acquired from the device</param>
        /// <returns>The request reply</returns>
        protected override DamReply MultiAddressRequestFinalizer(MemoryMap map)
        {
            // The subclasses differ only in what they do with the map, so finalizing is left to
            // ManageMemoryMap.
            return this.ManageMemoryMap(map);
        }

        /// <summary>
        /// Performs the specialized actions deriving from the memory map acquired during the performing of 
        /// the operation
        /// </summary>
        /// <param name="memoryMap">The memory map acquired from the device</param>
        /// <returns>The request reply</returns>
        protected abstract DamReply ManageMemoryMap(MemoryMap memoryMap);
   }
}
