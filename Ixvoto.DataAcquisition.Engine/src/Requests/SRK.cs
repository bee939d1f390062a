namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// Keys of engine texts that are looked up elsewhere; the texts themselves are not held here.
    /// </summary>
    internal static class SRK
    {
        internal const string ClientDetection = "ClientDetection";

        internal const string ClientVerification = "ClientVerification";
    }
}
