/*
 * Reads one row of a legacy spreadsheet, given as an ExcelSheet and a row index, and exposes its
 * cells as typed properties for generating driver code. Each property rereads and converts its
 * cell on every access, so nothing is cached. Description can translate the row's base string
 * through a DictionaryProcessor chosen by language code and then insert the progressive number.
 * DtmVariableName builds an identifier from the English text. Calling Description with a language
 * needs the constructor that takes the dictionary processor.
 */
using System;
using System.Collections.Generic;

using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;

namespace Ixvoto.DataAcquisition.DriverGenerator.Legacy
{
    public partial class Resource
    {
        /// <summary>
        /// Column positions within the row, passed to ExcelSheet.GetElement together with
        /// m_ResourceRow.
        /// </summary>
        private const int k_iResType = 22;
        private const int k_iLabel = 1;
        private const int k_iDescription = 2;
        private const int k_iLowLim = 3;
        private const int k_iHighLim = 4;
        private const int k_iScale = 5;
        private const int k_iFormat = 6;
        private const int k_iBaseStringIndex = 12;
        private const int k_idLastRow = 13;
        private const int k_progVarNameIndex = 20;
        private const int k_progVarProgressiveIndex = 21;
        // Dictionary columns read by Description, one per language code of its switch.
        private const string k_ProgVarGerman = Common.DIZIONARIO2ColumnNames.LINGUA_39_ITALIANO;
        private const string k_ProgVarSimplifiedChinese = Common.DIZIONARIO2ColumnNames.LINGUA_31_OLANDESE;
        private const string k_ProgVarUKEnglish = Common.DIZIONARIO2ColumnNames.LINGUA_44_INGLESE;
        private const string k_ProgVarFrench = Common.DIZIONARIO2ColumnNames.LINGUA_33_FRANCESE;
        private const string k_ProgVarSpanish = Common.DIZIONARIO2ColumnNames.LINGUA_34_SPAGNOLO;
        private const string k_ProgVarItalian = Common.DIZIONARIO2ColumnNames.LINGUA_49_TEDESCO;
        private const string k_ProgVarSweden = Common.DIZIONARIO2ColumnNames.LINGUA_46_SVEDESE;
        private const string k_ProgVarUSEnglish = Common.DIZIONARIO2ColumnNames.LINGUA_00_UT;
        private const string k_ProgVarKorean = Common.DIZIONARIO2ColumnNames.LINGUA_86_CINESE;
        private const string k_ProgVarPolish = Common.DIZIONARIO2ColumnNames.LINGUA_48_POLACCO;
        private const string k_ProgVarPortuguese = Common.DIZIONARIO2ColumnNames.LINGUA_351_PORTOGHESE;
        private const string k_ProgVarCzech = Common.DIZIONARIO2ColumnNames.LINGUA_420_CECOSLOVACCO;
        private const string k_ProgVarDutch = Common.DIZIONARIO2ColumnNames.LINGUA_36_UNGHERESE;
        private const string k_ProgVarChineseTW = Common.DIZIONARIO2ColumnNames.LINGUA_810_RUSSO;
        // The progressive placeholder of a translated name, and the spellings it is written with.
        private const string k_ProgVarLimitShort = "{0}";
        private const string k_ProgVarLimitSearch = "{ 0 }";
        private const string k_ProgVarLimitSearch2 = "{0 }";
        private const string k_ProgVarLimitSearch3 = "{ 0}";

        /// <summary>
        /// Set only by the three-argument constructor; with the two-argument one it stays null, so
        /// Description with a language throws NullReferenceException.
        /// </summary>
        private DictionaryProcessor m_DictionaryProcessor;
        private ExcelSheet m_ExcelSheet;
        private int m_ResourceRow = 0;

        // internal to avoid leak on ExcelSheet
        internal Resource(ExcelSheet excelSheet, int resRow)
        {
            m_ExcelSheet = excelSheet;
            m_ResourceRow = resRow;
        }

