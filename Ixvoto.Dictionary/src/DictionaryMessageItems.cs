/*
 * Gives the message names used by the login and data-acquisition pages the label numbers of
 * DictionaryConstants' _1 group; each is an alias, so its value follows that constant.
 */
namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Message labels (DictionaryType.Message) by the name the pages use.
    /// </summary>
    public static class DictionaryMessageItems
    {
        public const int ERROR_INVALID_LOGIN_PASSWORD = DictionaryConstants.USERNAME_AND_OR_PASSWORD_ARE_WRONG_1;
        public const int ERROR_VALIDATING_USER = DictionaryConstants.LOGIN_PROCEDURE_HAS_FAILED_1;
        public const int ERROR_VERSION_DIFFERENT = DictionaryConstants.VERSIONS_OF_SOFTWARE_AND_DATABASE_ARE_MISALIGNED_1;
        /// <summary>
        /// The configured version is labelled with the database version text, and the installed
        /// version with the software version text.
        /// </summary>
        public const int ERROR_VERSION_CONFIGURED = DictionaryConstants.DATABASE_VERSION_1;
        public const int ERROR_VERSION_INSTALLED = DictionaryConstants.SOFTWARE_VERSION_1;
        public const int SUPERVISOR_DATA_ACQUISITION_STOPPED = DictionaryConstants.PLEASE_START_THE_RENVORA_APPLICATION_SERVER_1;
        public const int SUPERVISOR_CALL_FROM_WEB_SERVER_FAILED = DictionaryConstants.RENVORA_APPLICATION_SERVER_PROXY_EXCEPTION_1;
        public const int SUPERVISOR_ACQUIRING_DETAILED_REASON = DictionaryConstants.IT_IS_NECESSARY_TO_STOP_DATA_ACQUISITION_1;
    }
}
