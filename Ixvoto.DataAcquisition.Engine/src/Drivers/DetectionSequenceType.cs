namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    using System;
    using Ixvoto.DataAcquisition.Engine.Binarization;

    /// <summary>
    /// type of detection sequence
    /// </summary>
    [Serializable]
    [ArchiveType(20150u)]
    public enum DetectionSequenceType
    {
        /// <summary>
        /// logical OR between detection rules
        /// </summary>
        Or,
        /// <summary>
        /// logical AND between detection rules
        /// </summary>
        And,
        // Name the driver generator uses.
        LogicalAndIF = And,
    }
}
