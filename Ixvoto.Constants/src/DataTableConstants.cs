/*
 * Names database tables and their columns as string constants, so code that fills or reads data
 * tables can refer to a column through its table's nested class. For example,
 * DataTableConstants.RealTimeAlarmData.DEVICE_ID yields "InstrumentId". Most nested classes list
 * column names as const fields and give the table name through a static TableName property.
 * HistDataTableDescritpion instead exposes two description properties, and InstrRes has no table
 * name at all. Many classes repeat the same column strings, such as "IDNetConfig" or
 * "Id_FlashAlarm", so a constant from one class can match a column of another. No state is held
 * and no call order matters; every member returns a fixed literal.
 */
namespace Ixvoto.Constants
{
    /// <summary>
    /// Contain the definition of all data table used in Renvora database
    /// </summary>
    /// <remarks>
    /// For every table we have a table name constant, a table description, and a class that
    /// contain the name of all column of the table. Inside the class there are some special
    /// constant that contain the parameter identifier used in the stored procedure that
    /// contain the table.
    /// </remarks>
    public static class DataTableConstants
    {
        /// <summary>
        /// Column names declared at the outer level rather than in a nested class. "TimeStamp" here
        /// has a capital S, while HistDataTableDescritpion, FlashAlarms, AlarmContext,
        /// RealTimeAlarmInit and RealTimeInit use "Timestamp". Pick the constant from the class of
        /// the table being read rather than swapping them.
        /// </summary>
        public const string TIMESTAMP = "TimeStamp";
        /// <summary>
        /// This is the same string as LicencePermissions.VALUE, HistDataTableDescritpion.VALUE,
        /// AlarmContext.VALUE, RealTimeAlarmInit.VALUE and RealTimeInit.VALUE, so any of them gives
        /// the same column name "Value".
        /// </summary>
        public const string COLUMN_VALUE = "Value";

        #region virtualconf
        /// <summary>
        /// Holds an id column and start and end time columns. The same three strings appear in
        /// NetConfigForHistAlarms, NetConfigForHistData and NetworkConfigShortInfo, and
        /// "IDNetConfig" also appears in GraphCfg and ResourceFilters.
        /// </summary>
        public class VirtualConf
        {
            public const string ID_NET_CONFIG = "IDNetConfig";
            public const string NET_CONFIG_START_TIME = "NetConfigStartTime";
            public const string NET_CONFIG_END_TIME = "NetConfigEndTime";

            /// <summary>
            /// Table names are static properties, not const fields, so callers read them at run
            /// time instead of having the literal compiled into their own assembly, and they cannot
            /// be used as case labels or attribute arguments. The column constants are const, so
            /// they are copied into callers at compile time, and changing one means rebuilding
            /// every assembly that uses it.
            /// </summary>
            public static string TableName
            {
                get
                {
                    return "VirtualConf";
                }
            }
        }
        #endregion

        #region RealTimeAlarmData
        /// <summary>
        /// Has instrument columns, resource columns, and alarm begin, confirm and end time columns.
        /// Most instrument status columns have an image URL column beside them, but the standby
        /// flag has none.
        /// </summary>
        public class RealTimeAlarmData
        {
            /// <summary>
            /// Constants named DEVICE_ map to stored names beginning with "Instrument" or "Instr".
            /// When tracing a column into the database, search by the string value, not the
            /// constant name.
            /// </summary>
            public const string DEVICE_ID = "InstrumentId";
            public const string DEVICE_NAME = "InstrumentName";
            public const string DEVICE_STAND_BYFLAG = "InstrumentStandByFlag";
            public const string DEVICE_NO_LINK = "InstrumentNoLink";
            public const string DEVICE_ALARM_STATUS = "InstrumentAlarmStatus";
            public const string DEVICE_COMPRESSOR_STATUS = "InstrumentCompressorStatus";
            public const string DEVICE_DEFROST_STATUS = "InstrumentDefrostStatus";
            public const string DEVICE_FAN_STATUS = "InstrumentFanStatus";
            public const string DEVICE_DOOR_OPEN_STATUS = "InstrumentDoorOpenStatus";
            public const string DEVICE_LINK_IMAGE_URL = "InstrLinkImageUrl";
            public const string DEVICE_ALARM_IMAGE_URL = "InstrAlarmImageUrl";
            public const string DEVICE_COMPRESSOR_IMAGE_URL = "InstrCompressorImageUrl";
            public const string DEVICE_DEFROST_IMAGE_URL = "InstrDefrostImageUrl";
            public const string DEVICE_FAN_IMAGE_URL = "InstrFanImageUrl";
            public const string DEVICE_DOOR_IMAGE_URL = "InstrDoorImageUrl";

