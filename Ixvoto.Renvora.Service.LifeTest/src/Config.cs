/*
 * Reads the life-test settings from the application's appSettings section into one object of typed
 * properties. The properties hold only their type defaults until LoadConfiguration runs.
 * LoadConfiguration fetches each key through one of four GetValueWithDefault overloads, chosen by
 * the type of the default value it passes. A missing key yields that default, while a present key
 * is converted, and integer keys are also range-checked. The Action enum lists the three responses
 * a setting can name, and the file stores each one as its integer value.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Data;

namespace Ixvoto.Renvora.Service.LifeTest
{
	/// <summary>
	/// Settings of this type are read as integers: 0 is None, 1 is RebootService and 2 is RebootPC.
	/// </summary>
	public enum Action { None, RebootService, RebootPC }

	/// <summary>
	/// Stores the configurations
	/// </summary>
	public class Configuration
	{
		#region constants
		/// <summary>
		/// Each constant is the appSettings key from which LoadConfiguration fills the property of
		/// matching name.
		/// </summary>
		private const string MAIN_TIMER = "MainTimer";
		private const string CONNECTION_ODBC = "ConnectionODBC";
		private const string CONNECTION_ODBC_ACQUIRE = "ConnectionODBCAcquire";
		private const string CONNECTION_ODBC_ACQUIRE_ACTION = "ConnectionODBCAcquireAction";
		private const string CONNECTION_ODBC_CONFIGURATION = "ConnectionODBCConfiguration";
		private const string CONNECTION_ODBC_CONFIGURATION_ACTION = "ConnectionODBCConfigurationAction";
		private const string CONNECTION_NATIVE = "ConnectionNative";
		private const string CONNECTION_NATIVE_ACQUIRE = "ConnectionNativeAcquire";
		private const string CONNECTION_NATIVE_ACQUIRE_ACTION = "ConnectionNativeAcquireAction";
		private const string CONNECTION_NATIVE_CONFIGURATION = "ConnectionNativeConfiguration";
		private const string CONNECTION_NATIVE_CONFIGURATION_ACTION = "ConnectionNativeConfigurationAction";
		private const string DB_SIZE = "DBSize";
		private const string DB_SIZE_ACQUIRE = "DBSizeAcquire";
		private const string DB_SIZE_CONFIGURATION = "DBSizeConfiguration";
		private const string DB_SIZE_ACTION = "DBSizeAction";
		private const string SERVICE = "Service";
		private const string SERVICE_NAME = "ServiceName";
		private const string CASSINI_SERVICE_NAME = "CassiniServiceName";
		private const string SERVICE_ACTION = "ServiceAction";
		private const string SERVICE_WCF = "ServiceWCF";
		private const string SERVICE_WCF_ACTION = "ServiceWCFAction";
		private const string ACQUISITION_DATA = "AcquisitionData";
		private const string ACQUISITION_DATA_FACTOR = "AcquisitionDataFactor";
		private const string ACQUISITION_DATA_ACTION = "AcquisitionDataAction";
		private const string ACQUISITION_NOTIFICATION = "AcquisitionNotification";
		private const string ACQUISITION_NOTIFICATION_DELAY = "AcquisitionNotificationDelay";
		private const string ACQUISITION_NOTIFICATION_ACTION = "AcquisitionNotificationAction";
		private const string ACQUISITION_ALARM = "AcquisitionAlarm";
		private const string ACQUISITION_ALARM_DELAY = "AcquisitionAlarmDelay";
		private const string ACQUISITION_ALARM_ACTION = "AcquisitionAlarmAction";
		#endregion

		#region fields
		// main timer
		private int _mainTimer;
		// check database connection using odbc
		private bool _connectionODBC;
		/// <summary>
		/// Holds the ConnectionODBCAcquire text exactly as written in the file. The built-in
		/// default is used only when the key is absent, so an empty value in the file stays empty.
		/// </summary>
		private string _connectionODBCAcquire;
		/// <summary>
		/// Like every Action field here, this one gets whatever integer the file holds, cast
		/// directly, so a value outside 0–2 arrives as an Action with no name.
		/// </summary>
		private Action _connectionODBCAcquireAction;
		private string _connectionODBCConfiguration;
		private Action _connectionODBCConfigurationAction;
		// check database connection native
		private bool _connectionNative;
		private string _connectionNativeAcquire;
		private Action _connectionNativeAcquireAction;
		private string _connectionNativeConfiguration;
		private Action _connectionNativeConfigurationAction;
		// check database size
		private bool _dbSize;
		/// <summary>
		/// Filled from DBSizeAcquire. Values outside 500–2000 are replaced by 1500 rather than
		/// clamped to the nearest bound.
		/// </summary>
		private int _dbSizeAcquire;
		private int _dbSizeConfiguration;
		private Action _dbSizeAction;
		// check windows service
		private bool _service;
		/// <summary>
		/// Keeps the file value verbatim, including any surrounding spaces; only a missing key
		/// brings in the built-in name.
		/// </summary>
		private string _serviceName;
		private string _cassiniServiceName;
		private Action _serviceAction;
		// check WCF service
		private bool _serviceWCF;
		/// <summary>
		/// For this check only an on/off flag and an Action are read; no name, limit or delay goes
		/// with it.
		/// </summary>
		private Action _serviceWCFAction;
		// check data acquisition
		private bool _acquisitionData;
		/// <summary>
		/// Accepted range is 1–10 with 3 as the default.
		/// </summary>
		private int _acquisitionDataFactor;
		private Action _acquisitionDataAction;
		// check notification alarm
		private bool _acquisitionNotification;
		/// <summary>
		/// Accepted range is 30–60, and any value outside it becomes the default of 40.
		/// </summary>
		private int _acquisitionNotificationDelay;
		private Action _acquisitionNotificationAction;
		// check alarm
		private bool _acquisitionAlarm;
		/// <summary>
		/// Accepted range is 10–60 with a default of 10, so the default is also the lowest value
		/// allowed.
		/// </summary>
		private int _acquisitionAlarmDelay;
		private Action _acquisitionAlarmAction;

		#endregion fields

		#region properties
		// main timer
		public int MainTimer
		{
			get { return _mainTimer; }
			set { _mainTimer = value; }
		}
		// check database connection using odbc
		public bool ConnectionODBC
		{
			get { return _connectionODBC; }
			set { _connectionODBC = value; }
		}
		public string ConnectionODBCAcquire
		{
			get { return _connectionODBCAcquire; }
			set { _connectionODBCAcquire = value; }
		}
		public Action ConnectionODBCAcquireAction
		{
			get { return _connectionODBCAcquireAction; }
			set { _connectionODBCAcquireAction = value; }
		}
		public string ConnectionODBCConfiguration
		{
			get { return _connectionODBCConfiguration; }
			set { _connectionODBCConfiguration = value; }
		}
		public Action ConnectionODBCConfigurationAction
		{
			get { return _connectionODBCConfigurationAction; }
			set { _connectionODBCConfigurationAction = value; }
		}
		// check database connection native
		public bool ConnectionNative
		{
			get { return _connectionNative; }
			set { _connectionNative = value; }
		}
		public string ConnectionNativeAcquire
		{
			get { return _connectionNativeAcquire; }
			set { _connectionNativeAcquire = value; }
		}
		public Action ConnectionNativeAcquireAction
		{
			get { return _connectionNativeAcquireAction; }
			set { _connectionNativeAcquireAction = value; }
		}
		public string ConnectionNativeConfiguration
		{
			get { return _connectionNativeConfiguration; }
			set { _connectionNativeConfiguration = value; }
		}
		public Action ConnectionNativeConfigurationAction
		{
			get { return _connectionNativeConfigurationAction; }
			set { _connectionNativeConfigurationAction = value; }
		}
		// check database size
		public bool DBSize
		{
			get { return _dbSize; }
			set { _dbSize = value; }
		}
		public int DBSizeAcquire
		{
			get { return _dbSizeAcquire; }
			set { _dbSizeAcquire = value; }
		}
		public int DBSizeConfiguration
		{
			get { return _dbSizeConfiguration; }
			set { _dbSizeConfiguration = value; }
		}
		public Action DBSizeAction
		{
			get { return _dbSizeAction; }
			set { _dbSizeAction = value; }
		}
		// check windows service
		public bool Service
		{
			get { return _service; }
			set { _service = value; }
		}
		public string ServiceName
		{
			get { return _serviceName; }
			set { _serviceName = value; }
		}
		public string CassiniServiceName
		{
			get { return _cassiniServiceName; }
			set { _cassiniServiceName = value; }
		}
		public Action ServiceAction
		{
			get { return _serviceAction; }
			set { _serviceAction = value; }
		}
		// check windows service wcf
		public bool ServiceWCF
		{
			get { return _serviceWCF; }
			set { _serviceWCF = value; }
		}
		public Action ServiceWCFAction
		{
			get { return _serviceWCFAction; }
			set { _serviceWCFAction = value; }
		}
		// check data acquisition
		public bool AcquisitionData
		{
			get { return _acquisitionData; }
			set { _acquisitionData = value; }
		}
		public int AcquisitionDataFactor
		{
			get { return _acquisitionDataFactor; }
			set { _acquisitionDataFactor = value; }
		}
		public Action AcquisitionDataAction
		{
			get { return _acquisitionDataAction; }
			set { _acquisitionDataAction = value; }
		}
		// check notification alarm
		public bool AcquisitionNotification
		{
			get { return _acquisitionNotification; }
			set { _acquisitionNotification = value; }
		}
		public int AcquisitionNotificationDelay
		{
			get { return _acquisitionNotificationDelay; }
			set { _acquisitionNotificationDelay = value; }
		}
		public Action AcquisitionNotificationAction
		{
			get { return _acquisitionNotificationAction; }
			set { _acquisitionNotificationAction = value; }
		}
		// check alarm
		public bool AcquisitionAlarm
		{
			get { return _acquisitionAlarm; }
			set { _acquisitionAlarm = value; }
		}
		public int AcquisitionAlarmDelay
		{
			get { return _acquisitionAlarmDelay; }
			set { _acquisitionAlarmDelay = value; }
		}
		public Action AcquisitionAlarmAction
		{
			get { return _acquisitionAlarmAction; }
			set { _acquisitionAlarmAction = value; }
		}
		#endregion properties
		
		/// <summary>
		/// Load configuration from settings file
		/// </summary>
		public void LoadConfiguration()
		{
			// Keys are read in a fixed order. If one conversion throws, properties set before it
			// keep their new values, later ones keep what they held, and the exception reaches the
			// caller. The timer, for example, accepts 5–60 inclusive: a file value of 90 gives 15
			// and a value of 5 is kept.
			try
			{
				// main timer
				this.MainTimer = GetValueWithDefault(MAIN_TIMER, 15, 5, 60);
				// check database connection using odbc
				this.ConnectionODBC = GetValueWithDefault(CONNECTION_ODBC, true);
				// String settings come back without trimming or validation; the default applies
				// only when the key is missing.
				this.ConnectionODBCAcquire = GetValueWithDefault(CONNECTION_ODBC_ACQUIRE, "LOCALHOST#_#_AcquiredDB_x");
				this.ConnectionODBCAcquireAction = GetValueWithDefault(CONNECTION_ODBC_ACQUIRE_ACTION, Action.RebootService);
				this.ConnectionODBCConfiguration = GetValueWithDefault(CONNECTION_ODBC_CONFIGURATION, "LOCALHOST#_#_ConfigDB_x");
				this.ConnectionODBCConfigurationAction = GetValueWithDefault(CONNECTION_ODBC_CONFIGURATION_ACTION, Action.RebootService);
				// check database connection native
				this.ConnectionNative = GetValueWithDefault(CONNECTION_NATIVE, true);
				this.ConnectionNativeAcquire = GetValueWithDefault(CONNECTION_NATIVE_ACQUIRE, "_AcquiredDB_x");
				this.ConnectionNativeAcquireAction = GetValueWithDefault(CONNECTION_NATIVE_ACQUIRE_ACTION, Action.RebootService);
				this.ConnectionNativeConfiguration = GetValueWithDefault(CONNECTION_NATIVE_CONFIGURATION, "_ConfigDB_x");
				this.ConnectionNativeConfigurationAction = GetValueWithDefault(CONNECTION_NATIVE_CONFIGURATION_ACTION, Action.RebootService);
				// check database size
				this.DBSize = GetValueWithDefault(DB_SIZE, true);
				// Both size limits share the same 500–2000 window and the same 1500 default, so a
				// file value of 2500 gives 1500.
				this.DBSizeAcquire = GetValueWithDefault(DB_SIZE_ACQUIRE, 1500, 500, 2000);
				this.DBSizeConfiguration = GetValueWithDefault(DB_SIZE_CONFIGURATION, 1500, 500, 2000);
				// Unlike the other checks, the size check defaults to None.
				this.DBSizeAction = GetValueWithDefault(DB_SIZE_ACTION, Action.None);
				// check windows service
				this.Service = GetValueWithDefault(SERVICE, true);
				this.ServiceName = GetValueWithDefault(SERVICE_NAME, "Ixvoto.Televice.Service");
				this.CassiniServiceName = GetValueWithDefault(CASSINI_SERVICE_NAME, "UltiDev Cassini Web Server for ASP.NET 2.0");
				this.ServiceAction = GetValueWithDefault(SERVICE_ACTION, Action.RebootService);
				// check wcf
				this.ServiceWCF = GetValueWithDefault(SERVICE_WCF, true);
				this.ServiceWCFAction = GetValueWithDefault(SERVICE_WCF_ACTION, Action.RebootService);				
				// check data acquisition
				this.AcquisitionData = GetValueWithDefault(ACQUISITION_DATA, true);
				this.AcquisitionDataFactor = GetValueWithDefault(ACQUISITION_DATA_FACTOR, 3, 1, 10);
				this.AcquisitionDataAction = GetValueWithDefault(ACQUISITION_DATA_ACTION, Action.RebootService);
				// check notification alarm
				this.AcquisitionNotification = GetValueWithDefault(ACQUISITION_NOTIFICATION, true);
				this.AcquisitionNotificationDelay = GetValueWithDefault(ACQUISITION_NOTIFICATION_DELAY, 40, 30, 60);
				// This is the only setting whose default is RebootPC.
				this.AcquisitionNotificationAction = GetValueWithDefault(ACQUISITION_NOTIFICATION_ACTION, Action.RebootPC);
				// check alarm
				this.AcquisitionAlarm = GetValueWithDefault(ACQUISITION_ALARM, true);
				this.AcquisitionAlarmDelay = GetValueWithDefault(ACQUISITION_ALARM_DELAY, 10, 10, 60);
				this.AcquisitionAlarmAction = GetValueWithDefault(ACQUISITION_ALARM_ACTION, Action.RebootService);
			}
			catch (Exception exception)
			{
				// Conversion failures from the helpers, such as a FormatException for non-numeric
				// text, leave LoadConfiguration here and go to the caller.
				throw exception;
			}
		}

		/// <summary>
		/// Get configuration from file using default values
		/// </summary>
		/// <param name="keyName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		private string GetValueWithDefault(string keyName, string defaultValue)
		{
			// GetValues returns null for a missing key, which selects the default; otherwise only
			// the first value stored under the key is read. An empty value is returned as an empty
			// string rather than the default.
			if (ConfigurationManager.AppSettings.GetValues(keyName) == null)
				return defaultValue;
			else
				return Convert.ToString(ConfigurationManager.AppSettings.GetValues(keyName).GetValue(0));
		}


		/// <summary>
		/// Get configuration from file using default values
		/// </summary>
		/// <param name="keyName"></param>
		/// <param name="defaultValue"></param>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		private int GetValueWithDefault(string keyName, int defaultValue, int minValue, int maxValue)
		{
			// Only absence of the key selects the default here. A value that is present but not
			// numeric makes Convert.ToInt32 throw instead.
			if (ConfigurationManager.AppSettings.GetValues(keyName) == null)
				return defaultValue;
			else
			{
				int value = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(keyName).GetValue(0));
				// Both bounds are inclusive, and an out-of-range value is replaced rather than
				// clamped: with default 40 and range 30–60, both 25 and 61 give 40.
				if (value >= minValue && value <= maxValue)
					return value;
				else
					return defaultValue;
			}
		}
		
		/// <summary>
		/// Get configuration from file using default values
		/// </summary>
		/// <param name="keyName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		private bool GetValueWithDefault(string keyName, bool defaultValue)
		{
			// Convert.ToBoolean accepts only "true" or "false" in any letter case; text such as
			// "1" or "yes" throws a FormatException.
			if (ConfigurationManager.AppSettings.GetValues(keyName) == null)
				return defaultValue;
			else
				return Convert.ToBoolean(ConfigurationManager.AppSettings.GetValues(keyName).GetValue(0));
		}

		/// <summary>
		/// Get configuration from file using default values
		/// </summary>
		/// <param name="keyName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		private Action GetValueWithDefault(string keyName, Action defaultValue)
		{
			// The text is parsed as an integer and then cast, so a name such as "RebootPC" throws,
			// while "2" gives RebootPC.
			if (ConfigurationManager.AppSettings.GetValues(keyName) == null)
				return defaultValue;
			else
				return (Action)Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(keyName).GetValue(0));
		}
	}
}
