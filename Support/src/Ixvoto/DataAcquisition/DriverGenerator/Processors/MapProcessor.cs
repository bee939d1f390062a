/*
 * Turns a parameter map, given as text, into a dictionary from parameter code to value text.
 * ExtractValuesFromMap first gets the map structure for the sheet, optionally forcing it to the
 * standard map type, and then scans the text. Lines are skipped up to and including the one that
 * holds the end-of-parameter-section marker. Each later line must read code=value, or
 * code=value=value for a byte-protected code that has a protection link. Malformed lines and
 * duplicate codes add a notification and make the result false, but scanning carries on.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Ixvoto.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Core = System.Runtime.CompilerServices;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class MapProcessor : MapBasedProcessor
    {
        #region Private Constants

        private const string MapSectionStart = @"[Parameters]";
        /// <summary>
        /// Separates the parameter code from its value on each map line.
        /// </summary>
        private const string MapSectionStartSeparator = @"=";
        private const string MapRecordSeparator = @";";
        /// <summary>
        /// Matches the -1 that IndexOf and LastIndexOf return when nothing is found.
        /// </summary>
        private const int NotFound = -1;

        #endregion Private Constants

        #region Constructors

        public MapProcessor()
        {
        }

        #endregion Constructors

        #region Public Methods
        public bool ExtractValuesFromMap(ExcelSheet pmSheet, P0435Version p0435Version, string mapAsText, bool forceCRMap, bool fixTimeParametersMadness, out Dictionary<uint, string> allValues
            )
        {
            bool wellFormed = true;
            MapStructure map = null;
            wellFormed &= GetMapStructure(pmSheet, p0435Version, fixTimeParametersMadness, out map);


            // Forcing the standard type turns off byte-protection linking, so each line then
            // yields a single code.
            if (forceCRMap && map != null)
            {
                map.MapType = ParamManagerMapType.Standard;
            }

            // The text is scanned even if building the structure failed, so allValues is always
            // assigned.
            wellFormed &= ExtractNamesAndCodesFromMap(mapAsText, map, out allValues);
            return wellFormed;
         }

        #endregion Public Methods

        #region Private Methods

        private bool ExtractNamesAndCodesFromMap(string mapAsText, MapStructure mapStructure, out Dictionary<uint, string> parameterNames)
        {
            bool wellFormed = true;
            bool isParmEnds = false;
            StringReader mapReader = null;
            // The dictionary is created before the try, so the out parameter is set even if
            // scanning throws.
            parameterNames = new Dictionary<uint, string>();

            try
            {
                mapReader = new StringReader(mapAsText);
                string mapLine = null;

                while ((mapLine = mapReader.ReadLine()) != null)
                {
                    if (!isParmEnds)
                    {
                        // The marker line itself is also skipped; only the lines after it are
                        // parsed.
                        isParmEnds = mapLine.Contains(Strings.GetValue(StringResource.MapEndOfParameterSection));
                        continue;
                    }

                    if (ExtractFromMapLine(mapLine, mapStructure, parameterNames) == false)
                    {
                        // The map text does not come from a sheet, so sheet, column and row are
                        // left empty and the offending line is the error detail.
                        Error error = new Error(Strings.GetValue(StringResource.CRAndParameterCodeFormattingError), mapLine);
                        error.SheetName = string.Empty;
                        error.ColumnName = string.Empty;
                        error.RowName = string.Empty;
                        AddNotification(error);
                        wellFormed = false;
                    }
                } //end while
            }
            catch
            {
                // Any exception ends the scan with false and no notification; entries already
                // added stay in the dictionary.
                wellFormed = false;
            }
            finally
            {
                if (mapReader != null)
                {
                    mapReader.Close();
                }
            }

            return wellFormed;
        }


        private bool ExtractFromMapLine(string mapLine, MapStructure mapStructure, Dictionary<uint, string> parameterNames)
        {
            // Blank lines are skipped silently and count as well formed.
            if (string.IsNullOrEmpty(mapLine))
            {
                return true;
            }

            int indexOfEqual = mapLine.IndexOf(MapSectionStartSeparator);
            // "12" with no '=' and "12=" with nothing after it are both rejected.
            if ((indexOfEqual == NotFound) || (indexOfEqual == mapLine.Length - 1))
            {
                return false;
            }

            string parameterId = mapLine.Substring(0, indexOfEqual);
            // The code must be an unsigned decimal, so "abc=X" is rejected.
            uint? parameterIdUInt = StringConversions.FromUnsignedDecimalToUInt32(parameterId);
            if (parameterIdUInt == null)
            {
                return false;
            }
            uint parameterCode = (uint)parameterIdUInt;

            KeyValuePair<uint, string>[] parameterPairs = null;

            // if byte protected, find the redundant byte, if any
            if ((mapStructure.MapType == ParamManagerMapType.ByteProtected)
                && mapStructure.ProtectionLinks.ContainsKey(parameterCode))
            {
                // For "5=A=B", the last '=' is at index 3, which gives 5→"A" and the linked
                // code→"B". A line with only one '=' finds the same separator as the first one and
                // is rejected.
                int indexOfLastEqual = mapLine.LastIndexOf(MapSectionStartSeparator);
                if ((indexOfLastEqual == NotFound) || (indexOfLastEqual == indexOfEqual) || (indexOfLastEqual == mapLine.Length - 1))
                {
                    return false;
                }

                // The first pair keeps the text between the two '=' signs; the linked code gets
                // the text after the last one.
                parameterPairs = new KeyValuePair<uint, string>[2]
                {
                    new KeyValuePair<uint, string>(
                        parameterCode,
                        mapLine.Substring(indexOfEqual + 1, indexOfLastEqual - 1 - indexOfEqual)),

                    new KeyValuePair<uint, string>(
                        mapStructure.ProtectionLinks[parameterCode],
                        mapLine.Substring(indexOfLastEqual + 1, mapLine.Length - 1 - indexOfLastEqual ))
                };
            }
            else
            {
                // Without protection, everything after the first '=' is the value, so "7=A=B" maps
                // 7 to "A=B".
                parameterPairs = new KeyValuePair<uint, string>[1]
                {
                    new KeyValuePair<uint, string>(
                        parameterCode,
                        mapLine.Substring(indexOfEqual + 1, mapLine.Length - 1 - indexOfEqual))
                };
            }

            foreach (KeyValuePair<uint, string> parameterPair in parameterPairs)
            {
                // A code already present rejects the line; for a protected pair, the first code
                // may already have been added when the second turns out to be a duplicate.
                if (parameterNames.ContainsKey(parameterPair.Key))
                {
                    return false;
                }
                parameterNames.Add(parameterPair.Key, parameterPair.Value);
            }

            return true;
        }

        #endregion Private Methods

        /// <summary>
        /// Not usable as a pipeline step; callers go through ExtractValuesFromMap.
        /// </summary>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            throw new NotSupportedException();
        }
    }
}