            /// <summary>
            /// Resource columns carry a "Resource" prefix, so RESOURCE_ID here is "ResourceId".
            /// ResourceFilters.RESOURCE_ID is "ResourceID" and HistDataTableDescritpion.RESOURCE_ID
            /// is "ResourceID_", and these three are different strings.
            /// </summary>
            public const string RESOURCE_ID = "ResourceId";
            public const string RESOURCE_ALARM_STATUS = "ResourceAlarmStatus";
            public const string RESOURCE_NAME = "ResourceName";
            public const string RESOURCE_STAND_BYFLAG = "ResourceStandByFlag";
            public const string RESOURCE_TYPE = "ResourceType";
            public const string RESOURCE_VALUE = "ResourceValue";
            public const string RESOURCE_MU = "ResourceMeasureUnit";
            public const string RESOURCE_TIMESTAMP = "ResourceTimeStamp";
            public const string RESOURCE_IMAGE_URL = "ResourceImageUrl";
            public const string RESOURCE_CODE = "ResourceCode";
            /// <summary>
            /// Alarm time columns here use the short "Alm" prefix and "TimeStamp", unlike the
            /// "BeginTimeStamp" and "EndTimeStamp" names of HistAlarmValues.
            /// </summary>
            public const string ALARM_BEGIN_TIMESTAMP = "AlmBeginTimeStamp";
            public const string ALARM_CONFIRMED_TIMESTAMP = "AlmConfirmedTimeStamp";
            public const string ALARM_END_TIMESTAMP = "AlmEndTimeStamp";
            /// <summary>
            /// "NoLinkImageURL" has no "Instr" prefix and ends in upper-case "URL". It is a
            /// separate column from DEVICE_LINK_IMAGE_URL ("InstrLinkImageUrl").
            /// </summary>
            public const string DEVICE_NO_LINK_IMAGE_URL = "NoLinkImageURL";
            public const string DISP_VALUE = "DispValue";

            public static string TableName
            {
                get
                {
                    return "RealTimeAlarmData";
                }
            }
        }
        #endregion

        #region HistAlarmValues
        public class HistAlarmValues
        {
            // flash alarm field names
            public const string ALARM_STATUS = "AlarmStatus";
            /// <summary>
            /// The first four column strings here, status, instrument id, instrument name and alarm
            /// code, are the same as in RestoredHistAlarmValues. This table adds separate begin,
            /// acknowledge and end time columns.
            /// </summary>
            public const string DEVICE_ID = "InstrumentId";
            public const string DEVICE_NAME = "InstrumentName";
            public const string ALARM_CODE = "AlarmCode";
            public const string ALARM_NAME = "AlarmName";
            public const string BEGIN_TIMESTAMP = "BeginTimeStamp";
            public const string ACK_TIMESTAMP = "AckTimeStamp";
            public const string END_TIMESTAMP = "EndTimeStamp";

            // alarm context field names
            public const string ID_FLASH_ALARM_BEGIN = "IDFlashAlarmBegin";
            /// <summary>
            /// Most items in this group appear twice, with a Begin and an End suffix, such as
            /// "ClassDescBegin" and "ClassDescEnd". ALARM_CLASS_ID and ID are single columns with
            /// no pair.
            /// </summary>
            public const string ID_FLASH_ALARM_END = "IDFlashAlarmEnd";
            public const string ID_ALARM_CLASS_BEGIN = "IDAlarmClassBegin";
            public const string ID_ALARM_CLASS_END = "IDAlarmClassEnd";
            public const string ALARM_CLASS_ID = "AlarmClassID";
            /// <summary>
            /// Plain "ID" is also the string of NotificationDetails.ID.
            /// </summary>
            public const string ID = "ID";
            public const string CLASS_DESC_BEGIN = "ClassDescBegin";
            public const string CLASS_DESC_END = "ClassDescEnd";
            public const string ALM_NOTES_BEGIN = "AlmNotesBegin";
            public const string ALM_NOTES_END = "AlmNotesEnd";

            // notification field names
            public const string DESCRIPTION = "Description";

            public static string TableName
            {
                get
                {
                    return "HistAlarmValues";
                }
            }
        }
        #endregion

        #region RestoredHistAlarmValues

        /// <summary>
        /// Constants used to define restored historical alarm value table.
        /// </summary>
        public class RestoredHistAlarmValues
        {
            /// <summary>
            /// Shares the status, instrument id, instrument name and alarm code strings with
            /// HistAlarmValues. It keeps a single TimeStamp and a Confirmed column instead of
            /// begin, acknowledge and end times.
            /// </summary>
            public const string ALARM_STATUS = "AlarmStatus";
            public const string DEVICE_ID = "InstrumentId";
            public const string DEVICE_NAME = "InstrumentName";
            public const string ALARM_CODE = "AlarmCode";
            /// <summary>
            /// This is the same "TimeStamp" string, with a capital S, as the outer
            /// DataTableConstants.TIMESTAMP.
            /// </summary>
            public const string TIMESTAMP = "TimeStamp";
            public const string DESCRIPTION = "Description";
            public const string CONFIRMED = "Confirmed";

            public static string TableName
            {
                get
                {
                    return "RestoredHistAlarmValues";
                }
            }
        }
        #endregion

