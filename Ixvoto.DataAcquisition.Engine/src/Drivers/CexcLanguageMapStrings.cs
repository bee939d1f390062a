namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Keys of the engine's language map. Each key stands for a numbered text of the map; the
    /// text itself is not held here.
    /// </summary>
    internal static class CexcLanguageMapStrings
    {
        internal const string LS_000211_RpnOpParseFailed = "LS_000211";

        internal const string LS_001041 = "LS_001041";

        internal const string LS_001042 = "LS_001042";

        internal const string LS_001087 = "LS_001087";
    }
}
