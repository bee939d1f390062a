namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// enumeration of the type of micronet transfer command that can be sent
    /// </summary>
    public enum MicronetTransferCommandType
    {
        /// <summary>
        /// The two types differ in CommandAndData length, 11 against 12.
        /// </summary>
        OldTransferCommand = 0,//CommandAndData length = 11
        NewTransferCommand = 1,//CommandAndData length = 12
    }
}
