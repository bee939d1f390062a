namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Enum for Routing protocols that are used in device.
    /// </summary>
    public enum RoutingProtocol
    {
        /// <summary>
        /// No rounting protocol.
        /// </summary>
        None = 0,

        /// <summary>
        /// Not Initialized protocol.
        /// </summary>
        NotInitialized = 0,

        /// <summary>
        /// Micronet -NSI and Native drivers protocol.
        /// </summary>
        Micronet  = 1,

        /// <summary>
        /// ModbusNative -CommLink and Native drivers protocol.
        /// </summary>
        ModbusNative = 2,

        /// <summary>
        /// ModbusWithSmart -CommLink and Smart drivers protocol.
        /// </summary>
        ModbusWithSmart = 3,

        /// <summary>
        /// PCI -Sitio Plus and Native drivers protocol.
        /// </summary>
        PCI = 4,

        /// <summary>
        /// SMP- Ethernet and Smart driver protocol.
        /// </summary>
        SMI = 5,

        /// <summary>
        /// ModbusTcp -Smart driver protocol.
        /// </summary>
        ModbusTcp = 6,

        // Names the engine's callers use for the routes above.
        MicronetNative = Micronet,

        MicronetModbus = ModbusWithSmart,

        MicronetVirtualInterface = SMI,

        Modbus = ModbusNative,

        StandardModbus = ModbusNative,

        PCIModbus = PCI,

        SMIModbus = SMI,

        RP_NONE = None,

        RP_RS232 = Micronet,

        RP_FULL_AC = ModbusNative,

        RP_TECH2 = ModbusWithSmart,

        RP_PCI = PCI,

        RP_RX31 = SMI,

        RP_TCP_IP = ModbusTcp
    };
}
