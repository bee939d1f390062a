namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Asks the interface key for its firmware family and release.
    /// </summary>
    public class MicronetKeyVerCommand : MicronetIdentificationCommand
    {
        public MicronetKeyVerCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates)
        {
        }

        protected override MicronetIdentificationCommandInfoType InfoType
        {
            get { return MicronetIdentificationCommandInfoType.FamilyAndRelease; }
        }
    }
}
