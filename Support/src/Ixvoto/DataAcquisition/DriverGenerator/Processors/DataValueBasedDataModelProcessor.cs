/*
 * Builds data value specifications from a spreadsheet row. The unit cell picks a numeric, boolean
 * or string kind, and kind-specific settings are then read from other cells of the same row.
 * ObjectInstantiator creates the object through the three subclass factories, and the Specialized
 * method that matches the kind refines it. Each step dispatches on P0435Version to a V3_16 or V4_1
 * reader, which differ in which columns they read and how they parse them; any other version
 * throws. Failures add a notification carrying row, column and sheet and return false; the private
 * readers set only the column, and their callers fill in row and sheet.
 */
using System;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public abstract class DataValueBasedDataModelProcessor<T> : DataModelProcessor<T> where T : ICompilable
    {
        #region Static constants declaration
        #region Localization
        /// <summary>
        /// Unit cell value that selects a boolean specification in both versions, matched by exact,
        /// case-sensitive string equality.
        /// </summary>
        private const string STR_VALUE_BOOLEAN = "VMU00032";
        /// <summary>
        /// Unit cell value that selects a string specification, matched the same way as the boolean
        /// code.
        /// </summary>
        private const string STR_VALUE_STRING = "VMU00021";

       #endregion
        #endregion


        #region Constructors
        protected DataValueBasedDataModelProcessor()
            :
            base()
        {
        }
        #endregion


        #region Protected methods
        /// <summary>
        /// Factories supplied by subclasses; each instantiator calls exactly one of them per row
        /// and hands back the object it returns.
        /// </summary>
        protected abstract T InstantiateNumericSpecification();
        protected abstract T InstantiateBooleanSpecification();
        protected abstract T InstantiateStringSpecification();

        /// <summary>
        /// Creates the specification for row itemId using the version's unit rules. It returns
        /// false only when a V4_1 unit cell cannot be parsed; in that case itemObject is default
        /// and a notification has already been added.
        /// </summary>
        protected bool ObjectInstantiator(ExcelSheet mainSheet, string itemId, out T itemObject)
        {
            bool ret = true;
            switch (P0435Version) {
                case P0435Version.V3_16:
                    ret &= InternalObjectInstantiatorV3_16(mainSheet, itemId, out itemObject);
                    break;
                case P0435Version.V4_1:
                    ret &= InternalObjectInstantiatorV4_1(mainSheet, itemId, out itemObject);
                    break;
                default:
                    throw new Exception(TranslationMetadata.VALUE_P0435_VERSION_NOT_SUPPORTED);
            }
            return ret;
        }

        /// <summary>
        /// Sets the length and memory layout of a string specification. ValueAccessCoordinates must
        /// already exist and its MemoryAddress must be a DRVOSAddress: a missing coordinate object
        /// adds a notification and returns false, while another address type throws. StringLength
        /// is assigned before the coordinates check, so a false return can leave it changed.
        /// </summary>
        protected bool SpecializedBuilderForStringSpecification<U>(ExcelSheet sheet, U specification, string id) where U : T, IValueAccessCoordinatesProperty, IStringLengthProperty
        {
            uint? length;
            Error error = GetStringLength(sheet, id, out length);
            if(error != null) {
                error.RowName = id;
                error.SheetName = sheet.SheetName;
                AddNotification(error);
                return false;
            }
            // Both length readers return an error whenever the length is missing, so Value always
            // holds a number here.
            uint number = length.Value;
            specification.StringLength = (int)number;
            if(specification.ValueAccessCoordinates == null) {
                error = new Error(TranslationMetadata.VALUE_NO_MEMORY_COORDINATES);
                error.RowName = id;
                error.SheetName = sheet.SheetName;
                AddNotification(error);
                return false;
            }

            if(specification.ValueAccessCoordinates.MemoryAddress is DRVOSAddress) {
                // Example: a length of 10 gives BitCount 80 and SingleSize 10. The ushort and byte
                // casts keep only the low bits, so lengths above 8191 and 255 respectively wrap.
                uint count = length.Value * 8;
                specification.ValueAccessCoordinates.BitCount = (ushort)count;
                DRVOSAddress dos = specification.ValueAccessCoordinates.MemoryAddress as DRVOSAddress;
                dos.AllowShorterPacket = true;
                dos.SingleSize = (byte)length.Value;
            } else {
                throw new Exception(TranslationMetadata.VALUE_MEMORY_SUPERCLASS_NOT_SUPPORTED);
            }
            specification.ValueAccessCoordinates.MemoryAddress.AllowAddressMerging = false;
            specification.ValueAccessCoordinates.CanISkipReadback = true;
            // This inverts the byte-order flag the coordinates already had, so running this method
            // twice on one specification restores the original order.
            specification.ValueAccessCoordinates.IsLittleEndian = !specification.ValueAccessCoordinates.IsLittleEndian;
            // The readback emulation data is length ASCII spaces: a length of 3 gives three 0x20
            // bytes, and a length of 0 gives an empty array.
            byte[] filler = new byte[length.Value];
            for(int i = 0; i < length.Value; i++) {
                filler[i] = (byte)' ';
            }
            specification.ValueAccessCoordinates.ReadbackEmulationFillingData = filler;
            return true;
        }

        /// <summary>
        /// Accepts a boolean only when the low limit cell is exactly "0" and the high limit cell
        /// exactly "65535". The comparison is on raw text, so "00" or an empty cell fails.
        /// ValueAccessCoordinates is read without a null check, so it must be set before the call.
        /// </summary>
        protected bool SpecializeBuilderForBooleanSpecification<U>(ExcelSheet sheet, U specification, string id) where U : T, IValueAccessCoordinatesProperty
        {
            Error error = null;
            string col4LowLimit = P0435Translator.GetColumns(P0435Functions.COLUMN_4_LOW_LIMIT, P0435Version);
            string col4HighLimit = P0435Translator.GetColumns(P0435Functions.COLUMN_4_HIGH_LIMIT, P0435Version);
            string lowLimit = sheet.GetElement(col4LowLimit, id);
            string highLimit = sheet.GetElement(col4HighLimit, id);
            if (lowLimit != "0" || highLimit != "65535") {
                error = new Error(TranslationMetadata.VALUE_BOOLEAN_LOW_HIGH_NOT_ALLOWED);
                error.RowName = id;
                // When both limits are wrong, only the low-limit column is reported.
                if (lowLimit != "0") {
                    error.ColumnName = col4LowLimit;
                } else {
                    error.ColumnName = col4HighLimit;
                }
                error.SheetName = sheet.SheetName;
                AddNotification(error);
                return false;
            }
            // Values wider than one byte get a zero-filled buffer rounded up to whole bytes: both
            // 16 bits and 9 bits give 2 bytes. At 8 bits or fewer, the existing readback data is
            // left as it was.
            if (specification.ValueAccessCoordinates.BitCount > 8) {
                int realSize = (specification.ValueAccessCoordinates.BitCount + 7) / 8;
                specification.ValueAccessCoordinates.ReadbackEmulationFillingData = new byte[realSize];
            }
            return true;
        }
        
        /// <summary>
        /// An empty decimal position cell is not an error; in that case MultiplicatorCondition is
        /// set to null.
        /// </summary>
        protected bool SpecializedBuildForNumericSpecification<U>(ExcelSheet sheet, U specification, string id) where U : T, IMultiplicatoConditionProperty
        {
            ECondition condition = null;
            Error error = GetDecimalPosition(sheet, id, out condition);
            if (error != null) {
                error.RowName = id;
                error.SheetName = sheet.SheetName;
                AddNotification(error);
                return false;
            }
            specification.MultiplicatorCondition = condition;
            return true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Compares the raw unit cell with the two codes. Any other value, including an empty cell,
        /// yields a numeric specification, so this path never returns false.
        /// </summary>
        private bool InternalObjectInstantiatorV3_16(ExcelSheet currentSheet, string currentId, out T itemObject)
        {
            string strUnit = currentSheet.GetElement(P0435Translator.GetColumns(P0435Functions.COLUMN_4_UNIT, P0435Version), currentId);
            if (strUnit == STR_VALUE_STRING) {
                itemObject = InstantiateStringSpecification();
            } else if (strUnit == STR_VALUE_BOOLEAN) {
                itemObject = InstantiateBooleanSpecification();
            } else {
                itemObject = InstantiateNumericSpecification();
            }
            return true;
        }

        /// <summary>
        /// Treats the unit cell as a condition expression. An empty cell means numeric, and a
        /// non-empty cell that cannot be parsed adds a notification and returns false, leaving
        /// itemObject at default.
        /// </summary>
        private bool InternalObjectInstantiatorV4_1(ExcelSheet currentSheet, string currentId, out T itemObject)
        {
            string strUnit = currentSheet.GetElement(P0435Translator.GetColumns(P0435Functions.COLUMN_4_UNIT, P0435Version), currentId);
            bool isNumeric = false;
            itemObject = default(T);
            if (!string.IsNullOrEmpty(strUnit)) {
                ECondition condition;
                // Parsing succeeds or fails according to whether condition comes back null; the
                // returned flag is not used.
                RpnConditionBuilder.TryParseCondition(strUnit, out condition);
                if (condition != null) {
                    isNumeric = true;
                    string[] conditionUnits = condition.GetMeasurementUnits();
                    // Only a condition with exactly one measurement unit can select boolean or
                    // string. Several units, or a single other unit, keep isNumeric true.
                    if (conditionUnits.Length == 1) {
                        if (conditionUnits[0] == STR_VALUE_BOOLEAN) {
                            isNumeric = false;
                            itemObject = InstantiateBooleanSpecification();
                        } else if (conditionUnits[0] == STR_VALUE_STRING) {
                            isNumeric = false;
                            itemObject = InstantiateStringSpecification();
                        }
                    }
                } else {
                    Error error = new Error(TranslationMetadata.VALUE_IDENTIFIER_NOT_FOUND_IN_INI, new string[] { strUnit });
                    error.RowName = currentId;
                    error.ColumnName = P0435Translator.GetColumns(P0435Functions.COLUMN_4_UNIT, P0435Version);
                    error.SheetName = currentSheet.SheetName;
                    AddNotification(error);
                    return false;
                }
            } else {
                isNumeric = true;
            }
            if (isNumeric) {
                itemObject = InstantiateNumericSpecification();
            }
            return true;
        }

        /// <summary>
        /// Errors from the version readers carry only ColumnName, and
        /// SpecializedBuildForNumericSpecification adds row and sheet.
        /// </summary>
        private Error GetDecimalPosition(ExcelSheet sheet, string id, out ECondition decimalPositionCondition)
        {
            Error error = null;
            decimalPositionCondition = null;
            switch (P0435Version) {
                case P0435Version.V3_16:
                    error = InternallyGetDecimalPositionV3_16(sheet, id, out decimalPositionCondition);
                    break;
                case P0435Version.V4_1:
                    error = InternallyGetDecimalPositionV4_1(sheet, id, out decimalPositionCondition);
                    break;
                default:
                    throw new Exception(TranslationMetadata.VALUE_P0435_VERSION_NOT_SUPPORTED);
            }
            return error;
        }
       
        private Error InternallyGetDecimalPositionV3_16(ExcelSheet sheet, string id, out ECondition decimalPositionCondition)
        {
            Error error = null;
            decimalPositionCondition = null;
            string col4DecimalPosition = P0435Translator.GetColumns(P0435Functions.COLUMN_4_DECIMAL_POSITION, P0435Version.V3_16);
            string element = sheet.GetElement(col4DecimalPosition, id);
            // An empty cell yields neither a condition nor an error.
            if (string.IsNullOrEmpty(element)) {
                return null;
            }
            int? decimalPositionValue;
            // Non-integer text is an error. A valid integer such as "2" becomes a condition
            // holding the single constant value 2.
            decimalPositionValue = element.ToInt32();
            if (!decimalPositionValue.HasValue) {
                error = new Error(TranslationMetadata.VALUE_DECIMAL_POSITION_NOT_VALID_DATA);
                error.ColumnName = col4DecimalPosition;
                return error;
            }

            NumericDataValue value = new NumericDataValue(true, 0, 8);
            value.SetValue<decimal>(decimalPositionValue.Value);
            decimalPositionCondition = new ECondition();
            decimalPositionCondition.AddRpnItem(new RpnValue(value));
            return null;
        }
       
        private Error InternallyGetDecimalPositionV4_1(ExcelSheet sheet, string id, out ECondition decimalPositionCondition)
        {
            decimalPositionCondition = null;
            string col4DecimalPosition = P0435Translator.GetColumns(P0435Functions.COLUMN_4_DECIMAL_POSITION, P0435Version.V4_1);
            string element = sheet.GetElement(col4DecimalPosition, id);
            if (!string.IsNullOrEmpty(element)) {
                // A null condition marks failure, and the error quotes the cell text.
                bool success = RpnConditionBuilder.TryParseCondition(element, out decimalPositionCondition);
                if (decimalPositionCondition == null) {
                    Error error = new Error(TranslationMetadata.VALUE_VARIABLE_NOT_FOUND_IN_INI, new string[] { element });
                    error.ColumnName = col4DecimalPosition;
                    return error;
                }
            }
            return null;
        }
        
        /// <summary>
        /// A null return guarantees that stringLength has a value.
        /// </summary>
        private Error GetStringLength(ExcelSheet sheet, string id, out uint? stringLength)
        {
            Error error = null;
            switch (P0435Version) {
                case P0435Version.V3_16:
                    error = InternallyGetStringLengthV3_16(sheet, id, out stringLength);
                    break;
                case P0435Version.V4_1:
                    error = InternallyGetStringLengthV4_1(sheet, id, out stringLength);
                    break;
                default:
                    throw new Exception(TranslationMetadata.VALUE_P0435_VERSION_NOT_SUPPORTED);
            }
            return error;
        }
        
        /// <summary>
        /// Reads the string length from the high limit column as an unsigned integer; text that
        /// does not parse is reported against that column.
        /// </summary>
        private Error InternallyGetStringLengthV3_16(ExcelSheet sheet, string id, out uint? stringLength)
        {
            string col4HighLimit = P0435Translator.GetColumns(P0435Functions.COLUMN_4_HIGH_LIMIT, this.P0435Version);
            string sLen = sheet.GetElement(col4HighLimit, id);
            stringLength = sLen.ToUInt32();
            if (!stringLength.HasValue) {
                Error error = new Error(TranslationMetadata.VALUE_P0435_ERROR_INVALID_STRING_LIMIT);
                error.ColumnName = col4HighLimit;
                return error;
            }
            return null;
        }
        
        /// <summary>
        /// Reads the string length from the filter column through
        /// CommonProcessors.ProcessFilterElementsAsArray, and a null result is reported against
        /// that column.
        /// </summary>
        private Error InternallyGetStringLengthV4_1(ExcelSheet sheet, string id, out uint? stringLength)
        {
            string sLen = sheet.GetElement(P0435Translator.GetColumns(P0435Functions.COLUMN_4_FILTER, P0435Version), id);
            stringLength  = CommonProcessors.ProcessFilterElementsAsArray(sLen);
            if (!stringLength.HasValue) {
                Error error = new Error(TranslationMetadata.VALUE_P0435_ERROR_INVALID_FILTER_POSITION_LIMIT);
                error.ColumnName = P0435Translator.GetColumns(P0435Functions.COLUMN_4_FILTER, P0435Version);
                return error;
            }
            return null;
        }

        #endregion
    }
}