        #region FlashAlarmNote
        public class FlashAlarmNote
        {
            /// <summary>
            /// "Id_FlashAlarm" is the same column string as FlashAlarms.ID_FLASH_ALARM and
            /// AlarmContext.ID_FLASH_ALARM.
            /// </summary>
            public const string ID_FLASH_ALARM = "Id_FlashAlarm";
            public const string NOTE = "Note";

            public static string TableName
            {
                get
                {
                    return "FlashAlarmNote";
                }
            }
        }
        #endregion

        #region AlarmStatus
        public class AlarmStatus
        {
            /// <summary>
            /// The table holds three pairs of columns: CurrTimeStamp/PrevTimeStamp,
            /// ConfirmedTimeStamp/ConfirmedTimeStampPrev and ConfirmationId/ConfirmationIdPrev. The
            /// first pair marks the previous value with a prefix and the other two with a suffix,
            /// so do not build these names by pattern.
            /// </summary>
            public const string RESOURCE_ID = "ResourceId";
            public const string ALARM_STATE = "AlarmState";
            public const string CURR_TIMESTAMP = "CurrTimeStamp";
            public const string PREV_TIMESTAMP = "PrevTimeStamp";
            public const string CONFIRMED_TIMESTAMP = "ConfirmedTimeStamp";
            public const string CONFIRMED_TIMESTAMP_PREV = "ConfirmedTimeStampPrev";
            public const string CONFIRMATION_ID = "ConfirmationId";
            public const string CONFIRMATION_ID_PREV = "ConfirmationIdPrev";

            public static string TableName
            {
                get
                {
                    return "AlarmStatus";
                }
            }
        }
        #endregion

        #region Notifications
        public class Notifications
        {
            /// <summary>
            /// The flash alarm reference is "Ref_IdFlashAlarm", a different string from the
            /// "Id_FlashAlarm" column of FlashAlarms, so the two cannot share a constant.
            /// AlarmNotifications uses the same string.
            /// </summary>
            public const string REF_ID_FLASH_ALARM = "Ref_IdFlashAlarm";
            /// <summary>
            /// There are two destination reference columns, one physical and one long.
            /// AlarmNotifications has neither of them.
            /// </summary>
            public const string REF_ID_PHYSICAL_DESTINATION = "Ref_IdPhysDest";
            public const string REF_ID_LONG_DESTINATION = "Ref_IdLongDest";
            public const string ACTION_CODE = "ActionCode";
            public const string NOTIFICATION_STATE = "NotifState";
            public const string SEND_NOTIFICATION_TIME = "SendNotifTime";
            public const string RECIPIENT = "Recipient";
            public const string ADDRESS = "Address";

            public static string TableName
            {
                get
                {
                    return "Notifications";
                }
            }
        }
        #endregion

        #region NotificationDetails
        public class NotificationDetails
        {
            /// <summary>
            /// Action code, state, time, recipient and address each appear twice, with a Begin and
            /// an End column, such as "NotifStateBegin" and "NotifStateEnd". IDAlarmBegin and
            /// IDAlarmEnd are the matching ids.
            /// </summary>
            public const string ID = "ID";
            public const string ID_ALARM_BEGIN = "IDAlarmBegin";
            public const string ACTION_CODE_BEGIN = "NotifActionCodeBegin";
            public const string STATE_BEGIN = "NotifStateBegin";
            public const string TIME_BEGIN = "NotifTimeBegin";
            public const string RECIPIENT_BEGIN = "NotifRecipientBegin";
            public const string ADDRESS_BEGIN = "NotifAddressBegin";

            public const string ID_ALARM_END = "IDAlarmEnd";
            public const string ACTION_CODE_END = "NotifActionCodeEnd";
            public const string STATE_END = "NotifStateEnd";
            public const string TIME_END = "NotifTimeEnd";
            public const string RECIPIENT_END = "NotifRecipientEnd";
            public const string ADDRESS_END = "NotifAddressEnd";

            public static string TableName
            {
                get
                {
                    return "NotificationDetails";
                }
            }
        }
        #endregion

        #region HistDataTableDescritpion

        /// <summary>
        /// Constant used to define historical data table and table description.
        /// </summary>
        public class HistDataTableDescritpion
        {
            /// <summary>
            /// This class has no TableName. It gives two table names through
            /// HistDataTableDescription and RealTimeChartTableDescription. Its first seven column
            /// strings match InstrRes exactly, followed by HistDataValues, ResourceID_, LogResID,
            /// Value and Timestamp.
            /// </summary>
            public const string VIRTUAL_DEVICE_ID = "ID_VirtualInstrument";
            public const string VIRTUAL_DEVICE_NAME = "VIName";
            public const string VIRTUAL_RESOURCE_ID = "ID_VirtualResource";
            public const string VIRTUAL_RESOURCE_NAME = "VRName";
            public const string RESOURCE_TYPE = "ResourceType";
            public const string FORMAT_ID = "FormatID";
            public const string MEASURE_UNIT_ID = "MeasureUnitID";
            public const string DATA_VALUES = "HistDataValues";
            /// <summary>
            /// This value ends in an underscore, so "ResourceID_" never equals the "ResourceID" of
            /// ResourceFilters; do not swap the two.
            /// </summary>
            public const string RESOURCE_ID = "ResourceID_";
            /// <summary>
            /// "LogResID" is also the column string of AlarmContext, RealTimeAlarmInit and
            /// RealTimeInit.
            /// </summary>
            public const string LOG_RES_ID = "LogResID";
            public const string VALUE = "Value";
            public const string TIMESTAMP = "Timestamp";

