/*
 * Runs health probes. Each public method checks one thing: database reachability, database size, a
 * Windows service's state, calls through the plant proxy, how recent the newest acquisition or
 * notification timestamp is, or the age of a file. Every bool-returning method turns any exception
 * into false. Two methods act rather than probe: RebootService stops and restarts a named service,
 * and RebootPC asks the operating system for a forced restart. The proxy lives in a lazily filled
 * field that RebootService clears through CloseRenvoraProxy, so the next RenvoraProxy read gets a
 * new instance. ValidateWCFChanels keeps the four status objects it fetches in properties for
 * callers to read afterwards.
 */
using System;
using System.Linq;
using Ixvoto.Enums;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data;
using System.ServiceProcess;
using ServiceController = ServiceControllerStandIn.ServiceController;
using System.Diagnostics;
using System.Threading;
using Ixvoto.Renvora.Service.Proxy;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.IO;


namespace Ixvoto.Renvora.Service.LifeTest
{
	/// <summary>
	/// Holds no configuration of its own: database names, service names, factors and delays all
	/// arrive as arguments, so one instance can probe any targets.
	/// </summary>
	public class LifeTestControls
	{
		#region Constants
		/// <summary>
		/// Returned by GetServiceStatus when the status cannot be read.
		/// </summary>
		private const string UNKNOWN = "Unknown";
		/// <summary>
		/// {0} receives an ODBC data source name, whereas the SQL string below takes a database
		/// name on the local server.
		/// </summary>
		private const string ODBC_CONNECTION_STRING = "DSN={0};uid=sa;pwd=YOUR_PASSWORD";
		private const string SQL_CONNECTION_STRING = "server=localhost;Connect Timeout=30;uid=sa;pwd=YOUR_PASSWORD;database={0}";
		/// <summary>
		/// The database name is bracket-quoted. GetDBsSize doubles any ']' in the name first, so
		/// the name cannot close the bracket early.
		/// </summary>
		private const string DB_SIZE_COMMAND = "USE [{0}]; EXEC sp_spaceused;";
		/// <summary>
		/// Both timestamp queries use an aggregate, so each returns exactly one row, which holds
		/// NULL when no rows match.
		/// </summary>
		private const string LAST_TIMESTAMP_ACQUIRE_SQL = "SELECT MAX(Timestamp) AS Timestamp from HistoricalData";
		/// <summary>
		/// ORDER BY without DESC sorts ascending, so this picks the row with the oldest
		/// LastModifiedDate.
		/// </summary>
		private const string HISTORICAL_DATA_SPEED_SQL = "SELECT TOP 1 RegSpeedHist FROM VirtualInstruments ORDER BY LastModifiedDate";
		/// <summary>
		/// Notifications in states 5–10 are left out; only rows in other states take part in the
		/// minimum.
		/// </summary>
		private const string FIRST_NOTIFICATION_TIMESTAP_SQL = "SELECT MIN(SendNotifTime) AS Timestamp FROM notifications WHERE NotifState NOT IN (5,6,7,8,9,10)";
		/// <summary>
		/// The file name that ValidateEamLifeTestOnFile looks for in the Windows system directory.
		/// </summary>
		private const string EAM_LIFETEST_TLT = "EAM_LifeTest.tlt";
		/// <summary>
		/// Milliseconds allowed for each of the stop and start waits in RebootService. Polling
		/// every SLEEP_TIME ms gives about 60 polls per phase.
		/// </summary>
		private const int SERVICE_CONTROL_TIME_OUT = 30000;
		private const int SLEEP_TIME = 500;
		#endregion

		#region Fields
		/// <summary>
		/// Cleared by CloseRenvoraProxy, so read it through RenvoraProxy, which refills it; a
		/// direct read can see null.
		/// </summary>
		private RenvoraPlantProxy _renvoraPlantProxy = null;
		/// <summary>
		/// These four hold the results of the last ValidateWCFChanels call. If one fetch in that
		/// call throws, the fetches before it have already replaced their values.
		/// </summary>
		private ServiceStatus _serviceStatus;
		private DataAcquisitionStatus _acquisitionStatus;
		private AlarmsStatus _alarmStatus;
		private SchedulerStatus _schedulerStatus;
		#endregion Fields

		#region dlls;
		/// <summary>
		/// Sequential layout with Pack = 1 matches a Win32 TOKEN_PRIVILEGES that holds one
		/// privilege: the count, the 64-bit LUID, then its attributes, with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		internal struct TokPriv1Luid
		{
			public int Count;
			public long Luid;
			public int Attr;
		}

		internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
		internal const int TOKEN_QUERY = 0x00000008;
		internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
		internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
		internal const int EWX_LOGOFF = 0x00000000;
		internal const int EWX_SHUTDOWN = 0x00000001;
		/// <summary>
		/// RebootPC ORs EWX_REBOOT, EWX_FORCE and EWX_FORCEIFHUNG, which gives 0x16.
		/// </summary>
		internal const int EWX_REBOOT = 0x00000002;
		internal const int EWX_FORCE = 0x00000004;
		internal const int EWX_POWEROFF = 0x00000008;
		internal const int EWX_FORCEIFHUNG = 0x00000010;

		[DllImport("kernel32.dll", ExactSpelling = true)]
		internal static extern IntPtr GetCurrentProcess();
		[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
		internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);
		[DllImport("advapi32.dll", SetLastError = true)]
		internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);
		[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
		internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);
		[DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
		internal static extern bool ExitWindowsEx(int flg, int rea);
		#endregion dlls;

		#region Properties
		public RenvoraPlantProxy RenvoraProxy 
		{
			get
			{
				// The singleton is fetched lazily, so a call after CloseRenvoraProxy obtains a
				// fresh instance.
				if (_renvoraPlantProxy == null)
				{
					_renvoraPlantProxy = RenvoraPlantProxy.Instance;
				}
				return _renvoraPlantProxy;
			}
			private set
			{
				_renvoraPlantProxy = value;
			}
		}

		public ServiceStatus RenvoraServiceStatus
		{
			get { return _serviceStatus; }
			protected set { _serviceStatus = value; }
		}

		public DataAcquisitionStatus AcquisitionStatus
		{
			get { return _acquisitionStatus; }
			protected set { _acquisitionStatus = value; }
		}

		public AlarmsStatus Alarm
		{
			get { return _alarmStatus; }
			protected set { _alarmStatus = value; }
		}

		public SchedulerStatus Scheduler
		{
			get { return _schedulerStatus; }
			protected set { _schedulerStatus = value; }
		}
		#endregion Properties

		#region Public Functions
		/// <summary>
		/// Does nothing when no proxy has been fetched. Otherwise it resets the shared instance and
		/// empties the field.
		/// </summary>
		public void CloseRenvoraProxy()
		{
			if (_renvoraPlantProxy != null)
			{
				RenvoraPlantProxy.ResetInstance();
				RenvoraProxy = null;
			}
		}

		/// <summary>
		/// Check communication with database ODBC and Native
		/// </summary>
		/// <param name="configurationNameODBC"></param>
		/// <returns></returns>
		public bool ValidateDBConnections(string configurationNameODBC,string acquisitionNameODBC,
			string configurationNameSql, string acquisitionNameSql)
		{
			// The four connections open in sequence, and the first failure ends the check. Any
			// exception makes the whole result false, so the result does not say which connection
			// failed.
			try
			{
				// check ODBC connection configuration
				using (OdbcConnection odbcConnectionLocal = new OdbcConnection(string.Format(ODBC_CONNECTION_STRING, configurationNameODBC)))
				{
					odbcConnectionLocal.Open();
					odbcConnectionLocal.Close();
				}

				// check ODBC connection acquisition
				using (OdbcConnection odbcConnectionLocal = new OdbcConnection(string.Format(ODBC_CONNECTION_STRING, acquisitionNameODBC)))
				{
					odbcConnectionLocal.Open();
					odbcConnectionLocal.Close();
				}

				// check native connection configuration
				using (SqlConnection sqlConnectionLocal = new SqlConnection(string.Format(SQL_CONNECTION_STRING, configurationNameSql)))
				{
					sqlConnectionLocal.Open();
					sqlConnectionLocal.Close();
				}

				// check native connection acquisition
				using (SqlConnection sqlConnectionLocal = new SqlConnection(string.Format(SQL_CONNECTION_STRING, acquisitionNameSql)))
				{
					sqlConnectionLocal.Open();
					sqlConnectionLocal.Close();
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Get size of configuration and acquisition databases
		/// </summary>
		/// <param name="configurationNameSql"></param>
		/// <param name="acquisitionNameSql"></param>
		/// <param name="configurationSize"></param>
		/// <param name="acquisitionSize"></param>
		/// <returns></returns>
		public bool GetDBsSize(string configurationNameSql, string acquisitionNameSql, ref int configurationSize, ref int acquisitionSize)
		{
			// The ref sizes are written only when a row comes back and its database_size text
			// contains MB or GB; otherwise they keep the caller's values. If the second database
			// fails after the first succeeded, the method returns false with configurationSize
			// already updated.
			try
			{
				// check native connection configuration
				using (SqlConnection sqlConnectionSupport = new SqlConnection(string.Format(SQL_CONNECTION_STRING, configurationNameSql)))
				{
					sqlConnectionSupport.Open();

					using (SqlCommand sqlCommand = new SqlCommand())
					{
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = sqlConnectionSupport;
						sqlCommand.CommandText = string.Format(DB_SIZE_COMMAND, configurationNameSql.Replace("]", "]]"));

						using (SqlDataReader sqlCommandReader = sqlCommand.ExecuteReader())
						{
							if (sqlCommandReader != null)
							{
								if (sqlCommandReader.Read())
								{
									int iWord = -1;
									// sp_spaceused reports text such as "250.50 MB". The number
									// before the space and unit is parsed with the invariant
									// culture and truncated, so "250.50 MB" gives 250.
									string configDatabaseSize = Convert.ToString(sqlCommandReader["database_size"]);
									iWord = configDatabaseSize.IndexOf("MB");
									if (iWord != -1)
										configurationSize = (int)Convert.ToDecimal(configDatabaseSize.Substring(0, iWord - 1), 
											System.Globalization.NumberFormatInfo.InvariantInfo);
									// Checked after MB and scaled by 1000, so both results end up
									// in megabytes: "1.75 GB" gives 1750.
									iWord = configDatabaseSize.IndexOf("GB");
									if (iWord != -1)
										configurationSize = (int)(Convert.ToDecimal(configDatabaseSize.Substring(0, iWord - 1), 
											System.Globalization.NumberFormatInfo.InvariantInfo) * 1000);
								}
								sqlCommandReader.Close();
							}
						}
					}

					sqlConnectionSupport.Close();
				}

				// check native connection acquisition
				using (SqlConnection sqlConnectionSupport = new SqlConnection(string.Format(SQL_CONNECTION_STRING, acquisitionNameSql)))
				{
					sqlConnectionSupport.Open();

					using (SqlCommand sqlCommand = new SqlCommand())
					{
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = sqlConnectionSupport;
						sqlCommand.CommandText = string.Format(DB_SIZE_COMMAND, acquisitionNameSql.Replace("]", "]]"));

						using (SqlDataReader sqlCommandReader = sqlCommand.ExecuteReader())
						{
							if (sqlCommandReader != null)
							{
								if (sqlCommandReader.Read())
								{
									int iWord = -1;
									// Parsed the same way as the configuration database size, but
									// the result goes into acquisitionSize.
									string configDatabaseSize = Convert.ToString(sqlCommandReader["database_size"]);
									iWord = configDatabaseSize.IndexOf("MB");
									if (iWord != -1)
										acquisitionSize = (int)Convert.ToDecimal(configDatabaseSize.Substring(0, iWord - 1), 
											System.Globalization.NumberFormatInfo.InvariantInfo);
									iWord = configDatabaseSize.IndexOf("GB");
									if (iWord != -1)
										acquisitionSize = (int)(Convert.ToDecimal(configDatabaseSize.Substring(0, iWord - 1), 
											System.Globalization.NumberFormatInfo.InvariantInfo) * 1000);
								}
								sqlCommandReader.Close();
							}
						}
					}

					sqlConnectionSupport.Close();
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Reboot PC.
		/// </summary>
		public bool RebootPC()
		{
			// The shutdown privilege is enabled on this process's token before ExitWindowsEx,
			// which needs it. The Win32 calls report failure through their return values rather
			// than exceptions, so true means only that the calls ran without throwing, not that
			// the restart was accepted.
			try
			{
				bool ok;
				TokPriv1Luid tp;
				IntPtr hproc = GetCurrentProcess();
				IntPtr htok = IntPtr.Zero;
				ok = OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
				// A count of 1 tells AdjustTokenPrivileges that the struct carries a single
				// privilege entry.
				tp.Count = 1;
				tp.Luid = 0;
				tp.Attr = SE_PRIVILEGE_ENABLED;
				// A null host looks up the shutdown privilege's identifier on the local machine
				// and writes it into tp.Luid.
				ok = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
				ok = AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
				// Requests a reboot that forces applications to close, including ones that have
				// stopped responding.
				ok = ExitWindowsEx(EWX_REBOOT | EWX_FORCE | EWX_FORCEIFHUNG, 0);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Get status of windows service
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		public string GetServiceStatus(string serviceName)
		{
			// Starts as "Unknown", so any exception while opening the controller or reading its
			// status yields that text.
			string statusService = UNKNOWN;

			try
			{
				using (ServiceController sc = new ServiceController(serviceName))
				{
					if (sc != null)
					{
						// Otherwise the status enum's name is returned, such as "Running" or
						// "Stopped".
						statusService = sc.Status.ToString();
					}
				}
			}
			catch (Exception)
			{
			}

			return statusService;
		}

		/// <summary>
		/// Reboot windows service
		/// </summary>
		/// <returns></returns>
		public bool RebootService(string serviceName)
		{
			// The proxy is closed first, so after the restart the next RenvoraProxy read builds a
			// new instance instead of reusing the old one.
			try
			{
				// close connection
				CloseRenvoraProxy();
				
				// control service
				using (ServiceController sc = new ServiceController(serviceName))
				{
					if (sc != null)
					{
						// Only a running service that accepts a stop is stopped; a service in any
						// other state goes straight to the start phase. A service already Stopped
						// is simply started. One that is Paused or pending is neither stopped nor
						// started, and true is still returned.
						if (sc.Status == ServiceControllerStatus.Running && sc.CanStop)
						{
							Stopwatch sw = Stopwatch.StartNew();
							sc.Stop();
							// Polls every 500 ms. After 30 s without reaching Stopped, the method
							// returns false and leaves the service in whatever state it reached.
							do
							{
								Thread.Sleep(SLEEP_TIME);
								sc.Refresh();
								if (sw.Elapsed.TotalMilliseconds > SERVICE_CONTROL_TIME_OUT)
								{
									return false;
								}
							} while (sc.Status != ServiceControllerStatus.Stopped);
						}

						// The status here is the last one read by the stop loop, so this branch
						// covers both a service stopped just now and one that was stopped on
						// entry.
						if (sc.Status == ServiceControllerStatus.Stopped)
						{
							Stopwatch sw = Stopwatch.StartNew();
							sc.Start();
							do
							{
								Thread.Sleep(SLEEP_TIME);
								sc.Refresh();
								if (sw.Elapsed.TotalMilliseconds > SERVICE_CONTROL_TIME_OUT)
								{
									return false;
								}
							} while (sc.Status != ServiceControllerStatus.Running);
						}

						return true;
					}
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Verify if window service is running
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		public bool IsServiceRunning(string serviceName)
		{
			try
			{
				using (ServiceController sc = new ServiceController(serviceName))
				{
					if (sc != null)
					{
						// Start-pending and continue-pending count as running; pause-pending,
						// stop-pending, paused, stopped and any other status count as not running.
						switch (sc.Status)
						{
							case ServiceControllerStatus.Running:
								return true;
							case ServiceControllerStatus.StartPending:
								return true;
							case ServiceControllerStatus.ContinuePending:
								return true;
							case ServiceControllerStatus.Stopped:
								return false;
							case ServiceControllerStatus.PausePending:
								return false;
							case ServiceControllerStatus.Paused:
								return false;
							case ServiceControllerStatus.StopPending:
								return false;
							default:
								return false;
						}
					}
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Verify if WCF is working
		/// </summary>
		/// <returns></returns>
		public bool ValidateWCFChanels()
		{
			// The four calls run in order through the same proxy. The first one that throws ends
			// the check with false, leaving earlier properties updated and later ones with their
			// previous values.
			try
			{
				// verfy schedulers			
				RenvoraServiceStatus = RenvoraProxy.GetServiceStatus();
				AcquisitionStatus = RenvoraProxy.GetDataAcquisitionStatus();
				Alarm = RenvoraProxy.GetAlarmsStatus();
				Scheduler = RenvoraProxy.GetSchedulerStatus();

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Verify if there is acquisition data in database
		/// </summary>
		/// <param name="configurationNameSql"></param>
		/// <param name="acquisitionNameSql"></param>
		/// <param name="factor"></param>
		/// <returns></returns>
		public bool ValidateAcquisitionTimestampOnDB(string configurationNameSql, string acquisitionNameSql, int factor)
		{
			bool ok = false;
			// timeToHistory stays 0 when VirtualInstruments has no row or RegSpeedHist is NULL.
			int timeToHistory = 0;

			try
			{
				// verify the speed configured to store data in historical data in minutes
				using (SqlConnection sqlConnectionLocal = new SqlConnection(string.Format(SQL_CONNECTION_STRING, configurationNameSql)))
				{
					sqlConnectionLocal.Open();

					using (SqlCommand sqlCommand = new SqlCommand())
					{
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = sqlConnectionLocal;
						sqlCommand.CommandText = HISTORICAL_DATA_SPEED_SQL;

						using (SqlDataReader sqlCommandReader = sqlCommand.ExecuteReader())
						{
							if (sqlCommandReader != null)
							{
								if (sqlCommandReader.Read())
								{
									if (sqlCommandReader["RegSpeedHist"] != DBNull.Value)
									{										
										// RegSpeedHist is treated as seconds: the limit below
										// divides it by 60 to get minutes.
										timeToHistory = Convert.ToInt32(sqlCommandReader["RegSpeedHist"]);
									}
								}
								sqlCommandReader.Close();
							}
						}
					}

					sqlConnectionLocal.Close();
				}

				// verify last timestamp received in database acquisition
				using (SqlConnection sqlConnectionLocal = new SqlConnection(string.Format(SQL_CONNECTION_STRING, acquisitionNameSql)))
				{
					sqlConnectionLocal.Open();

					using (SqlCommand sqlCommand = new SqlCommand())
					{
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = sqlConnectionLocal;
						sqlCommand.CommandText = LAST_TIMESTAMP_ACQUIRE_SQL;

						using (SqlDataReader sqlCommandReader = sqlCommand.ExecuteReader())
						{
							if (sqlCommandReader != null)
							{
								if (sqlCommandReader.Read())
								{
									if(sqlCommandReader["Timestamp"] != DBNull.Value)
									{
										DateTime timestampAcquisition = Convert.ToDateTime(sqlCommandReader["Timestamp"]);
										// The elapsed time is measured against local time, so
										// stored timestamps must also be local for the difference
										// to mean anything.
										TimeSpan elapseTimestamp = DateTime.Now - timestampAcquisition;
										// Integer division truncates before the multiply. With
										// RegSpeedHist 300 and factor 3 the limit is 300/60*3 = 15
										// minutes; with 90 it is 1*3 = 3. Anything under 60 gives
										// a limit of 0, which only a future timestamp can pass.
										ok = elapseTimestamp.TotalMinutes < timeToHistory / 60 * factor;
									}
									else
									{
										// An empty HistoricalData table counts as passing.
										ok = true;
									}
								}
								sqlCommandReader.Close();
							}
						}
					}

					sqlConnectionLocal.Close();
				}

				return ok;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Verify if there is alarm notification in database
		/// </summary>
		/// <param name="acquisitionNameSql"></param>
		/// <param name="delay"></param>
		/// <returns></returns>
		public bool ValidateNotificationTimestampOnDB(string acquisitionNameSql, int delay)
		{
			bool ok = false;

			try
			{
				// timestamp of first alarm without notification sent
				using (SqlConnection sqlConnectionLocal = new SqlConnection(string.Format(SQL_CONNECTION_STRING, acquisitionNameSql)))
				{
					sqlConnectionLocal.Open();

					using (SqlCommand sqlCommand = new SqlCommand())
					{
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = sqlConnectionLocal;
						sqlCommand.CommandText = FIRST_NOTIFICATION_TIMESTAP_SQL;

						using (SqlDataReader sqlCommandReader = sqlCommand.ExecuteReader())
						{
							if (sqlCommandReader != null)
							{
								if (sqlCommandReader.Read())
								{
									if (sqlCommandReader["Timestamp"] != DBNull.Value)
									{
										DateTime timestampAlarm = Convert.ToDateTime(sqlCommandReader["Timestamp"]);
										TimeSpan elapseTimestamp = DateTime.Now - timestampAlarm;
										// delay is in minutes: with delay 40, the oldest
										// notification outside states 5–10 must be less than 40
										// minutes old.
										ok = elapseTimestamp.TotalMinutes < delay;
									}
									else
									{
										// No matching notification passes the check.
										ok = true;
									}
								}
								sqlCommandReader.Close();
							}
						}
					}

					sqlConnectionLocal.Close();
				}

				return ok;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Verify if data has been writen in the tlt file
		/// </summary>
		/// <returns></returns>
		public bool ValidateEamLifeTestOnFile(int delay)
		{
			try
			{
				// Environment.SystemDirectory is the Windows system folder, so the path is that
				// folder joined with the file name.
				string installFolder = Path.Combine(Environment.SystemDirectory, EAM_LIFETEST_TLT);

				// A missing file passes, so this check fails only when the file exists and is too
				// old, or when reading it throws.
				if (!File.Exists(installFolder))
				{
					return true;
				}
				else
				{
					FileInfo fileInfo = new FileInfo(installFolder);
					TimeSpan elapseTimestamp = DateTime.Now - fileInfo.LastWriteTime;
					// delay is in minutes: with delay 10, a file last written 12 minutes ago
					// fails. LastWriteTime is in local time, matching DateTime.Now.
					return elapseTimestamp.TotalMinutes < delay;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion Public Functions
	}
}
