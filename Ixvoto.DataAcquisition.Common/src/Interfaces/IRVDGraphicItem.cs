namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface encapsulating a graphic item.
    /// </summary>
    public interface IRVDGraphicItem : IRVDElement
    {
        /// <summary>
        /// Gets the "on" image file path.
        /// </summary>
        /// <value>The on image.</value>
        string OnImage { get; }

        /// <summary>
        /// Gets the "blink" image file path.
        /// </summary>
        /// <value>The blink image.</value>
        string BlinkImage { get; }
    }
}
