/*
 * Builds the access coordinates for one data-model row and stores them on the model, but only
 * after every check passes. The protocol picks the reading path: Net commands or Modbus RTU. Each
 * path resolves a memory address, a virtual one for write commands and a built one otherwise. Both
 * then read signedness and encoding, followed by start bit, bit count and endianness from the
 * filter column. Path errors come back as Error objects and are posted once by Run_. The final fit
 * check posts its own error.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    #region

    using System;
    using Common;
    using Constants;
    using Engine.DataModels;
    using Engine.Drivers;
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.DriverGenerator.Excel;

    #endregion

    /// <summary>
    /// Driver Value Access Coordinates Processor
    /// </summary>
    public class ValueAccessCoordinatesProcessor : Processor
    {
        /// <summary>
        /// For the Unsigned encoding, the fit check accepts only these bit counts.
        /// </summary>
        private static readonly short[] ValidComplementedBitCounts = new short[] { 32, 64 };

        private readonly ExcelSheet sheet;
        private readonly string dataModelId;
        private readonly IValueAccessCoordinatesProperty dataModel;
        private readonly NetworkProtocol protocol;
        private readonly P0435Version p0435Version;
        /// <summary>
        /// When set, the complemented column is not read and the value is treated as signed with
        /// the default encoding.
        /// </summary>
        private readonly bool ignoreComplemented;
        /// <summary>
        /// When set, the endianness flags parsed from the filter are overridden to big endian.
        /// </summary>
        private readonly bool ignoreLittleEndian;

        #region Public methods

        /// <summary>
        /// Initializes a new instance of the ValueAccessCoordinatesProcessor class.
        /// </summary>
        /// <param name="sheet">Processing sheet.</param>
        /// <param name="dataModelId">Processing data model identifier.</param>
        /// <param name="dataModel">Processing data model.</param>        
        /// <param name="protocol">Protocol to be processed.</param>
        /// <param name="p0435Version">The P04.35 version.</param>
        /// <param name="ignoreLittleEndian">if true, ignore settings of LittleEndian and specialLittleEndian from P0435</param>
        /// <param name="ignoreComplemented">if true, ignore settings of complemented from P0435</param>
        public ValueAccessCoordinatesProcessor(ExcelSheet sheet, string dataModelId, IValueAccessCoordinatesProperty dataModel, NetworkProtocol protocol, P0435Version p0435Version, bool ignoreLittleEndian, bool ignoreComplemented)
        {
            this.sheet = sheet;
            this.dataModelId = dataModelId;
            this.dataModel = dataModel;
            this.protocol = protocol;
            this.p0435Version = p0435Version;
            this.ignoreComplemented = ignoreComplemented;
            this.ignoreLittleEndian = ignoreLittleEndian;
        }

        /// <summary>
        /// Initializes a new instance of the ValueAccessCoordinatesProcessor class.
        /// </summary>
        /// <param name="sheet">Processing sheet.</param>
        /// <param name="dataModelId">Processing data model identifier.</param>
        /// <param name="dataModel">Processing data model.</param>        
        /// <param name="protocol">Protocol to be processed.</param>
        /// <param name="p0435Version">The P04.35 version.</param>
        /// <param name="ignoreLittleEndian">if true, ignore settings of LittleEndian and specialLittleEndian from P0435</param>
        public ValueAccessCoordinatesProcessor(ExcelSheet sheet, string dataModelId, IValueAccessCoordinatesProperty dataModel, NetworkProtocol protocol, P0435Version p0435Version, bool ignoreLittleEndian)
            : this(sheet, dataModelId, dataModel, protocol, p0435Version, ignoreLittleEndian, false)
        {
        }

        /// <summary>
        /// Run the processing
        /// </summary>
        /// <returns>True in case of success</returns>
        public bool Run()
        {
            // The public entry point only delegates; all state comes from the constructor fields.
            return Run_();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Run the processing
        /// </summary>
        /// <returns>True in case of success</returns>
        private bool Run_()
        {
            Error error = null;
            AccessCoordinates valueAccessCoordinates;

            // Protocols other than Net commands and Modbus RTU throw instead of producing a
            // notification.
            switch (protocol)
            {
                case NetworkProtocol.NetCommands:
                    error = NetCommandsMode(out valueAccessCoordinates);
                    break;
                case NetworkProtocol.ModbusRTU:
                    error = P04MBusMode(out valueAccessCoordinates);
                    break;
                default:
                    throw new Exception("mode not supported");
            }

            // A mode error is posted here exactly once and stops processing before the fit check.
            if (error != null)
            {
                AddNotification(error);
                return false;
            }

            // The fit check posts its own notification, so none is added here.
            if (!IsOkDriverMemoryMap(valueAccessCoordinates)) return false;

            // The model is updated only after all checks pass, so a failed run leaves its previous
            // coordinates in place.
            dataModel.ValueAccessCoordinates = valueAccessCoordinates;
            return true;
        }

        /// <summary>
        /// Net
        /// </summary>
        /// <param name="valueAccessCoordinates">Value Access Coordinates returned by Net mode</param>
        private Error NetCommandsMode(out AccessCoordinates valueAccessCoordinates)
        {
            valueAccessCoordinates = null;
            uint offset;
            Error error;

            // The write-command column is preferred when the sheet has it; otherwise the plain
            // command column holds the command text.
            string columnNetCommand = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MICRONET_WRITE_COMMAND, p0435Version);
            if (!sheet.HasColumn(columnNetCommand))
                columnNetCommand = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MICRONET_COMMAND, p0435Version);
            var commandText = sheet.GetElement(columnNetCommand, dataModelId);

            // The filter text is read here as well, because it can supply an array dimension for
            // DRVOS addresses.
            string columnFilter = P0435Translator.GetColumns(P0435Functions.COLUMN_4_FILTER, p0435Version);
            var filterText = sheet.GetElement(columnFilter, dataModelId);

            var typeText = string.Empty;
            // Type properties are read only for version 4.1 on the DataModel sheet; elsewhere
            // typeText stays empty, so the DRVOS dimension branch below cannot apply.
            if (Equals(p0435Version, P0435Version.V4_1) && Equals(sheet.SheetName, "DataModel"))
            {
                string columnTypeProperties = P0435Translator.GetColumns(P0435Functions.COLUMN_4_RENVORA_PROPERTIES, p0435Version);
                typeText = sheet.GetElement(columnTypeProperties, dataModelId);
                
                var netGenres = sheet.GetElement("NetGenres", dataModelId);
            }


            // The coordinates object is created before the address is resolved, so the
            // virtual-address path can set its readback flags on it.
            valueAccessCoordinates = new AccessCoordinates();

            string columnAddress = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MICRONET_ADDRESS, p0435Version);

            MemoryAddress memoryAddress;
            // Write commands resolve to a virtual address from the address text alone; the size
            // column is not read.
            if (commandText == Constants.NetCommands.Write)
            {
                if (!GetVirtualMemoryAddress(NetworkProtocol.NetCommands, columnAddress, valueAccessCoordinates, out memoryAddress, out error))
                    return error;
            }
            else
            {
                // Other commands need a numeric offset and a size or subaddress, which the builder
                // combines according to the command text.
                error = ConvertToUInt32(columnAddress, out offset);
                if (error != null)
                    return error;

                string columnSize = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MICRONET_SIZE_SUBADRRESS, p0435Version);
                uint sizeOrSubaddress;

                error = ConvertToUInt32(columnSize, out sizeOrSubaddress);
                if (error != null)
                    return error;

                var errorOffset = MemoryAddressBuilderFunctionMap.GetMemoryAddress(commandText, offset, sizeOrSubaddress, out memoryAddress);

                // Builder errors are attributed to the command column, since the command text
                // chose how the address is built.
                if (errorOffset != null)
                {
                    errorOffset.RowName = dataModelId;
                    errorOffset.ColumnName = columnNetCommand;
                    errorOffset.SheetName = sheet.SheetName;
                    return errorOffset;
                }
            }

            // The exact-type check excludes subclasses of DRVOSAddress. The parsed dimension must
            // be non-null for the rebuild below to run.
            if (typeText.Equals(Constants.NetHandler.DaqRenvoraOsistream)
                && Equals(memoryAddress.GetType(), typeof(DRVOSAddress))
                && filterText.Contains(",")
                && CommonProcessors.ProcessFilterElementsAsArray(filterText) != null)
            {
                uint? dim = CommonProcessors.ProcessFilterElementsAsArray(filterText);
                // The address is rebuilt with the same area, multi-area and offset, adding the
                // filter's dimension truncated to a byte.
                valueAccessCoordinates.MemoryAddress = new DRVOSAddress(((DRVOSAddress)memoryAddress).Area, ((DRVOSAddress)memoryAddress).MultiArea, ((DRVOSAddress)memoryAddress).Offset, (byte)dim.Value);
            }
            else
            {
                valueAccessCoordinates.MemoryAddress = memoryAddress;
            }


            // Signedness is resolved before start and bit count; the first error returned ends the
            // mode.
            var ret = GetParameterDataSection(valueAccessCoordinates);

            if (ret != null)
                return ret;

            return GetStartAndBitCount(valueAccessCoordinates);
        }

        /// <summary>
        /// Gets Virtual memory address
        /// </summary>
        /// <param name="protocol">Network protocol</param>
        /// <param name="columnAddress">Address column</param>
        /// <param name="valueAccessCoordinates">Value Access Coordinates</param>
        /// <param name="memoryAddress">Memory Address</param>
        /// <param name="error">Error if not success</param>
        /// <returns>True if the execution is successful; otherwise false.</returns>
        private bool GetVirtualMemoryAddress(NetworkProtocol protocol, string columnAddress, AccessCoordinates valueAccessCoordinates, out MemoryAddress memoryAddress, out Error error)
        {
            error = null;
            var addressText = sheet.GetElement(columnAddress, dataModelId);

            // A null result means the address text could not be turned into a virtual address.
            memoryAddress = MemoryAddressBuilderFunctionMap.GetVirtualMemoryAddress(protocol, addressText);
            if(memoryAddress == null)
            {
                // This error sets no row, column or sheet, unlike the other errors in this class.
                error = new Error("NoOffsetMemory");
                return false;
            }
            // Virtual write addresses mark readback as skippable and clear any emulation filling
            // data.
            valueAccessCoordinates.CanISkipReadback = true;
            valueAccessCoordinates.ReadbackEmulationFillingData = null;

            return true;
        }

        /// <summary>
        /// Gets Parameter data
        /// </summary>
        /// <param name="valueAccessCoordinates">Value Access Coordinates</param>
        /// <returns>Error if not success</returns>
        private Error GetParameterDataSection(AccessCoordinates valueAccessCoordinates)
        {
            // Defaults are unsigned, with the default NumericEncoding, until the column says
            // otherwise.
            var complemented = false;
            var numericEncoding = default(NumericEncoding);

            if (ignoreComplemented)
                complemented = true;
            else
            {
                string columnComplemented = P0435Translator.GetColumns(P0435Functions.COLUMN_4_COMPLEMENTED, p0435Version);
                var textComplemented = sheet.GetElement(columnComplemented, dataModelId);

                // Both encoding keywords set IsSigned to true and differ only in the
                // NumericEncoding recorded.
                if (textComplemented == Constants.NetParameterEncoding.Unsigned)
                {
                    complemented = true;
                    numericEncoding = NumericEncoding.Unsigned;
                }
                else if (textComplemented == Constants.NetParameterEncoding.Complemented2)
                {
                    complemented = true;
                    numericEncoding = NumericEncoding.Complemented2;
                }
                else
                {
                    // Any other text must be a true/false value, and its parse error is tagged
                    // with the cell location.
                    var error = CommonProcessors.ProcessTrueFalseField(textComplemented, out complemented);
                    if (error != null)
                    {
                        error.RowName = dataModelId;
                        error.ColumnName = columnComplemented;
                        error.SheetName = sheet.SheetName;
                        return error;
                    }
                }
            }
            
            valueAccessCoordinates.IsSigned = complemented;
            valueAccessCoordinates.NumericEncoding = numericEncoding;

            return null;
        }

        /// <summary>
        /// Gets Start and Bit count
        /// </summary>
        /// <param name="valueAccessCoordinates">Value Access Coordinates</param>
        /// <returns>Error if not success</returns>
        private Error GetStartAndBitCount(AccessCoordinates valueAccessCoordinates)
        {
            string columnFilter = P0435Translator.GetColumns(P0435Functions.COLUMN_4_FILTER, p0435Version);
            var filterText = sheet.GetElement(columnFilter, dataModelId);

            bool isLittleEndian;
            bool isSpecialLittleEndian;
            uint startBit;
            uint bitCount;

            Error error;
            // Each supported version has its own filter parser; any other version throws.
            switch (p0435Version)
            {
                case P0435Version.V3_16:
                    error = CommonProcessors.ProcessFilterElementsFromP04353(filterText, out isLittleEndian, out isSpecialLittleEndian, out startBit, out bitCount);
                    break;
                case P0435Version.V4_1:
                    error = CommonProcessors.ProcessFilterElementsFromP04354(filterText, out isLittleEndian, out isSpecialLittleEndian, out startBit, out bitCount);
                    break;
                default:
                    throw new Exception("p0435 version not supported");
            }
            

            if (error != null)
            {
                error.RowName = dataModelId;
                error.ColumnName = columnFilter;
                error.SheetName = sheet.SheetName;
                return error;
            }

            // Start and bit count are stored as bytes, so the parsed values are truncated to eight
            // bits.
            valueAccessCoordinates.StartBit = (byte)startBit;
            valueAccessCoordinates.BitCount = (byte)bitCount;

            // Ignoring little endian forces big endian and clears the special little endian flag.
            if (ignoreLittleEndian)
                valueAccessCoordinates.IsLittleEndian = false;
            else
                valueAccessCoordinates.IsLittleEndian = isLittleEndian;
            
            // The special flag survives only when endianness is not ignored and the filter set it.
            valueAccessCoordinates.IsSpecialLittleEndian = !ignoreLittleEndian && isSpecialLittleEndian;


            return null;
        }

        /// <summary>
        /// Convert a string to unsigned int
        /// </summary>
        /// <param name="columnName">Column Name</param>
        /// <param name="result">Result</param>
        /// <returns>Error if not success</returns>
        private Error ConvertToUInt32(string columnName, out uint result)
        {
            var value = sheet.GetElement(columnName, dataModelId);
            // A cell that does not convert yields an error tagged with its location and a result
            // of 0.
            var output = StringConversions.ToUInt32(value);
            
            if (!output.HasValue)
            {
                var errorRV = new Error("RVmustbediverseof0");
                errorRV.RowName = dataModelId;
                errorRV.ColumnName = columnName;
                errorRV.SheetName = sheet.SheetName;
                result = 0;
                return errorRV;
            }

            result = output.Value;
            return null;
        }

        /// <summary>
        /// Modbus
        /// </summary>
        /// <param name="valueAccessCoordinates">Value Access Coordinates returned by Net mode</param>
        private Error P04MBusMode(out AccessCoordinates valueAccessCoordinates)
        {
            valueAccessCoordinates = null;
            uint offset = 0;
            Error error = null;

            string columnModbusCommand = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MODBUS_COMMAND, p0435Version);
            var modbusCommandText = sheet.GetElement(columnModbusCommand, dataModelId);

            // The readback size defaults to 2 bytes, one 16-bit Modbus register.
            uint sizeReadback = 2;
            
            string columnFilter = P0435Translator.GetColumns(P0435Functions.COLUMN_4_FILTER, p0435Version);
            var filterText = sheet.GetElement(columnFilter, dataModelId);

            // Only on version greater than 3.16 bitCount is defined in filter column.
            bool isLittleEndian;
            uint startBit;
            uint bitCount;
            bool isSpecialLittleEndian;
            // The Modbus path uses the 4.x filter parser whatever the configured version, and its
            // error is returned without a cell location.
            error = CommonProcessors.ProcessFilterElementsFromP04354(filterText, out isLittleEndian, out isSpecialLittleEndian, out startBit, out bitCount);

            if (error != null)
            {
                return error;
            }
            
            // Values wider than one register round up to whole registers. For example, 32 bits
            // gives (32+15)/16 = 2 registers, so 4 bytes; 17 bits also gives 4 bytes.
            if (bitCount > 16)
            {
                sizeReadback = (bitCount + 15) / 16;
                // This is because the reader operates on bytes, while P0435 is written to operate on 16 bit words
                sizeReadback *= 2;
            }
            
            string columnAddress = P0435Translator.GetColumns(P0435Functions.COLUMN_4_MODBUS_ADDRESS, p0435Version);

            valueAccessCoordinates = new AccessCoordinates();

            MemoryAddress memoryAddress;
            // Write commands take the virtual-address path. Otherwise the address offset and the
            // computed readback size build the address.
            if (modbusCommandText == Constants.ModbusCommands.Write)
            {
                if (!GetVirtualMemoryAddress(NetworkProtocol.ModbusRTU, columnAddress, valueAccessCoordinates, out memoryAddress, out error))
                    return error;
            }
            else
            {
                error = ConvertToUInt32(columnAddress, out offset);
                if (error != null)
                    return error;

                var errorOffset = MemoryAddressBuilderFunctionMap.GetMemoryAddress(modbusCommandText, offset, sizeReadback, out memoryAddress);
                if (errorOffset != null)
                {
                    errorOffset.RowName = dataModelId;
                    errorOffset.ColumnName = columnModbusCommand;
                    errorOffset.SheetName = sheet.SheetName;
                    return errorOffset;
                }
            }
           
            // From here on the Modbus path runs the same signedness and filter steps as the Net
            // path. The filter is parsed a second time in GetStartAndBitCount, using the version's
            // own parser.
            valueAccessCoordinates.MemoryAddress = memoryAddress;

            var errorReferenceValue = GetParameterDataSection(valueAccessCoordinates);
            if (errorReferenceValue != null)
                return errorReferenceValue;

            return GetStartAndBitCount(valueAccessCoordinates);
        }

        /// <summary>
        /// Is acceptable relationship between current and bit length
        /// </summary>
        /// <param name="valueAccessCoordinates">Value Access Coordinates</param>
        /// <returns>True if acceptable</returns>
        private bool IsOkDriverMemoryMap(AccessCoordinates valueAccessCoordinates)
        {
            // Coordinates without a memory address always fail the check.
            if (valueAccessCoordinates.MemoryAddress != null)
            {
                var memorySize = valueAccessCoordinates.MemoryAddress.DataSize;
                // The bytes touched are the bits up to the end of the field, rounded up. For
                // example, start bit 4 and 12 bits gives (4+12+7)/8 = 2 bytes, which must not
                // exceed the address data size.
                var byteCount = (valueAccessCoordinates.StartBit + valueAccessCoordinates.BitCount + 7) / 8;

                if (byteCount <= memorySize)
                {
                    // The Unsigned encoding also requires a bit count of exactly 32 or 64; any
                    // other encoding passes once the size fits.
                    if (valueAccessCoordinates.NumericEncoding == NumericEncoding.Unsigned)
                    {
                        foreach (var validBitCount in ValidComplementedBitCounts)
                        {
                            if (valueAccessCoordinates.BitCount == validBitCount)
                                return true;
                        }
                    }
                    else
                        return true;
                }
            }
            // The error names the row and sheet but no column, since the failure can come from the
            // address, filter or encoding together.
            var error = new Error("BitCountDefinitionError");
            error.RowName = dataModelId;
            error.SheetName = sheet.SheetName;
            AddNotification(error);

            return false;
        }

        #endregion
    }
}
