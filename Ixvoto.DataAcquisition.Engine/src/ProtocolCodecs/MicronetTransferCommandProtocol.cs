namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// protocol values of address 4
    /// </summary>
    public enum MicronetTransferCommandProtocol
    {
        /// <summary>
        /// micronet protocol
        /// </summary>
        Micronet = 0,
        /// <summary>
        /// modbus
        /// </summary>
        Modbus = 1,
        /// <summary>
        /// renvora
        /// </summary>
        Renvora = 2,
        /// <summary>
        /// lincus
        /// </summary>
        Lincus = 3,
    }
}
