namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    ///  defines the accessors for the string length attribute
    /// </summary>
    public interface IStringLengthProperty
    {
        /// <summary>
        /// gets or sets the string length
        /// </summary>
        int StringLength { get; set; }
    }
}