            /// <summary>
            /// historical data table description.
            /// </summary>
            public static string HistDataTableDescription
            {
                // Read this or RealTimeChartTableDescription wherever other classes would read
                // TableName.
                get
                {
                    return "HistDataTableDesc";
                }
            }

            /// <summary>
            /// real time chart table description.
            /// </summary>
            public static string RealTimeChartTableDescription
            {
                get
                {
                    return "RealTimeChartTableDesc";
                }
            }
        }
        #endregion

        #region NetworkCommand
        /// <summary>
        /// Constants used to define network command table.
        /// </summary>
        public class NetworkCommand
        {
            /// <summary>
            /// The constants are plain ID, NAME and IMAGE_URL, while every stored name starts with
            /// "Command".
            /// </summary>
            public const string ID = "CommandId";
            public const string NAME = "CommandName";
            public const string IMAGE_URL = "CommandImageUrl";

            public static string TableName
            {
                get
                {
                    return "NetworkCommand";
                }
            }
        }
        #endregion

        #region Languages
        public class Languages
        {
            /// <summary>
            /// "IDLanguage" also appears as a column in ParameterModelLanguages and ModulesString.
            /// </summary>
            public const string ID_LANGUAGE = "IDLanguage";
            public const string DEFAULT = "Default";
            public const string CULTURE = "Culture";
            public const string NAME = "Name";

            public static string TableName
            {
                get
                {
                    return "Languages";
                }
            }
        }
        #endregion

        #region PlantInfo
        public class PlantInfo
        {
            /// <summary>
            /// NAME here is "PlantName", the same text as GenericSettings.KEY_PLANT_NAME.
            /// DB_VERSION here is "DBVersion", which is not the "DB_VERSION" string of
            /// GenericSettings.KEY_DB_VERSION.
            /// </summary>
            public const string NAME = "PlantName";
            public const string NOTES = "PlantNotes";
            public const string DB_VERSION = "DBVersion";

            public static string TableName
            {
                get
                {
                    return "PlantInfo";
                }
            }

        }
        #endregion

        #region GenericSettings
        public class GenericSettings
        {
            /// <summary>
            /// Only these two are column names. The KEY_ constants below are values of the Name
            /// column rather than columns of their own.
            /// </summary>
            public const string NAME = "Name";
            public const string SET_VALUE = "SetValue";

            // generic settings values
            public const string KEY_DB_VERSION = "DB_VERSION";
            public const string KEY_PLANT_NAME = "PlantName";
            /// <summary>
            /// "Notes" is also the string of HistVirtualDevices.NOTES.
            /// </summary>
            public const string KEY_NOTES = "Notes";

            public static string TableName
            {
                get
                {
                    return "GenericSettings";
                }
            }
        }
        #endregion

        #region LicencePermissions
        public class LicencePermissions
        {
            /// <summary>
            /// Unlike most classes here, this class holds only two columns, "Permission" and
            /// "Value".
            /// </summary>
            public const string PERMISSION = "Permission";
            public const string VALUE = "Value";

            public static string TableName
            {
                get
                {
                    return "LicencePermissions";
                }
            }
        }
        #endregion

        #region VirtualNetwork
        public class VirtualNetwork
        {
            /// <summary>
            /// Combines instrument columns (id, name, two registration speeds, standby) with
            /// resource columns (id, name, type, event alarm code, format, measure unit, standby,
            /// acquisition frequency, alarm delays in and out). DEVICE_NAME is "InstName", unlike
            /// HistDataTableDescritpion's "VIName".
            /// </summary>
            public const string ID_VIRTUAL_DEVICE = "ID_VirtualInstrument";
            public const string DEVICE_NAME = "InstName";
            /// <summary>
            /// "RegSpeedFlash" and "RegSpeedHist" are also the registration speed columns of
            /// HistVirtualDevices.
            /// </summary>
            public const string REG_SPEED_FLASH = "RegSpeedFlash";
            public const string REG_SPEED_HIST = "RegSpeedHist";
            public const string DEVICE_STANDBY = "InstStandBy";
            public const string ID_VIRTUAL_RESOURCE = "ID_VirtualResource";
            public const string RESOURCE_NAME = "ResName";
            public const string RESOURCE_TYPE = "ResourceType";
            public const string EVENT_ALARM_CODE = "EventAlarmCode";
            public const string FORMAT_ID = "FormatID";
            public const string MEASURE_UNIT_ID = "MeasureUnitID";
            public const string RESOURCE_STANDBY = "ResStandBy";
            public const string ACQ_FREQUENCY = "AcqFrequency";
            public const string ALARM_DELAY_IN = "AlmDelayIn";
            public const string ALARM_DELAY_OUT = "AlmDelayOut";

