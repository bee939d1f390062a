/*
 * Builds a text driver description for one memory map from an Excel workbook, appending all output
 * to the public report StringBuilder. WriteMap writes a boxed header, identifiers derived from
 * MapIndex and one row for each Holding parameter. WriteEntries reads a map file, pairs it with
 * the MemoryMap sheet to derive parameter permissions, and appends one entry line per permission.
 * AppendFooter closes the text. Because every method appends to the same builder, the output
 * follows the order of calls, and WriteEntries quotes MapIndex, which WriteMap sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ixvoto.DataAcquisition.DriverGenerator.Legacy;
using Excel = Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Support
{
    class MapReportWriter
    {
        /// <summary>
        /// Comma followed by a CRLF and a run of spaces, so a long row can continue on an indented
        /// next line.
        /// </summary>
        private const string LineContinuation = ",\r\n                                                 ";
        private const int Attribute0 = 0;
        private const int Attribute1 = 1;
        private const int Attribute2 = 2;
        private const int Attribute3 = 3;
        private const int Attribute4 = 4;
        private const int Attribute5 = 5;
        private const int Attribute6 = 6;
        private const int Attribute7 = 7;
        private const int Attribute8 = 8;
        private const int Attribute9 = 9;
        private const int Attribute10 = 10;
        private const int Attribute11 = 11;
        private const int Attribute12 = 12;
        private const int Attribute13 = 13;

        /// <summary>
        /// Opened by the constructor before it is stored; WriteMap and the parameter enumeration
        /// use it again later.
        /// </summary>
        private Excel.ExcelRW wbook;
        /// <summary>
        /// Holds the sheet named without a space or, failing that, with a space; stays null when
        /// neither exists.
        /// </summary>
        private Excel.ExcelSheet MemoryMap;
        /// <summary>
        /// Accumulates all output and is never cleared here, so calling WriteMap twice appends a
        /// second copy.
        /// </summary>
        public StringBuilder report = new StringBuilder();
        /// <summary>
        /// Zero until WriteMap runs, and WriteMap rejects zero.
        /// </summary>
        public int MapIndex = 0;

        /// <summary>
        /// Opening the workbook here means every later call assumes it is already open. The
        /// MemoryMap field looks up the name without a space, then the name with a space.
        /// </summary>
        public MapReportWriter(Excel.ExcelRW Wbook)
        {
            Wbook.Open();
            this.wbook = Wbook;
            MemoryMap = Wbook.GetSheet("MemoryMap");
            if (MemoryMap == null)
                MemoryMap = Wbook.GetSheet("Memory Map");
        }

        /// <summary>
        /// Delegates to the workbook constructor with the template's full path, so the file is
        /// opened at once.
        /// </summary>
        public MapReportWriter(FileInfo templateFile) : this(new Excel.ExcelRW(templateFile.FullName)) { }

        public void WriteMap(int mapIndex)
        {
            MapIndex = mapIndex;
            // Repeats the constructor's sheet lookup, with the same fallback, instead of reading
            // the MemoryMap field.
            Excel.ExcelSheet m_Map = wbook.GetSheet("MemoryMap");
            string driverName;
            if (m_Map == null)
                m_Map = wbook.GetSheet("Memory Map");
            // A map index of zero is rejected before anything is appended, so report stays
            // unchanged.
            if (MapIndex == 0)
            {
                throw new ArgumentException("Già che c'eri avresti potuto anche fare l'upload");
            }
            // For index 7 the name is "Strategia 7"; it is inserted into several header lines.
            driverName = "Strategia" + " " + MapIndex.ToString();

            #region Check if there is data
            // A sheet with two rows or fewer counts as unfilled. If neither sheet name exists,
            // m_Map is still null when YDim is read here.
            if (m_Map.YDim <= 2)
            {
                throw new ArgumentException("Memory Map Worksheet isn't filled");
            }
            #endregion

            #region driver write
            // SLine and the parameterless AppendLine emit the same two table strings in opposite
            // order, framing the padded header lines between them.
            SLine();
            AppendLine("// Generated using EDT      Driver Name: " + driverName + StringTable.ReadString(215518));
            AppendLine("// Creation Date: " + System.DateTime.Now.ToLongDateString());
            AppendLine(StringTable.ReadString(28428));
            AppendLine(StringTable.ReadString(215556));
            AppendLine();
            report.Append(StringTable.ReadString(215706));
            report.Append(StringTable.ReadString(215749));
            SLine();
            AppendLine(StringTable.ReadString(215798) + driverName + StringTable.ReadString(215809) + driverName + StringTable.ReadString(5926));
            AppendLine("");
            AppendLine("");
            AppendLine("device_type 'SmltDevC'        // hardware devices (HW_DEVICE)");
            AppendLine("tag_type    'SmltTagC'       // tag rappresentanti data point relativi ai parametri scambiati con l'impianto");
            AppendLine("");
            AppendLine();
            report.Append(StringTable.ReadString(215904));
            report.Append(StringTable.ReadString(215969) + driverName + StringTable.ReadString(216006));
            report.Append(StringTable.ReadString(216015));
            report.Append(StringTable.ReadString(216022) + MapIndex.ToString() + StringTable.ReadString(216069));
            report.Append(StringTable.ReadString(216076));
            // The index is split into a high and a low byte, each zero-padded by Format with a
            // width taken from the string table. For MapIndex 300 these are 1 and 44, followed by
            // the full decimal index, trimmed.
            report.Append(StringTable.ReadString(216139)
                + Format(MapIndex / 256, StringTable.ReadString(2679))
                + StringTable.ReadString(216200)
                + Format(MapIndex % 256, StringTable.ReadString(2679))
                + StringTable.ReadString(216205)
                + Trimmed(ToStringOrDefault(MapIndex))
                + StringTable.ReadString(216252));
            report.Append(StringTable.ReadString(216273));
            report.Append(StringTable.ReadString(216304));
            // scorro tutti gli indirizzi
            foreach (Parameter tmppar in new ParamManager(wbook))
            {
                // Parameters are visited in ParamManager's order. Only those whose TipoLettura is
                // exactly "Holding" (case-sensitive) produce a row; all others are skipped.
                if (tmppar.TipoLettura == "Holding")
                {
                    ParamWriteHolding(tmppar);
                }
            }
            #endregion
        }

        public void WriteEntries(string fileName, bool simulator, bool isAo1, bool isAo2)
        {
            // Extract parameter permissions
            short ParameterNumber;
            // GetPermissionsMap sets ParameterNumber from the communication-status parameter, and
            // it becomes the second field of every line.
            Dictionary<uint, uint?> PermissionsMap = GetPermissionsMap(fileName, MemoryMap, simulator, isAo1, isAo2, out ParameterNumber);

            if (PermissionsMap == null)
                throw new Exception(StringTable.ReadString(216319) + MapIndex.ToString());

            // Keys are visited from 1 upward and the loop stops at the first missing key, so only
            // a gapless run starting at 1 is written. With keys 1, 2 and 4 the count is 3: keys 1
            // and 2 are written, and the missing 3 ends the loop, leaving 4 out.
            for (uint i = 1; i <= PermissionsMap.Count; i++)
            {
                if (PermissionsMap.ContainsKey(i))
                {
                    uint? j = PermissionsMap[i];
                    // A null permission prints as an empty field, since a nullable with no value
                    // returns an empty string from ToString.
                    string param = j.ToString();
                    // Each line starts with "[3.", then ParameterNumber, the key and the
                    // permission joined by the same table string, and ends with ",0x80".
                    report.Append("[3." + ParameterNumber.ToString() + StringTable.ReadString(216200) + i.ToString() + StringTable.ReadString(216200) + param + ",0x80" + Environment.NewLine);
                }
                else
                    break;
            }
        }

        /// <summary>
        /// Extract parameter permissions from map
        /// </summary>
        /// <param name="fileName"></param>
        private Dictionary<uint, uint?> GetPermissionsMap(string fileName, Excel.ExcelSheet memoryMap, bool simulator, bool isAo1, bool isAo2, out short ParameterNumber)
        {
            string Map;
            // The whole map file is read into memory, and the stream is closed before any parsing;
            // a missing file throws here.
            using (TextReader MapFile = new StreamReader(System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read)))
            {
                Map = MapFile.ReadToEnd();
            }

            #region Extract Parameters Values From Map File

            Dictionary<uint, string> paramValuesMap = null;
            MapProcessor mapExtractor = new MapProcessor();

            // Uses the fixed version V3_16 and fills paramValuesMap, keyed by parameter index,
            // with values as text.
            mapExtractor.ExtractValuesFromMap(memoryMap, P0435Version.V3_16, Map, isAo1, isAo2, out paramValuesMap);

            #endregion

            #region Extract comm status
            // The scan tests Current before the first MoveNext, so the parameter the enumerator
            // starts on is checked too. Reaching the end without a match throws.
            ParameterEnum enumerator = new ParameterEnum(memoryMap);

            while (true)
            {
                // The label is upper-cased, so the literal comparison matches "Communication
                // Status" in any casing.
                string label = ((Parameter)enumerator.Current).Label.ToUpper();
                if (label == "COMMUNICATION STATUS"
                    || label == StringTable.ReadString(216500)
                    || label == StringTable.ReadString(216507))
                    break;
                if (!enumerator.MoveNext())
                    throw new Exception("Comm status missing only if missing in sheet " + memoryMap.SheetName);
            }

            //Stores the index that must be used in order to write Comm_Status Permission on driver generic SDF file
            ParameterNumber = short.Parse(paramValuesMap[(uint)((Parameter)enumerator.Current).Index]);
            #endregion

            #region Extract parameters permissions from map file

            Dictionary<uint, uint?> paramPermissionMap = null;
            ParamPermissionProcessor ppermissionExtractor = new ParamPermissionProcessor();

            // Permissions are derived from the values extracted above. WriteEntries turns a null
            // result into an exception.
            ppermissionExtractor.ExtractParamPermissions(memoryMap, P0435Version.V3_16, paramValuesMap, simulator, isAo2, out paramPermissionMap);

            #endregion

            return paramPermissionMap;
        }

        /// <summary>
        /// Writes the closing marker. No other method adds it, so it must be the last call before
        /// report is read.
        /// </summary>
        public void AppendFooter()
        {
            report.Append("ENDS" + Environment.NewLine);
            report.Append("//--EOF--");
        }

        /// <summary>
        /// Each helper appends one field, so the call order fixes the column layout of the row.
        /// Two-byte parameters get address code "2070" if complemented, else "Hxxxx". One-byte
        /// parameters get "2071" when IsByte and complemented, else "2072". Any other ByteNumber
        /// writes only the row end.
        /// </summary>
        private void ParamWriteHolding(Parameter parametro)
        {
            string tipoVar = "'H'";
            if (parametro.ByteNumber == 2)
            {
                Read_Address(parametro, parametro.Complemented ? "2070" : "Hxxxx");
                Read_Label(parametro);
                Read_Scale(parametro);
                Read_LowLimit(parametro);
                Read_HighLimit(parametro);
                Read_Default(parametro);
                Write_Tag_Address(parametro, tipoVar, parametro.ByteNumber);
                Read_ReversedNormal(parametro);
                Read_VisualizationFormat(parametro);
            }
            else if (parametro.ByteNumber == 1)
            {
                /// Code for reading/writing individual bytes
                if ((parametro.IsByte()) && (parametro.Complemented))
                {
                    Read_Address(parametro, "2071");
                    Read_Label(parametro);
                    Read_Scale(parametro);
                    Read_LowLimit(parametro);
                    Read_HighLimit(parametro);
                    Read_Default(parametro);
                    Write_Tag_Address(parametro, tipoVar, parametro.ByteNumber);
                    // One-byte rows take this flag from Complemented, whereas two-byte rows use
                    // IsReversed.
                    Read_ComplementedNormal(parametro);
                    Read_VisualizationFormat(parametro);
                }
                else
                {
                    Read_Address(parametro, "2072");
                    Read_Label(parametro);
                    Read_Scale(parametro);
                    Read_LowLimit(parametro);
                    Read_HighLimit(parametro);
                    Read_Default(parametro);
                    Write_Tag_Address(parametro, tipoVar, parametro.ByteNumber);
                    Read_ComplementedNormal(parametro);
                    // This branch ends with the bit offset and width taken from Filter instead of
                    // the visualization format.
                    Read_BitofFilter(parametro);
                }
            }
            // Runs for every ByteNumber, including values other than 1 and 2, which therefore get
            // a row end with no fields.
            Write_RowEnd(parametro);
        }

        /// <summary>
        /// Parses the hex digits that start two characters after the first 'H' of Filter and end
        /// before the first 'B', then finds the lowest run of set bits among bits 0 to 30. BitCount
        /// becomes the position of the run's lowest bit and BitPos its width. For hex 38 (binary
        /// 111000), bits 0 to 2 are clear, bit 3 sets BitCount to 3, bits 4 and 5 raise BitPos to
        /// 3, and the clear bit 6 stops the loop, giving ",3,3". A value of zero gives ",-1,1".
        /// </summary>
        private void Read_BitofFilter(Parameter parametro)
        {
            int BitStart = parametro.Filter.IndexOf("H") + 2;
            int BitEnd = parametro.Filter.IndexOf("B");
            // A Filter lacking 'H' or 'B', or with 'B' placed before the digits, makes Substring
            // or the parse throw.
            long ValFilter = int.Parse(parametro.Filter.Substring(BitStart, (BitEnd - BitStart)),
                System.Globalization.NumberStyles.HexNumber);
            int BitCount = -1;
            int BitPos = 1;
            for (int i = 0; i <= 30; i++)
            {
                if (((ValFilter % 2) != 0))
                {
                    if ((BitCount < 0))
                        BitCount = i;
                    else
                        BitPos++;
                }
                else
                {
                    if ((BitCount >= 0)) break;
                }
                ValFilter = (ValFilter / 2);
            }
            report.Append("," + BitCount.ToString());
            report.Append("," + BitPos.ToString());
        }

        private void Read_Address(Parameter parametro, string addrString)
        {
            // Writes three spaces of indent, the address code, a comma, then the parameter index.
            report.Append("   " + addrString + "," + parametro.Index.ToString());
        }

        private void Write_RowEnd(Parameter parametro)
        {
            // Closes the row with the parameter's index between two table strings.
            report.Append(StringTable.ReadString(216979) + parametro.Index.ToString() + StringTable.ReadString(217044));
        }

        private void Write_Tag_Address(Parameter parametro, string registerType, int byteNumber)
        {
            // Address is written in lowercase hexadecimal with no prefix, e.g. 4660 becomes
            // "1234", followed by the byte count.
            report.Append(StringTable.ReadString(217061) + registerType + StringTable.ReadString(217207)
                + parametro.Address.ToString("x") + StringTable.ReadString(216200)
                + byteNumber.ToString() + StringTable.ReadString(4190));
        }

        private void Read_Scale(Parameter parametro)
        {
            report.Append("," + parametro.Scale);
        }

        private void Read_Label(Parameter parametro)
        {
            report.Append(StringTable.ReadString(217324) + parametro.Label + StringTable.ReadString(217431));
        }

        private void Read_Default(Parameter parametro)
        {
            report.Append(StringTable.ReadString(217434) + parametro.Value + StringTable.ReadString(4190));
        }

        private void Read_VisualizationFormat(Parameter parametro)
        {
            report.Append("," + parametro.Format.ToString());
        }

        private void Read_HighLimit(Parameter parametro)
        {
            // When the high limit is bound to another parameter, that parameter's index is
            // written; otherwise the fixed HighLim value is written. Each case uses its own pair
            // of table strings.
            if (parametro.HighLimParameter != null)
            {
                report.Append(StringTable.ReadString(217586));
                report.Append(StringTable.ReadString(217732) + parametro.HighLimParameter.Index + StringTable.ReadString(4190));
            }
            else
            {
                report.Append(StringTable.ReadString(217882));
                report.Append(StringTable.ReadString(218020) + parametro.HighLim + StringTable.ReadString(4190));
            }
        }

        private void Read_LowLimit(Parameter parametro)
        {
            // Same layout as Read_HighLimit, using the low-limit parameter or LowLim.
            if (parametro.LowLimParameter != null)
            {
                report.Append(StringTable.ReadString(217586));
                report.Append(StringTable.ReadString(217732) + parametro.LowLimParameter.Index + StringTable.ReadString(4190));
            }
            else
            {
                report.Append(StringTable.ReadString(217882));
                report.Append(StringTable.ReadString(218020) + parametro.LowLim + StringTable.ReadString(4190));
            }
        }

        private void Read_ReversedNormal(Parameter parametro)
        {
            // The same two table strings serve as the true and false markers here and in
            // Read_ComplementedNormal.
            report.Append("," + (parametro.IsReversed() ? StringTable.ReadString(8087) : StringTable.ReadString(24984)));
        }

        private void Read_ComplementedNormal(Parameter parametro)
        {
            report.Append("," + (parametro.Complemented ? StringTable.ReadString(8087) : StringTable.ReadString(24984)));
        }

        private void SLine()
        {
            report.Append(StringTable.ReadString(210793));
            report.Append(StringTable.ReadString(210957));
        }

        private void AppendLine(string text)
        {
            // Text is right-padded to 75 characters so the closing string lines up; longer text is
            // not cut and pushes the closing string further right.
            report.Append(StringTable.ReadString(211121) + text.PadRight(75, ' ') + StringTable.ReadString(211126));
        }

        private void AppendLine()
        {
            report.Append(StringTable.ReadString(210957));
            report.Append(StringTable.ReadString(210793));
        }

        private void Blanck(string s)
        {
            // Appends s followed by one table string.
            report.Append(s).Append(StringTable.ReadString(7436));
        }

        #region extension methods
        /// <summary>
        /// Null becomes an empty string instead of throwing. An int such as MapIndex arrives boxed,
        /// so it is never null.
        /// </summary>
        private string ToStringOrDefault(object val)
        {
            if (val != null)
                return val.ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// A leading 'H' marks hexadecimal: "H1A" gives 26, "26" gives 26, and null gives 0. An
        /// empty string throws because str[0] is read.
        /// </summary>
        private int ToIntOrDefault(string str)
        {
            if (str != null)
            {
                if (str[0] == 'H')
                {
                    return int.Parse(str.Substring(1), System.Globalization.NumberStyles.HexNumber);
                }
                else
                    return int.Parse(str);
            }
            else
                return 0;
        }

        private string Hex(long val)
        {
            // Lowercase hex without a prefix, e.g. 255 gives "ff".
            return val.ToString("x");
        }

        private string Trimmed(string str)
        {
            if (str != null)
                return str.Trim();
            else
                return string.Empty;
        }

        private string Trunc(string str, int length)
        {
            // Cuts the string to at most length characters; a shorter string comes back whole.
            if (str != null)
                return str.Substring(0, Math.Min(length, str.Length));
            else
                return string.Empty;
        }

        private string Tail(string str, int start)
        {
            // A start beyond the end of the string throws.
            if (str != null)
                return str.Substring(start);
            else
                return string.Empty;
        }

        private int Length(string str)
        {
            if (str != null)
                return str.Length;
            else
                return 0;
        }

        private string ToUpper(string str)
        {
            if (str != null)
                return str.ToUpper();
            else
                return string.Empty;
        }

        private long Int64Parse(string str)
        {
            if (str != null)
                return long.Parse(str);
            else
                return 0;
        }

        private string Substr(string str, int start)
        {
            if (str != null)
                return str.Substring(start);
            else
                return string.Empty;
        }

        private string Substr(string str, int start, int stop)
        {
            // The third argument is an end position, not a length: Substr("abcdef", 1, 4) gives
            // "bcd".
            if (str != null)
                return str.Substring(start, stop - start);
            else
                return string.Empty;
        }

        private string FuncIf(bool condition, string res1, string res2)
        {
            return condition ? res1 : res2;
        }

        private int IndexOf(string str, string subStr)
        {
            // Null yields 0 rather than -1, so it cannot be told apart from a match at position 0.
            if (str != null)
                return str.IndexOf(subStr);
            else
                return 0;
        }

        private int ToInt(string str)
        {
            if (str != null)
                return int.Parse(str);
            else
                return 0;
        }

        /// <summary>
        /// The format text becomes the width of a D specifier, so format "3" turns 5 into "005". D
        /// only accepts integer types, so val must be an integer. A null format returns an empty
        /// string.
        /// </summary>
        private string Format(object val, string format)
        {
            if (format != null)
                return string.Format("{0:D" + format + "}", val);
            else
                return string.Empty;
        }
        #endregion
    }
}
