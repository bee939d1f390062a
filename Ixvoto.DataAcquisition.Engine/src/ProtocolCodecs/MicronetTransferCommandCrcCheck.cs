namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// CrcCheck vallue of address 4
    /// </summary>
    public enum MicronetTransferCommandCrcCheck
    {
        /// <summary>
        /// the module interface will do a crc check
        /// </summary>
        EnableModuleInterfaceCrcCheck = 0,
        /// <summary>
        /// the module interface will not do a crc check
        /// </summary>
        DisableModuleInterfaceCrcCheck = 1,
    }
}
