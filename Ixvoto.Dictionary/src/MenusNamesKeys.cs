namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Keys of the menu labels (DictionaryTable.Menu) the pages' titles name, as the labels
    /// DictionaryConstants numbers: the discovery wizard's levels are Settings (SETTINGS_1),
    /// Networks (NETWORKS_1) and Discover (DISCOVER_1), its steps "Step n" (STEP_1).
    /// </summary>
    public static class MenusNamesKeys
    {
        public const string MAIN_MENU_SETTINGS = "1039";
        public const string DISCOVERY = "1052";
        public const string NETWORKS_DISCOVERY = "1056";
        public const string DEVICE_DISCOVERY_NEW = "1147";
    }
}
