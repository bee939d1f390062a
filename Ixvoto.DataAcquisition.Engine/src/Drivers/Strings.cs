namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Keys of engine texts that are looked up elsewhere; the texts themselves are not held here.
    /// </summary>
    internal static class Strings
    {
        internal const string STRING_FILL_FAIL = "STRING_FILL_FAIL";
    }
}
