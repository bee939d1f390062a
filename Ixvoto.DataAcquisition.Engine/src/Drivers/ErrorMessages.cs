namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Keys of engine texts that are looked up elsewhere; the texts themselves are not held here.
    /// </summary>
    internal static class ErrorMessages
    {
        internal const string MemoryMapBadLink = "MemoryMapBadLink";

        internal const string MemoryMapBadLinkSize = "MemoryMapBadLinkSize";

        internal const string MemoryMapCorruptedData = "MemoryMapCorruptedData";

        internal const string MemoryMapInconsistentLenght = "MemoryMapInconsistentLenght";

        internal const string MemoryMapInconsistenteMemoryAddress = "MemoryMapInconsistenteMemoryAddress";
    }
}
