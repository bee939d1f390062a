/*
 * Collects the fixed strings and numbers used in parameter handling: .DAT section names and
 * ready-made key=value lines, parameter codes, known model numbers, measure unit and resource type
 * names, and an alarm resource count. Nothing here is computed. Each member is a compile-time
 * constant copied into the code that uses it.
 */
using System;

namespace Ixvoto.Constants
{
    /// <summary>
    /// Constants used to define parameter management.
    /// </summary>
    public static class ParametersConstants
    {
        // file .DAT names and values
        public const string FILE_DAT_SETUP = "Setup";
        /// <summary>
        /// Entries that contain "=" are whole key=value lines. FILE_DAT_REPORT_FILE_NAME and
        /// FILE_DAT_DATE end in "=" and need their value appended, for example FILE_DAT_DATE
        /// followed by a date string.
        /// </summary>
        public const string FILE_DAT_PROGRAM = "Program=Renvora";
        public const string FILE_DAT_VERSION = "Version=1.0";
        /// <summary>
        /// FILE_DAT_MSK is upper-case "MSK", while FILE_DAT_KEY_MSK and NAME_FILE_DAT are both
        /// "Msk". These are not interchangeable wherever case matters.
        /// </summary>
        public const string FILE_DAT_MSK = "MSK";
        public const string FILE_DAT_KEY_MSK = "Msk";
        public const string FILE_DAT_KEY_MODEL = "Model";
        public const string FILE_DAT_MODEL_LANGUAGE = "ModelLanguage=UK";
        public const string FILE_DAT_REPORT_AUTHOR = "ReportAuthor=Renvora";
        public const string FILE_DAT_REPORT_TITLE = "PARAMETERS TABLE";
        public const string FILE_DAT_REPORT_FILE_NAME = "ReportFilename=";
        public const string FILE_DAT_CHECKVERIFY = "CheckVerify=0";
        public const string FILE_DAT_DATE = "Date=";
        public const string FILE_DAT_PARAMETERS = "Parameters";
        public const string NAME_FILE_DAT = "Msk";

        // general parameters constants
        public const string PARAMETER_DEA = "dEA";
        /// <summary>
        /// Keep each code's exact case, as in "dEA" above with its lower-case d.
        /// </summary>
        public const string PARAMETER_FAA = "FAA";
        public const string PARAMETER_TAB = "TAB";
        public const string PARAMETER_ADDR = "ADDR";
        public const string PARAMETER_CF01 = "CF01";
        public const string PARAMETER_CF20 = "CF20";
        public const string PARAMETER_CF21 = "CF21";
        public const string PARAMETER_CF30 = "CF30";
        public const string PARAMETER_CF31 = "CF31";
        public const string PARAMETER_CF32 = "CF32";

        // known model  
        public const short MSK_147_TEWIS = 147;
        /// <summary>
        /// The model numbers are typed short, so comparing them with an int or long widens them
        /// implicitly.
        /// </summary>
        public const short MSK_330_CRC = 330;
        public const short MSK_398_CRC = 398;
        public const short MSK_448_CRC = 448;

        // measure units string
        public const string DAM_UM_CELS = "DAM_UM_CELS";
        /// <summary>
        /// Each measure unit constant's value is its own name; for example, DAM_UM_CELS is
        /// "DAM_UM_CELS".
        /// </summary>
        public const string DAM_UM_FAR = "DAM_UM_FAR";
        public const string DAM_UM_BAR = "DAM_UM_BAR";
        public const string DAM_UM_RH = "DAM_UM_RH";
        public const string DAM_UM_VOID = "DAM_UM_VOID";
        public const string DAM_UM_PA = "DAM_UM_PA";
        public const string DAM_UM_BIN = "DAM_UM_BIN";
        public const string DAM_UM_PSI = "DAM_UM_PSI";
        public const string DAM_UM_VOLT = "DAM_UM_VOLT";
        public const string DAM_UM_AMP = "DAM_UM_AMP";
        public const string DAM_UM_HZ = "DAM_UM_HZ";
        public const string DAM_UM_PERC = "DAM_UM_PERC";
        public const string DAM_UM_SECONDS = "DAM_UM_SECONDS";
        public const string DAM_UM_MINUTES = "DAM_UM_MINUTES";
        public const string DAM_UM_HOURS = "DAM_UM_HOURS";
        public const string DAM_UM_CELS10 = "DAM_UM_CELS10";
        public const string DAM_UM_SECONDS10 = "DAM_UM_SECONDS10";
        public const string DAM_UM_BAR10 = "DAM_UM_BAR10";
        public const string DAM_UM_REAMUR = "DAM_UM_REAMUR";
        public const string DAM_UM_CELS_FAR = "DAM_UM_CELS_FAR";
        public const string DAM_UM_MIN_SEC = "DAM_UM_MIN_SEC";
        public const string DAM_UM_HOURS_MIN_SEC = "DAM_UM_HOURS_MIN_SEC";
        public const string DAM_UM_STRING = "DAM_UM_STRING";

        // type resources strings
        public const string DAM_TYPE_DOUBLE = "DAM_TYPE_DOUBLE";
        /// <summary>
        /// Resource type names follow the same rule: each value equals its constant's name.
        /// </summary>
        public const string DAM_TYPE_LONG = "DAM_TYPE_LONG";
        public const string DAM_TYPE_BITS = "DAM_TYPE_BITS";
        public const string DAM_TYPE_DWORD = "DAM_TYPE_DWORD";
        public const string DAM_TYPE_WORD = "DAM_TYPE_WORD";
        public const string DAM_TYPE_STRING = "DAM_TYPE_STRING";

        // number of alarm resource for each microsystem
        public const int ALARM_RESOURCE_TYPE = 4;

    }
}
