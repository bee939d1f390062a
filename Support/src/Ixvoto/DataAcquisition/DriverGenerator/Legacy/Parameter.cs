/*
 * Wraps row i of an ExcelSheet as one parameter and reads each field from the sheet on every
 * property access. The static IsP0435_Version_3 flag, set by ParamManager.GetEnumerator, chooses
 * the column for each field: the first index in each conditional is the version 3 layout, the
 * second is the P0435 layout. Description resolves text through a DictionaryProcessor keyed by a
 * cell of the row. A limit cell may point to another row with a "P" prefix, in which case a new
 * Parameter is built for that row.
 */
using System;
using System.Globalization;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;

namespace Ixvoto.DataAcquisition.DriverGenerator.Legacy
{
    public class Parameter
    {
        /// <summary>
        /// Only Parameters built this way can resolve Description; the two-argument constructor
        /// leaves the dictionary processor null, as happens for those returned by LowLimParameter
        /// and HighLimParameter.
        /// </summary>
        internal Parameter(ExcelSheet excelSheet, DictionaryProcessor dictionaryProcessor, int myIndex)
            : this(excelSheet, myIndex)
        {
            this.dictionaryProcessor = dictionaryProcessor;
        }

        internal Parameter(ExcelSheet excelSheet, int myIndex)
        {
            this.excelSheet = excelSheet;
            i = myIndex;
        }

        private DictionaryProcessor dictionaryProcessor;
        private ExcelSheet excelSheet;
        /// <summary>
        /// Row index passed as the second argument to every GetElement call.
        /// </summary>
        private int i = 0;

        /// <summary>
        /// Shared by all instances, so every Parameter in the process reads with the same column
        /// layout.
        /// </summary>
        private static bool isP0435Version3 = false;

        public static bool IsP0435_Version_3 { get => isP0435Version3; set => isP0435Version3 = value; }

        public bool Complemented
        {
            get
            {
                // True when the trimmed cell is "TRUE" in any casing or exactly "1"; anything
                // else, including blank, gives false.
                return excelSheet.GetElement(IsP0435_Version_3 ? 8 : 10, i).Trim().ToUpper() == "TRUE" || excelSheet.GetElement(IsP0435_Version_3 ? 8 : 10, i).Trim().ToUpper() == "1";
            }
        }

        public int ByteNumber
        {
            get
            {
                // int.Parse throws if the cell is blank or not an integer.
                return Int32.Parse(excelSheet.GetElement(IsP0435_Version_3 ? 11 : 14, i));
            }
        }

        public string Description(int idLanguage)
        {
            string column;

            // Maps a numeric language code to a dictionary column. Codes 0 and 44, and any
            // unlisted code, use the plain "Description" column.
            switch (idLanguage)
            {
                case 0:
                    column = "Description";
                    break;
                case 33:
                    column = "Description FR";
                    break;
                case 46:
                    column = "Description BR";
                    break;
                case 49:
                    column = "Description IT";
                    break;
                case 31:
                    column = "Description DE";
                    break;
                case 34:
                    column = "Description ES";
                    break;
                case 39:
                    column = "Description AR";
                    break;
                case 36:
                    column = "Description HU";
                    break;
                case 44:
                    column = "Description";
                    break;
                case 48:
                    column = "Description PL";
                    break;
                case 86:
                    column = "Description VN";
                    break;
                case 351:
                    column = "Description RU";
                    break;
                case 420:
                    column = "Description CZ";
                    break;
                case 810:
                    column = "Description 66";
                    break;
                default:
                    column = "Description";
                    break;
            }

            // The dictionary key is the cell in column 20 (version 3) or 3. When the localized
            // text is null or empty, the plain "Description" column is tried; if that is also
            // empty, an empty string is returned.
            string descr = dictionaryProcessor.GetString(excelSheet.GetElement(IsP0435_Version_3 ? 20 : 3, i), column);
            if (descr == null || descr == String.Empty)
                descr = dictionaryProcessor.GetString(excelSheet.GetElement(IsP0435_Version_3 ? 20 : 3, i), "Description");
            if (descr == null || descr == String.Empty)
                return String.Empty;

            // Literal backslash sequences written in the sheet become real newlines. Note that a
            // literal \r is also turned into a newline.
            descr = descr
                .Replace(@"\n", "\n")
                .Replace(@"\N", "\n")
                .Replace(@"\r", "\n");

            // IndexOf greater than 0 means a tilde at the very first position does not count. With
            // Progressivo 2, "Zone {0} ~" formats to "Zone 2 ~" and keeps the tilde; with no
            // Progressivo, only the tildes are removed.
            if (descr.IndexOf("~") > 0)
            {
                if (Progressivo != null)
                    return String.Format(descr, Progressivo.ToString());
                else
                    return descr.Replace("~", String.Empty);
            }

            return descr;
        }

        public int? Progressivo
        {
            get
            {
                int res;

                // TryParse yields null for a blank or non-numeric cell instead of throwing.
                if (Int32.TryParse(excelSheet.GetElement(IsP0435_Version_3 ? 21 : 4, i), out res))
                    return res;
                else
                    return null;
            }
        }

        public string Filter
        {
            get
            {
                return excelSheet.GetElement(IsP0435_Version_3 ? 12 : 17, i);
            }
        }

        public string Label
        {
            get
            {
                // Column 1 in both layouts.
                return excelSheet.GetElement(IsP0435_Version_3 ? 1 : 1, i).Trim();
            }
        }

        public string TipoLettura
        {
            get
            {
                return excelSheet.GetElement(IsP0435_Version_3 ? 9 : 12, i).Trim();
            }
        }

