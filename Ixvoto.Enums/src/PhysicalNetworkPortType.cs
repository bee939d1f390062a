/*
 * Port kinds; LAN shares Ethernet's value 2, and SatelliteAntenna takes 3.
 */
namespace Ixvoto.Enums
{
    public enum PhysicalNetworkPortType
    {
        None,
        Serial,
        Ethernet,

        LAN = Ethernet,
        SatelliteAntenna = 3
    }
}
