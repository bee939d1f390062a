/*
 * Reads driver configuration from the timeout-and-buffer sheet into a Driver. Run looks up the
 * sheet name for the current P0435Version, lets CheckP0435Version pick a cell-coordinate table,
 * and has GetTimeOuts read three unsigned values into the anagraphics. It then has
 * GetLimitsAndFlags scan labelled rows and hand each value to a matching parser, which fills
 * Limitations or CompilerConfiguration. GetTimeOuts depends on the table that CheckP0435Version
 * sets, so that call must come first. Problems are reported through AddNotification, and the step
 * results are ANDed into the return value.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Engine = Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using System.IO.Ports;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Proxies;
using P = Ixvoto.DataAcquisition.DriverGenerator.Common.P0435Translator;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class ConfigurationProcessor : DriverBuilderProcessor
    {
        #region Constants

        private const int DTM_DICTIONARY_EASTERN_STANDARD_TIME_KEY = 1;

        private const int DTM_DICTIONARY_CENTRAL_STANDARD_TIME_KEY = 20;

        private const int DTM_DICTIONARY_MOUNTAIN_STANDARD_TIME_KEY = 1;

        private const int DTM_DICTIONARY_MOUNTAIN_DAYLIGHT_TIME_KEY = 21;

        private const int DTM_DICTIONARY_PACIFIC_STANDARD_TIME_KEY = 1;

        private const int DTM_DICTIONARY_PACIFIC_DAYLIGHT_TIME_KEY = 22;

        private const int DTM_DICTIONARY_PROVIDED_TIME_KEY_1 = 1;

        private const int DTM_DICTIONARY_PROVIDED_TIME_KEY_2 = 4;

        private const int DTM_DICTIONARY_PROVIDED_TIME_KEY_3 = 1;

        private const int DTM_DICTIONARY_PROVIDED_TIME_KEY_4 = 5;

        private const int DTM_DICTIONARY_PROVIDED_TIME_KEY_5 = 1;

        private const int DTM_DICTIONARY_PROVIDED_TIME_KEY_6 = 6;

        #endregion

        #region Private Members

        /// <summary>
        /// Flat coordinate list read in pairs as (column, row). CheckP0435Version points it at one
        /// of the shared static tables below; it is not a copy.
        /// </summary>
        private int[] _rowsColsToProcess;

        /// <summary>
        /// Used for V3_16: cells (1,20), (1,21), (1,22).
        /// </summary>
        static private int[] _rowsColsToProcess1 = { 1, 20, 1, 21, 1, 22 };
        /// <summary>
        /// Used for V4_1: cells (1,4), (1,5), (1,6).
        /// </summary>
        static private int[] _rowsColsToProcess2 = { 1, 4, 1, 5, 1, 6 };


        #endregion

        #region Constructor

        public ConfigurationProcessor()
            : base()
        {
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// Uses &amp;= rather than returning early, so every step runs and reports its own
        /// notifications even after an earlier step fails. The dictionary indexer throws
        /// KeyNotFoundException if the translated sheet name is absent.
        /// </summary>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {

            bool toReturn = true;
            ExcelSheet theSheet = sheetCollection[P.GetSheet(P0435Functions.TIMEOUT_AND_BUFFER, P0435Version)];
            toReturn &= CheckP0435Version();
            toReturn &= GetTimeOuts(theSheet, driver);
            toReturn &= GetLimitsAndFlags(theSheet, driver);
            return toReturn;

        }
        #endregion

        #region Private Methods
        protected override bool CheckAnagraphics
        {
            get { return false; }
        }
        /// <summary>
        /// Only V3_16 and V4_1 are accepted. Any other version returns false and leaves
        /// _rowsColsToProcess as it was.
        /// </summary>
        private bool CheckP0435Version()
        {
            switch (P0435Version)
            {
                case P0435Version.V3_16:
                    _rowsColsToProcess = _rowsColsToProcess1;
                    return true;
                case P0435Version.V4_1:
                    _rowsColsToProcess = _rowsColsToProcess2;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Allocates one slot per (column, row) pair, and j advances by two on each pass. Slots 0,
        /// 1 and 2 become BasicTimeout, RxBufferSize and TxBufferSize, and both tables supply
        /// exactly three pairs.
        /// </summary>
        private bool GetTimeOuts(ExcelSheet theSheet, Driver driver)
        {
            uint?[] theTimeOuts = new uint?[_rowsColsToProcess.Length / 2];
            bool toReturn = true;
            int j = 0;
            // i starts at -1 and is pre-incremented in the condition, so the body sees 0 through
            // Length-1.
            for (int i = -1, column, row; ++i < theTimeOuts.Length; )
            {
                column = _rowsColsToProcess[j++];
                row = _rowsColsToProcess[j++];

                // Get element
                string asString = theSheet.GetElement(column, row);
                Error theError; uint? asUint;
                // Only an exactly empty string counts as missing; any other text goes on to the
                // numeric check.
                if (String.Empty == asString)
                {
                    theError = new Error(Strings.MISSING_REFERENCED_PARAMETER);
                    theError.SheetName = theSheet.SheetName;
                    theError.ColumnName = column.ToString();
                    theError.RowName = row.ToString();
                    AddNotification(theError);
                    toReturn = false;
                }
                else if ((null == (asUint = StringConversions.FromUnsignedDecimalToUInt32(asString))) || (0 == asUint))
                {
                    theError = new Error(Strings.F1_ITEM_MUST_BE_AN_UNSIGNED_INT, asString);
                    theError.SheetName = theSheet.SheetName;
                    theError.ColumnName = column.ToString();
                    theError.RowName = row.ToString();
                    AddNotification(theError);
                    toReturn = false;
                }
                else
                {
                    theTimeOuts[i] = asUint;
                }
            }
            // Runs even after failures, so a rejected cell leaves its property null.
            driver.Anagraphics.BasicTimeout = theTimeOuts[0];
            driver.Anagraphics.RxBufferSize = theTimeOuts[1];
            driver.Anagraphics.TxBufferSize = theTimeOuts[2];
            return toReturn;
        }


     
        /// <summary>
        /// For each row, a case-sensitive exact match of the column-0 label against a key sends the
        /// column-1 text to that key's processor. Unknown labels are ignored. A repeated label is
        /// processed again, so for bit rate the last row wins. Unlike GetTimeOuts, the first
        /// failing processor stops the scan and returns false.
        /// </summary>
        private bool GetLimitsAndFlags(ExcelSheet inputGrid, Driver driver)
        {
            Pair<string, CustomLimitProcessor>[] thePairs = new Pair<string, CustomLimitProcessor>[]
                {
                    new Pair<string, CustomLimitProcessor>(Strings.ADDRESSES,ProcessAddress),
                    new Pair<string, CustomLimitProcessor>(Strings.BIT_RATE, ProcessBitRate),
                    new Pair<string, CustomLimitProcessor>(Strings.PARITY, ProcessParity),
                    new Pair<string, CustomLimitProcessor>(Strings.DRIVER_PROTOCOL, ProcessProtocol),
                    new Pair<string, CustomLimitProcessor>(Strings.FORCE_DRIVER_NAME, ProcessForcedDriverNam),
                };

            for (int i = 0; i < inputGrid.YDim; ++i)
            {
                string entry = inputGrid.GetElement(0, i);
                foreach (Pair<string, CustomLimitProcessor> thePair in thePairs)
                {
                    if (thePair.FirstItem.Equals(entry))
                    {
                        string toProcess = inputGrid.GetElement(1, i);
                        if (String.IsNullOrEmpty(toProcess))
                        {

                            // Breaks only the inner loop, so an empty value just skips this row.
                            break;
                        }
                        // Limitations is created only on the first non-empty match, so a sheet
                        // without such rows leaves it untouched.
                        if (null == driver.Anagraphics.Limitations)
                        {
                            driver.Anagraphics.Limitations = new Limitations();
                        }
                        if (!thePair.SecondItem(toProcess, driver.Anagraphics.Limitations))
                        {
                            Error theError = new Error(Strings.F0_INVALID_LIMITATION, toProcess);
                            theError.RowName = entry;
                            theError.SheetName = inputGrid.SheetName;
                            AddNotification(theError);
                            return false;
                        }
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts a comma-separated list of single numbers or low-high ranges. For example,
        /// "1,5-10" gives low {1,5} and high {1,10}, because a single number is its own range. A
        /// malformed part, or a range with low above high, rejects the whole string before
        /// limitations is touched.
        /// </summary>
        private bool ProcessAddress(string value, Limitations limitations)
        {
            List<uint> lowValues = new List<uint>();
            List<uint> highValues = new List<uint>();
            foreach (string pair in value.Split(','))
            {
                // first try just numbers
                uint? tmp = StringConversions.FromUnsignedDecimalToUInt32(pair);
                if (null != tmp)
                {
                    lowValues.Add(tmp.Value);
                    highValues.Add(tmp.Value);
                }
                else
                {
                    // Anything that is not a plain number must be exactly two dash-separated
                    // parts. "3-4-5" or "x" fail here.
                    string[] dashSplit = pair.Split('-');
                    if (2 == dashSplit.Length)
                    {
                        uint? first = StringConversions.FromUnsignedDecimalToUInt32(dashSplit[0]);
                        uint? second = StringConversions.FromUnsignedDecimalToUInt32(dashSplit[1]);
                        if ((null != first) && (null != second) && (first.Value <= second.Value))
                        {
                            lowValues.Add(first.Value);
                            highValues.Add(second.Value);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            if (lowValues.Count > 0)
            {
                limitations.LowAddressBound = lowValues.ToArray();
                limitations.HighAddressBound = highValues.ToArray();
            }
            return true;
        }

        /// <summary>
        /// Parsed as a signed int and kept only if CheckBaudRate approves it. The rate goes into
        /// the shared serial settings from GetSerialPortSetting.
        /// </summary>
        private bool ProcessBitRate(string value, Limitations limitations)
        {
            int? tmp = StringConversions.FromSignedDecimalToInt32(value);
            if ((null != tmp) && (Engine.ProtocolCodecs.MicronetTransferCommandArgs.CheckBaudRate(tmp.Value)))
            {
                FullSerialPortSettings serialSettings = GetSerialPortSetting(limitations);
                serialSettings.BaudRate = tmp.Value;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Case-sensitive: only "even", "odd" and "none" match, so "Even" returns false.
        /// </summary>
        private bool ProcessParity(string value, Limitations limitations)
        {
            Pair<string, Parity>[] theMap = new Pair<string, Parity>[]
            {
                new Pair<string, Parity>("even", Parity.Even),
                new Pair<string, Parity>("odd", Parity.Odd),
                new Pair<string, Parity>("none", Parity.None),
            };
            foreach (Pair<string, Parity> thePair in theMap)
            {
                if (thePair.FirstItem.Equals(value))
                {
                    FullSerialPortSettings serialSettings = GetSerialPortSetting(limitations);
                    serialSettings.Parity = thePair.SecondItem;
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Matches "P0435" or "Microplc" exactly. The result goes to CompilerConfiguration, and the
        /// limitations argument is not used.
        /// </summary>
        private bool ProcessProtocol(string value, Limitations limitations)
        {
            Pair<string, NetworkProtocol>[] theMap = new Pair<string, NetworkProtocol>[]
            {
                new Pair<string, NetworkProtocol>("P0435", NetworkProtocol.AccPullerProtocol),
                new Pair<string, NetworkProtocol>("Microplc", NetworkProtocol.MicroplcProtocol),
            };
            foreach (Pair<string, NetworkProtocol> thePair in theMap)
            {
                if (thePair.FirstItem.Equals(value))
                {
                    CompilerConfiguration.CompilingProtocol = thePair.SecondItem;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepted only when ConditionalChop with the version's forced-name suffix returns
        /// non-null. The unmodified value, not the chop result, is stored.
        /// </summary>
        private bool ProcessForcedDriverNam(string value, Limitations limitations)
        {
            if (null == StringHelper.ConditionalChop(value, string.Empty, P0435Translator.GetString(P0435Functions.FORCED_DRIVER_NAME_SUFFIX, P0435Version)))
            {
                return false;
            }
            CompilerConfiguration.ForceDriverName = value;
            return true;
        }


        #region Support Functions
        /// <summary>
        /// Creates default settings (9600, even parity, 8, one stop bit) only on first need. The
        /// bit-rate and parity rows therefore edit the same object, and each keeps the value set by
        /// the other. The as cast yields null if the existing proxy holds a different settings
        /// type.
        /// </summary>
        private FullSerialPortSettings GetSerialPortSetting(Limitations limitations)
        {
            if (null == limitations.SerialPortSettingsProxy)
            {
                FullSerialPortSettings settings = new FullSerialPortSettings(9600, Parity.Even, 8, StopBits.One);
                SerialPortSettingsProxy proxy = new FullSerialPortSettingsProxy(settings);
                limitations.SerialPortSettingsProxy = proxy;

            }
            return limitations.SerialPortSettingsProxy.SerialPortSettings as FullSerialPortSettings;
        }

        #endregion
        #endregion
    }
}
