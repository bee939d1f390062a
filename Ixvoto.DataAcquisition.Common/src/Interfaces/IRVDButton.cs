namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Inteface encapsulating button information
    /// </summary>
    public interface IRVDButton : IRVDElement
    {
        /// <summary>
        /// Gets the "on" image file path.
        /// </summary>
        /// <value>The on image.</value>
        string DownImage { get; }

        /// <summary>
        /// Gets the "off" image file path.
        /// </summary>
        /// <value>The off image.</value>
        string UpImage { get; }

        /// <summary>
        /// Gets the x dim.
        /// </summary>
        /// <value>The x dim.</value>
        int XDim { get; }

        /// <summary>
        /// Gets the y dim.
        /// </summary>
        /// <value>The y dim.</value>
        int YDim { get; }

        /// <summary>
        /// Gets the function code.
        /// </summary>
        /// <value>The function code.</value>
        int FunctionCode { get; }
    }
}
