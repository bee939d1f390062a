/*
 * Reads the mask and the model list from the spreadsheet, records them in the shared
 * CompilerConfiguration, and fills the driver's Anagraphics with detection rules, models, network
 * protocol, compiler version and file name. Run calls the steps in a fixed order. The mask comes
 * first because its value and its custom flag feed the later steps. The models come next because
 * they build the identity-code lookup that the detection sequence reads. The driver is written to
 * only when CreateDriver is set; otherwise only configuration state changes. Failures become
 * notifications and make a step return false, but only a mask failure stops the remaining steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Properties;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Perform anagraphic sheet retrieval.
    /// </summary>
    public class AnagraphicProcessor : DriverBuilderProcessor
    {
        /// <summary>
        /// Used by myRetrieveMaskDefault for version V3_16: the NAME constant is the row and the
        /// MOUNT constant is the column of the mask cell (row 5, column 8).
        /// </summary>
        private const int ANAGRAPHICS_MICRONET_ROW_NAME  = 5;
        private const int ANAGRAPHICS_MICRONET_ROW_MOUNT = 8;

        private const int ANAGRAPHICS_MODBUS_ROW_NAME  = 5;
        private const int ANAGRAPHICS_MODBUS_ROW_MOUNT = 9;

        /// <summary>
        /// Used by myRetrieveMaskDefault for version V4_1 as row 1, column 11 of the mask cell.
        /// </summary>
        private const int ANAGRAPHICS_MICRONET_ROW_NAME_4_18  = 1;
        private const int ANAGRAPHICS_MICRONET_ROW_MOUNT_4_18 = 11;

        private const int ANAGRAPHICS_EXT_MODE_ROW_NO_CUSTOM  = 1;
        private const int ANAGRAPHICS_EXT_MODE_ROW_ISCUSTOM   = 12;

        private const string BUILD_PROTOCOL_CONTEXT = "AnagraphicProcessor.BuildProtocol()";

        public AnagraphicProcessor() { }

        #region Inherited Methods

        /// <summary>
        /// Each step after the mask is joined with &amp;=, so it still runs after an earlier false
        /// and every fault gets reported. Any single false makes the whole result false.
        /// </summary>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            try
            {
                bool result = true;
                result &= myRetrieveMask(sheetCollection);
                if (!result) return false; /* since it's necessary in the rest of the DeviceObject decoding */
                result &= myRetrieveModels(sheetCollection, driver);
                result &= myRetrieveDetectionSequence(driver);
                result &= myAssignNetworkProtocol(driver);

                if (CompilerConfiguration.CreateDriver)
                {
                    result &= myStoreCompilerVersion(driver);
                    result &= myStoreOriginalFilename(driver);
                }
                
                return result;
            }
            catch (ColumnNotFoundException exception)
            {
                // A ColumnNotFoundException from any step ends the run at once; its sheet and
                // column names go into one error notification.
                Error error = new Error(Resources.ERROR_COLUMN_NOT_FOUND);
                error.SheetName = exception.SheetName;
                error.ColumnName = exception.ColumnName;
                AddNotification(error);
                return false;
            }
        }

        /// <summary>
        /// For the time being, the case where the Anagraphic Records have no
        /// declared Mount are treated not as errors, but as information.
        /// </summary>
        protected override bool CheckAnagraphics { get { return false; } }

        #endregion

        #region Helper methods

        /// <summary>
        /// For a non-custom driver, builds three rules joined by LogicalAndIF: a family rule
        /// holding the single mask value, a poly rule holding the code of every retrieved model,
        /// and a release rule with no codes. A custom driver gets an empty sequence. This needs Msk
        /// from myRetrieveMask and RetrievedAnagraphicRecords from myRetrieveModels, so it must run
        /// after both.
        /// </summary>
        private bool myRetrieveDetectionSequence(Driver driver)
        {
            DetectionSequence detectionSequence = new DetectionSequence();
            NetworkProtocol compilationProtocol = CompilerConfiguration.CompilingProtocol;
            if (!CompilerConfiguration.IsCustomDriver)
            {
                //rules
                int anagraphicCodeSize = CompilerConfiguration.RetrievedAnagraphicRecords.Count;
                // Sized to the model count and filled in the dictionary's key order; models
                // numbered 3 and 7 give {3, 7}.
                uint[] anagraphicCodes = new uint[anagraphicCodeSize];
                Int32 anagraphicCodeIndex = 0;
                foreach (var identityCode in CompilerConfiguration.RetrievedAnagraphicRecords.Keys)
                {
                    anagraphicCodes[anagraphicCodeIndex++] = identityCode.AsUInt32.Value;
                }

                DetectionRule familyRule;
                DetectionRule polyRule;
                DetectionRule releaseRule;

                switch (compilationProtocol)
                {
                    case NetworkProtocol.Micronet:
                        uint[] mskCodes = new uint[1];
                        mskCodes[0] = CompilerConfiguration.Msk.Value;
                        //data
                        familyRule = new MicronetFamilyRule(mskCodes);
                        //matches
                        polyRule = new MicronetPolyRule(anagraphicCodes);
                        // Adds the Binary flag so the rule's class matches the BinaryIdentityCode
                        // keys created in myRetrieveModels.
                        polyRule.IdentityCodeClass |= IdentityCodeClass.Binary;
                        //no release
                        releaseRule = new MicronetReleaseRule(null);
                        break;
                    case NetworkProtocol.Modbus:
                        mskCodes = new uint[1];
                        mskCodes[0] = CompilerConfiguration.Msk.Value;
                        //data
                        familyRule = new DalvatoModbusFamilyRule(mskCodes);
                        //matches
                        polyRule = new DalvatoModbusPolyRule(anagraphicCodes);
                        polyRule.IdentityCodeClass |= IdentityCodeClass.Binary;
                        //no release
                        releaseRule = new DalvatoModbusReleaseRule(null);
                        break;
                    // Any protocol other than Micronet or Modbus throws, and the exception is not
                    // caught by Run.
                    default:
                        throw new Exception(Resources.ASSERT_MISSING_CASE_PROTOCOL_ENUMERATION);
                }

                //add rules
                detectionSequence.Add(familyRule);
                detectionSequence.Add(polyRule);
                detectionSequence.Add(releaseRule);

                //sequence of rules
                detectionSequence.SequenceType = DetectionSequenceType.LogicalAndIF;
            }

            // The sequence is built either way but is attached to the driver only when a driver is
            // being created.
            if (CompilerConfiguration.CreateDriver)
            {
                driver.Anagraphics.DetectionSequence = detectionSequence;
            }

            return true;
        }

        /// <summary>
        /// Picks the coordinates of the mask cell by P0435 version. It returns true for the two
        /// known versions and throws for any other.
        /// </summary>
        private bool myRetrieveMaskDefault(out int row, out int column)
        {
            row = 0;
            column = 0;
            switch (P0435Version)
            {
                case P0435Version.V3_16:
                    row = ANAGRAPHICS_MICRONET_ROW_NAME;
                    column = ANAGRAPHICS_MICRONET_ROW_MOUNT;
                    return true;
                case P0435Version.V4_1:
                    row = ANAGRAPHICS_MICRONET_ROW_NAME_4_18;
                    column = ANAGRAPHICS_MICRONET_ROW_MOUNT_4_18;            
                    return true;
                default:
                    throw new Exception(Resources.ASSERT_MISSING_CASE_P0435_VERSION);
            }
        }
        /// <summary>
        /// Reads the mask cell. When the text is wrapped in the custom start and end markers,
        /// ConditionalChop gives back a non-null inner text and the driver is marked custom;
        /// otherwise the flag is cleared. The remaining text must parse as an unsigned integer, or
        /// an error carrying the cell's row and column is raised.
        /// </summary>
        private bool myRetrieveMask(Dictionary<string, ExcelSheet> sheetCollection)
        {
            ExcelSheet currentSheet = sheetCollection[
                P0435Translator.GetSheet(P0435Functions.MASK_NUMBER, P0435Version)];

            int row, column;

            bool result = myRetrieveMaskDefault(out row, out column);
            if (!result) return false;

            string retrievedCustomLabel = currentSheet.GetElement(row, column);
            string startDelimiterCustomDriver = Resources.IS_CUSTOM_START_MARKER_STRING;
            string endDelimiterCustomDriver = Resources.IS_CUSTOM_END_MARKER_STRING;

            string choppedCustomLabel = StringHelper.ConditionalChop(
                retrievedCustomLabel,
                startDelimiterCustomDriver,
                endDelimiterCustomDriver);

            // The custom flag is set on every call, so a value left over from an earlier run is
            // always overwritten.
            if (choppedCustomLabel != null)
            {
                retrievedCustomLabel = choppedCustomLabel;
                CompilerConfiguration.IsCustomDriver = true;
            }
            else
            {
                CompilerConfiguration.IsCustomDriver = false;
            }
            
            // For a custom driver the inner label is parsed, otherwise the raw cell text.
            uint? mask = StringConversions.ToUInt32(retrievedCustomLabel);

            if (!mask.HasValue)
            {
                Error error = new Error(Resources.ERROR_NOT_INTEGER_NUMBER, new string[] { retrievedCustomLabel });
                error.RowName = row.ToString();
                error.ColumnName = column.ToString();
                error.SheetName = currentSheet.SheetName;
                AddNotification(error);
                return false;
            }

            // Stored for the detection rules, the duplicate-model message and the default file
            // name.
            CompilerConfiguration.Msk = mask;

            return true;
        }

        /// <summary>
        /// Walks the sheet's indexer column. Each row number becomes a binary identity code; the
        /// model-name column gives the record name and the protocol's column 4 gives the menu
        /// parameter. Rows with a non-integer number, an empty name, the ignored character in
        /// column 4 or a repeated number are reported and skipped. Because the loop continues,
        /// every faulty row is reported in one pass.
        /// </summary>
        private bool myRetrieveModels(Dictionary<string, ExcelSheet> sheetCollection, Driver driver)
        {
            bool result = true;
            ExcelSheet excelSheet = sheetCollection[
                P0435Translator.GetSheet(P0435Functions.MODELS_LIST, P0435Version)];

            //modelIdentityCode/modelName
            SerializableDictionary<IdentityCode, AnagraphicRecord> anagraphicLookup =
                new SerializableDictionary<IdentityCode, AnagraphicRecord>();

            List<string> indexerColumn = excelSheet.GetIndexerColumn();
            foreach (string rowNumber in indexerColumn)
            {
                uint? rowNumberValue = StringConversions.ToUInt32(rowNumber);
                if (!rowNumberValue.HasValue)
                {
                    Error error = new Error(Resources.ERROR_NOT_INTEGER_NUMBER, new string[] { rowNumber, });
                    error.RowName = rowNumber;
                    error.SheetName = excelSheet.SheetName;
                    AddNotification(error);
                    result = false;
                    continue;
                }

                // The row number itself is the model's identity code; row "3" becomes binary code
                // 3.
                IdentityCode modelIdentityCode = new BinaryIdentityCode(rowNumberValue.Value, IdentityCodeClass.Binary);

                string modelNameColumn = P0435Translator.GetColumns(P0435Functions.MODEL_NAME, P0435Version);
                string anagraphicRecordInfo = excelSheet.GetElement(modelNameColumn, rowNumber);
                anagraphicRecordInfo = anagraphicRecordInfo.Trim();

                if (string.IsNullOrEmpty(anagraphicRecordInfo))
                {
                    Error error = new Error(Resources.ERROR_MISSING_ANAGRAPHIC_DATA);
                    error.RowName = rowNumber;
                    error.SheetName = excelSheet.SheetName;
                    AddNotification(error);
                    result = false;
                    continue;
                }

                // Column 4
                string dalvatoMenuParameter = null;
                switch (CompilerConfiguration.CompilingProtocol)
                {
                    case NetworkProtocol.Micronet:
                        string Column4NameMicronet = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MICRONET_PM_NAME, P0435Version);
                        dalvatoMenuParameter = excelSheet.GetElement(Column4NameMicronet, rowNumber);
                        break;
                    case NetworkProtocol.Modbus:
                        string Column4NameModbus = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MODBUS_PM_NAME, P0435Version);
                        dalvatoMenuParameter = excelSheet.GetElement(Column4NameModbus, rowNumber);
                        break;
                    default:
                        throw new Exception(Resources.ASSERT_MISSING_CASE_PROTOCOL_ENUMERATION);
                }
                
                dalvatoMenuParameter = dalvatoMenuParameter.Trim();
                // A column-4 value containing this character is an error, and the row is left out
                // of the lookup.
                if (dalvatoMenuParameter.Contains(Resources.COLUMN_4_CHAR_TO_BE_IGNORED))
                {
                    Error error = new Error(Resources.ERROR_COLUMN_4_NOT_NULL);
                    error.RowName = rowNumber;
                    error.SheetName = excelSheet.SheetName;
                    AddNotification(error);
                    result = false;
                    continue;
                }

                // An empty column 4 is only a warning, and the row is still stored with an empty
                // menu parameter.
                if (string.IsNullOrEmpty(dalvatoMenuParameter))
                {
                    //information not error
                    Warning warning = new Warning(Resources.WARNING_MOUNT_IS_EMPTY);
                    warning.RowName = rowNumber;
                    warning.SheetName = excelSheet.SheetName;
                    AddNotification(warning);
                }

                // The first row with a given number wins. With mask 12 and two rows numbered 3,
                // the second row is reported with the values 12 and 3 and then skipped.
                if (anagraphicLookup.ContainsKey(modelIdentityCode))
                {
                    Error error = new Error(Resources.ERROR_DUPLICATED_MASK_MODEL,
                                            new string[]
                            {
                                CompilerConfiguration.Msk.Value.ToString(),
                                rowNumberValue.Value.ToString()
                            });
                    error.RowName = rowNumber;
                    error.SheetName = excelSheet.SheetName;
                    AddNotification(error);
                    result = false;
                    continue;
                }

                AnagraphicRecord anagraphicRecord =
                    new AnagraphicRecord(anagraphicRecordInfo, dalvatoMenuParameter);
                anagraphicLookup.Add(modelIdentityCode, anagraphicRecord);
            }

            // Published even when some rows failed, holding only the valid rows;
            // myRetrieveDetectionSequence builds its poly rule from these keys.
            CompilerConfiguration.RetrievedAnagraphicRecords = anagraphicLookup;

            if (CompilerConfiguration.CreateDriver)
            {
                driver.Anagraphics.AnagraphicLookup = anagraphicLookup;

                // The models array lists the lookup keys in the dictionary's enumeration order.
                IdentityCode[] models = new IdentityCode[anagraphicLookup.Count];
                int modelsIndex = 0;
                foreach (var pairKeyRecord in anagraphicLookup)
                {
                    models[modelsIndex++] = pairKeyRecord.Key;
                }
                driver.Anagraphics.Models = models;
            }

            return result;
        }

        /// <summary>
        /// Copies the compiling protocol into the driver; when no driver is being created, it does
        /// nothing and reports success.
        /// </summary>
        private bool myAssignNetworkProtocol(Driver driver)
        {
            if (!CompilerConfiguration.CreateDriver) return true;

            NetworkProtocol? networkProtocol = CompilerConfiguration.CompilingProtocol;
            if (networkProtocol != null)
            {
                driver.Anagraphics.NetworkProtocol = networkProtocol.Value;
                return true;
            }

            Error error = new Error(Resources.ERROR_FIELD_ASSIGNED_TO_NULL, new string[] {Resources.TYPE_NAME_NETWORK_PROTOCOL } );
            AddNotification(error);
            return false;
        }

        /// <summary>
        /// Stamps the driver with the generator's version and the local time of generation as
        /// DateTime ticks.
        /// </summary>
        private bool myStoreCompilerVersion(Driver driver)
        {
            driver.Anagraphics.CompilerVersion = VersionAndRelease.GetVersion();
            driver.Anagraphics.GenerationDateAsTicks = DateTime.Now.Ticks;
            return true;
        }

        /// <summary>
        /// Uses ForceDriverName with the driver file extension chopped off. With no forced name, or
        /// when the chop yields null, it falls back to the default name, followed by the mask
        /// formatted through DRIVER_NAME_MASK_FORMAT when a mask is known.
        /// </summary>
        private bool myStoreOriginalFilename(Driver driver)
        {
            string originalFilename = null;
            if (!string.IsNullOrEmpty(CompilerConfiguration.ForceDriverName))
            {
                originalFilename = StringHelper.ConditionalChop(
                    CompilerConfiguration.ForceDriverName,
                    string.Empty,
                    Resources.DRIVER_FILE_EXTENSION);
            }

            if (originalFilename == null)
            {
                originalFilename = Resources.DEFAULT_DRIVER_NAME;
                if (CompilerConfiguration.Msk.HasValue)
                {
                    originalFilename += string.Format(Resources.DRIVER_NAME_MASK_FORMAT, CompilerConfiguration.Msk);
                }
            }

            driver.Anagraphics.OriginalFilename = originalFilename;
            return true;
        }
        #endregion
    }
}