            public static string TableName
            {
                get
                {
                    return "VirtualNetwork";
                }
            }
        }
        #endregion

        #region ParameterModelLanguages
        public class ParameterModelLanguages
        {
            /// <summary>
            /// There are three id columns, model, parameters and language, and a Description
            /// column.
            /// </summary>
            public const string ID_MODEL = "IDModel";
            public const string ID_PARAMETERS = "IDParameters";
            public const string ID_LANGUAGE = "IDLanguage";
            public const string DESCRIPTION = "Description";

            public static string TableName
            {
                get
                {
                    return "ParameterModelLanguages";
                }
            }
        }
        #endregion

        #region GraphCfg
        public class GraphCfg
        {
            /// <summary>
            /// Lists chart settings: id and name, line style and header, colour ids, main and
            /// secondary grid settings, links to a digital resource and a network configuration, a
            /// time period and display indexes. ResourceFilters repeats most of these strings.
            /// </summary>
            public const string ID_GRAPH_CONFIGURATION = "IDGraphCfg";
            public const string NAME = "Name";
            public const string POINT = "Point";
            public const string STYLE_LINE = "StyleLine";
            public const string HEADER = "Header";
            /// <summary>
            /// Colour columns here end in ids, such as "IDColorSection". The matching
            /// ResourceFilters columns drop the ID prefix, as in "ColorSection".
            /// </summary>
            public const string ID_COLOR_SECTION = "IDColorSection";
            public const string ID_COLOR_BACK = "IDColorBack";
            public const string ID_COLOR_GRID_MAIN = "IDColorGridMain";
            public const string NUM_SEPARATOR_X_MAIN = "NumSeparatorXMain";
            public const string NUM_SEPARATOR_Y_MAIN = "NumSeparatorYMain";
            public const string MAIN_GRID_WIDTH = "MainGridWidth";
            public const string ID_COLOR_GRID_SECONDARY = "IDColorGridSec";
            public const string NUM_SEPARATOR_X_SECONDARY = "NumSeparatorXSec";
            public const string NUM_SEPARATOR_Y_SECONDARY = "NumSeparatorYSec";
            /// <summary>
            /// The constant name is spelled WDITH, but the column is "SecGridWidth", the same
            /// string as ResourceFilters.SECONDARY_GRID_WIDTH.
            /// </summary>
            public const string SECONDARY_GRID_WDITH = "SecGridWidth";
            public const string VIEW_SECONDARY_GRID = "ViewSecGrid";
            public const string ID_DIGITAL_RESOURCE = "IDDigitalRes";
            public const string ID_NET_CONFIGURATION = "IDNetConfig";
            public const string TYPE_PERIOD = "TypePeriod";
            public const string START_PERIOD = "StartPeriod";
            public const string END_PERIOD = "EndPeriod";
            public const string IDX_TABLE_DATA = "IdxTableData";
            /// <summary>
            /// IdxSeparPage and ViewNumSeparPage exist only here; ResourceFilters stops at
            /// IdxTableData.
            /// </summary>
            public const string IDX_SEPARATOR_PAGE = "IdxSeparPage";
            public const string VIEW_NUM_SEPARATOR_PAGE = "ViewNumSeparPage";

            public static string TableName
            {
                get
                {
                    return "GraphCfg";
                }
            }
        }
        #endregion

        #region ResourceFilters
        public class ResourceFilters
        {
            /// <summary>
            /// Adds FilterID, LastNetID, ResourceID, ResourceColor and ViewMarker to the GraphCfg
            /// set. It has no IDGraphCfg or Point column, names colour columns without the ID
            /// prefix, and leaves out the page separator columns.
            /// </summary>
            public const string FILTER_ID = "FilterID";
            public const string LAST_NET_ID = "LastNetID";
            public const string RESOURCE_ID = "ResourceID";
            public const string RESOURCE_COLOR = "ResourceColor";
            public const string NAME = "Name";
            public const string VIEW_MARKER = "ViewMarker";
            public const string STYLE_LINE = "StyleLine";
            public const string HEADER = "Header";
            public const string COLOR_SECTION = "ColorSection";
            public const string COLOR_BACK = "ColorBack";
            public const string COLOR_GRID_MAIN = "ColorGridMain";
            public const string NUM_SEPARATOR_X_MAIN = "NumSeparatorXMain";
            public const string NUM_SEPARATOR_Y_MAIN = "NumSeparatorYMain";
            public const string MAIN_GRID_WIDTH = "MainGridWidth";
            public const string COLOR_GRID_SECONDARY = "ColorGridSec";
            public const string NUM_SEPARATOR_X_SECONDARY = "NumSeparatorXSec";
            public const string NUM_SEPARATOR_Y_SECONDARY = "NumSeparatorYSec";
            public const string SECONDARY_GRID_WIDTH = "SecGridWidth";
            public const string VIEW_SECONDARY_GRID = "ViewSecGrid";
            public const string ID_DIGITAL_RESOURCE = "IDDigitalRes";
            public const string ID_NET_CONFIGURATION = "IDNetConfig";
            public const string TYPE_PERIOD = "TypePeriod";
            public const string START_PERIOD = "StartPeriod";
            public const string END_PERIOD = "EndPeriod";
            public const string IDX_TABLE_DATA = "IdxTableData";

