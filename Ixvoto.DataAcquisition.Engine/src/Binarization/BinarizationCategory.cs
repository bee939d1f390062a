namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    /// <summary>
    /// category of an object during binarization
    /// </summary>
    public enum BinarizationCategory
    {
        /// <summary>
        /// NullObject is 0, so a default value means null.
        /// </summary>
        NullObject = 0,
        ValueType = 1,
        Enum = 2,
        String = 3,
        Type = 4,
        Array = 5,
        IDictionary = 6,
        IList = 7,
        DefaultObject = 8,
    }
}
