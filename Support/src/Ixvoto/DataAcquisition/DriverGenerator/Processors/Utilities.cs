namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Small helpers of the processors.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// An array of the given length with every element set to value.
        /// </summary>
        public static T[] CreateArray<T>(T value, int length)
        {
            T[] result = new T[length];
            for (int i = 0; i < length; i++)
                result[i] = value;
            return result;
        }
    }
}
