namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Keys of the data dictionary entries built by the processors.
    /// </summary>
    public static class DataDictionaryConstants
    {
        public const string MEMORY = "MEMORY";
    }
}
