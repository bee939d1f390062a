namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Asks a Dalvato Modbus device for its family code (first four ASCII characters) and release
    /// (characters five to eight of the reply).
    /// </summary>
    public class ModbusDalvatoFamilyAndReleaseIdentificationCommand : ModbusDalvatoIdentificationCommand
    {
        public ModbusDalvatoFamilyAndReleaseIdentificationCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates)
        {
        }

        protected override byte ObjectId
        {
            get { return 0x00; }
        }
    }
}
