namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// stop stop values of address 4
    /// </summary>
    public enum MicronetTransferCommandStopBits
    {
        /// <summary>
        /// 128 keeps this flag in its own bit of the same register value as the parity values,
        /// which are multiples of 32.
        /// </summary>
        OneStopBit=0,
        TwoStopBits=1*128,
    }
}
