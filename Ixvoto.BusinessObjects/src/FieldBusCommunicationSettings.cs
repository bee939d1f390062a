namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The field-bus adapter profiles; the numbers are the profile ids the DAM wrapper keeps
    /// (0 bus, 1 radio, 2 smart, 3 LAN, 4 LAN WiFi, 5 LAN with radio).
    /// </summary>
    public enum FieldBusCommunicationSettings
    {
        BusAdapter = 0,
        RadioAdapter = 1,
        SmartAdapter = 2,
        LanAdapter = 3,
        LanAdapterWiFi = 4,
        LanAdapterWithRadio = 5,
        ModbusTcpAdapter = 6,

        ADAPTERCAN2LAN = LanAdapter,
        WIFIADAPTERCAN2LAN = LanAdapterWiFi,
    }
}