        // internal to avoid leak on ExcelSheet and DictionaryProcessor
        internal Resource(ExcelSheet excelSheet, DictionaryProcessor theSym, int resRow) : this(excelSheet, resRow)
        {
            m_DictionaryProcessor = theSym;
        }

        public string Description(int? idLanguage)
        {
            // With no language the description cell is returned as written, and the dictionary is
            // not touched, so this path works with either constructor.
            if (!idLanguage.HasValue)
                return m_ExcelSheet.GetElement(k_iDescription, m_ResourceRow);

            string progVarNameResIdx;
            // Any language code not listed falls through to the UK English column.
            switch (idLanguage)
            {
                case 39:
                    progVarNameResIdx = k_ProgVarGerman;
                    break;
                case 31:
                    progVarNameResIdx = k_ProgVarSimplifiedChinese;
                    break;
                case 44:
                    progVarNameResIdx = k_ProgVarUKEnglish;
                    break;
                case 33:
                    progVarNameResIdx = k_ProgVarFrench;
                    break;
                case 34:
                    progVarNameResIdx = k_ProgVarSpanish;
                    break;
                case 49:
                    progVarNameResIdx = k_ProgVarItalian;
                    break;
                case 46:
                    progVarNameResIdx = k_ProgVarSweden;
                    break;
                case 0:
                    progVarNameResIdx = k_ProgVarUSEnglish;
                    break;
                case 86:
                    progVarNameResIdx = k_ProgVarKorean;
                    break;
                case 48:
                    progVarNameResIdx = k_ProgVarPolish;
                    break;
                case 351:
                    progVarNameResIdx = k_ProgVarPortuguese;
                    break;
                case 420:
                    progVarNameResIdx = k_ProgVarCzech;
                    break;
                case 36:
                    progVarNameResIdx = k_ProgVarDutch;
                    break;
                case 810:
                    progVarNameResIdx = k_ProgVarChineseTW;
                    break;
                default:
                    progVarNameResIdx = k_ProgVarUKEnglish;
                    break;
            }

            // The lookup key is the base string in column 20 (the same value BaseStringa returns),
            // and the column chosen above selects the translation.
            string progVarName = m_DictionaryProcessor.GetString(
                m_ExcelSheet.GetElement(k_progVarNameIndex, m_ResourceRow), progVarNameResIdx);

            // A missing or empty translation falls back to the UK English column; for code 44 or
            // an unknown code this repeats the same lookup.
            if (progVarName == null || progVarName == string.Empty)
                progVarName = m_DictionaryProcessor.GetString(
                    m_ExcelSheet.GetElement(k_progVarNameIndex, m_ResourceRow), k_ProgVarUKEnglish);

            // Neither column has text, so an empty string is returned rather than null, which
            // DtmVariableName relies on.
            if (progVarName == null || progVarName == string.Empty)
                return string.Empty;

            // Spaced spellings of the placeholder are normalised so that one search can find it,
            // e.g. "Level { 0 }" becomes "Level {0}".
            progVarName = progVarName.Replace(k_ProgVarLimitSearch, k_ProgVarLimitShort)
                .Replace(k_ProgVarLimitSearch2, k_ProgVarLimitShort)
                .Replace(k_ProgVarLimitSearch3, k_ProgVarLimitShort);

            // The placeholder is handled only when it appears after the first character. For
            // "Level {0}" with Progressivo 2 the result is "Level 2"; with no progressive number
            // the placeholder is removed, leaving "Level " with its trailing space.
            if (progVarName.IndexOf(k_ProgVarLimitShort) > 0)
                if (Progressivo.HasValue)
                    return string.Format(progVarName, Progressivo.ToString());
                else
                    return progVarName.Replace(k_ProgVarLimitShort, string.Empty);

            return progVarName;
        }

