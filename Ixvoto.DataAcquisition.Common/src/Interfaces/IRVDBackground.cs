namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface encapsulating background rVD representation
    /// </summary>
    public interface IRVDBackground : IRVDElement
    {
        /// <summary>
        /// Gets the background image file path.
        /// </summary>
        /// <value>The background image.</value>
        string BackgroundImage { get; }

        /// <summary>
        /// Gets the x offset.
        /// </summary>
        /// <value>The x offset.</value>
        int XOffset { get; }

        /// <summary>
        /// Gets the y offset.
        /// </summary>
        /// <value>The y offset.</value>
        int YOffset { get; }
    }
}
