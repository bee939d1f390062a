/*
 * Fixed values shared across the program: service, process and mutex names, database names and
 * users, defaults for adapter retries and acquisition, setup ranges, device type codes, sentinel
 * read values and site manager limits. Several defaults pair with keys in
 * GenericSettingsConstants. Each adapter retry count is paired with a factor list, so the two must
 * be changed together. All members are const, so callers take the values at build time, and a
 * constant may refer to one declared later in the class, as DEFAULT_IS_ACQUISITION_RUNNING does.
 */
using System;

namespace Ixvoto.Renvora.Constants
{
    public class RenvoraConstants
    {
        
        public const string PRODUCT_NAME = "RenvoraNet";
        public const string RENVORA_IDENTIFIER = "RENVORA";
        public const string LOGGER_NAME = "RenvoraLogger";
        public const string SERVICE_NAME = "Ixvoto.Renvora.Service";
        public const string CASSINI_SERVICE_NAME = "UltiDev Cassini Web Server for ASP.NET 2.0";
        public const string SQL_SERVICE_NAME = "MSSQLSERVER";

        /// <summary>
        /// Min/max pairs that bound animation step counters: 1 to 4 for the service and 1 to 6 for
        /// alarms.
        /// </summary>
        public const int SERVICE_ANIMATION_STEP_MIN = 1;
        public const int SERVICE_ANIMATION_STEP_MAX = 4;
        public const int ALARMS_ANIMATION_STEP_MIN = 1;
        public const int ALARMS_ANIMATION_STEP_MAX = 6;

        public const string DATABASE_SERVER_NAME = "localhost";
        public const string CONFIG_DATABASE = "_ConfigDB_x";
        public const string ACQUIRED_DATABASE = "_AcquiredDB_x";
        public const string DATABASE_USER = "dbo";
        public const string OLD_CONNECTION_PASSWORD = "XXXXXX";
        public const string NEW_CONNECTION_PASSWORD = "<DATABASE_PASSWORD>";
        public const string DATABASE_ADO_PROVIDER_NAME = "sqloledb";
        public const string DATABASE_MASTER_CATALOG = "Master";
        public const string DATABASE_ADMIN_USER = "sa";

        public const string DEVELOPMENT_STAGE = " SP2";

        public const string DEFAULT_TEMPORARY_DATA_PERIOD = "1440";
        public const string DEFAULT_FLUSH_DATA_PERIOD = "50";
        /// <summary>
        /// Takes the value of BOOLEAN_FALSE_STRING, declared further down, so changing that
        /// constant changes this default too.
        /// </summary>
        public const string DEFAULT_IS_ACQUISITION_RUNNING = BOOLEAN_FALSE_STRING;

        /// <summary>
        /// Held as a string so that all three zero digits survive; as a number it would be 0.
        /// </summary>
        public const string NETWORK_SUBADDRESS = "000";

        public const int MIN_CONFIRMATION_ID = 10000;

        public const int DEFAULT_UNCOFIRMED_ALARM_YEAR = 2000;

        //Version 2.0
        //is not synchronized based on last setup net configuration
        public const int DEFAULT_LAST_CDM_NETWORK_CONFIG = 0;

        //BusAdapter = TCompact/Telepass/EWMonitor/EWRemote
        public const int DEFAULT_BUSADAPTERRETRY = 3;
        /// <summary>
        /// In each adapter default here, the factor list has exactly as many semicolon-separated
        /// entries as the retry count. Bus has 3 and "1;2;3", radio has 5 and five 4s, smart, LAN
        /// and Wi-Fi LAN have 2 and two entries, and LAN with radio has 5 and five 6s. Every entry
        /// also lies within MIN_FACTOR 1 and MAX_FACTOR 6.
        /// </summary>
        public const string DEFAULT_BUSADAPTERFACTORS = "1;2;3";

        public const int DEFAULT_RADIOADAPTERRETRY = 5;
        public const string DEFAULT_RADIOADAPTERFACTORS = "4;4;4;4;4";

        //SmartCard = 302
        public const int DEFAULT_SMARTADAPTERRETRY = 2;
        public const string DEFAULT_SMARTADAPTERFACTORS = "1;3";

