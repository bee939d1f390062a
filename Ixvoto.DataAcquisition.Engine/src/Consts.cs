namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Constants of the engine's proxies.
    /// </summary>
    internal static class Consts
    {
        /// <summary>
        /// Type code a resource id proxy starts from before the archive sets it.
        /// </summary>
        internal const string DUMMY_RESOURCE_ID = Ixvoto.DataAcquisition.Common.Consts.DUMMY_RESOURCE_TYPE_CODE;

        /// <summary>
        /// Type code text of a proxy that holds no resource id.
        /// </summary>
        internal const string EMBEDDED_DEVICE2_TYPE_CODE = Ixvoto.DataAcquisition.Common.Consts.DUMMY_RESOURCE_TYPE_CODE;
    }
}
