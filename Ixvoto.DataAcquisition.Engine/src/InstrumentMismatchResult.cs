namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// indicates the result of a InstrumentMismatchResult
    /// </summary>
    public enum InstrumentMismatchResult
    {
        /// <summary>
        /// no evaluation done
        /// </summary>
        NotComputed,
        /// <summary>
        /// the instrument mismatch failed 
        /// </summary>
        Failed,
        /// <summary>
        /// all reguired reply were received and corresponds
        /// </summary>
        Successful,
        /// <summary>
        /// some required reply were not received
        /// </summary>
        NoLink,
    }
}
