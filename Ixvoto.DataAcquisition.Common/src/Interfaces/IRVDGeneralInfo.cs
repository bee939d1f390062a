namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface describing general information like Blink Time and Time Drive Key.
    /// </summary>
    public interface IRVDGeneralInfo
    {

        /// <summary>
        /// Gets the blink time.
        /// </summary>
        /// <value>The blink time.</value>
        int BlinkTime { get; }

        /// <summary>
        /// Gets the buttons drive key time.
        /// </summary>
        /// <value>The buttons drive key time.</value>
        int KeyPressedTime { get; }
    }
}
