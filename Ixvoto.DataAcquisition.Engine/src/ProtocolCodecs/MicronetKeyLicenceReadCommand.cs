using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Reads the interface key's first 16 bytes of memory, whose bytes 8 to 11 hold its licence
    /// number.
    /// </summary>
    public class MicronetKeyLicenceReadCommand : MicronetPhysicalReadCommand
    {
        private const ushort LICENCE_AREA_START = 0;
        private const ushort LICENCE_AREA_LENGTH = 16;

        public MicronetKeyLicenceReadCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates, new PhysicalAddress(LICENCE_AREA_START, LICENCE_AREA_LENGTH))
        {
        }
    }
}
