using System;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// What a driver's devices need from the bus: the address ranges they can have (pairs of
    /// LowAddressBound[i]..HighAddressBound[i]), their serial settings and smart adapter settings.
    /// </summary>
    [Serializable]
    [ArchiveType(20053)]
    public class Limitations
    {
        private const uint LOW_ADDRESS_BOUND_PID = 1;
        private const uint HIGH_ADDRESS_BOUND_PID = 2;
        private const uint SERIAL_PORT_SETTINGS_PROXY_PID = 3;
        private const uint SMART_ADAPTER_SETTINGS_PROXY_PID = 4;

        [ArchiveProperty(LOW_ADDRESS_BOUND_PID)]
        public uint[] LowAddressBound { get; set; }

        [ArchiveProperty(HIGH_ADDRESS_BOUND_PID)]
        public uint[] HighAddressBound { get; set; }

        [ArchiveProperty(SERIAL_PORT_SETTINGS_PROXY_PID)]
        public SerialPortSettingsProxy SerialPortSettingsProxy { get; set; }

        [ArchiveProperty(SMART_ADAPTER_SETTINGS_PROXY_PID)]
        public SmartAdapterSettingsProxy SmartAdapterSettingsProxy { get; set; }

        /// <summary>
        /// Null when the driver gives no serial settings.
        /// </summary>
        public SerialPortSettings SerialPortSettings
        {
            get { return SerialPortSettingsProxy == null ? null : SerialPortSettingsProxy.SerialPortSettings; }
        }

        /// <summary>
        /// True when the address lies in one of the ranges, or when no range is given.
        /// </summary>
        public bool IsAddressAllowed(uint address)
        {
            if (LowAddressBound == null || HighAddressBound == null || LowAddressBound.Length == 0)
            {
                return true;
            }
            int ranges = Math.Min(LowAddressBound.Length, HighAddressBound.Length);
            for (int index = 0; index < ranges; index++)
            {
                if (address >= LowAddressBound[index] && address <= HighAddressBound[index])
                {
                    return true;
                }
            }
            return false;
        }
    }
}