        //LanAdapter
        public const int DEFAULT_LANADAPTERRETRY = 2;
        public const string DEFAULT_LANADAPTERFACTORS = "4;4";

        //WiFi LanAdapter
        public const int DEFAULT_LANADAPTERWIFIRETRY = 2;
        public const string DEFAULT_LANADAPTERWIFIFACTORS = "4;4";

        //LanAdapter
        public const int DEFAULT_LANADAPTERWITHRADIORETRY = 5;
        public const string DEFAULT_LANADAPTERWITHRADIOFACTORS = "6;6;6;6;6";


        /// <summary>
        /// A scan bound is a zero-based index: index n is the port COM_PORT_PREFIX followed by n +
        /// 1, so 4 gives "COM5".
        /// </summary>
        public const int DEFAULT_COM_SCAN_BEGIN = 0;    // corresponds to COM1
        public const int DEFAULT_COM_SCAN_END = 4;      // corresponds to COM5

        /// <summary>
        /// Matches the thirty numbered LanAdapterAddress01 to LanAdapterAddress30 keys in
        /// GenericSettingsConstants.
        /// </summary>
        public const int MAX_LAN_ADAPTER_COUNT = 30;
        //
        // Addresses range
        //
		public const int LAN_ADAPTER_FAMILY = 1000;
		
		public const string COM_PORT_PREFIX = "COM";     
		public const string PROFILE_PREFIX = "PROFILE_";


        public const double DEVICE_ANSWER_TIME = 0.3;
        public const int RESOURCE_TYPES_COUNT = 4;
        public const double ACQUISTION_COEFFICIENT = 1.5;
        public const int ACQUISITION_FREQUENCY = 5;


        /// <summary>
        /// Names used in DtmCfg.ini: the IPINFO section holds ADDR set to V4 and PROT set to UDP,
        /// while PORT and MODBUSPORT are key names with no value given here.
        /// </summary>
        public const string DTMCFG_INI_FILENAME = "DtmCfg.ini";
        public const string DTMCFG_INI_IPINFO = "IPINFO";
        public const string DTMCFG_INI_IPINFO_ADDR = "ADDR";
        public const string DTMCFG_INI_IPINFO_ADDR_VALUE = "V4";
        public const string DTMCFG_INI_IPINFO_PROT = "PROT";
        public const string DTMCFG_INI_IPINFO_PROT_VALUE = "UDP";
        public const string DTMCFG_INI_IPINFO_PORT = "PORT";
        public const string DTMCFG_INI_IPINFO_MODBUSPORT = "MODBUSPORT";

        public const string CONFIG_DB_LABEL_NAME =  "ConfigDB";
        public const string ACQUIRED_DB_LABEL_NAME = "AcquiredDB";

        //// MUTEX /////////////////////////////////////////

        public const string RENVORA_MANAGMENT_PROGRAM_TITLE = "Renvora Management";
        public const string RENVORA_MANAGMENT_MUTEX_NAME = "RenvoraManagment";
        public const string ADMINISTRATOR = "Administrator";

        public const string RENVORA_MONITOR_PROGRAM_TITLE = "Renvora Monitor";
        public const string RENVORA_MONITOR_MUTEX_NAME = "RenvoraMonitor";

        /// <summary>
        /// DAM and QUARORO each have three forms: a short name ending in ~1, the _CMP value, which
        /// is that short name without ~1 and so a prefix of it, and a long name.
        /// </summary>
        public const string CDM_PROCESS_NAME = "CDM";
        public const string DAM_PROCESS_NAME = "DAMSER~1";
        public const string QUARORO_PROCESS_NAME = "RDMSER~1";
        public const string DAM_PROCESS_NAME_CMP = "DAMSER";
        public const string QUARORO_PROCESS_NAME_CMP = "RDMSER";
        public const string DAM_PROCESS_NAME_LONG = "DAMServer";
        public const string QUARORO_PROCESS_NAME_LONG = "QUAROROServer";
        public const string WEBDEV_WEBSERVER = "WebDev.WebServer";

        public const string USER_STATE_CODES_INI = "UserStateCodes.ini";
        public const string USER_ALARM_CODES_INI = "UserAlarmCodes.ini";

