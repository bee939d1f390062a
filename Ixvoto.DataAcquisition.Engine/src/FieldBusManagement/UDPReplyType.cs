namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// length is passed by ref and may be changed by the validator.
    /// </summary>
    public delegate bool StreamValidator(byte[] inputStream, ref int length);

    /// <summary>
    /// type of a reply received on udp
    /// </summary>
    public enum UDPReplyType
    {
        Matched = 0,
        Unmatched = 1,
        Timeout = 2,
        /// <summary>
        /// NumOf is a count of the reply types, not a reply type.
        /// </summary>
        NumOf = 3,

        // Names the reply window uses for the kinds above.
        NotMatched = Unmatched,
        NoReply = Timeout,
    }
}
