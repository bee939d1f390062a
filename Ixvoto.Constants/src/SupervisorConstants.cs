/*
 * Fixed defaults plus label strings with spaces and mixed case, e.g. "LAN ADAPTER WiFi"; default
 * .NET string equality is case-sensitive, so text compared with them must match exactly.
 * DEFAULT_CULTURE_CODE is in language-region culture-name form.
 */
namespace Ixvoto.Constants
{
    #region SupervisorConstants.
    public static class SupervisorConstants
    {
        #region Attributes.
        public const int DEFAULT_CALLING_CODE = 44;
        public const string DEFAULT_CULTURE_CODE = "en-GB";
        public const string EWTK_STR = "EWTK";
        public const string EWTD_STR = "EWTD";
        public const string TCOMPACT_STR = "TCOMPACT";
        public const string PC_INTERFACE_STR = "PC INTERFACE";
        public const string LAN_ADAPTER_STR = "LAN ADAPTER";
        public const string LAN_ADAPTER_WIFI_STR = "LAN ADAPTER WiFi";
        public const string NATIVE_STR = "NATIVE";
        #endregion
    }
    #endregion
}
