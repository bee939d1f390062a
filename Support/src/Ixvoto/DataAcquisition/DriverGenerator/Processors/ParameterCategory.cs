namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Property bits of a parameter beyond its access properties.
    /// </summary>
    [System.Flags]
    public enum ParameterCategory : uint
    {
        /// <summary>
        /// The parameter is a tag property.
        /// </summary>
        CATEGORY_TAG_PROPERTY = 0x10
    }
}