        public int Index
        {
            get
            {
                // Column 0 in both layouts; int.Parse throws on non-numeric text.
                return Int32.Parse(excelSheet.GetElement(IsP0435_Version_3 ? 0 : 0, i));
            }
        }

        public int? LowLim
        {
            get
            {
                string r = excelSheet.GetElement(IsP0435_Version_3 ? 3 : 7, i);
                // A leading 'P' marks a reference to another row. For example, "P12" gives a null
                // LowLim and a LowLimParameter for row 12, while "50" gives 50. An empty cell
                // throws on r[0].
                if (r[0] == 'P')
                    return null;
                else
                    return Int32.Parse(r);
            }
        }

        public Parameter LowLimParameter
        {
            get
            {
                string r = excelSheet.GetElement(IsP0435_Version_3 ? 3 : 7, i);
                if (r[0] == 'P')
                    return new Parameter(excelSheet, Int32.Parse(r.Substring(1)));
                else
                    return null;
            }
        }

        public int? HighLim
        {
            get
            {
                string r = excelSheet.GetElement(IsP0435_Version_3 ? 4 : 8, i);
                // Same 'P' reference rule as LowLim, applied to column 4 (version 3) or 8.
                if (r[0] == 'P')
                    return null;
                else
                    return Int32.Parse(r);
            }
        }

        public Parameter HighLimParameter
        {
            get
            {
                string r = excelSheet.GetElement(IsP0435_Version_3 ? 4 : 8, i);
                if (r[0] == 'P')
                    return new Parameter(excelSheet, Int32.Parse(r.Substring(1)));
                else
                    return null;
            }
        }

        public string Value
        {
            get
            {
                // Column 99 is read for the P0435 layout.
                return excelSheet.GetElement(IsP0435_Version_3 ? 7 : 99, i);
            }
        }

        public int Address
        {
            get
            {
                string r = excelSheet.GetElement(IsP0435_Version_3 ? 10 : 13, i).Trim();
                // An 'H' prefix marks hexadecimal, so "H1A" gives 26 and "26" also gives 26.
                if (r[0] == 'H')
                    return Int32.Parse(r.Substring(1), NumberStyles.HexNumber);
                else
                    return Int32.Parse(r);
            }
        }

        public bool IsByte()
        {
            // Compares the two characters just before the last one. For example, "X-8;" is a byte
            // filter, but "X-8" is not. A Filter shorter than three characters makes Substring
            // throw.
            return this.Filter.Substring(this.Filter.Length - 3, 2) == "-8";
        }

        public bool IsReversed()
        {
            // Reversed when the filter contains "H;R" anywhere.
            return this.Filter.IndexOf("H;R") > -1;
        }

        public string Scale
        {
            get
            {
                // Upper-cases the trimmed cell so the match ignores case and surrounding spaces.
                // Several codes share one result: EFMBATTERY and VOLTAGE both give "Voltage", and
                // CURRENTTIME and VOLUMERESETDATETIME both give "Time". Unlisted codes give
                // "Unknown".
                string scale = excelSheet.GetElement(IsP0435_Version_3 ? 5 : 11, i).Trim().ToUpper();

                switch (scale)
                {
                    case "NULL":
                        return "Codice";
                    case "TIME":
                        return "Datetime";
                    case "TIME_KA3":
                        return "DateTimeKa3";
                    case "EFM_DATE":
                        return "DateKa3";
                    case "EFM_CALLTIME":
                        return "TimeKa3";
                    case "LEU":
                        return "Date";
                    case "CURRENTTIME":
                        return "Time";
                    case "$1":
                        return "Decimale";
                    case "$0":
                        return "Intero";
                    case "$01":
                        return "Hex";
                    case "KMH":
                        return "KMH";
                    case "TEMPERATURA":
                        return "Temperature";
                    case "TEMPERATURA_KA3":
                        return "TemperatureFullNegativeResolution";
                    case "V_MEDIO_5KA3":
                        return "Speed";
                    case "EFMBATTERY":
                        return "Voltage";
                    case "EFM_RPM":
                        return "Rpm";
                    case "KELVIN":
                        return "Kelvin";
                    case "KG/H":
                        return "KgH";
                    case "KGM3":
                        return "KgM3";
                    case "BAR":
                        return "Pressure";
                    case "TM3":
                        return "Tm3";
                    case "TM3H":
                        return "Tm3H";
                    case "UCM":
                        return "Ucm";
                    case "UCMH":
                        return "Ucmh";
                    case "PERCENTUALE":
                        return "Percentage";
                    case "PULSE":
                        return "Pulse";
                    case "FIRMWAREVERSION":
                        return "FirmwareRelease";
                    case "MINUTES":
                        return "Minutes";
                    case "MIN_NA":
                        return "MinutesPlus999";
                    case "NM3":
                        return "Nm3";
                    case "NM3H":
                        return "Nm3h";
                    case "VOLTAGE":
                        return "Voltage";
                    case "ASCII":
                        return "Ascii";
                    case "$04":
                        return "Hex16BitsLittleEndian";
                    case "$06":
                        return "Int32";
                    case "$07":
                        return "Float";
                    case "VOLUMERESETDATETIME":
                        return "Time";
                    default:
                        return "Unknown";
                }
            }
        }

        public int Format
        {
            get
            {
                string f = excelSheet.GetElement(IsP0435_Version_3 ? 6 : 9, i).Trim();
                // A blank cell gives 0; any other text must parse as an integer.
                if (f.Length == 0)
                    return 0;
                else
                    return Int32.Parse(f);
            }
        }
    }
}