            public static string TableName
            {
                get
                {
                    return "ResourceFilters";
                }
            }
        }
        #endregion

        #region GraphAxes
        public class GraphAxes
        {
            /// <summary>
            /// "IDGraphCfg" is the same string as GraphCfg.ID_GRAPH_CONFIGURATION and
            /// GraphResources.ID_GRAPH_CONFIGURATION.
            /// </summary>
            public const string ID_GRAPH_CONFIGURATION = "IDGraphCfg";
            public const string ID_AXIS = "IDAxis";
            public const string NUM_ORDER = "NumOrder";
            /// <summary>
            /// The measure unit column is stored under the short name "UM".
            /// </summary>
            public const string MEASURE_UNIT = "UM";
            public const string POSITION_AXIS = "PositionAxis";
            public const string Y_MIN = "YMin";
            public const string Y_MAX = "YMax";
            public const string NUM_SEPARATOR_Y = "NumSeparatorY";

            public static string TableName
            {
                get
                {
                    return "GraphAxes";
                }
            }
        }
        #endregion

        #region GraphResources
        public class GraphResources
        {
            public const string ID_GRAPH_CONFIGURATION = "IDGraphCfg";
            /// <summary>
            /// This value is plural ("IDResources"), unlike the singular constant name.
            /// </summary>
            public const string ID_RESOURCE = "IDResources";
            public const string ID_COLOR = "IDColor";

            public static string TableName
            {
                get
                {
                    return "GraphResources";
                }
            }
        }
        #endregion

        #region FlashAlarms
        public class FlashAlarms
        {
            /// <summary>
            /// References to the virtual instrument, its class and the alarm class use a "Ref_"
            /// prefix. Confirmation is recorded as a date-time column and a confirmator destination
            /// id column.
            /// </summary>
            public const string ID_FLASH_ALARM = "Id_FlashAlarm";
            public const string ALARM_CODE = "AlarmCode";
            public const string ALARM_STATE = "AlarmState";
            public const string ALARM_VALUE = "AlarmValue";
            public const string TIMESTAMP = "Timestamp";
            public const string REF_VIRTUAL_DEVICE_ID = "Ref_VirtInstrumentID";
            public const string REF_VIRTUAL_DEVICE_CLASS_ID = "Ref_VirtInstrumentClassID";
            public const string REF_ALARM_CLASS_ID = "Ref_AlarmClassID";
            public const string CONFIRMATION_DATE_TIME = "ConfirmationDateTime";
            public const string CONFIRMATOR_PHYSICAL_DESTINATION_ID = "ConfirmatorPhDestID";
            public const string EXECUTION_STATUS = "ExecStatus";

            public static string TableName
            {
                get
                {
                    return "FlashAlarms";
                }
            }
        }
        #endregion

        #region NetConfigForHistAlarms
        public class NetConfigForHistAlarms
        {
            // these field name are the same of virtual network view
            public const string ID_NETWORK_CONFIGURATION = "IDNetConfig";
            public const string NETWORK_CONFIGURATION_START_TIME = "NetConfigStartTime";
            public const string NETWORK_CONFIGURATION_END_TIME = "NetConfigEndTime";
            public const string VIRTUAL_DEVICE_ID = "ID_VirtualInstrument";
            public const string VIRTUAL_DEVICE_NAME = "VIName";
            public const string VIRTUAL_RESOURCE_ID = "ID_VirtualResource";
            /// <summary>
            /// This value is "VRNAme" with a capital A, while InstrRes and HistDataTableDescritpion
            /// use "VRName". These are different strings, so keep each constant with its own table.
            /// </summary>
            public const string VIRTUAL_RESOURCE_NAME = "VRNAme";
            public const string RESOURCE_TYPE = "ResourceType";
            public const string EVENT_ALARM_CODE = "EventAlarmCode";

            // these data may be hystorical data
            public static string TableName
            {
                get
                {
                    return "NetConfigForHistAlarms";
                }
            }
        }


        #endregion

        #region InstrRes
        /// <summary>
        /// Columns of the resource description table built from a network configuration: the
        /// virtual instrument and resource with the type, format and measure unit of the resource.
        /// </summary>
        public class InstrRes
        {
            /// <summary>
            /// Each constant's name equals its value, and the set matches the first seven columns
            /// of HistDataTableDescritpion string for string.
            /// </summary>
            public const string ID_VirtualInstrument = "ID_VirtualInstrument";
            public const string VIName = "VIName";
            public const string ID_VirtualResource = "ID_VirtualResource";
            public const string VRName = "VRName";
            public const string ResourceType = "ResourceType";
            public const string FormatID = "FormatID";
            public const string MeasureUnitID = "MeasureUnitID";
        }
        #endregion

