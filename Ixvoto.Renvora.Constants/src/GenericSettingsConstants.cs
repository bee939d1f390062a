/*
 * String keys under which named settings are looked up in the Generic Settings table, grouped by
 * area: database version, adapter communication, plant and folders, acquisition and scheduling,
 * fax, SMS and e-mail notification, COM port scanning, LAN adapter addresses, UDP ports, RVD paths
 * and notification delays. Each constant's value is the stored key itself, so changing a value
 * changes the key that every caller uses. Because they are const fields, a new value reaches
 * callers only when those callers are rebuilt. Defaults and allowed ranges for several keys live
 * in RenvoraConstants rather than here.
 */
namespace Ixvoto.Renvora.Constants
{
	public static class GenericSettingsConstants
	{
		//
		// General constants of Renvora
		//
		public const string DATABASE_VERSION                 = "DB_VERSION";

		//
		// General constants used on Generic Settings table
		//
		public const string BUS_ADAPTER_FACTORS				 = "BusAdapterFactors";
		/// <summary>
		/// Each adapter kind has a paired Factors and Retry key, with defaults in RenvoraConstants
		/// such as DEFAULT_BUSADAPTERRETRY and DEFAULT_BUSADAPTERFACTORS.
		/// </summary>
		public const string BUS_ADAPTER_RETRY				 = "BusAdapterRetry";
		/// <summary>
		/// In RenvoraConstants every Factors default is a list of numbers separated by semicolons
		/// and every Retry default is an int; the LAN pair, for example, defaults to "4;4" with a
		/// retry count of 2.
		/// </summary>
		public const string LAN_ADAPTER_FACTORS				 = "LanAdapterFactors";
		public const string LAN_ADAPTER_RETRY				 = "LanAdapterRetry";
		public const string LAN_ADAPTER_WIFI_FACTORS		 = "LanAdapterWiFiFactors";
		public const string LAN_ADAPTER_WIFI_RETRY			 = "LanAdapterWiFiRetry";
		public const string LAN_ADAPTER_WITH_RADIO_FACTORS	 = "LanAdapterWithRadioFactors";
		public const string LAN_ADAPTER_WITH_RADIO_RETRY	 = "LanAdapterWithRadioRetry";
		public const string SMART_ADAPTER_FACTORS			 = "SmartAdapterFactors";
		public const string SMART_ADAPTER_RETRY				 = "SmartAdapterRetry";
		public const string RADIO_ADAPTER_FACTORS			 = "RadioAdapterFactors";
		public const string RADIO_ADAPTER_RETRY				 = "RadioAdapterRetry";

		public const string NOTES						     = "Notes";
		/// <summary>
		/// RenvoraConstants bounds a plant name's length with MIN_PLANTNAME_LEN 8 and
		/// MAX_PLANTNAME_LEN 20.
		/// </summary>
		public const string PLANT_NAME                       = "PlantName";
		public const string BACKUP_DIR                       = "BackupDir";
		public const string ENABLE_ALWAYS_DATABASE_BACKUP	 = "EnableAlwaysDBBackup";
		public const string MAX_TOTAL_FILES_SIZE_FOR_IMPORT	 = "MaxTotalFilesSizeForImport";
		public const string REPORT_DIR                       = "ReportDir";
		public const string SERVER_LANGUAGE                  = "ServerLanguage";
		/// <summary>
		/// Temp, flush and acquisition keys take RenvoraConstants defaults, "1440", "50" and
		/// "false".
		/// </summary>
		public const string TEMP_DATA_PERIOD                 = "TempDataPeriod";
		public const string FLUSH_DATA_PERIOD                = "FlushDataPeriod";
		public const string IS_ACQUISITION_RUNNING           = "IsAcquisitionRunning";
		public const string IS_SCHEDULER_ENABLED             = "IsSchedulerEnabled";
		public const string IS_SCHEDULER_RUNNING             = "IsSchedulerRunning";
		/// <summary>
		/// RenvoraConstants holds DEFAULT_LAST_CDM_NETWORK_CONFIG, 0, under the matching name.
		/// </summary>
		public const string LAST_CDM_NETWORK_CONFIG			 = "LastCdmNetConfig";
		public const string GLOBAL_COMMANDS_TIMEOUT			 = "GlobalCommandsTimeout";

