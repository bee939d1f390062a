/*
 * Adds to the partial DIZIONARIO2ColumnNames class the header texts of the string-index column and
 * of the language columns in the driver documents. It also collects the language headers, in their
 * declared order, into the LANGUAGES array so callers can loop over every language column without
 * naming each one.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public static partial class DIZIONARIO2ColumnNames
    {
        #region Public Const Fields

        /// <summary>
        /// Header of the key column that identifies each string; it is not in LANGUAGES, so loops
        /// over LANGUAGES never treat it as a language.
        /// </summary>
        public const string INDICE_STRINGA = "INDICE STRINGA";
        /// <summary>
        /// Each language value below is a column header text, number prefix and space included, and
        /// each one appears in LANGUAGES in the same order as declared here.
        /// </summary>
        public const string LINGUA_00_UT = "00 UT";
        public const string LINGUA_39_ITALIANO = "39 ITALIANO";
        public const string LINGUA_44_INGLESE = "44 INGLESE";
        public const string LINGUA_33_FRANCESE = "33 FRANCESE";
        public const string LINGUA_34_SPAGNOLO = "34 SPAGNOLO";
        public const string LINGUA_49_TEDESCO = "49 TEDESCO";
        public const string LINGUA_46_SVEDESE = "46 SVEDESE";
        public const string LINGUA_31_OLANDESE = "31 OLANDESE";
        public const string LINGUA_86_CINESE = "86 CINESE";
        public const string LINGUA_48_POLACCO = "48 POLACCO";
        public const string LINGUA_351_PORTOGHESE = "351 PORTOGHESE";
        public const string LINGUA_420_CECOSLOVACCO = "420 CECOSLOVACCO";
        public const string LINGUA_36_UNGHERESE = "36 UNGHERESE";
        /// <summary>
        /// A new language needs both a constant here and an entry in LANGUAGES; a constant left out
        /// of the array is skipped by any loop over LANGUAGES.
        /// </summary>
        public const string LINGUA_810_RUSSO = "810 RUSSO";

        #endregion Public Const Fields

        #region Public Static Fields

        /// <summary>
        /// Language columns of the driver documentation.
        /// </summary>
        public static readonly string[] LANGUAGES = new string[]
        {
            LINGUA_00_UT,
            LINGUA_39_ITALIANO,
            LINGUA_44_INGLESE,
            LINGUA_33_FRANCESE,
            LINGUA_34_SPAGNOLO,
            LINGUA_49_TEDESCO,
            LINGUA_46_SVEDESE,
            LINGUA_31_OLANDESE,
            LINGUA_86_CINESE,
            LINGUA_48_POLACCO,
            LINGUA_351_PORTOGHESE,
            LINGUA_420_CECOSLOVACCO,
            LINGUA_36_UNGHERESE,
            LINGUA_810_RUSSO
        };

        #endregion Public Static Fields
    }
}
