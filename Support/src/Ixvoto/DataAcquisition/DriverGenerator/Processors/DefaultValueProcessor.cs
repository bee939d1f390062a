using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Processes Default Value for the P0435 file.
    /// </summary>
    public class DefaultValueProcessor : IdentityCodeIteratorProcessor
    {
        #region Static/Constant Specifications

        /// <summary>
        /// The maximum number of consecutive unreadable columns before the search for the Model Code stops.
        /// </summary>
        private const int MAXIMUM_ITERATIONS = 10;

        /// <summary>
        /// Represents the automatic Model Code.
        /// </summary>
        private const int MODEL_CODE_AUTOMATIC = 0;

        /// <summary>
        /// Represents the unicast Model Code.
        /// </summary>
        private const int MODEL_CODE_UNICAST = 1;

        /// <summary>
        /// Represents the 'MICRONET' string used in the P0435 file headers.
        /// </summary>
        private const string MICRONET_HEADER = "MICRONET";

        /// <summary>
        /// Represents the 'MODBUS' string used in the P0435 file headers.
        /// </summary>
        private const string MODBUS_HEADER = "MODBUS";

        /// <summary>
        /// Represents a mapping between the protocol header and the Network Protocol.
        /// </summary>
        private static MapItem<string, NetworkProtocol>[] headerToNetworkProtocolMap = { new MapItem<string, NetworkProtocol>(MICRONET_HEADER, NetworkProtocol.Micronet), 
                                                                                    new MapItem<string, NetworkProtocol>(MODBUS_HEADER, NetworkProtocol.Modbus) };

        #endregion

        #region Constructors/Destructor/Initialization

        /// <summary>
        /// Constructs a new default value processor.
        /// </summary>
        public DefaultValueProcessor()
            : base()
        {
        }

        #endregion

        #region Abstract Methods Implementation

        /// <summary>
        /// Runs the default value processor to fill the parameter default value.
        /// </summary>
        /// <param name="modelCode">The model code of the device.</param>
        /// <param name="sheet">The excel sheet that contains the default value.</param>
        /// <param name="driver">The driver that will be filled.</param>
        /// <returns>True if no errors occurred; false if there are any errors.</returns>
        protected override bool RunSingleIdentityCode(IdentityCode modelCode, ExcelSheet sheet, Driver driver)
        {
            // first get the column for this identity code
            int? colIndex = GetModelCodeColumnIndex(modelCode, sheet);
            bool success = true;

            // if column doesn't exist, generate a warning and exit with success
            if (!colIndex.HasValue)
            {
                // The code is given as a number together with the compiling protocol, so the
                // message names exactly which column was looked for.
                Warning warning = new Warning(@"INV060152", new string[] { modelCode.AsUInt32.ToString(), CompilerConfiguration.CompilingProtocol.ToString() });
                warning.SheetName = sheet.SheetName;
                warning.ColumnName = string.Empty;
                warning.RowName = string.Empty;
                AddNotification(warning);

                // A missing column is not an error: the model code is skipped with success, and no
                // default values are written for it.
                return true;
            }

            foreach (ParameterSpecification param in driver.ParametersBody.Parameters.Values)
            {
                string rowId = param.Id.ToString();

                // ignore if this parameter not found in the file
                if (!sheet.HasRow(rowId))
                {
                    Warning warning = new Warning(@"INV060153", new string[] { rowId, modelCode.AsUInt32.ToString(), CompilerConfiguration.CompilingProtocol.ToString() });
                    warning.SheetName = sheet.SheetName;
                    warning.ColumnName = string.Empty;
                    warning.RowName = string.Empty;
                    AddNotification(warning);

                    // A parameter absent from the sheet keeps whatever default values it already
                    // had.
                    continue;
                }

                // now get the data value of the cell
                Error err = null;
                string value = sheet.GetElement(colIndex.Value, rowId);
                DataValue dataValue = null;

                // if null or empty, generate the error
                if (string.IsNullOrEmpty(value))
                {
                    // An empty cell counts as an error, not a warning, since the row exists but
                    // gives no default.
                    err = new Error(@"INV060150");
                }
                // if not empty, process the value
                else
                {
                    // first create an empty data value
                    dataValue = param.GetEmptyDataValue(null);

                    // if it is a primary data value, then simply put its value
                    if (dataValue.DataValueType == DataValueType.Primary)
                    {
                        dataValue.SetValue(value);
                    }
                    // otherwise it is an extended value and need to be processed
                    else
                    {
                        // Extended values must be written as integers in the sheet; text that does
                        // not parse is reported rather than matched by name.
                        int? parsedValue = StringConversions.ToInt32(value);

                        // if it is not an integer then it might be a type that can't support a default value or a list value not in the list
                        if (!parsedValue.HasValue)
                        {
                            err = new Error(@"INV060101");
                        }
                        // otherwise it is an extended value and it is an integer.
                        else
                        {
                            err = CommonProcessors.ProcessParameterLegacyFormatValue(dataValue, parsedValue.Value);
                        }
                    }
                }

                // find the index of the column to put the default value
                int index = 0;

                // if model code is not null, get the index from the driver
                if (modelCode != null)
                {
                    // The slot in DefaultValues follows the driver's own order of identity codes,
                    // not the sheet column, so both stay aligned per model code.
                    int? maybeIndex = driver.GetIdentityCodeIndex(modelCode);

                    // if it can't be found in the driver, generate the error
                    if (!maybeIndex.HasValue)
                    {
                        // This replaces any value error found above, so only one notification is
                        // raised per row and the driver lookup error wins.
                        err = new Error(@"INV060002", new string[] { modelCode.ToString() });
                    }
                    // otherwise set the index
                    else
                    {
                        index = maybeIndex.Value;
                    }
                }

                // if any error, report it and complete
                if (err != null)
                {
                    // colIndex is known to have a value here, so ColumnName carries the column
                    // number as text.
                    err.SheetName = sheet.SheetName;
                    err.ColumnName = colIndex.ToString();
                    err.RowName = rowId;
                    AddNotification(err);

                    // One failed row makes the whole model code fail, yet earlier stored values
                    // are kept.
                    success = false;

                    // On error nothing is stored for this parameter, but the loop goes on so every
                    // bad row is reported in one run.
                    continue;
                }

                // otherwise, add the value to the driver
                if (param.DefaultValues == null)
                {
                    // Sized to index + 1 so the slot for this model code exists; slots for other
                    // model codes stay null until their own pass fills them.
                    param.DefaultValues = new DataValue[index + 1];
                }

                // check if array is not long enough
                if (index >= param.DefaultValues.Length)
                {
                    // Grows to exactly index + 1 and keeps earlier entries, e.g. a length-2 array
                    // with index 4 becomes length 5 with slots 2 and 3 null.
                    DataValue[] newArray = new DataValue[index + 1];
                    Array.Copy(param.DefaultValues, newArray, param.DefaultValues.Length);
                    param.DefaultValues = newArray;
                }

                // put the value
                param.DefaultValues[index] = dataValue;
            }

            return success;
        }

        /// <summary>
        /// Gets the name of the sheet that stores the default value.
        /// </summary>
        protected override string SheetName
        {
            get { return P0435Translator.GetSheet(P0435Functions.SHEET_4_DEFAULT_VALUE, P0435Version); }
        }

        /// <summary>
        /// Gets the name of the column in the sheet that stores the model code.
        /// </summary>
        protected override string IndexColumn
        {
            get { return @"ColumnID"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the index of the column that holds the model code for the compiling protocol.
        /// </summary>
        /// <param name="modelCode">The model code to get the index for.</param>
        /// <param name="sheet">The sheet to use.</param>
        /// <returns>The index; null if not found.</returns>
        private int? GetModelCodeColumnIndex(IdentityCode modelCode, ExcelSheet sheet)
        {
            int notFoundCount = 0;
            int col = 0;

            uint? maybeCode = modelCode.AsUInt32;

            // A model code with no numeric form cannot match any header and is treated as not
            // found.
            if (!maybeCode.HasValue)
            {
                return null;
            }

            uint code = maybeCode.Value;

            // The scan stops after MAXIMUM_ITERATIONS unreadable columns in a row, so a valid
            // column after ten or more consecutive bad ones is never found.
            while (notFoundCount < MAXIMUM_ITERATIONS && col < sheet.XDim)
            {
                uint? currentCode;
                NetworkProtocol protocol;

                if (GetIdentityCodeAndProtocol(sheet, col, out currentCode, out protocol))
                {
                    // Any readable column resets the count, so only unbroken runs of unreadable
                    // columns end the search.
                    notFoundCount = 0;

                    // if the code and the protocol matches, then return this index
                    if (code == currentCode.Value && CompilerConfiguration.CompilingProtocol == protocol)
                    {
                        return col;
                    }
                }
                else
                {
                    notFoundCount++;
                }
                col++;
            }

            return null;
        }

        /// <summary>
        /// Gets the identity code and the protocol at the given column.  Returns false if identity code does not exist or the protocol cannot be
        /// identified.
        /// </summary>
        /// <param name="sheet">The sheet to obtain data from.</param>
        /// <param name="x">The column in which to get the values.</param>
        /// <param name="identityCode">The identity code retrieved; null if it cannot be obtained.</param>
        /// <param name="protocol">The network protocol; undefined if it cannot be obtained.</param>
        /// <returns>True if obtained; false if can't obtain.</returns>
        private bool GetIdentityCodeAndProtocol(ExcelSheet sheet, int x, out uint? identityCode, out NetworkProtocol protocol)
        {
            identityCode = null;
            // The out values must be set on every path; callers only read them when true is
            // returned.
            protocol = default(NetworkProtocol);

            string identityColumn;
            string protocolHeader;

            // depending on the version, obtain the values
            switch (P0435Version)
            {
                // In this layout the code sits in row 1 of this column and the protocol header in
                // row 1 of the next one, so the last column cannot start a pair.
                case P0435Version.V3_16:
                    {
                        // need to use the next column if the next columns exist
                        if (sheet.HasColumn(x + 1))
                        {
                            identityColumn = sheet.GetElement(x, 1);
                            protocolHeader = sheet.GetElement(x + 1, 1);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    }
                // In this layout the code is in row 0 and the protocol header in row 1 of the same
                // column.
                case P0435Version.V4_1:
                    {
                        // use this column if it exists
                        if (sheet.HasColumn(x))
                        {
                            identityColumn = sheet.GetElement(x, 0);
                            protocolHeader = sheet.GetElement(x, 1);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    }
                default:
                    {
                        // Any other version is a setup fault rather than a sheet problem, so it
                        // aborts instead of giving a notification.
                        throw new Exception(@"Invalid P0435 File Format Version.");
                    }
            }

            // check if identity code is a valid number
            identityCode = StringConversions.ToUInt32(identityColumn);

            if (!identityCode.HasValue)
            {
                return false;
            }

            // look for the network protocol
            foreach (MapItem<string, NetworkProtocol> item in headerToNetworkProtocolMap)
            {
                // The match is exact and case-sensitive; any header other than the two mapped
                // strings makes the column unreadable.
                if (item.APart == protocolHeader)
                {
                    protocol = item.BPart;
                    return true;
                }
            }

            // otherwise cannot be deduced
            return false;
        }

        #endregion
    }
}
