namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface encapsulating graphic items statuses.
    /// </summary>
    public interface IRVDGraphicItemStatus
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is blinking.
        /// </summary>
        /// <value><c>true</c> if this instance is blinking; otherwise, <c>false</c>.</value>
        bool IsBlinking { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is on.
        /// </summary>
        /// <value><c>true</c> if this instance is on; otherwise, <c>false</c>.</value>
        bool IsOn { get; }
    }
}