        /// <summary>
        /// The escaped backslash makes this ..\Database, one folder up from whatever base path it
        /// is joined to.
        /// </summary>
        public const string DATABASE_RELATIVE_PATH = "..\\Database";

        public const string ALARM_CODES_INI_GROUP = "AlarmCodes";
        public const string STATE_CODES_INI_GROUP = "StateCodes";

        /////////// Setup ///////////////////////////////////////////////
        // Default values

        // General Settings

        public const int MIN_COM_START = 1;
        public const int MAX_COM_START = 64;
        
        public const int MIN_TEMPORARY = 1;
        public const int MAX_TEMPORARY = 5;
        
        public const int MIN_HISTORICAL = 10;
        public const int MAX_HISTORICAL = 30;
        
        /// <summary>
        /// MIN_IP and MAX_IP span 0 to 255, the range of one IPv4 octet, while MIN_IP_START sets 1
        /// as the lowest starting value.
        /// </summary>
        public const int MIN_IP_START = 1;                          
        public const int MIN_IP = 0;
        public const int MAX_IP = 255;
                
        public const int MIN_PLANTNAME_LEN = 8;
        public const int MAX_PLANTNAME_LEN = 20;
        public const int MIN_SERVICE_START_TIMEOUT = 1;
        public const int MAX_SERVICE_START_TIMEOUT = 30;
        public const int MIN_TEMPDATASTORAGE = 1;
        public const int MAX_TEMPDATASTORAGE = 7;
        public const int MIN_DB_SIZE = 500;
        public const int MAX_DB_SIZE = 1500;
        public const int MIN_FACTOR = 1;                                    
        public const int MAX_FACTOR = 6;
        
        public const int DEFAULT_TEMPORARY_TIME = 210;
        public const int DEFAULT_HISTORICAL_TIME = 840;

        public const int MIN_HOUR_ALARM_DELAY = 0;
        public const int MAX_HOUR_ALARM_DELAY = 24;

        //
        // Addresses range
        //

        public const short START_ADDRESS_FAMILY = 0;             
        public const short END_ADDRESS_FAMILY   = 14;
       		
		//
		// General constants used on Devices types
		//

        public const int EWTK_CODE = 14;
        public const int EWTD_CODE = 81;
        public const int TCOMPACT_CODE = 128;
        public const int PC_INTERFACE_159_CODE = 159;
        public const int PC_INTERFACE_302_CODE = 302;
        public const int LAN_ADAPTER_415_CODE = 415;
        public const int LAN_ADAPTER_2008_CODE = 2008;
        public const int LAN_ADAPTER_WIFI_CODE = 2009;

		
        //
        // NET constants
        //
        // PC Interface firmware version related contants
        //
        public const int PC_INTERFACE_VERSION = 7;
        public const int PC_INTERFACE_VERSION_REQUIRED = 8;
        public const int HANDLE_NET_NOLINK = -1;

        // Families related constants
        public const int MODBUS_FAMILY = 32764;

        /////////////////// Database ///////////////////////////////////////////////

        //***********************************
		// CDM constants
		//***********************************
        // alarms management
        public const int CDM_PRESERVED_ALARMS = 10;

        //***********************************
        // Alarm & Event Manager constants
        //***********************************
        // events management
        public const int CDM_PRESERVED_EVENTS = 10;

        //
        // boolean constants as strings (replacing Invariant.IsTrue and Invariant.IsFalse)
        //
        public const string BOOLEAN_TRUE_STRING = "true";
        public const string BOOLEAN_FALSE_STRING = "false";

        //
        // numeric error constants (read values)
        //
        public const double ERROR_NUMERIC_VALUE = -32768;
        public const double NOLINK_NUMERIC_VALUE = -99999;

        /// <summary>
        /// Per-device refresh timeout and device count limit for the site manager; no unit is given
        /// for the timeout.
        /// </summary>
        public const int SITE_MANAGER_REFRESH_TIMEOUT_PER_DEVICE = 3000;
        public const int SITE_MANAGER_DEVICES_NUMBER_LIMIT = 50;
    }
}
