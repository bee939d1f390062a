namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Class encapsulating key information.
    /// </summary>
    public interface IInterfaceKey
    {
        /// <summary>
        /// Gets the firmware family.
        /// </summary>
        /// <value>The firmware family.</value>
        uint FirmwareFamily { get; }

        /// <summary>
        /// Gets the firmware release.
        /// </summary>
        /// <value>The firmware release.</value>
        uint FirmwareRelease { get; }

        /// <summary>
        /// Gets the licence number.
        /// </summary>
        /// <value>The licence number.</value>
        uint LicenceNumber { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is alive.
        /// </summary>
        /// <value><c>true</c> if this instance is alive; otherwise, <c>false</c>.</value>
        bool IsAlive { get; }
    }
}
