namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Asks a Micronet device for its polycarbonate and PCH codes.
    /// </summary>
    public class MicronetIdentificationPolycarbonateCommand : MicronetIdentificationCommand
    {
        public MicronetIdentificationPolycarbonateCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates)
        {
        }

        protected override MicronetIdentificationCommandInfoType InfoType
        {
            get { return MicronetIdentificationCommandInfoType.Polycarbonate; }
        }
    }
}
