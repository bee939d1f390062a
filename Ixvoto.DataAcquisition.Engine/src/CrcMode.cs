namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Variant of the CRC that guards the engine's archives.
    /// </summary>
    public enum CrcMode
    {
        /// <summary>
        /// CRC-16 with the reflected polynomial 0xA001 from 0xFFFF, low byte first.
        /// </summary>
        New = 0,
    }
}