        #region NetConfigForHistData
        public class NetConfigForHistData
        {
            // these field name are the same of virtual network view
            public const string ID_NETWORK_CONFIGURATION = "IDNetConfig";
            /// <summary>
            /// These are the same strings as NetConfigForHistAlarms, including "VRNAme". FormatID
            /// and MeasureUnitID are added at the end, and these two columns and the TableName are
            /// the only differences.
            /// </summary>
            public const string NETWORK_CONFIGURATION_START_TIME = "NetConfigStartTime";
            public const string NETWORK_CONFIGURATION_END_TIME = "NetConfigEndTime";
            public const string VIRTUAL_DEVICE_ID = "ID_VirtualInstrument";
            public const string VIRTUAL_DEVICE_NAME = "VIName";
            public const string VIRTUAL_RESOURCE_ID = "ID_VirtualResource";
            public const string VIRTUAL_RESOURCE_NAME = "VRNAme";
            public const string RESOURCE_TYPE = "ResourceType";
            public const string EVENT_ALARM_CODE = "EventAlarmCode";
            public const string FORMAT_ID = "FormatID";
            public const string MEASURE_UNIT_ID = "MeasureUnitID";

            // these data may be hystorical data
            public static string TableName
            {
                get
                {
                    return "NetConfigForHistData";
                }
            }
        }
        #endregion

        #region NetworkConfigShortInfo
        public class NetworkConfigShortInfo
        {
            /// <summary>
            /// Shares the id and start and end time strings of VirtualConf, and adds
            /// StartVirtInstrID and EndVirtInstrID.
            /// </summary>
            public const string ID_NETWORK_CONFIGURATION = "IDNetConfig";
            public const string NETWORK_CONFIGURATION_START_TIME = "NetConfigStartTime";
            public const string NETWORK_CONFIGURATION_END_TIME = "NetConfigEndTime";
            public const string START_VIRTUAL_DEVICE_ID = "StartVirtInstrID";
            public const string END_VIRTUAL_DEVICE_ID = "EndVirtInstrID";

            public static string TableName
            {
                get
                {
                    return "NetworkConfigShortInfo";
                }
            }
        }

        #endregion

        #region HistVirtualDevices
        public class HistVirtualDevices
        {
            public const string ID_HISTORICAL_VIRTUAL_DEVICE = "ID_HistVirtualInstrument";
            public const string ID_VIRTUAL_DEVICE = "ID_VirtualInstrument";
            public const string NAME = "Name";
            public const string DESCRIPTION = "Description";
            public const string VALIDATE_START_DATE = "ValidateStartDate";
            public const string VALIDATE_END_DATE = "ValidateEndDate";
            public const string NOTES = "Notes";
            public const string REGISTRATION_SPEED_HISTORY = "RegSpeedHist";
            public const string REGISTRATION_SPEED_FLASH = "RegSpeedFlash";
            public const string DEVICE_CLASS_CODE = "InstrumentClassCode";

            public static string TableName
            {
                get
                {
                    // This is the only TableName here that differs from its class name. Search the
                    // database for "Hist_VirtualInstruments", not for HistVirtualDevices.
                    return "Hist_VirtualInstruments";
                }
            }
        }
        #endregion

        #region AlarmContext
        public class AlarmContext
        {
            /// <summary>
            /// Each row has its own Id_AlarmsCtx and an Id_FlashAlarm column shared with
            /// FlashAlarms. It also holds LogResID, value, timestamp, the instrument and resource
            /// names, and measure unit, type and code.
            /// </summary>
            public const string ID_ALARMS_CONTEXT = "Id_AlarmsCtx";
            public const string ID_FLASH_ALARM = "Id_FlashAlarm";
            public const string LOG_RESOURCE_ID = "LogResID";
            public const string VALUE = "Value";
            public const string TIMESTAMP = "Timestamp";
            public const string VIRTUAL_DEVICE_NAME = "VirtInstName";
            public const string VIRTUAL_RESOURCE_NAME = "VirtResName";
            public const string MEASURE_UNIT_ID = "MeasureUnitID";
            public const string RESOURCE_TYPE = "ResourceType";
            public const string RESOURCE_CODE = "ResourceCode";

            // relative stored procedure parameters
            public const string PARAMETER_ID_FLASH_ALARM_BEGIN = "@ID_FLASH_ALARM_BEGIN";
            /// <summary>
            /// These start with "@", so they name command parameters rather than columns, and they
            /// cannot be used to read a data table.
            /// </summary>
            public const string PARAMETER_ID_FLASH_ALARM_END = "@ID_FLASH_ALARM_END";

            public static string TableName
            {
                get
                {
                    return "AlarmContext";
                }
            }
        }
        #endregion

        #region PhysicalNetwork
        public class PhysicalNetwork
        {
            /// <summary>
            /// The first four strings are the same as in NetworkStructure. ResName and ResourceType
            /// match VirtualNetwork's resource name and type columns.
            /// </summary>
            public const string INTERFACE_PORT = "InterfacePort";
            public const string NETWORK_NAME = "NetName";
            public const string NETWORK_ADDRESS = "NetworkAddress";
            public const string DEVICE_DESCRIPTION = "InstDescription";
            public const string PHYSICAL_RESOURCE_ID = "ID_PhysResource";
            public const string RESOURCE_NAME = "ResName";
            public const string RESOURCE_CODE = "ResourceCode";
            public const string RESOURCE_TYPE = "ResourceType";

