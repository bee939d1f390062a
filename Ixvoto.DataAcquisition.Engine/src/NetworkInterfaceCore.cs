using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// What a network interface keeps in the engine's configuration: its id and description, its
    /// timings, how it was configured and its registered devices.
    /// </summary>
    [Serializable]
    public abstract class NetworkInterfaceCore
    {
        #region PIDs
        private const uint ID_PID = 1;
        private const uint DESCRIPTION_PID = 2;
        private const uint GLOBAL_TIMEOUT_PID = 3;
        private const uint GLOBAL_POLLING_RATE_PID = 4;
        private const uint GLOBAL_RETRY_COUNT_PID = 5;
        private const uint GLOBAL_NO_LINK_LIMIT_PID = 6;
        private const uint CONFIGURATION_ARGUMENTS_PID = 7;
        private const uint REGISTERED_DEVICES_PID = 8;
        #endregion

        protected NetworkInterfaceCore()
        {
            RegisteredDevices = new DeviceCollection();
        }

        [ArchiveProperty(ID_PID)]
        public uint Id { get; set; }

        [ArchiveProperty(DESCRIPTION_PID)]
        public string Description { get; set; }

        /// <summary>
        /// Milliseconds a device may take to answer.
        /// </summary>
        [ArchiveProperty(GLOBAL_TIMEOUT_PID)]
        public uint GlobalTimeout { get; set; }

        /// <summary>
        /// Longest pause, in milliseconds, between two accesses on the bus.
        /// </summary>
        [ArchiveProperty(GLOBAL_POLLING_RATE_PID)]
        public uint GlobalPollingRate { get; set; }

        [ArchiveProperty(GLOBAL_RETRY_COUNT_PID)]
        public uint GlobalRetryCount { get; set; }

        /// <summary>
        /// Failed reads in a row after which a device is reported as not answering.
        /// </summary>
        [ArchiveProperty(GLOBAL_NO_LINK_LIMIT_PID)]
        public uint GlobalNoLinkLimit { get; set; }

        [ArchiveProperty(CONFIGURATION_ARGUMENTS_PID)]
        public NetworkInterfaceConfigurationArguments NetworkInterfaceConfigurationArguments { get; set; }

        /// <summary>
        /// Devices the acquisition works on.
        /// </summary>
        [ArchiveProperty(REGISTERED_DEVICES_PID)]
        public DeviceCollection RegisteredDevices { get; set; }
    }
}
