namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Keys of engine texts that are looked up elsewhere; the texts themselves are not held here.
    /// </summary>
    internal static class L10kRes
    {
        internal const string LsReadOnlyVirtualMemoryAddress = "LsReadOnlyVirtualMemoryAddress";
    }
}
