/*
 * Shared text, paths, colours, unit labels and timing values for user-facing output, held as
 * compile-time constants with no logic. Each value is copied into calling assemblies at build
 * time, so a change takes effect only after they are rebuilt. Several constants share one value,
 * so output text alone cannot tell those cases apart.
 */
namespace Ixvoto.Constants
{
    #region UserInterfaceConstants.
    public static class UserInterfaceConstants
    {
        #region Attributes.
        /// <summary>
        /// Same text as MESSAGE_SEPARATOR; the two can be changed independently, but today a joined
        /// string such as "A - B" does not show which one built it.
        /// </summary>
        public const string BROWSER_TITLE_SEPARATOR = " - ";
        public const string MESSAGE_SEPARATOR = " - ";
        public const string LABEL_SEPARATOR = "#";
        public const string DEFAULT_CSV_SEPARATOR = ";";
        public const string UNDERSCORE = "_";
        /// <summary>
        /// HTML non-breaking space entity, unlike TEXT_SPACE, which is a plain space character; the
        /// entity becomes a space only when rendered as HTML.
        /// </summary>
        public const string HTML_SPACE = "&nbsp;";
        public const string TEXT_SPACE = " ";
        public const string TEXT_SLASH = "/";
        public const string TEXT_COLON = ":";
        public const string TEXT_DOT = ".";
        public const string TEXT_MENU_SEPARATOR = ">>";
        public const string TEXT_EQUAL = "=";
        public const string MANDATORY_FIELD = "*";
        /// <summary>
        /// Relative Windows-style path with backslashes, while MANUALS_WEB_PATH is a rooted
        /// forward-slash path; both stop at an underscore, so they are file-name prefixes, not
        /// complete names, and PDF_FORMAT holds the extension with its leading dot.
        /// </summary>
        public const string MANUALS_WINDOWS_PATH = "Manual\\RenvoraNetUserManual_";
        public const string MANUALS_WEB_PATH = "/Manual/RenvoraNetUserManual_";
        public const string PDF_FORMAT = ".pdf";
        public const string REPORTS_PATH = "/Reports/";
        public const string TEMPLATES_PATH = "/Templates/";
        /// <summary>
        /// DATASHEET_PATH is relative with a trailing backslash, while DATASHEET_ABS_PATH is rooted
        /// with forward slashes on both ends, so the two cannot be swapped.
        /// </summary>
        public const string DATASHEET_PATH = "DataSheet\\";
        public const string DATASHEET_ABS_PATH = "/DataSheet/";
        public const string DATASHEET_INI = "DataSheet.ini";
        public const string DATASHEET_SECTION_NAME = "general";
        public const string DATASHEET_SEPARATOR = "_";
        /// <summary>
        /// Day counts as the names state, held as short; 365 is well inside the short limit of
        /// 32767.
        /// </summary>
        public const short COOKIES_EXPIRES_14_DAYS = 14;
        public const short COOKIES_EXPIRES_1_YEAR = 365;
        /// <summary>
        /// Colours are #RRGGBB hexadecimal strings, e.g. #FF0000 is full red with no green or blue.
        /// </summary>
        public const string BACKCOLOR = "#DDDDDD";
        public const string BACKCOLOR_CURRENT_SELECTION = "#FFFFBB";
        public const string BACKCOLOR_RED = "#FF0000";
        public const string BACKCOLOR_YELLOW = "#FFFF80";
        public const string BACKCOLOR_GREEN = "#C0FFC0";
        public const string BACKCOLOR_VIOLET = "#FFC0FF";
        public const string BACKCOLOR_CYAN = "#C0FFFF";
        public const string BACKCOLOR_PARAMETER_TEXTBOX = "#00C0C0";
        public const string FORECOLOR_PARAMETER_TEXTBOX = "#FFFF80";
        public const string ALL_VALUE = "ALL_VALUE";
        /// <summary>
        /// ERROR_VALUE and COMPACT_NO_LINK_VALUE are both "---", and NOT_COMPUTABLE_VALUE and
        /// COMPACT_WIERD_CONDITION_VALUE are both "???", so a shown placeholder cannot be traced to
        /// one case by its text.
        /// </summary>
        public const string UNEXPECTED_VALUE = "!!!";
        public const string NOT_COMPUTABLE_VALUE = "???";
        public const string ERROR_VALUE = "---";
        public const string COMPACT_UNABLE_TO_EVALUATE_IF_ERRONEOUS = "(*)";
        public const string COMPACT_NO_LINK_VALUE = "---";
        public const string COMPACT_RESOURCE_ERROR_VALUE = "* *";
        public const string COMPACT_WIERD_CONDITION_VALUE = "???";
        public const string UM_X10 = "x10";
        /// <summary>
        /// The temperature labels contain the degree sign, a non-ASCII character, so the source
        /// file and any output need a Unicode-capable encoding to keep it intact.
        /// </summary>
        public const string UM_CELSIUS = "°C";
        public const string UM_FAHRENHEIT = "°F";
        public const string UM_REAMUR = "°R";
        public const string UM_BAR = "Bar";
        public const string UM_PASCAL = "Pa";
        public const string UM_VOLT = "V";
        public const string UM_AMPERE = "A";
        public const string UM_HERTZ = "Hz";
        public const string UM_PERCENTAGE = "%";
        public const string UM_GENERIC_NUMBER = "";
        public const string UM_SECONDS = "s";
        public const string UM_MINUTES = "m";
        public const string UM_HOURS = "h";
        public const string UM_NOT_AVAILABLE = "NA";
        public const string UM_RH = "Rh";
        public const string UM_PSI = "Psi";
        public const string UM_STRING = "string";
        /// <summary>
        /// Refresh and timeout values are strings, not numbers, so callers must parse them before
        /// any arithmetic; no unit is stated, and e.g. "600" for the site manager is ten times the
        /// status bar's "60".
        /// </summary>
        public const string STATUS_BAR_REFRESH_TIME = "60";
        public const string REAL_TIME_TABLE_REFRESH_TIME = "120";
        public const string REAL_TIME_CHART_REFRESH_TIME = "120";
        public const string GLOBAL_COMMANDS_TIMEOUT_TIME = "180";
        public const string NETWORKS_DISCOVER_REFRESH_TIME = "60";
        public const string REAL_TIME_ALLARMS_REFRESH_TIME = "120";
        public const string SITEMANAGER_REFRESH_TIME = "600";
        public const int POLI_FACTOR = 1024;
        /// <summary>
        /// Ten asterisks; it works as a marker only while no real device name is this exact text.
        /// </summary>
        public const string UNKNOWN_DEVICE_MARKER = "**********";
        public const int LAYOUT_ID_OFFSET = 10000;
        public const string RVD_STANDARD_FOLDER = "RESOURCES";
        public const string RVD_STANDARD_INI = "99999999.ini";
        #endregion
    }
    #endregion
}