		//
		// Fax - SMS - EMail constants to notifications
		//
		public const string FAX_DEVICE_ID                    = "FaxDeviceID";
		public const string FAX_BANNER                       = "FaxBanner";
		public const string FAX_ENABLED                      = "FaxEnabled";
		public const string FAX_MODEM_PORT                   = "FaxModemPort";
		public const string FAX_MODEM_DESCRIPTION            = "FaxModemDescription";

		public const string SMS_DEVICE_ID                    = "SmsDeviceID";
		public const string SMS_SERVICE_CENTER               = "SmsServiceCenter";
		public const string SMS_ENABLED                      = "SmsEnabled";
		public const string SMS_NOTIFICATION_CODE            = "SmsNotificationCode";
		public const string SMS_ALPHABET                     = "SmsAlphabet";
		public const string SMS_MODEM_PORT                   = "SmsModemPort";
		public const string SMS_MODEM_DESCRIPTION            = "SmsModemDescription";

		public const string EMAIL_SUBJECT                    = "EMailSubject";
		public const string EMAIL_ENABLED                    = "EmailEnabled";
		public const string EMAIL_AVAILABLE                  = "EmailAvailable";
		//Core Constants
		public const string EMAIL_RAS_CONNECTION_NAME        = "RASConnectionName";
		public const string EMAIL_RAS_USERNAME               = "RASUserName";
		public const string EMAIL_RAS_PASSWORD               = "RASPassword";
		public const string EMAIL_SMTP_FROM_ADDRESS          = "SMTPFromAddress";
		public const string EMAIL_SMTP_FROM_USER             = "SMTPFromUser";
		public const string EMAIL_SMTP_SERVER_NAME           = "SMTPServerName";
		public const string EMAIL_SMTP_SERVER_AUTHENTICATION = "SMTPServerAuthentication";
		public const string EMAIL_SMTP_SERVER_USER           = "SMTPServerUser";
		public const string EMAIL_SMTP_SERVER_USER_PWD       = "SMTPServerUserPwd";

		/// <summary>
		/// RenvoraConstants bounds a service start timeout with MIN_SERVICE_START_TIMEOUT 1 and
		/// MAX_SERVICE_START_TIMEOUT 30.
		/// </summary>
		public const string SERVICE_STATUP_TIMEOUT           = "ServiceStartupTimeout";

        /// <summary>
        /// RenvoraConstants sets DEFAULT_COM_SCAN_BEGIN to 0 and DEFAULT_COM_SCAN_END to 4, which
        /// its comments map to COM1 and COM5, so scan bounds in that form count from zero, one
        /// below the COM number.
        /// </summary>
        public const string COMPORT_BEGIN_SCAN               = "COMPortBeginScan";
        public const string COMPORT_END_SCAN                 = "COMPortEndScan";

