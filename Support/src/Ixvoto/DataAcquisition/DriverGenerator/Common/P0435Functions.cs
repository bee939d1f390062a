/*
 * Names lookup items, grouped by prefix into columns, sheets, strings and tables, plus a few
 * standalone entries such as TIMEOUT_AND_BUFFER and MODEL_NAME. No member sets an explicit value,
 * so each takes its position counted from zero. TIMEOUT_AND_BUFFER is 0 and is the default of the
 * type. Inserting or reordering members shifts the numbers of all later ones, which matters
 * wherever values are stored or cast to int.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public enum P0435Functions
    {
        TIMEOUT_AND_BUFFER,
        MASK_NUMBER,
        MODELS_LIST,
        MODEL_NAME,
        COLUMN_4_MODBUS_PM_NAME,
        COLUMN_4_MICRONET_PM_NAME,
        COLUMN_4_MICRONET_COMMAND,
        COLUMN_4_MICRONET_WRITE_COMMAND,
        COLUMN_4_MICRONET_ADDRESS,
        COLUMN_4_MICRONET_SIZE_SUBADRRESS,
        COLUMN_4_MODBUS_COMMAND,
        COLUMN_4_MODBUS_ADDRESS,
        COLUMN_4_FILTER,
        COLUMN_4_DECIMAL_POSITION,
        COLUMN_4_COMPLEMENTED,
        COLUMN_4_DAM_CATEGORY,
        COLUMN_4_STANDARD_INDEX,
        COLUMN_4_RESOURCE_TYPE,
        COLUMN_4_READ_WRITE_PROPERTY,
        COLUMN_4_LOW_LIMIT,
        COLUMN_4_HIGH_LIMIT,
        COLUMN_4_TYPE_CODE,
        COLUMN_4_PARAMETER_GROUPS,
        COLUMN_4_RENVORA_PROPERTIES,
        COLUMN_4_WRITE_SEQUENCE,
        COLUMN_4_CLIENT_DESCRIPTION,
        COLUMN_4_PARAM_DESCRIPTION,
        COLUMN_4_PROGRESSIVE,
        COLUMN_4_EXCLUDE_FROM,
        COLUMN_4_ERROR_CONDITION,
        COLUMN_4_UNIT,
        SHEET_4_DEFAULT_VALUE,
        SHEET_4_PARAM_PERMISSION,
        SHEET_4_MAIN_PARAMETERS,
        SHEET_4_RESOURCES,
        SHEET_4_RVD,
        SHEET_4_DATA_ACQUISITION_INIT,
        SHEET_4_PARAM_MANAGER,
        SHEET_3_WRITE,
        STRING_4_NET_ADDRESS_MARKER,
        STRING_4_PASSWORD_MARKER,
        STRING_4_WRITE_OPERATIONS_SEPARATOR,
        STRING_4_DOOR_MARKER,
        STRING_4_FAN_MARKER,
        STRING_4_COMPRESSOR_MARKER,
        STRING_4_DEFROST_MARKER,
        FORCED_DRIVER_NAME_SUFFIX,
        TABLE_4_CLIENT,
        TABLE_4_PARAMETER,
        TABLE_4_RVD,
        TABLE_4_EXISTENCE,
        TABLE_4_MEASUREMENT_UNIT,
        TABLE_4_VALUE_CONDITION,
        TABLE_4_ERROR_CONDITION
    }
}