            public static string TableName
            {
                get
                {
                    return "PhysicalNetwork";
                }
            }
        }
        #endregion

        #region ModulesString
        public class ModulesString
        {
            /// <summary>
            /// Both a plain IDModule column and Ref_-prefixed Ref_IDModule and Ref_IDDictionary
            /// columns are listed, and they are distinct strings.
            /// </summary>
            public const string ID_DICTIONARY = "IDDictionary";
            public const string ID_LANGUAGE = "IDLanguage";
            public const string STRING_TEXT = "StringText";
            public const string STRING_DESCRIPTION = "StringDescription";
            public const string ID_MODULE = "IDModule";
            public const string REF_ID_MODULE = "Ref_IDModule";
            public const string REF_ID_DICTIONARY = "Ref_IDDictionary";

            public static string TableName
            {
                get
                {
                    return "ModulesString";
                }
            }
        }
        #endregion

        #region UserPermissions
        public class UserPermissions
        {
            // user
            public const string USER_NAME = "UserName";
            /// <summary>
            /// User, group and permission columns sit together in one table, grouped as the
            /// comments here show.
            /// </summary>
            public const string USER_ID = "UserID";
            public const string USER_ACTIVE = "UserActive";
            public const string DEFAULT_PAGE = "DefaultPage";

            // group
            public const string GROUP_ID = "GroupID";
            public const string GROUP_NAME = "GroupName";
            public const string GROUP_ACTIVE = "GroupActive";

            // permission
            public const string PERMISSION_ID = "PermissionID";
            public const string PERMISSION_ENABLED = "PermissionEnabled";
            public const string PERMISSION_DESCRIPTION = "PermissionDescription";
            public const string DICTIONARY_ID = "IDDIctionary";
            public const string MODULE_ID = "IDModule";

            public static string TableName
            {
                get
                {
                    return "UserPermissions";
                }
            }
        }
        #endregion

        #region NetworkInfo
        public class NetworkInfo
        {
            public const string PCI_NUMBER = "PCINumber";
            public const string DEVICE_COUNT = "DeviceCount";

            public static string TableName
            {
                get
                {
                    return "NetworkInfo";
                }
            }
        }
        #endregion

        #region RealTimeAlarmInit
        public class RealTimeAlarmInit
        {
            /// <summary>
            /// Has the same three column strings as RealTimeInit, and only the TableName differs,
            /// so code handling either table can use the same column values.
            /// </summary>
            public const string LOG_RESOURCE_ID = "LogResID";
            public const string TIMESTAMP = "Timestamp";
            public const string VALUE = "Value";

            public static string TableName
            {
                get
                {
                    return "RealTimeAlarmInit";
                }
            }
        }
        #endregion

        #region RealTimeInit
        public class RealTimeInit
        {
            public const string LOG_RESOURCE_ID = "LogResID";
            public const string TIMESTAMP = "Timestamp";
            public const string VALUE = "Value";

            public static string TableName
            {
                get
                {
                    return "RealTimeInit";
                }
            }
        }
        #endregion

        #region AlarmNotifications
        /// <summary>
        /// Constants used to define a table containing
        /// the Alarms and the Notifications involved.
        /// </summary>
        public class AlarmNotifications
        {
            /// <summary>
            /// Uses the same strings as Notifications for the flash alarm reference, action code,
            /// state, send time, recipient and address. It has a Message column in place of the two
            /// destination references.
            /// </summary>
            public const string REF_ID_FLASH_ALARM = "Ref_IdFlashAlarm";
            public const string ACTION_CODE = "ActionCode";
            public const string NOTIFICATION_STATE = "NotifState";
            public const string SEND_NOTIFICATION_TIME = "SendNotifTime";
            public const string MESSAGE = "Message";
            public const string RECIPIENT = "Recipient";
            public const string ADDRESS = "Address";

            public static string TableName
            {
                get
                {
                    return "AlarmNotifications";
                }
            }
        }
        #endregion

        #region NetworkStructure
        public class NetworkStructure
        {
            public const string INTERFACE_PORT = "InterfacePort";
            public const string NETWORK_NAME = "NetName";
            public const string NETWORK_ADDRESS = "NetworkAddress";
            public const string DEVICE_DESCRIPTION = "InstDescription";
            /// <summary>
            /// DEVICE_NAME is plain "Name", the same string as Languages.NAME, GraphCfg.NAME and
            /// GenericSettings.NAME.
            /// </summary>
            public const string DEVICE_NAME = "Name";
            public const string MICRO_FAMILIY = "MicroFamily";
            public const string MODEL_CODE = "ModelCode";
            public const string FIRMWARE_RELEASE = "FirmwareRelease";

            public static string TableName
            {
                get
                {
                    return "NetworkStructure";
                }
            }
        }
        #endregion
    }
}