		/// <summary>
		/// RenvoraConstants bounds an hour alarm delay with MIN_HOUR_ALARM_DELAY 0 and
		/// MAX_HOUR_ALARM_DELAY 24.
		/// </summary>
		public const string ALARM_DELAY				         = "AlarmDelay";
		/// <summary>
		/// There is one unnumbered address key and thirty numbered ones, 01 to 30 with a two-digit
		/// zero-padded suffix, matching MAX_LAN_ADAPTER_COUNT of 30 in RenvoraConstants. A key
		/// built from an index must be padded, so 7 gives LanAdapterAddress07 and not
		/// LanAdapterAddress7.
		/// </summary>
		public const string LAN_ADAPTER_ADDRESS                  = "LanAdapterAddress";
		public const string LAN_ADAPTER_ADDRESS_01               = "LanAdapterAddress01";
		public const string LAN_ADAPTER_ADDRESS_02               = "LanAdapterAddress02";
		public const string LAN_ADAPTER_ADDRESS_03               = "LanAdapterAddress03";
		public const string LAN_ADAPTER_ADDRESS_04               = "LanAdapterAddress04";
		public const string LAN_ADAPTER_ADDRESS_05               = "LanAdapterAddress05";
		public const string LAN_ADAPTER_ADDRESS_06               = "LanAdapterAddress06";
		public const string LAN_ADAPTER_ADDRESS_07               = "LanAdapterAddress07";
		public const string LAN_ADAPTER_ADDRESS_08               = "LanAdapterAddress08";
		public const string LAN_ADAPTER_ADDRESS_09               = "LanAdapterAddress09";
		public const string LAN_ADAPTER_ADDRESS_10               = "LanAdapterAddress10";
		public const string LAN_ADAPTER_ADDRESS_11               = "LanAdapterAddress11";
		public const string LAN_ADAPTER_ADDRESS_12               = "LanAdapterAddress12";
		public const string LAN_ADAPTER_ADDRESS_13               = "LanAdapterAddress13";
		public const string LAN_ADAPTER_ADDRESS_14               = "LanAdapterAddress14";
		public const string LAN_ADAPTER_ADDRESS_15               = "LanAdapterAddress15";
		public const string LAN_ADAPTER_ADDRESS_16               = "LanAdapterAddress16";
		public const string LAN_ADAPTER_ADDRESS_17               = "LanAdapterAddress17";
		public const string LAN_ADAPTER_ADDRESS_18               = "LanAdapterAddress18";
		public const string LAN_ADAPTER_ADDRESS_19               = "LanAdapterAddress19";
		public const string LAN_ADAPTER_ADDRESS_20               = "LanAdapterAddress20";
		public const string LAN_ADAPTER_ADDRESS_21               = "LanAdapterAddress21";
		public const string LAN_ADAPTER_ADDRESS_22               = "LanAdapterAddress22";
		public const string LAN_ADAPTER_ADDRESS_23               = "LanAdapterAddress23";
		public const string LAN_ADAPTER_ADDRESS_24               = "LanAdapterAddress24";
		public const string LAN_ADAPTER_ADDRESS_25               = "LanAdapterAddress25";
		public const string LAN_ADAPTER_ADDRESS_26               = "LanAdapterAddress26";
		public const string LAN_ADAPTER_ADDRESS_27               = "LanAdapterAddress27";
		public const string LAN_ADAPTER_ADDRESS_28               = "LanAdapterAddress28";
		public const string LAN_ADAPTER_ADDRESS_29               = "LanAdapterAddress29";
		public const string LAN_ADAPTER_ADDRESS_30               = "LanAdapterAddress30";

		/// <summary>
		/// YES and NO are the uppercase flag values for this table, unlike the lowercase true and
		/// false in RenvoraConstants.
		/// </summary>
		public const string GEN_SETTINGS_YES                     = "YES";
		public const string GEN_SETTINGS_NO                      = "NO";
					
		/// <summary>
		/// Port numbers for the two UDP protocols are stored under separate keys; RenvoraConstants
		/// also names PORT and MODBUSPORT entries in the IPINFO section of DtmCfg.ini.
		/// </summary>
		public const string MICRONET_UDP_PORT = "MicronetUDPPort";					
		public const string MODBUS_UDP_PORT = "ModbusUDPPort";					

		/// <summary>
		/// The RVD keys hold a root folder and a root URL, plus image, display-element and
		/// empty-image locations and a stop timeout.
		/// </summary>
		public const string RVD_ROOT_FOLDER                  = "RVDRootFolder";
		public const string RVD_ROOT_URL                     = "RVDRootUrl";
		public const string RVD_IMAGE_PATH                   = "RVDImagesPath";
		public const string RVD_DISPLAY_ELEMENT_PATH         = "RVDDisplayElementsPath";
		public const string RVD_EMPTY_IMAGE_URL              = "RVDEmptyImage";
		public const string RVD_STOP_TIMEOUT                 = "RVDStopTimeout";

		public const string RENVORA_INSTALL_DIR              = "RenvoraInstallDir";
		
		/// <summary>
		/// RenvoraConstants holds the site manager's device limit, 50, and its per-device refresh
		/// timeout, 3000.
		/// </summary>
		public const string SITE_MANAGER_ENABLED			 = "SiteManagerEnabled";

		/// <summary>
		/// There is one delay key for each notification channel: email, fax, SMS and twin. The
		/// first three match the channel groups above.
		/// </summary>
		public const string NOTIFICATION_EMAIL_DELAY = "NotificationEmailDelay";
		public const string NOTIFICATION_FAX_DELAY = "NotificationFaxDelay";
		public const string NOTIFICATION_SMS_DELAY = "NotificationSmsDelay";
		public const string NOTIFICATION_TWIN_DELAY = "NotificationTwinDelay";

	}

}
