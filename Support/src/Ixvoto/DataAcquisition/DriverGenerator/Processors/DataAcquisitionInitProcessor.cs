/*
 * Reads the IDENTIFICATION sheet of a workbook and turns its rows into programs and detection
 * rules stored on a driver. The constructor builds an ordered table that maps a row key (found in
 * column A) to a handler. Run walks that table, and for each key ProcessRowProgram scans the sheet
 * and calls the handler on every row whose column B matches the compiling protocol. The
 * detection-sequence key chooses, based on a configuration flag, between a path that compiles the
 * whole row as one program and a path that parses each cell as its own condition. The other keys
 * join the row's cells into one program and assign it to a slot on the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ixvoto.DataAcquisition;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.Common;
using Support;


namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class DataAcquisitionInitProcessor : DriverBuilderProcessor
    {
        #region Constant

        private const string SHEET_NAME = "IDENTIFICATION";
        private const string PRE_AUTOACQUISITION_DISCOVERY = "PRE_AUTOACQUISITION_DISCOVERY";
        private const string PRE_RVD_DISCOVERY = "PRE_RVD_DISCOVERY";
        private const string PRE_PARAM_WRITE = "PRE_PARAM_WRITE";
        private const string POST_PARAM_WRITE = "POST_PARAM_WRITE";
        private const string PRE_AUTOACQUISITION_LOOP = "PRE_AUTOACQUISITION_LOOP";
        private const string ON_AUTOACQUISITION_START = "ON_AUTOACQUISITION_START";
        private const string ON_AUTOACQUISITION_STOP = "ON_AUTOACQUISITION_STOP";
        private const string ANY = "ANY";

        private const string MODBUS_ADDRESSING = "MODBUS";
        private const string MICRONET_ADDRESSING = "MICRONET";

        private const string MODELCODE = "MODELCODE";
        private const string FAMILYCODE = "FAMILYCODE";
        private const string REVISIONCODE = "REVISIONCODE";
        private const string POLYCODE = "POLYCODE";

      
        /// <summary>
        /// Maps an output variable name to the identity code class it sets.
        /// PostProcessModbusDetectionSequence rejects any output variable that is not listed here.
        /// </summary>
        private static Pair<string, IdentityCodeClass>[] identityCodesIdentifiers = new Pair<string, IdentityCodeClass>[]
        {
            new Pair<string, IdentityCodeClass> (MODELCODE, IdentityCodeClass.ModelCode),
            new Pair<string, IdentityCodeClass> (FAMILYCODE, IdentityCodeClass.FamilyCode),
            new Pair<string, IdentityCodeClass> (REVISIONCODE, IdentityCodeClass.RevisionCode),
            new Pair<string, IdentityCodeClass> (POLYCODE, IdentityCodeClass.PolyCode),
        };

        #endregion

        #region Public Methods
        #region Processor Delegates
        private delegate void ProgramAction(EProgram ep);
        private Pair<string, RowHandler>[] SheetRowProcessors;
        /// <summary>
        /// Signature every row handler shares: it fills the driver from one sheet row and returns
        /// null on success or the Error to report.
        /// </summary>
        private delegate Error RowHandler(ExcelSheet sheet, Driver driver, int rowIdx);
        #endregion

        public DataAcquisitionInitProcessor()
            :base()
        {
            // Run processes keys in this array order, so every row for one key is handled before
            // any row for the next key. The second key is read from the string table instead of a
            // constant.
            SheetRowProcessors = new Pair<string, RowHandler>[]
            {
                new Pair<string,RowHandler>(PRE_AUTOACQUISITION_DISCOVERY,PreAutoacquisitionProcessor),
                new Pair<string,RowHandler>(StringTable.ReadString(25515),PreAcquisitionDiscoveryProcessor),
                new Pair<string,RowHandler>(PRE_RVD_DISCOVERY,PreRvdDiscoveryProcessor),
                new Pair<string,RowHandler>(PRE_PARAM_WRITE,PreParameterWriteProcessor),
                new Pair<string,RowHandler>(POST_PARAM_WRITE,PostParameterWriteProcessor),
                new Pair<string,RowHandler>(PRE_AUTOACQUISITION_LOOP,PreAutoAcquisitionLoopProcessor),
                new Pair<string,RowHandler>(ON_AUTOACQUISITION_START,OnAutoAcquisitionStartProcessor),
                new Pair<string,RowHandler>(ON_AUTOACQUISITION_STOP,OnAutoAcquisitionStopProcessor)
            };
        }
        /// <param name="sheetCollection">a workbook loaded in memory</param>
        /// <param name="driver">Driver reference </param>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            // A workbook without this sheet leaves the driver unchanged and still counts as a
            // success.
            if (!sheetCollection.ContainsKey(SHEET_NAME))
                return true; // This processor is not Mandatory

            ExcelSheet sheet = sheetCollection[SHEET_NAME];
            foreach (Pair<string, RowHandler> srp in SheetRowProcessors)
            {
                // The first key whose handler fails stops Run, so later keys are never processed.
                if (!ProcessRowProgram(sheet, driver, srp))
                    return false;
            }
            return true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Process a program saved in a cell of excel sheet
        /// </summary>
        private bool ProcessRowProgram(ExcelSheet sheet, Driver driver, Pair<string, RowHandler> parameterColumnName)
        {
            // Rows are scanned from index 0 until the first empty cell in column A. Rows after
            // that blank cell are ignored even if they hold keys.
            for (int idx = 0; idx < sheet.YDim; idx++)
            {
                string targetColumnName = sheet.GetElement("A", idx);
                string paramColumnName = sheet.GetElement("B", idx);
                if (string.IsNullOrEmpty(targetColumnName))
                    break;
                if (targetColumnName == parameterColumnName.FirstItem)
                {
                    bool r = false;
                    // Column B gates the row: ANY always runs, MODBUS and MICRONET run only when
                    // they match the compiling protocol, and any other value skips the row without
                    // an error. A key that appears on several enabled rows runs its handler once
                    // per row, so the single-slot handlers keep the last row's program.
                    if (paramColumnName == ANY)
                        r = true;
                    else if (paramColumnName == MODBUS_ADDRESSING && CompilerConfiguration.CompilingProtocol == Constants.NetworkProtocol.Modbus)
                        r = true;
                    else if (paramColumnName == MICRONET_ADDRESSING && CompilerConfiguration.CompilingProtocol == Constants.NetworkProtocol.Micronet)
                        r = true;

                    if (r)
                    {
                        Error e = parameterColumnName.SecondItem(sheet, driver, idx);
                        if (e != null)
                        {
                            // RowName is the zero-based scan index as text, not a spreadsheet row
                            // label. The error is sent to the base notifications before the false
                            // return aborts the run.
                            e.RowName = idx.ToString();
                            e.SheetName = sheet.SheetName;
                            base.AddNotification(e);
                            return false;
                        }
                    }
                }
            }
            return true;        
        }

        /// <summary>
        /// Process parameter on user defined condition evaluation
        /// </summary>
        private Error PreAutoacquisitionProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            // When the flag is set and true, the per-cell condition path is used. When it is unset
            // or false, the concatenated-program path runs.
            if (CompilerConfiguration.UseLegacyCustomAuthentication.HasValue && CompilerConfiguration.UseLegacyCustomAuthentication.Value)
                return PreAutoacquisitionProcessorNew(sheet, driver, rowIdx);
            else
                return PreAutoacquisitionProcessorLegacy(sheet, driver, rowIdx);
        }

        /// <summary>
        /// Process parameter on user defined condition evaluation
        /// </summary>
        private Error PreAutoacquisitionProcessorLegacy(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            Error Error = null;
            int colIdx = 0;
            string program = string.Empty;
            while (true)
            {                
                // Cells are addressed by the column index as a string ("0", "1", ...), and reading
                // stops at the first empty one. Each cell is followed by a separator read from the
                // string table.
                string cString = sheet.GetElement(colIdx.ToString(), rowIdx); // Conditions column
                if (string.IsNullOrEmpty(cString))
                    break;

                program = program + cString;
                program = program + StringTable.ReadString(10570);
                colIdx++;
            }

            EProgram ep = null;
            ConditionCompiler.CompileConditions(program, out ep);
            if (ep == null)
            {
                Error = new Error("Fail to parse program code: {0}", new string[] { program });
                return Error;
            }
            
            // Cross-references in the compiled program are resolved against the driver before its
            // addresses are collected.
            Error = ConditionCrossLinksProcessor.FixConditionsOnTargetProgram(ep, driver);
            if (Error != null)
                return Error;

            MemoryAddressCollection _mac = new MemoryAddressCollection();
            ep.AddAddresses(_mac);

            uint RXBufferSize = driver.Anagraphics.RxBufferSize.Value;
            uint TXBufferSize = driver.Anagraphics.TxBufferSize.Value;
            // The program's read addresses are packed into blocks sized by the driver's receive
            // and transmit buffers. Each block becomes its own detection rule appended with no
            // identity class.
            MemoryAddressList mal = _mac.GetPackedAddresses(OperationType.Read, RXBufferSize, TXBufferSize, true);
            EProgramDetectionRule _dr = null;

            foreach (MemoryAddress ma in mal)
            {
                _dr = new EProgramDetectionRule();
                _dr.MemoryAddress = ma;
                _dr.IdentityCodeClass = IdentityCodeClass.None;
                driver.Anagraphics.DetectionSequence.Add(_dr);
            }

            // If program defined no address to read, notify the user
            if (_dr == null)
            {
                Error = new Error("Driver Executable Program {0} contain no address to read the IdentityCode, or IdentityCode");
                return Error;
            }

            List<string> outputVars = ep.GetOutputVariableIds();
            // If the program writes MODELCODE, existing ModelCode rules are removed first, and
            // then the last appended rule takes that class. The program is attached only to that
            // last rule, not to every rule added above.
            if (outputVars.Contains(MODELCODE))
            {
                driver.Anagraphics.DetectionSequence.RemoveAny(IdentityCodeClass.ModelCode);

                _dr.IdentityCodeClass |= IdentityCodeClass.ModelCode;
            }
            _dr.Program =ep;
            return null;
        }

        /// <summary>
        /// Process parameter on user defined condition evaluation
        /// </summary>
        private Error PreAutoacquisitionProcessorNew(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            int colIdx = 0;
            MemoryAddressCollection mac = new MemoryAddressCollection();
            List<string> outVariables = new List<string>();
            List<uint> supportedConditions = new List<uint>();
            
            while (true)
            {
                // Unlike the legacy path, each non-empty cell is parsed as a separate condition.
                // Every cell adds its addresses and outputs to the shared collections.
                string cString = sheet.GetElement(colIdx.ToString(), rowIdx);
                if (string.IsNullOrEmpty(cString))
                    break;

                // Once any cell has added lookup keys, any further non-empty cell is rejected. For
                // example, if cell 0 yields keys 3 and 5, a value in cell 1 fails. A keyless cell
                // 0 followed by a keyed cell 1 is accepted, but a cell 2 would then fail.
                if (supportedConditions.Count > 0)
                {
                    Error err = new Error("Address 1 should not have conditions, conditions must be defined in address 0");
                    return err;
                }

                ECondition conditionParams = null;
                // The boolean result is not consulted; only a null condition or a failed
                // serialization counts as a parse error, and the error names the failing column.
                bool  conditionParsed = RpnConditionBuilder.TryParseCondition(cString, out conditionParams);
                if (conditionParams == null || !SerializeConditions(conditionParams, mac, outVariables, supportedConditions))
                {
                    Error Error = new Error("Fail to parse program code: {0}", new string[] { cString });
                    Error.ColumnName = colIdx.ToString();
                    return Error;
                }
                
                colIdx++;
            }

            // An empty row still reaches post-processing with empty collections.
            return PostProcessModbusDetectionSequence(driver, mac, outVariables, supportedConditions);
        }

        /// <summary>
        /// Adds one condition's lookup keys, addresses and output names to the accumulators shared
        /// across a row. It returns false as soon as a key is not decimal. Keys added before that
        /// point stay in the list, but the caller then returns an error.
        /// </summary>
        private bool SerializeConditions(ECondition ec, MemoryAddressCollection mac, List<string> outVariables, List<uint> supportedConditions)
        {
            List<DataValue> lks = ec.GetLookupKeys();
            if (lks.Count > 0)
            {
                foreach (DataValue dv in lks)
                {
                    if (dv.DataValueType == Constants.DataValueType.Decimal)
                    {
                        decimal keyValue = dv.GetValue<decimal>();
                        // The decimal-to-uint cast drops any fraction (7.9 becomes 7) and throws
                        // OverflowException for negative values or values above uint.MaxValue.
                        supportedConditions.Add((uint)keyValue);
                    }
                    else
                        return false;
                }
            }

            ec.AddAddresses(mac);
            List<string> expressionOutputIds = ec.GetOutputVariableIds();

            foreach (string output in expressionOutputIds)
            {
                // Output names are kept once each, in first-seen order, even when several cells
                // write the same variable.
                if (!outVariables.Contains(output))
                    outVariables.Add(output);
            }

            return true;
        }
        
        private Error PostProcessModbusDetectionSequence(Driver driver, MemoryAddressCollection mac, List<string> outVariables, List<uint> supportedConditions)
        {
            uint RXBufferSize = driver.Anagraphics.RxBufferSize.Value;
            uint TXBufferSize = driver.Anagraphics.TxBufferSize.Value;
            // Unlike the legacy path, which passes true, this packing passes false, and all
            // collected addresses must fit in exactly one packed block. Addresses that split into
            // two blocks, or no addresses at all, produce an error.
            MemoryAddressList mal = mac.GetPackedAddresses(OperationType.Read, RXBufferSize, TXBufferSize, false);
            if (mal.Count != 1)
            {
                Error Error = new Error("Modbus detection sequence with condition removes a feature of the driver, please look at the documentation for more information" );
                return Error;
            }

            uint[] supCondArr = null;
            // A null array, rather than an empty one, is passed when the row had no lookup keys.
            if (supportedConditions.Count > 0)
                supCondArr = supportedConditions.ToArray();

            MemoryAddress detectionAddress = mal[0];

            MemoryAddressDetectionRule madr = new MemoryAddressDetectionRule(supCondArr, detectionAddress);
            foreach (string var in outVariables)
            {
                IdentityCodeClass? icc = null;
                foreach (Pair<string, IdentityCodeClass> icPair in identityCodesIdentifiers)
                {
                    if (var == icPair.FirstItem)
                    {
                        icc = icPair.SecondItem;
                        break;
                    }
                }

                if (icc != null)
                {
                    // Every existing rule is checked against the new class. A rule is removed when
                    // the overlap of the two classes has its lowest bit set. Otherwise the new
                    // class's bits are cleared from the rule and the rule is kept. Decrementing
                    // icIdx after RemoveAt makes the loop revisit the slot that now holds the next
                    // rule, so no rule is skipped.
                    for (int icIdx = 0; icIdx < driver.Anagraphics.DetectionSequence.Count; icIdx++)
                    {
                        DetectionRule iter = driver.Anagraphics.DetectionSequence[icIdx];
                        if ((((int)(icc.Value & iter.IdentityCodeClass)) & 0x1) == 1)
                        {
                            driver.Anagraphics.DetectionSequence.RemoveAt(icIdx);
                            icIdx--;
                        }
                        else
                        {
                            iter.IdentityCodeClass &= ~icc.Value;
                        }
                    }
                    madr.IdentityCodeClass |= icc.Value;
                }
                else
                {
                    // An unknown output name aborts processing. Changes already made to the
                    // detection sequence for earlier output names are not undone.
                    Error Error = new Error("Unable to identfy output var {0} of program" +
                        ". Check outputs name in documentation", new string[] { var });
                    return Error;
                }
            }

            // Undefined is always added to the new rule's class, which is then appended at the end
            // of the detection sequence.
            madr.IdentityCodeClass |= IdentityCodeClass.Undefined;
            driver.Anagraphics.DetectionSequence.Add(madr);

            return null;
        }

        private Error PreAcquisitionDiscoveryProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram _ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out _ep);
            // The compiled program is assigned even when parsing failed, so the slot may be set to
            // null before the error is returned. The same pattern is used by the handlers below.
            driver.AutoAcquisitionBody.PreDiscoveryProgram = _ep;
            return Error;
        }

        private Error PreRvdDiscoveryProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram _ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out _ep);
            driver.RVDBody.PreDiscoveryProgram = _ep;
            return Error;
        }


        private Error PreParameterWriteProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out ep);
            driver.ParametersBody.PreWriteProgram = ep;
            return Error;
        }

        private Error PostParameterWriteProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out ep);
            driver.ParametersBody.PostWriteProgram = ep;
            return Error;
        }

        private Error PreAutoAcquisitionLoopProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram _ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out _ep);
            driver.AutoAcquisitionBody.PreAcquisitionLoopProgram = _ep;
            return Error;
        }

        private Error OnAutoAcquisitionStartProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram _ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out _ep);
            driver.AutoAcquisitionBody.OnStartAcquisitionProgram = _ep;
            return Error;
        }

        private Error OnAutoAcquisitionStopProcessor(ExcelSheet sheet, Driver driver, int rowIdx)
        {
            EProgram _ep = null;
            Error Error = ParseEProgramRow(sheet, rowIdx, out _ep);
            driver.AutoAcquisitionBody.OnStopAcquisitionProgram = _ep;
            return Error;
        }

        private Error ParseEProgramRow(ExcelSheet sheet, int rowIdx, out EProgram program)
        {            
            int colIdx = 0; 
            List<string> outVariables = new List<string>();
            List<uint> supportedConditions = new List<uint>();
            string programCode = string.Empty;

            while (true)
            {
                string cString = sheet.GetElement(colIdx.ToString(), rowIdx);
                if (string.IsNullOrEmpty(cString))
                {
                    break;
                }
                else
                {
                    // Each cell is followed by a semicolon, so the cells "a" and "b" become
                    // "a;b;". A row with no cells yields an empty string that is still compiled.
                    programCode += cString + ";";
                    colIdx++;
                }
            }

            ConditionCompiler.CompileConditions(programCode, out program);

            if (program == null)
            {
                Error Error = new Error("Fail to parse program code: {0}", new string[] { programCode });
                // The column name is left empty because the failure belongs to the whole joined
                // row, not to a single cell.
                Error.ColumnName = string.Empty;
                return Error;                
            }
            
            return null;
        }


        #endregion
    }
}