        public string DtmVariableName
        {
            // strange: removes spaces !?

            get
            {
                // Code 44 selects the UK English column, which is also the fallback column.
                string progVarName = Description(44);
                int symbolLocation;
                // Each space, dot, comma or hyphen is removed, and a lowercase letter that follows
                // is upper-cased. For example "low pressure-alarm" becomes "lowPressure-alarm" and
                // then "lowPressureAlarm". Runs of separators are handled one at a time, so "a -
                // b" becomes "aB".
                while ((symbolLocation = progVarName.IndexOfAny(new char[] { ' ', '.', ',', '-' })) > -1)
                {
                    progVarName = progVarName.Remove(symbolLocation, 1);
                    if ((progVarName.Length > symbolLocation) &&
                        ((progVarName[symbolLocation] >= 'a') && (progVarName[symbolLocation] <= 'z')))
                        progVarName = progVarName.Substring(0, symbolLocation) + progVarName[symbolLocation].ToString().ToUpperInvariant() + progVarName.Substring(symbolLocation + 1);
                }

                // An empty description still yields "tPV" + BaseStringa.
                return "tPV" + BaseStringa + progVarName;// Variable Name: tPV<BaseName><ProgVarName> (es. tPVFEE_16)
            }
        }

        public string BaseStringa
        {
            get
            {
                // Reads column 20, the same cell Description uses as its dictionary key.
                return m_ExcelSheet.GetElement(k_progVarNameIndex, m_ResourceRow);
            }
        }

        public int? Progressivo
        {
            get
            {
                int tempVal;
                // An empty or non-numeric cell yields null, which makes Description drop the
                // placeholder instead of formatting it.
                if (int.TryParse(m_ExcelSheet.GetElement(k_progVarProgressiveIndex, m_ResourceRow), out tempVal))
                    return tempVal;
                else
                    return null;
            }
        }

        public int Index
        {
            // The row number is in column 0; int.Parse throws FormatException on an empty or
            // non-numeric cell.
            get { return int.Parse(m_ExcelSheet.GetElement(0, m_ResourceRow)); }
        }

        public string ResType
        {
            get { return m_ExcelSheet.GetElement(k_iResType, m_ResourceRow); }
        }

        public string Label
        {
            get { return m_ExcelSheet.GetElement(k_iLabel, m_ResourceRow); }
        }

        public int? LowLim
        {
            // int.Parse throws on an empty or non-numeric cell, so these getters either return a
            // number or throw, and never return null.
            get { return int.Parse(m_ExcelSheet.GetElement(k_iLowLim, m_ResourceRow)); }
        }

        public int? HighLim
        {
            get { return int.Parse(m_ExcelSheet.GetElement(k_iHighLim, m_ResourceRow)); }
        }

        public string Scale
        {
            get
            {
                // The cell is trimmed and upper-cased before matching, so " word " maps to
                // SCALE_WORD. "NONE" gives "NULL", while an empty or unrecognised value gives
                // SCALE_NONE.
                switch (m_ExcelSheet.GetElement(k_iScale, m_ResourceRow).Trim().ToUpper())
                {
                    case "NONE": return "NULL";
                    case "NONE100": return "SCALE_100";
                    case "WORD": return "SCALE_WORD";
                    case "WORD_BCD": return "SCALE_WORD_BCD";
                    case "DWORD": return "SCALE_DWORD";
                    case "DWORD_BCD": return "SCALE_DWORD_BCD";
                    case "REAL": return "SCALE_REAL";
                    case "INVREAL": return "SCALE_REAL_INV";
                    case "IP_REAL": return "SCALE_IP_REAL";
                    case "IP_DINT": return "SCALE_IP_DINT";
                    case "IP_BCD": return "SCALE_IP_BCD";
                    case "IP_REAL_INVERT": return "SCALE_IP_REAL_INVERT";
                    case "IP_DINT_INVERT": return "SCALE_IP_DINT_INVERT";
                    case "IP_BCD_INVERT": return "SCALE_IP_BCD_INVERT";
                    default: return "SCALE_NONE";
                }
            }
        }

        public int Format
        {
            get
            {
                // A blank cell counts as format 0; any other text must parse as an integer or
                // int.Parse throws.
                string format = m_ExcelSheet.GetElement(k_iFormat, m_ResourceRow).Trim();
                if (format.Length == 0)
                    return 0;
                return int.Parse(format);
            }

        }
    }

}
