namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Asks a Micronet device for its family and release.
    /// </summary>
    public class MicronetIdentificationFamilyAndReleaseCommand : MicronetIdentificationCommand
    {
        public MicronetIdentificationFamilyAndReleaseCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates)
        {
        }

        protected override MicronetIdentificationCommandInfoType InfoType
        {
            get { return MicronetIdentificationCommandInfoType.FamilyAndRelease; }
        }
    }
}
