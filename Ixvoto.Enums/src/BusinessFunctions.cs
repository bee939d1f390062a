namespace Ixvoto.Enums
{
    /// <summary>
    /// Business functions (permission areas) by the group and name the pages give them, valued as
    /// BusinessFunctionConstants: the discovery of new devices is NETWORK_DISCOVERY (3).
    /// </summary>
    public static class BusinessFunctions
    {
        public enum Common
        {
            DEVICE_NEWS = 3
        }
    }
}
