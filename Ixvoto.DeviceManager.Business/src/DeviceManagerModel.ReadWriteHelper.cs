namespace Ixvoto.DeviceManager.Business
{
    public partial class DeviceManagerModel
    {
        /// <summary>
        /// Addresses of parameters for block reads and writes.
        /// </summary>
        public static class ReadWriteHelper
        {
            /// <summary>
            /// Address of the parameter value or protection block: the Modbus register when
            /// useModbusAddress is set, the Micronet address otherwise.
            /// </summary>
            public static ushort NormalizzaIndirizzoMicronetModbusPerOperazBlocchi(Parameter parameter, bool useModbusAddress, MemoryBlockCollectionType memoryBlockCollectionType)
            {
                if (memoryBlockCollectionType == MemoryBlockCollectionType.Protection)
                {
                    return useModbusAddress ? parameter.ModbusProtectionAddress : parameter.MicronetProtectionAddress;
                }
                return useModbusAddress ? parameter.ModbusAddress : parameter.MicronetAddress;
            }
        }
    }
}
