namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// parity values of address 4
    /// </summary>
    public enum MicronetTransferCommandParity
    {
        /// <summary>
        /// use the parity define in the micronet protocol
        /// </summary>
        Micronet = 0*32,
        /// <summary>
        /// none is the parity type
        /// </summary>
        None = 1*32,
        /// <summary>
        /// Even is the parity type
        /// </summary>
        Even = 2*32,
        /// <summary>
        /// Odd is the parity type
        /// </summary>
        Odd = 3*32,
    }
}
