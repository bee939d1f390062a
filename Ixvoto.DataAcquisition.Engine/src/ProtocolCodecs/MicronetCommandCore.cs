namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Codes shared by the Micronet commands.
    /// </summary>
    public static class MicronetCommandCore
    {
        /// <summary>
        /// Reply codes of a Micronet write: 0x05 done, 0x06 done with a warning (the codes the
        /// physical write also answers with).
        /// </summary>
        public enum MicronetCommandAcronymous : byte
        {
            ReturnSuccess = 0x05,
            ReturnWarning = 0x06,
        }

        /// <summary>
        /// Version request: asks a device for a piece of its identification (0x56, sent as 0xD6
        /// with the force-answer bit, as the device manager's Micronet helper has it); the reply
        /// carries the same code.
        /// </summary>
        public const byte VERSION_REQUEST = 0x56;

        /// <summary>
        /// Logical read (0xD5 on the line with the force-answer bit); the reply carries the same code.
        /// </summary>
        public const byte LOGICAL_READ = 0x55;

        /// <summary>
        /// Logical write (0xD7 on the line with the force-answer bit); the reply is an ACK or NACK.
        /// </summary>
        public const byte LOGICAL_WRITE = 0x57;
    }
}
