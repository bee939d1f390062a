/*
 * Bridges a business model of networks, devices and resources to a database manager object, and
 * runs maintenance SQL against a local server. One group of methods flattens PhysicalNetwork trees
 * into descriptor lists, rebuilds trees from descriptor arrays, and maps device states to check
 * flags in both directions. The other group opens a connection on "localhost" to Master,
 * _ConfigDB_x or _AcquiredDB_x, runs SQL built by replacing @-tokens in constant templates, reads
 * any ADODB recordset, and closes the connection in a finally block. The delete methods pair each
 * DELETE with a COUNT check and stop at the first table whose remaining row count is not the
 * expected one. Every call that reaches the manager needs Init first, which GetInstance does on
 * its first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SelnoLor;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects;

using Ixvoto.Trace;
using Ixvoto.Common;

namespace Ixvoto.Renvora.Persistence
{
	#region DBMWrapper

	/// <summary>
	/// Holds one manager object in _dbm and casts it to IRenvoraConfigDataMng for each call. The
	/// connection-taking methods pass the caller's connection index through unchanged. The
	/// maintenance methods open and close their own connection each time, so no connection index is
	/// kept in the instance between calls.
	/// </summary>
	public class DBMWrapper : IDisposable
	{
		#region Private Constants
        /// <summary>
        /// Chooses which database's size LoadDBSizeFromDB and SetDBSize work on. It picks the "Cfg"
        /// or "Acq" prefix that both methods put into their SQL.
        /// </summary>
        public enum DBRenvoraType
        {
            /// <summary>
            /// None matches no case in either size method. LoadDBSizeFromDB then returns -1 and
            /// SetDBSize returns false, and neither opens a connection.
            /// </summary>
            None = 0,
            Configuration = 1,
            Acquisition = 2,
        }

        // SetDefaultDBSize
        private const string TOK_GET_DB_SIZE_FUNCTION = "fc_Default@DBTypeDBSize";
        /// <summary>
        /// This token does two jobs. It is replaced inside the size function name, and it is also
        /// the parameter name given to the stored procedure in SetDBSize.
        /// </summary>
        private const string TOK_DBTYPE = "@DBType";
        private const string TOK_CONFIG_DB_RENVORA_PREFIX = "Cfg";
        private const string TOK_ACQUISITION_DB_RENVORA_PREFIX = "Acq";
        /// <summary>
        /// Stored procedure that SetDBSize runs. Success needs its return value to be 0.
        /// </summary>
        private const string TOK_SP_SET_DB_SIZE = "st_SetDefaultDBSize";

        // BackupRenvoraDataBases
        private const string TOK_BACKUP_PATH = "@BackupPath";
        private const string TOK_BACKUP_RENVORA_CONFIG_DB_SQL = "BACKUP DATABASE _ConfigDB_x TO DISK = '@BackupPath\\BackupConfigDB.bck' WITH INIT";
        /// <summary>
        /// In T-SQL, RESTORE VERIFYONLY checks that the backup file just written is complete and
        /// readable, without restoring it.
        /// </summary>
        private const string TOK_VERIFY_BACKUP_RENVORA_CONFIG_DB_SQL = "RESTORE VERIFYONLY  FROM DISK = '@BackupPath\\BackupConfigDB.bck'";
        private const string TOK_BACKUP_RENVORA_ACQUISITION_DB_SQL = "BACKUP DATABASE _AcquiredDB_x TO DISK = '@BackupPath\\BackupAcquiredDB.bck' WITH INIT";
        private const string TOK_VERIFY_BACKUP_RENVORA_ACQUISITION_DB_SQL = "RESTORE VERIFYONLY  FROM DISK = '@BackupPath\\BackupAcquiredDB.bck'";

        /// <summary>
        /// These are verbatim strings, so the single backslash gives the same file names that the
        /// backup templates write. Restore therefore reads exactly what BackupDatabases produced.
        /// </summary>
        private const string TOK_RESTORE_BACKUP_RENVORA_CONFIG_DB_SQL = @"RESTORE DATABASE _ConfigDB_x   FROM DISK = '@BackupPath\BackupConfigDB.bck'";
        private const string TOK_RESTORE_BACKUP_RENVORA_ACQUISITION_DB_SQL = @"RESTORE DATABASE _AcquiredDB_x FROM DISK = '@BackupPath\BackupAcquiredDB.bck'";

        // DELETE FROM
        private const string TOK_DELETE_FROM = "DELETE FROM ";
        /// <summary>
        /// VerifyRecord reads the result column by the name "Count", so this alias has to stay in
        /// step with that lookup.
        /// </summary>
        private const string TOK_SELECT_COUNT_FROM = "SELECT COUNT(*) AS Count FROM ";

        // DeleteRenvoraTablesFromNetworkImportFailure
        private const string TOK_DELETE_NETWORK_HIST_NETWORKS = "Hist_Networks";
        /// <summary>
        /// Together with Hist_Networks above, these names are used twice: after DELETE FROM and in
        /// the COUNT query. DeleteNetworkTables empties them in the order declared here.
        /// </summary>
        private const string TOK_DELETE_NETWORK_HIST_PHYSINSTRUMENTS = "Hist_PhysInstruments";
        private const string TOK_DELETE_NETWORK_HIST_PHYSRESOURCES = "Hist_PhysResources";
        private const string TOK_DELETE_NETWORK_HIST_VIRTUALINSTRUMENTS = "Hist_VirtualInstruments";
        private const string TOK_DELETE_NETWORK_HIST_VIRTUALRESOURCES = "Hist_VirtualResources";
        private const string TOK_DELETE_NETWORK_NETWORKS = "Networks";
        private const string TOK_DELETE_NETWORK_VIRTUALINSTRUMENTS = "VirtualInstruments";
        private const string TOK_DELETE_NETWORK_CONFIGCOUNTERS = "ConfigCounters";
        private const string TOK_DELETE_NETWORK_VIRTUALCONFHIST = "VirtualConfHist";
        private const string TOK_DELETE_NETWORK_CONTEXTRELATIONS = "ContextRelations";

        // DeleteRenvoraTablesFromAlarmHistory
        private const string TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS = "TimeIntervalsAlarmCls";
        /// <summary>
        /// Alarm-history table names. The first one and the filtered ones below are each paired
        /// with a WHERE suffix and an expected remaining row count.
        /// </summary>
        private const string TOK_DELETE_ALARM_HIST_ALARMCLASSESCONNECTION = "AlarmClassesConnection";
        private const string TOK_DELETE_ALARM_HIST_ALARMCLASSES = "AlarmClasses";
        private const string TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY = "AlarmClassesDictionary";
        private const string TOK_DELETE_ALARM_HIST_TIMEINTERVALSPHDEST = "TimeIntervalsPhDest";
        private const string TOK_DELETE_ALARM_HIST_PHYSDESTINATIONS = "PhysDestinations";
        private const string TOK_DELETE_ALARM_HIST_LOGICALDESTINATIONS = "LogicalDestinations";
        private const string TOK_DELETE_ALARM_HIST_TIMEINTERVALS = "TimeIntervals";
        private const string TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS = "Rel_IsetAlarmClass";
        private const string TOK_DELETE_ALARM_HIST_REL_ISETPHYSDEST = "Rel_IsetPhysDest";
        private const string TOK_DELETE_ALARM_HIST_INTERVALSETS = "IntervalSets";

        /// <summary>
        /// Each WHERE suffix keeps specific rows and deletes the rest. For TimeIntervalsAlarmCls,
        /// only rows with Ref_IdAlarmClassCnx equal to 9999 survive.
        /// </summary>
        private const string TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS_WHERE = " WHERE Ref_IdAlarmClassCnx <> 9999 ";
        private const string TOK_DELETE_ALARM_HIST_ALARMCLASSES_WHERE = @" WHERE AlarmClassID not in (0, 9999)";
        private const string TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY_WHERE = @" WHERE AlarmClassID not in (0, 9999)";
        private const string TOK_DELETE_ALARM_HIST_TIMEINTERVALS_WHERE = " WHERE Ref_IDSet not in (0, 10000)";
        /// <summary>
        /// Keeps only the row that has both Ref_IDAlarmClass 9999 and Ref_IDSet 10000. Any row with
        /// just one of those values is deleted.
        /// </summary>
        private const string TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS_WHERE = @" WHERE not (Ref_IDAlarmClass = 9999 and  Ref_IDSet = 10000)";
        private const string TOK_DELETE_ALARM_HIST_INTERVALSETS_WHERE = " WHERE IDSet not in (0, 10000)";

        /// <summary>
        /// Row counts VerifyRecord expects after each filtered delete, matching the values kept by
        /// the WHERE suffixes above. AlarmClasses keeps IDs 0 and 9999, so 2 rows are expected. If
        /// a kept row never existed, the count differs and the whole delete sequence returns false.
        /// </summary>
        private const int TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS_COUNT = 1;
        private const int TOK_DELETE_ALARM_HIST_ALARMCLASSES_COUNT = 2;
        private const int TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY_COUNT = 2;
        private const int TOK_DELETE_ALARM_HIST_TIMEINTERVALS_COUNT = 2;
        private const int TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS_COUNT = 1;
        private const int TOK_DELETE_ALARM_HIST_INTERVALSETS_COUNT = 2;

        // DeleteRenvoraTablesFromAcquisition
        private const string TOK_DELETE_ACQUISITION_NOTIFICATIONS = "Notifications";
        /// <summary>
        /// Acquisition tables that DeleteAcquisitionTables empties without any filter. Each one
        /// must count 0 rows afterwards.
        /// </summary>
        private const string TOK_DELETE_ACQUISITION_EVENTSCONTEXT = "EventsContext";
        private const string TOK_DELETE_ACQUISITION_ALARMSCONTEXT = "AlarmsContext";
        private const string TOK_DELETE_ACQUISITION_FLASHALARMS = "FlashAlarms";
        private const string TOK_DELETE_ACQUISITION_FLASHEVENTS = "FlashEvents";
        private const string TOK_DELETE_ACQUISITION_ROUTINGSIM = "RoutingSim";
        private const string TOK_DELETE_ACQUISITION_HISTORICALDATA = "HistoricalData";
        private const string TOK_DELETE_ACQUISITION_TEMPORARYDATA = "TemporaryData";

        // GetSystemConfiguration
        private const string TOK_SELECT_PHYSICAL_INSTRUMENTS_COUNT = "SELECT Count(*) AS Instruments FROM [PhysInstruments]";

        // GetDataAcquisitionIntervals
        private const string TOK_SELECT_DATA_ACQUISITION_INTERVALS = "SELECT TOP 1 RegSpeedFlash, RegSpeedHist FROM VirtualInstruments ORDER BY LastModifiedDate";

        // SetDataAcquisitionIntervals
        private const string TOK_UPDATE_DATA_ACQUISITION_INTERVALS = "UPDATE VirtualInstruments SET RegSpeedFlash = @RegSpeedFlash, RegSpeedHist = @RegSpeedHist ";

        // LoadBlueCardCodes
        private const string TOK_SELECT_BLUE_CARD_CODES = "SELECT ID_Network, InterfacePort FROM  Networks order by ID_Network";

        // SetBlueCardCode
        private const string TOK_UPDATE_BLUE_CARD_CODE = "UPDATE Networks SET InterfacePort = '@InterfacePort' WHERE ID_Network = @ID_Network";

        // UpdateAdministratorPassword
        private const string TOK_UPDATE_ADMINISTRATOR_PASSWORD = "UPDATE Users SET Password = '@NewPassword' WHERE Password = '@OldPassword' AND Name = 'Administrator'";
        /// <summary>
        /// UpdateAdministratorPassword runs this check before its UPDATE. ExistRecord reads column
        /// 0 because the count has no alias; any value above 0 lets the update go ahead.
        /// </summary>
        private const string TOK_COUNT_ADMINISTRATOR_PASSWORD = "SELECT Count(*) FROM Users WHERE Password = '@Password' AND Name = 'Administrator'";

        // GetLanguageIDs
        private const string TOK_SELECT_LANGUAGE_IDS = "SELECT IDLanguage FROM Languages";

        // ImportUserAlarmCodes
        private const string TOK_SELECT_ALARM_CODE_BY_CODE_AND_ID_LANGUAGE = "SELECT AlarmCode, CountryCode, AlarmType, Description, ShortDescription FROM AlarmsDictionary WHERE AlarmCode = @AlarmCode AND CountryCode = @CountryCode";

        // ImportUserStatusCodes
        private const string TOK_SELECT_STATUS_CODE_BY_CODE_AND_ID_LANGUAGE = "SELECT StateCode, CountryCode, Description FROM StatesDictionary WHERE StateCode = @StateCode AND CountryCode = @CountryCode";
		#endregion // Private Constants

		/// <summary>
		/// Manager object that every database call is routed through. It stays null until Init
		/// runs, so any call made before then dereferences null.
		/// </summary>
		private RenvoraDBMng _dbm = null;

		#region Public Methods & Properties

        /// <summary>
        /// Shared instance handed out by GetInstance. It is created on the first call and reused
        /// afterwards.
        /// </summary>
        static DBMWrapper _dbmWrapper = null;

        /// <summary>
        /// Returns the same instance on every call after the first. Init runs before the instance
        /// is returned, so callers always receive it with a manager in place.
        /// </summary>
        public static DBMWrapper GetInstance()
        {
            if (_dbmWrapper == null)
            {
                _dbmWrapper = new DBMWrapper();
                _dbmWrapper.Init();
            }
            return _dbmWrapper;
        }

        /// <summary>
        /// Creates the manager object. It must run before any database method when the wrapper is
        /// built with new rather than through GetInstance.
        /// </summary>
        public void Init()
        {
            _dbm = new RenvoraDBMngClass();
        }

		/// <summary>
		/// Releases the manager's runtime reference through Marshal.ReleaseComObject only when _dbm
		/// is a COM object. The returned count is not used.
		/// </summary>
		public void Dispose()
		{
			if (_dbm != null)
			{
				int refCount = System.Runtime.InteropServices.Marshal.IsComObject(_dbm) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(_dbm) : 0;
			}
		}

		/// <summary>
		/// On success, nIndexConnection receives the handle that later calls pass back. The
		/// maintenance methods start their index at -1, so the finally blocks still have a value to
		/// pass if this call throws before setting it.
		/// </summary>
		public bool OpenConnection(out int nIndexConnection, string bstrServer, string bstrDatabaseName, bool bLogFile)
		{
			return ((IRenvoraConfigDataMng)_dbm).OpenConnection(out nIndexConnection, bstrServer, bstrDatabaseName, bLogFile);
		}

        /// <summary>
        /// Forwards the connection index and the instrument array unchanged. The array is passed by
        /// ref, so the manager may hand back a different array.
        /// </summary>
        public bool SaveVirtualPhysConfig(int ConnectionIndex, ref System.Array pInSelectedInstruments, bool saveContext)
		{
            return ((IRenvoraConfigDataMng)_dbm).SaveVirtualPhysConfig(ConnectionIndex, ref pInSelectedInstruments, saveContext);
		}

		/// <summary>
		/// Used by every maintenance method in its finally block. It therefore also runs when
		/// OpenConnection failed or threw.
		/// </summary>
		public bool CloseConnection(int ConnectionIndex, bool bLogFile)
		{
			return ((IRenvoraConfigDataMng)_dbm).CloseConnection( ConnectionIndex, bLogFile);
        }

        /// <summary>
        /// Forwards the three input descriptor arrays by ref. The manager fills the three output
        /// arrays, which ConvertArrayToNetworks or ConvertArrayToNetwork can turn back into a
        /// network tree.
        /// </summary>
        public bool CheckNewPhysConf(int nConnectionIndex, ref System.Array pInNetDescList, ref System.Array pInInstDescList, ref System.Array pInResDescList, out System.Array pOutNetDescList, out System.Array pOutInstDescList, out System.Array pOutResDescList)
        {
            return ((IRenvoraConfigDataMng)_dbm).CheckNewPhysConf(nConnectionIndex, ref pInNetDescList, ref pInInstDescList, ref pInResDescList, out pOutNetDescList, out pOutInstDescList, out pOutResDescList);
        }

        /// <summary>
        /// Always passes false for the manager's last two arguments.
        /// </summary>
        public bool ExecuteSQLOnly(out int affectedRecords, string SQLCommand, int nConnectionIndex)
        {
            return ((IRenvoraConfigDataMng)_dbm).ExecuteSQLOnly(out affectedRecords, SQLCommand, nConnectionIndex, false, false);
        }

        /// <summary>
        /// Maps a business device state to the database check flag. StateOk,
        /// StateMicroNotSupported, StateUnknown and any unmapped value all collapse to
        /// DB_INST_CHECKSTODO; only the unmapped case is traced at Error level.
        /// </summary>
        public DB_INST_CHECK_FLAG ConvertDeviceState(DeviceState deviceState)
        {
            switch (deviceState)
            {
                case DeviceState.StateOk:
                    {
                        Tracer.Trace(TraceLevel.Debug, EnglishMessageConstants.DEVICE_STATUS_IS_NONE.Get());
                        // DB_INST_CHECKSTODO comes from RenvoraDBConstants, so it is cast to the
                        // flag enum rather than named as a member.
                        return (DB_INST_CHECK_FLAG)RenvoraDBConstants.DB_INST_CHECKSTODO;
                    }
                case DeviceState.StateComsFailed:
                    {
                        return DB_INST_CHECK_FLAG.DB_INST_RECHECKCOMFAILED;
                    }
                case DeviceState.StateResMismatch:
                    {
                        return DB_INST_CHECK_FLAG.DB_INST_RECHECKRESMISMATCH;
                    }
                case DeviceState.StateAutomClass1:
                    {
                        return DB_INST_CHECK_FLAG.DB_INST_AUTOMCLASS1;
                    }
                case DeviceState.StateAutomClass2:
                    {
                        return DB_INST_CHECK_FLAG.DB_INST_AUTOMCLASS2;
                    }
                case DeviceState.StateMicroNotSupported:
                    {
                        Tracer.Trace(TraceLevel.Debug, EnglishMessageConstants.DEVICE_STATUS_IS_NOT_SUPPORTED.Get());
                        return (DB_INST_CHECK_FLAG)RenvoraDBConstants.DB_INST_CHECKSTODO;
                    }
                case DeviceState.StateUnknown:
                    {
                        Tracer.Trace(TraceLevel.Debug, EnglishMessageConstants.DEVICE_STATUS_IS_UNKNOWN.Get());
                        return (DB_INST_CHECK_FLAG)RenvoraDBConstants.DB_INST_CHECKSTODO;
                    }
                default:
                    {
                        // Catches values added to DeviceState later. They are stored as "checks to
                        // do" rather than failing.
                        Tracer.Trace(TraceLevel.Error, EnglishMessageConstants.DEVICE_STATUS_IS_NOT_MAPPED.Get());
                        return (DB_INST_CHECK_FLAG)RenvoraDBConstants.DB_INST_CHECKSTODO;
                    }
            }
        }

        /// <summary>
        /// Reverses ConvertDeviceState, but not exactly. StateMicroNotSupported stored as
        /// DB_INST_CHECKSTODO comes back as StateOk, so a round trip turns it into StateOk.
        /// </summary>
        public DeviceState ConvertCheckFlag(DB_INST_CHECK_FLAG deviceFlag)
        {
            switch (deviceFlag)
            {
                case DB_INST_CHECK_FLAG.DB_INST_AUTOMCLASS1:
                    {
                        return DeviceState.StateAutomClass1;
                    }
                // A case label needs a compile-time constant, so DB_INST_CHECKSTODO must be a
                // const whose cast value differs from every other label here.
                case (DB_INST_CHECK_FLAG)RenvoraDBConstants.DB_INST_CHECKSTODO:
                    {
                        return DeviceState.StateOk;
                    }
                case DB_INST_CHECK_FLAG.DB_INST_RECHECKCOMFAILED:
                    {
                        return DeviceState.StateComsFailed;
                    }
                case DB_INST_CHECK_FLAG.DB_INST_RECHECKRESMISMATCH:
                    {
                        return DeviceState.StateResMismatch;
                    }
                case DB_INST_CHECK_FLAG.DB_INST_AUTOMCLASS2:
                    {
                        return DeviceState.StateAutomClass2;
                    }
                // Any other flag, including DB_INST_RECHECKNOTDEFII when ConvertArrayToNetwork
                // passes one in, is traced at Error with its name and becomes StateOk.
                default:
                    {
                        Tracer.Trace(TraceLevel.Error, EnglishMessageConstants.DB_INST_CHECK_FLAG_NOT_MAPPED.Get() + " " + deviceFlag.ToString());
                        return DeviceState.StateOk;
                    }
            }
        }

        /// <summary>
        /// Searches every device of every network in order and returns the first whose Id equals
        /// the descriptor's PhysInstrumentCode. It returns null when no device matches.
        /// </summary>
        public PhysicalDevice FindDevice(IList<PhysicalNetwork> networks, DB_ResourceDescriptor value)
        {
            foreach (PhysicalNetwork network in networks)
            {
                foreach (PhysicalDevice device in network.Devices)
                {
                    if (device.Id == value.PhysInstrumentCode)
                    {
                        return device;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same match on Id as the overload above, but limited to one network's devices.
        /// ConvertArrayToNetwork uses it so resources attach only to that network.
        /// </summary>
        public PhysicalDevice FindDevice(PhysicalNetwork network, DB_ResourceDescriptor value)
        {
            foreach (PhysicalDevice device in network.Devices)
            {
                if (device.Id == value.PhysInstrumentCode)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first network whose Id equals the instrument's PhysNetworkCode, or null when
        /// no network matches.
        /// </summary>
        public PhysicalNetwork FindNetwork(IList<PhysicalNetwork> networks, DB_InstrumentDescriptor db_device)
        {
            foreach (PhysicalNetwork tempNetwork in networks)
            {
                if (tempNetwork.Id == db_device.PhysNetworkCode) return tempNetwork;
            }
            return null;
        }

        /// <summary>
        /// Appends one reduced descriptor per device to the caller's list without clearing it. Each
        /// descriptor carries the device address, the mapped check flag, and the owning network's
        /// InterfacePort as a string.
        /// </summary>
        public void ConvertNetworksToReducedArray(IList<PhysicalNetwork> networks, ArrayList deviceDescriptions)
        {
            string serialNumber;
            DB_ReducedInstrumentDescriptor db_reducedDevice;
            foreach (PhysicalNetwork network in networks)
            {
                // Every device of this network gets the same serial number text. For example,
                // InterfacePort 5 becomes "5".
                serialNumber = Convert.ToString(network.InterfacePort);
                foreach (PhysicalDevice tempDevice in network.Devices)
                {
                    db_reducedDevice = new DB_ReducedInstrumentDescriptor();
                    db_reducedDevice.InstrumentNetworkAddress = tempDevice.NetworkAddress;
                    db_reducedDevice.InstrumentStatus = ConvertDeviceState(tempDevice.DeviceState);
                    db_reducedDevice.PCISerialNumber = serialNumber;
                    deviceDescriptions.Add(db_reducedDevice);

                    // The empty Verbose traces separate devices and networks in the trace output.
                    Tracer.Trace(TraceLevel.Verbose, "");
                    Tracer.Trace(TraceLevel.Verbose, "db_reducedDevice.InstrumentNetworkAddress: " + db_reducedDevice.InstrumentNetworkAddress.ToString());
                    Tracer.Trace(TraceLevel.Verbose, "        db_reducedDevice.InstrumentStatus: " + db_reducedDevice.InstrumentStatus.ToString());
                    Tracer.Trace(TraceLevel.Verbose, "         db_reducedDevice.PCISerialNumber: " + db_reducedDevice.PCISerialNumber);
                }
                Tracer.Trace(TraceLevel.Verbose, "");
            }
        }

        /// <summary>
        /// Single-network form of ConvertNetworksToReducedArray, without the Verbose tracing.
        /// </summary>
        public void ConvertNetworkToReducedArray(PhysicalNetwork network, ArrayList deviceDescriptions)
        {
            string serialNumber = Convert.ToString(network.InterfacePort);
            DB_ReducedInstrumentDescriptor db_reducedDevice;
            foreach (PhysicalDevice device in network.Devices)
            {
                db_reducedDevice = new DB_ReducedInstrumentDescriptor();
                db_reducedDevice.InstrumentNetworkAddress = device.NetworkAddress;
                db_reducedDevice.InstrumentStatus = ConvertDeviceState(device.DeviceState);
                db_reducedDevice.PCISerialNumber = serialNumber;
                deviceDescriptions.Add(db_reducedDevice);
            }
        }

        /// <summary>
        /// Rebuilds the tree in three passes: networks, then devices, then resources. The order
        /// matters because devices are attached through FindNetwork and resources through
        /// FindDevice, and both search networksOut. Devices with no matching network and resources
        /// with no matching device are dropped without notice. Networks already in networksOut also
        /// take part in these lookups.
        /// </summary>
        public void ConvertArrayToNetworks(Array outNet, IList<PhysicalNetwork> networksOut, Array outDevice, Array outResource)
        {
            PhysicalNetwork physNetwork;
            foreach (DB_NetworkDescriptor db_network in outNet)
            {
                physNetwork = new PhysicalNetwork();
                physNetwork.Description = db_network.Description;
                physNetwork.DeviceType = db_network.DeviceType;
                // Convert.ToInt32 returns 0 for a null string and throws FormatException for
                // non-numeric text. A KeySerialNumber of "12" becomes InterfacePort 12.
                physNetwork.InterfacePort = Convert.ToInt32(db_network.KeySerialNumber);
                physNetwork.Name = db_network.Name;
                physNetwork.Notes = db_network.Notes;
                physNetwork.Id = db_network.PhysNetworkCode;
                physNetwork.StandbyFlag = db_network.StandByFlag;
                networksOut.Add(physNetwork);
            }

            PhysicalNetwork tempNetwork;
            PhysicalDevice physDevice;
            foreach (DB_InstrumentDescriptor db_device in outDevice)
            {
                // Devices flagged DB_INST_RECHECKNOTDEFII are left out. Their resources are then
                // dropped too, because FindDevice cannot find them.
                if (db_device.CheckFlag == DB_INST_CHECK_FLAG.DB_INST_RECHECKNOTDEFII)
                {
                    continue;
                }

                // A device whose PhysNetworkCode matches no network from the first pass is
                // skipped.
                tempNetwork = FindNetwork(networksOut, db_device);
                if (tempNetwork != null)
                {
                    physDevice = new PhysicalDevice();
                    physDevice.AdapterProfile = (int)db_device.AdapterProfile;
                    physDevice.DeviceState = ConvertCheckFlag(db_device.CheckFlag);
                    physDevice.DescriptionComplete = db_device.Description;
                    physDevice.FwRelease = db_device.FirmwareRelease;
                    physDevice.MicroFamily = db_device.MicroFamily;
                    physDevice.NetworkAddress = db_device.NetworkAddress;
                    physDevice.Id = db_device.PhysInstrumentCode;
                    physDevice.NetworkCode = db_device.PhysNetworkCode;
                    // Convert.ToInt16 throws OverflowException when RefIDDictInstr is above 32767
                    // or below -32768.
                    physDevice.PoliCode = Convert.ToInt16(db_device.RefIDDictInstr);
                    physDevice.StandbyFlag = db_device.StandByFlag;
                    // A dictionary reference of 0 marks the instrument as unknown. The state then
                    // becomes StateMicroNotSupported, overriding the value just mapped from
                    // CheckFlag.
                    physDevice.InstrumentUnknown = db_device.RefIDDictInstr == 0;
                    if (physDevice.InstrumentUnknown)
                    {
                        physDevice.DeviceState = DeviceState.StateMicroNotSupported;
                    }
                    tempNetwork.Devices.Add(physDevice);
                }
            }
            PhysicalResource physResource;
            foreach (DB_ResourceDescriptor db_resource in outResource)
            {
                // Searches all networks built so far, so a resource attaches to the first device
                // anywhere with the same instrument code.
                physDevice = FindDevice(networksOut, db_resource);
                if (physDevice != null)
                {
                    physResource = new PhysicalResource();
                    physResource.AcqFrequency = db_resource.AcqFrequency;
                    physResource.Description = db_resource.Description;
                    physResource.MeasureUnitId = db_resource.MeasureId;
                    physResource.Name = db_resource.Name;
                    physResource.Device = physDevice;
                    physResource.ResolutionId = db_resource.ResolutionID;
                    physResource.ResourceIndex = db_resource.ResouceIndex;
                    physResource.ResourceCode = db_resource.ResourceCode;
                    physResource.ResourceType = db_resource.ResourceType;
                    // Only the short value 1 becomes true. 0, 2 or any other value becomes false.
                    physResource.StandByFlag = db_resource.StandByFlag == 1 ? true : false;
                    physDevice.Resources.Add(physResource);
                }
            }

        }

        /// <summary>
        /// Fills a single network. It first picks the descriptor whose KeySerialNumber matches
        /// networkOut.InterfacePort, then keeps only devices whose Description starts with that
        /// port number followed by ':'.
        /// </summary>
        public void ConvertArrayToNetwork(Array outNet, PhysicalNetwork networkOut, Array outDevice, Array outResource)
        {
            // With no network descriptors, networkOut is left untouched and no devices or
            // resources are read.
            if (outNet == null || outNet.Length == 0) return;
            if (networkOut == null) networkOut = new PhysicalNetwork();
            // Fallback choice. If no descriptor matches the current InterfacePort, the first
            // element is used.
            DB_NetworkDescriptor db_network = (DB_NetworkDescriptor)outNet.GetValue(0);

            // With InterfacePort 3 and descriptors keyed "1" and "3", the loop selects the second
            // one and stops there.
            foreach (DB_NetworkDescriptor _db_network in outNet)
            {
                if (Convert.ToInt32(_db_network.KeySerialNumber) == networkOut.InterfacePort)
                {
                    db_network = _db_network;
                    break;
                }

            }
            networkOut.Description = db_network.Description;
            networkOut.DeviceType = db_network.DeviceType;
            // InterfacePort is overwritten here, so the string compared below comes from the
            // chosen descriptor.
            networkOut.InterfacePort = Convert.ToInt32(db_network.KeySerialNumber);
            networkOut.Name = db_network.Name;
            networkOut.Notes = db_network.Notes;
            networkOut.Id = db_network.PhysNetworkCode;
            networkOut.StandbyFlag = db_network.StandByFlag;

            int lastSeparator;
            string tempCode;
            PhysicalDevice physDevice;
            // Formatted once so each device's prefix can be compared as text.
            string interfacePort = networkOut.InterfacePort.ToString();
            foreach (DB_InstrumentDescriptor db_device in outDevice)
            {
                // IndexOf finds the first ':', so a description "3:Pump:A" yields the prefix "3".
                lastSeparator = db_device.Description.IndexOf(':');
                if (lastSeparator == -1)
                {
                    continue;
                }
                // The prefix must equal the port text exactly. "03:Pump" does not match port 3.
                tempCode = db_device.Description.Substring(0, lastSeparator);

                if (tempCode != interfacePort)
                {
                    continue;
                }
                physDevice = new PhysicalDevice();
                physDevice.AdapterProfile = (int)db_device.AdapterProfile;
                // This method has no DB_INST_RECHECKNOTDEFII filter, so such devices are added.
                // ConvertCheckFlag maps that flag to StateOk.
                physDevice.DeviceState = ConvertCheckFlag(db_device.CheckFlag);
                physDevice.DescriptionComplete = db_device.Description;
                physDevice.FwRelease = db_device.FirmwareRelease;
                physDevice.MicroFamily = db_device.MicroFamily;
                physDevice.NetworkAddress = db_device.NetworkAddress;
                physDevice.Id = db_device.PhysInstrumentCode;
                physDevice.NetworkCode = db_device.PhysNetworkCode;
                physDevice.PoliCode = Convert.ToInt16(db_device.RefIDDictInstr);
                physDevice.StandbyFlag = db_device.StandByFlag;
                physDevice.InstrumentUnknown = db_device.RefIDDictInstr == 0;
                if (physDevice.InstrumentUnknown)
                {
                    physDevice.DeviceState = DeviceState.StateMicroNotSupported;
                }
                networkOut.Devices.Add(physDevice);
            }

            PhysicalResource physResource;
            foreach (DB_ResourceDescriptor db_resource in outResource)
            {
                // Uses the single-network FindDevice, so resources of devices that were filtered
                // out are dropped.
                physDevice = FindDevice(networkOut, db_resource);
                if (physDevice != null)
                {
                    physResource = new PhysicalResource();
                    physResource.AcqFrequency = db_resource.AcqFrequency;
                    physResource.Description = db_resource.Description;
                    physResource.MeasureUnitId = db_resource.MeasureId;
                    physResource.Name = db_resource.Name;
                    physResource.Device = physDevice;
                    physResource.ResolutionId = db_resource.ResolutionID;
                    physResource.ResourceIndex = db_resource.ResouceIndex;
                    physResource.ResourceCode = db_resource.ResourceCode;
                    physResource.ResourceType = db_resource.ResourceType;
                    physResource.StandByFlag = db_resource.StandByFlag == 1 ? true : false;
                    physDevice.Resources.Add(physResource);
                }
            }
        }

        /// <summary>
        /// Flattens the tree in nested order, so each list gets entries in network, device,
        /// resource order. It appends to the caller's lists without clearing them, and the results
        /// are turned into typed arrays by the ConvertArrayListOf helpers.
        /// </summary>
        public void ConvertNetworksToArray(IList<PhysicalNetwork> networks, ArrayList netDescriptions, ArrayList deviceDescriptions, ArrayList resourceDescriptions)
        {
            foreach (PhysicalNetwork _network in networks)
            {
                DB_NetworkDescriptor db_network = new DB_NetworkDescriptor();
                db_network.Description = _network.Description;
                db_network.DeviceType = _network.Description;
                db_network.KeySerialNumber = _network.InterfacePort.ToString();
                db_network.Name = _network.Name;
                db_network.Notes = _network.Description;
                db_network.PhysNetworkCode = _network.Id;
                db_network.StandByFlag = _network.StandbyFlag;
                netDescriptions.Add(db_network);

                foreach (PhysicalDevice _device in _network.Devices)
                {
                    DB_InstrumentDescriptor db_device = new DB_InstrumentDescriptor();
                    // Convert.ToInt16 throws OverflowException when AdapterProfile does not fit in
                    // a short.
                    db_device.AdapterProfile = Convert.ToInt16(_device.AdapterProfile);
                    // DescriptionComplete wins when it has text. Otherwise the device Name is
                    // stored, so a null or empty complete description still yields a description.
                    if (!string.IsNullOrEmpty(_device.DescriptionComplete))
                    {
                        db_device.Description = _device.DescriptionComplete;
                    }
                    else
                    {
                        db_device.Description = _device.Name;
                    }
                    

                    db_device.FirmwareRelease = _device.FwRelease;
                    db_device.MicroFamily = _device.MicroFamily;
                    db_device.NetworkAddress = _device.NetworkAddress;
                    // Every device is written with the fixed sub-address "000".
                    db_device.NetworkSubAddress = "000";
                    db_device.PhysInstrumentCode = _device.Id;
                    // Takes the network code from the device's own Network reference, not from the
                    // loop variable. Network and InstrDictionary must both be set, or a
                    // NullReferenceException is thrown.
                    db_device.PhysNetworkCode = _device.Network.Id;
                    db_device.RefIDDictInstr = _device.InstrDictionary.Id;
                    db_device.StandByFlag = _device.StandbyFlag;
                    deviceDescriptions.Add(db_device);

                    foreach (PhysicalResource _resource in _device.Resources)
                    {
                        DB_ResourceDescriptor db_resource = new DB_ResourceDescriptor();
                        db_resource.AcqFrequency = _resource.AcqFrequency;
                        db_resource.Description = _resource.Description;
                        db_resource.MeasureId = _resource.MeasureUnitId;
                        db_resource.Name = _resource.Name;
                        // Uses the resource's Device reference for the instrument code, so that
                        // reference must be set and non-null.
                        db_resource.PhysInstrumentCode = _resource.Device.Id;
                        db_resource.ResolutionID = _resource.ResolutionId;
                        db_resource.ResouceIndex = _resource.ResourceIndex;
                        db_resource.ResourceCode = _resource.ResourceCode;
                        db_resource.ResourceType = _resource.ResourceType;
                        // Writes true as 1 and false as 0, the reverse of the check in
                        // ConvertArrayToNetworks.
                        db_resource.StandByFlag = _resource.StandByFlag ? (short)1 : (short)0;
                        resourceDescriptions.Add(db_resource);
                    }
                }
            }
        }

        /// <summary>
        /// Single-network form of ConvertNetworksToArray. It adds exactly one network descriptor
        /// before the device and resource entries.
        /// </summary>
        public void ConvertNetworkToArray(PhysicalNetwork network, ArrayList netDescriptions, ArrayList deviceDescriptions, ArrayList resourceDescriptions)
        {
            DB_NetworkDescriptor db_network = new DB_NetworkDescriptor();
            db_network.Description = network.Description;
            db_network.DeviceType = network.Description;
            db_network.KeySerialNumber = network.InterfacePort.ToString();
            db_network.Name = network.Name;
            db_network.Notes = network.Description;
            db_network.PhysNetworkCode = network.Id;
            db_network.StandByFlag = network.StandbyFlag;
            netDescriptions.Add(db_network);
            foreach (PhysicalDevice _device in network.Devices)
            {
                DB_InstrumentDescriptor db_device = new DB_InstrumentDescriptor();
                db_device.AdapterProfile = Convert.ToInt16(_device.AdapterProfile);
                if (!string.IsNullOrEmpty( _device.DescriptionComplete) )
                {
                    db_device.Description = _device.DescriptionComplete;
                }
                else
                {
                    db_device.Description = _device.Name;
                }                
                db_device.FirmwareRelease = _device.FwRelease;
                db_device.MicroFamily = _device.MicroFamily;
                db_device.NetworkAddress = _device.NetworkAddress;
                db_device.NetworkSubAddress = "000";
                db_device.PhysInstrumentCode = _device.Id;
                db_device.PhysNetworkCode = _device.Network.Id;
                db_device.RefIDDictInstr = _device.InstrDictionary.Id;
                db_device.StandByFlag = _device.StandbyFlag;

                deviceDescriptions.Add(db_device);
                foreach (PhysicalResource _resource in _device.Resources)
                {
                    DB_ResourceDescriptor db_resource = new DB_ResourceDescriptor();
                    db_resource.AcqFrequency = _resource.AcqFrequency;
                    db_resource.Description = _resource.Description;
                    db_resource.MeasureId = _resource.MeasureUnitId;
                    db_resource.Name = _resource.Name;
                    db_resource.PhysInstrumentCode = _resource.Device.Id;
                    db_resource.ResolutionID = _resource.ResolutionId;
                    db_resource.ResouceIndex = _resource.ResourceIndex;
                    db_resource.ResourceCode = _resource.ResourceCode;
                    db_resource.ResourceType = _resource.ResourceType;
                    db_resource.StandByFlag = _resource.StandByFlag ? (short)1 : (short)0;
                    resourceDescriptions.Add(db_resource);
                }
            }
        }

        /// <summary>
        /// ArrayList.ToArray with a type builds an array of that element type. It throws
        /// InvalidCastException if any element is of another type. The resulting arrays feed the
        /// manager's Array parameters.
        /// </summary>
        public Array ConvertArrayListOfDB_ReducedInstrumentDescriptor(ArrayList source)
        {
            return (Array)source.ToArray(typeof(DB_ReducedInstrumentDescriptor));
        }

        public Array ConvertArrayListOfDB_NetworkDescriptor(ArrayList source)
        {
            return (Array)source.ToArray(typeof(DB_NetworkDescriptor));
        }
        public Array ConvertArrayListOfDB_InstrumentDescriptor(ArrayList source)
        {
            return (Array)source.ToArray(typeof(DB_InstrumentDescriptor));
        }
        public Array ConvertArrayListOfDB_ResourceDescriptor(ArrayList source)
        {
            return (Array)source.ToArray(typeof(DB_ResourceDescriptor));
        }
		#endregion // Public Methods & Properties

        #region DB Methods (ALREADY CHANGED)

        /// <summary>
        /// Plain pass-through. The maintenance methods below call it with logging off and
        /// forceExecute true.
        /// </summary>
        public bool FreeExecuteSQLOnlyNoTransaction(out int affectedRec, string sqlCommand, int connectionIndex, bool logFlag, bool forceExecute)
        {
            return ((IRenvoraConfigDataMng)_dbm).FreeExecuteSQLOnlyNoTransaction(out affectedRec, sqlCommand, connectionIndex, logFlag, forceExecute);
        }

        /// <summary>
        /// Same arguments as the NoTransaction form, forwarded to the manager's FreeExecuteSQLOnly.
        /// </summary>
        public bool FreeExecuteSQLOnly(out int affectedRec, string sqlCommand, int connectionIndex, bool logFlag, bool forceExecute)
        {
            return ((IRenvoraConfigDataMng)_dbm).FreeExecuteSQLOnly(out affectedRec, sqlCommand, connectionIndex, logFlag, forceExecute);
        }

        /// <summary>
        /// Reads the default size for one database by calling a scalar function on Master. It
        /// returns -1 for None, when the connection fails, or when the select reports failure.
        /// </summary>
        public int LoadDBSizeFromDB(DBRenvoraType type)
        {
            // -1 is what the caller gets whenever no size is read.
            int dbSize = -1;

            string sqlCommand = TOK_GET_DB_SIZE_FUNCTION;

            switch (type)
            {
                case DBRenvoraType.Configuration:
                    {
                        // For example, Configuration turns "fc_Default@DBTypeDBSize" into
                        // "fc_DefaultCfgDBSize".
                        sqlCommand = sqlCommand.Replace(TOK_DBTYPE, TOK_CONFIG_DB_RENVORA_PREFIX);
                        break;
                    }
                case DBRenvoraType.Acquisition:
                    {
                        sqlCommand = sqlCommand.Replace(TOK_DBTYPE, TOK_ACQUISITION_DB_RENVORA_PREFIX);
                        break;
                    }
                default:
                    {
                        // Returns before any connection is opened. The finally below belongs to a
                        // later try, so nothing is closed here.
                        return dbSize;
                    }
            }

            // Gives "SELECT  dbo.[fc_DefaultCfgDBSize]() as DBSize" for Configuration. The alias
            // matches the field name read below.
            string strDBSize = "SELECT  dbo.[" + sqlCommand + "]() as DBSize";

            int connectionIndex = -1;

            try
            {
                // Opened against Master. If opening fails, dbSize stays -1.
                if (OpenConnection(out connectionIndex, "localhost", "Master", false))
                {
                    object resultsAdo;
                    bool ok = ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out resultsAdo, strDBSize, connectionIndex, false);
                    if (ok)
                    {
                        ADODB.Recordset adoRecordSet = (ADODB.Recordset)resultsAdo;
                        // A DBNull value would make Convert.ToInt32 throw InvalidCastException,
                        // which then propagates to the caller.
                        dbSize = Convert.ToInt32(adoRecordSet.Fields["DBSize"].Value);
                        adoRecordSet.Close();
                    }
                    // The recordset is released even when the select reported failure, as long as
                    // an object came back.
                    if (resultsAdo != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(resultsAdo)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resultsAdo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception reaches the caller after the finally block has closed the
                // connection.
                throw ex;
            }
            finally
            {
                // Runs on every path: success, failed open, and exception.
                CloseConnection(connectionIndex, false);
            }

            return dbSize;
        }

        /// <summary>
        /// Calls the set-size stored procedure through an ADODB parameter collection. It returns
        /// true only when the procedure runs and its return value is a non-null 0.
        /// </summary>
        public bool SetDBSize(DBRenvoraType type, int newSize)
        {
            bool ok = false;

            string dbPrefix;
            switch (type)
            {
                case DBRenvoraType.Configuration:
                    {
                        dbPrefix = TOK_CONFIG_DB_RENVORA_PREFIX;
                        break;
                    }
                case DBRenvoraType.Acquisition:
                    {
                        dbPrefix = TOK_ACQUISITION_DB_RENVORA_PREFIX;
                        break;
                    }
                default:
                    {
                        return false;
                    }
            }

            int connectionIndex = -1;

            try
            {
                // Only the Parameters collection of this command is used; it is what ExecuteSPOnly
                // receives.
                ADODB.Command callerCommand = new ADODB.CommandClass();
                ADODB.Parameter parameter = new ADODB.ParameterClass();

                // @DBType is a varchar of size 4, which holds "Cfg" or "Acq".
                parameter = callerCommand.CreateParameter(TOK_DBTYPE, ADODB.DataTypeEnum.adVarChar, ADODB.ParameterDirectionEnum.adParamInput, 4, dbPrefix);
                callerCommand.Parameters.Append(parameter);
                // The new size is sent as a numeric input parameter named @DBSize.
                parameter = callerCommand.CreateParameter("@DBSize", ADODB.DataTypeEnum.adNumeric, ADODB.ParameterDirectionEnum.adParamInput, 0, newSize);
                callerCommand.Parameters.Append(parameter);
                // The return-value slot starts at -1, so a 0 seen afterwards means the value was
                // replaced by something other than this initial one.
                parameter = callerCommand.CreateParameter("@RETURN_VALUE", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamReturnValue, 0, -1);
                callerCommand.Parameters.Append(parameter);

                if (OpenConnection(out connectionIndex, "localhost", "Master", false))
                {
                    int affectedRecord;
                    bool bSuccess = ((IRenvoraConfigDataMng)_dbm).ExecuteSPOnly(out affectedRecord, callerCommand.Parameters, TOK_SP_SET_DB_SIZE, connectionIndex, true);
                    // The && order stops at DBNull before Convert.ToInt32 runs. For example,
                    // return 0 gives true, return 1 gives false, and DBNull gives false.
                    ok = bSuccess && ((ADODB.Parameter)callerCommand.Parameters["@RETURN_VALUE"]).Value != System.DBNull.Value && Convert.ToInt32(((ADODB.Parameter)callerCommand.Parameters["@RETURN_VALUE"]).Value) == 0;

                    if (callerCommand != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(callerCommand)) System.Runtime.InteropServices.Marshal.ReleaseComObject(callerCommand);
                    }
                }

                return ok;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Backs up the configuration database, then the acquisition database, on Master. Each
        /// backup is followed by a verify pass. The result of the config verify decides whether the
        /// acquisition step runs, and the method reports problems only by throwing.
        /// </summary>
        public void BackupDatabases(string backupPath)
        {
            int connectionIndex = -1;
            try
            {
                //create the directory if it doesn't exist
                if (!System.IO.Directory.Exists(backupPath))
                {
                    // The folder is created by this process on the local machine, and the server
                    // on "localhost" then writes to the same path.
                    System.IO.Directory.CreateDirectory(backupPath);
                }

                string cmd;
                int affectedRec;

                //1.1 backup configDB
                //instead of returning a false result we should let the exceptions sob up
                bool ok = OpenConnection(out connectionIndex, "localhost", "Master", false);
                // If the connection fails, ok is false and neither backup runs.
                if (ok)
                {
                    cmd = TOK_BACKUP_RENVORA_CONFIG_DB_SQL;
                    // EscapeSqlLiteral doubles quotes so the path stays inside the quoted DISK
                    // literal. A path with one ' ends up with '' in the SQL.
                    cmd = cmd.Replace(TOK_BACKUP_PATH, EscapeSqlLiteral(backupPath));
                    // Run without a transaction because SQL Server does not allow BACKUP DATABASE
                    // inside a user transaction.
                    ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);

                    cmd = TOK_VERIFY_BACKUP_RENVORA_CONFIG_DB_SQL;
                    cmd = cmd.Replace(TOK_BACKUP_PATH, EscapeSqlLiteral(backupPath));
                    // ok is overwritten here, so only the verify result gates the acquisition
                    // backup.
                    ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                }
                //1.2 backup acquisitionDB
                if (ok)
                {
                    // Uses the same connection on Master as the config backup.
                    cmd = TOK_BACKUP_RENVORA_ACQUISITION_DB_SQL;
                    cmd = cmd.Replace(TOK_BACKUP_PATH, EscapeSqlLiteral(backupPath));
                    ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);

                    cmd = TOK_VERIFY_BACKUP_RENVORA_ACQUISITION_DB_SQL;
                    cmd = cmd.Replace(TOK_BACKUP_PATH, EscapeSqlLiteral(backupPath));
                    ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Restores the configuration database, then the acquisition database, from the file names
        /// BackupDatabases writes. The second restore runs only if the first reported success.
        /// </summary>
        public void RestoreDatabases(string backupPath)
        {
            int connectionIndex = -1;
            try
            {
                string cmd;
                int affectedRec;
                //1.1 restore configDB
                //instead of returning a false result we should let the exceptions sob up
                bool ok = OpenConnection(out connectionIndex, "localhost", "Master", false);
                // With a failed connection, ok is false and nothing is restored.
                if (ok)
                {
                    cmd = TOK_RESTORE_BACKUP_RENVORA_CONFIG_DB_SQL;
                    cmd = cmd.Replace(TOK_BACKUP_PATH, EscapeSqlLiteral(backupPath));
                    // Without a transaction, like the backups, because SQL Server does not allow
                    // RESTORE inside a user transaction.
                    ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                }
                //1.2 restore acquisitionDB
                if (ok)
                {
                    cmd = TOK_RESTORE_BACKUP_RENVORA_ACQUISITION_DB_SQL;
                    cmd = cmd.Replace(TOK_BACKUP_PATH, EscapeSqlLiteral(backupPath));
                    ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Empties the acquisition tables one by one on _AcquiredDB_x, checking after each delete
        /// that the table has 0 rows. It returns false at the first failed delete or non-zero
        /// count. Tables emptied before that point stay emptied, because no transaction wraps the
        /// sequence.
        /// </summary>
        public bool DeleteAcquisitionTables()
        {
            int connectionIndex = -1;

            try
            {
                string cmd;
                int affectedRec;
                // Opens _AcquiredDB_x directly, so table names need no database prefix.
                bool ok = OpenConnection(out connectionIndex, "localhost", "_AcquiredDB_x", false);
                if (!ok)
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_NOTIFICATIONS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                // The || order skips the count query when the delete itself failed.
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_NOTIFICATIONS, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_EVENTSCONTEXT;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_EVENTSCONTEXT, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_ALARMSCONTEXT;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_ALARMSCONTEXT, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_FLASHALARMS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_FLASHALARMS, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_FLASHEVENTS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_FLASHEVENTS, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_NOTIFICATIONS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_NOTIFICATIONS, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_ROUTINGSIM;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_ROUTINGSIM, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_HISTORICALDATA;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_HISTORICALDATA, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ACQUISITION_TEMPORARYDATA;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ACQUISITION_TEMPORARYDATA, (0)))
                {
                    return false;
                }

                // Reached only when every table counted 0 rows after its delete.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Clears the alarm-history tables on _AcquiredDB_x. Some tables are emptied fully and
        /// expected to count 0; others keep chosen rows through a WHERE suffix and must count the
        /// matching constant. The method returns false at the first mismatch.
        /// </summary>
        public bool DeleteAlarmHistoryTables()
        {
            int connectionIndex = -1;

            try
            {
                string cmd;
                int affectedRec;
                bool ok = OpenConnection(out connectionIndex, "localhost", "_AcquiredDB_x", false);
                if (!ok)
                {
                    return false;
                }

                // For example, this leaves only rows with Ref_IdAlarmClassCnx 9999, and
                // VerifyRecord then requires exactly 1 row.
                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS + TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS_WHERE;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS, TOK_DELETE_ALARM_HIST_TIMEINTERVALSALARMCLS_COUNT))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_ALARMCLASSESCONNECTION;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_ALARMCLASSESCONNECTION, (0)))
                {
                    return false;
                }

                // Keeps AlarmClassID 0 and 9999 and expects 2 rows. If only one of them exists,
                // the method returns false even though the delete succeeded.
                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_ALARMCLASSES + TOK_DELETE_ALARM_HIST_ALARMCLASSES_WHERE;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_ALARMCLASSES, TOK_DELETE_ALARM_HIST_ALARMCLASSES_COUNT))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY + TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY_WHERE;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY, TOK_DELETE_ALARM_HIST_ALARMCLASSESDICTIONARY_COUNT))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_TIMEINTERVALSPHDEST;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_TIMEINTERVALSPHDEST, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_PHYSDESTINATIONS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_PHYSDESTINATIONS, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_LOGICALDESTINATIONS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_LOGICALDESTINATIONS, (0)))
                {
                    return false;
                }

                // Keeps rows whose Ref_IDSet is 0 or 10000 and expects 2 rows to remain.
                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_TIMEINTERVALS + TOK_DELETE_ALARM_HIST_TIMEINTERVALS_WHERE;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_TIMEINTERVALS, TOK_DELETE_ALARM_HIST_TIMEINTERVALS_COUNT))
                {
                    return false;
                }

                // Only the 9999/10000 pair survives, and exactly 1 row is expected.
                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS + TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS_WHERE;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS, TOK_DELETE_ALARM_HIST_REL_ISETALARMCLASS_COUNT))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_REL_ISETPHYSDEST;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_REL_ISETPHYSDEST, (0)))
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_ALARM_HIST_INTERVALSETS + TOK_DELETE_ALARM_HIST_INTERVALSETS_WHERE;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_ALARM_HIST_INTERVALSETS, TOK_DELETE_ALARM_HIST_INTERVALSETS_COUNT))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Empties the network and history tables on _ConfigDB_x. Each table must count 0 rows
        /// afterwards, and the method stops with false at the first failure.
        /// </summary>
        public bool DeleteNetworkTables()
        {
            int connectionIndex = -1;

            try
            {
                string cmd;
                int affectedRec;
                // These tables live in _ConfigDB_x, unlike the acquisition and alarm tables.
                bool ok = OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false);
                if (!ok)
                {
                    return false;
                }

                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_HIST_NETWORKS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_HIST_NETWORKS, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_HIST_PHYSINSTRUMENTS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_HIST_PHYSINSTRUMENTS, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_HIST_PHYSRESOURCES;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_HIST_PHYSRESOURCES, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_HIST_VIRTUALINSTRUMENTS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_HIST_VIRTUALINSTRUMENTS, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_HIST_VIRTUALRESOURCES;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_HIST_VIRTUALRESOURCES, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_NETWORKS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_NETWORKS, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_VIRTUALINSTRUMENTS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_VIRTUALINSTRUMENTS, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_CONFIGCOUNTERS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_CONFIGCOUNTERS, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_VIRTUALCONFHIST;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_VIRTUALCONFHIST, (0)))
                {
                    return false;
                }
                cmd = TOK_DELETE_FROM + TOK_DELETE_NETWORK_CONTEXTRELATIONS;
                ok = FreeExecuteSQLOnlyNoTransaction(out affectedRec, cmd, connectionIndex, false, true);
                if (!ok || !VerifyRecord(connectionIndex, TOK_DELETE_NETWORK_CONTEXTRELATIONS, (0)))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Counts the rows of PhysInstruments on _ConfigDB_x.
        /// </summary>
        public int GetPhysicalInstrumentsCount()
        {
            // Stays -1 when the connection or the select fails.
            int instrumentsCount = -1;
            int connectionIndex = -1;

            try
            {
                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    object resultsAdo;
                    bool ok = ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out resultsAdo, TOK_SELECT_PHYSICAL_INSTRUMENTS_COUNT, connectionIndex, false);
                    if (ok)
                    {
                        ADODB.Recordset adoRecordSet = (ADODB.Recordset)resultsAdo;
                        instrumentsCount = Convert.ToInt32(adoRecordSet.Fields["Instruments"].Value);
                        adoRecordSet.Close();
                    }
                    if (resultsAdo != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(resultsAdo)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resultsAdo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }

            return instrumentsCount;
        }

        /// <summary>
        /// Reads both acquisition intervals from the earliest-modified VirtualInstruments row;
        /// T-SQL's ORDER BY is ascending by default. An empty table leaves both values at 0.
        /// </summary>
        public void GetDataAcquisitionIntervals(out int temporary, out int historical)
        {
            // The out values are assigned first, so the caller gets 0 on a failed connection or
            // select.
            temporary = 0;
            historical = 0;

            int connectionIndex = -1;

            try
            {
                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    object resultsAdo;
                    bool ok = ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out resultsAdo, TOK_SELECT_DATA_ACQUISITION_INTERVALS, connectionIndex, false);
                    if (ok)
                    {
                        ADODB.Recordset adoRecordSet = (ADODB.Recordset)resultsAdo;
                        // EOF on a fresh recordset means the table returned no row.
                        if (!adoRecordSet.EOF)
                        {
                            temporary = Convert.ToInt32(adoRecordSet.Fields["RegSpeedFlash"].Value);
                            historical = Convert.ToInt32(adoRecordSet.Fields["RegSpeedHist"].Value);
                        }
                        adoRecordSet.Close();
                    }
                    if (resultsAdo != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(resultsAdo)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resultsAdo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Writes both intervals into every VirtualInstruments row, because the UPDATE has no WHERE
        /// clause. Temporary 5 and historical 60 give "UPDATE VirtualInstruments SET RegSpeedFlash
        /// = 5, RegSpeedHist = 60 ".
        /// </summary>
        public bool SetDataAcquisitionIntervals(int temporary, int historical)
        {
            int connectionIndex = -1;

            try
            {
                // The values are ints, so no quoting or escaping is needed in this template.
                string sqlUpdate = TOK_UPDATE_DATA_ACQUISITION_INTERVALS;
                sqlUpdate = sqlUpdate.Replace("@RegSpeedFlash", temporary.ToString());
                sqlUpdate = sqlUpdate.Replace("@RegSpeedHist", historical.ToString());

                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    int affectedRec;
                    return ((IRenvoraConfigDataMng)_dbm).FreeExecuteSQLOnlyNoTransaction(out affectedRec, sqlUpdate, connectionIndex, false, true);
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Builds a map from ID_Network to InterfacePort text. It stays empty when the connection
        /// or select fails. Dictionary.Add throws ArgumentException if an ID appears twice, and a
        /// DBNull port becomes an empty string through Convert.ToString.
        /// </summary>
        public Dictionary<int, string> LoadBlueCardCodes()
        {
            int connectionIndex = -1;

            try
            {
                object resultsAdo;
                Dictionary<int, string> blueCardCodes = new Dictionary<int, string>();
                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    bool ok = ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out resultsAdo, TOK_SELECT_BLUE_CARD_CODES, connectionIndex, false);
                    if (ok)
                    {
                        ADODB.Recordset adoRecordSet = (ADODB.Recordset)resultsAdo;
                        while (!adoRecordSet.EOF)
                        {
                            // Reads the current row, then MoveNext steps forward. Without that
                            // step the loop would never reach EOF.
                            blueCardCodes.Add(Convert.ToInt32(adoRecordSet.Fields["ID_Network"].Value), Convert.ToString(adoRecordSet.Fields["InterfacePort"].Value));
                            adoRecordSet.MoveNext();
                        }
                        adoRecordSet.Close();
                        if (resultsAdo != null)
                        {
                            if (System.Runtime.InteropServices.Marshal.IsComObject(resultsAdo)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resultsAdo);
                        }
                    }
                }

                return blueCardCodes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Sets one network's InterfacePort text. The return value is the manager's execute result.
        /// </summary>
        public bool SetBlueCardCode(int idNetwork, string code)
        {
            int connectionIndex = -1;

            try
            {
                string sqlUpdate = TOK_UPDATE_BLUE_CARD_CODE;
                // The numeric ID is replaced before the code is inserted. Text inside the code is
                // therefore never scanned for the @ID_Network token.
                sqlUpdate = sqlUpdate.Replace("@ID_Network", idNetwork.ToString());
                sqlUpdate = sqlUpdate.Replace("@InterfacePort", EscapeSqlLiteral(code));

                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    int affectedRec;
                    return ((IRenvoraConfigDataMng)_dbm).FreeExecuteSQLOnlyNoTransaction(out affectedRec, sqlUpdate, connectionIndex, false, true);
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Changes the Administrator password only when a row with that name and the old password
        /// exists. The UPDATE matches both again. A wrong old password returns false without
        /// updating.
        /// </summary>
        public bool UpdateAdministratorPassword(string oldPassword, string newPassword)
        {
            int connectionIndex = -1;

            try
            {
                string sqlUpdate = TOK_UPDATE_ADMINISTRATOR_PASSWORD;
                sqlUpdate = sqlUpdate.Replace("@OldPassword", EscapeSqlLiteral(oldPassword));
                sqlUpdate = sqlUpdate.Replace("@NewPassword", EscapeSqlLiteral(newPassword));
                // The count and the update share one connection, so both run against _ConfigDB_x.
                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    string sqlCount = TOK_COUNT_ADMINISTRATOR_PASSWORD;
                    sqlCount = sqlCount.Replace("@Password", EscapeSqlLiteral(oldPassword));
                    // ExistRecord is true when the count is above 0. A count of 1 lets the update
                    // run.
                    if (ExistRecord(connectionIndex, sqlCount))
                    {
                        int affectedRec;
                        return ((IRenvoraConfigDataMng)_dbm).FreeExecuteSQLOnlyNoTransaction(out affectedRec, sqlUpdate, connectionIndex, false, true);
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Probes whether _ConfigDB_x can be opened on localhost. Any exception becomes false, and
        /// the connection is closed either way.
        /// </summary>
        public bool IsSqlStarted()
        {
            int connectionIndex = -1;
            bool ok = false;
            try
            {
                ok = OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false);
            }
            catch (Exception)
            {
                // The finally block still runs before this return, so the close is attempted here
                // too.
                return false;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
            return ok;
        }

        /// <summary>
        /// Returns every IDLanguage in Languages, or an empty list when the connection or select
        /// fails.
        /// </summary>
        public List<int> GetLanguagesIDs()
        {
            int connectionIndex = -1;
            try
            {
                List<int> languageIDs = new List<int>();
                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    object resultsAdo;
                    bool ok = ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out resultsAdo, TOK_SELECT_LANGUAGE_IDS, connectionIndex, false);
                    if (ok)
                    {
                        ADODB.Recordset AdoRecordSet = (ADODB.Recordset)resultsAdo;
                        while (!AdoRecordSet.EOF)
                        {
                            languageIDs.Add(Convert.ToInt32(AdoRecordSet.Fields["IDLanguage"].Value));
                            AdoRecordSet.MoveNext();
                        }
                        AdoRecordSet.Close();
                    }
                    if (resultsAdo != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(resultsAdo)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resultsAdo);
                    }
                }
                return languageIDs;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Inserts or updates one AlarmsDictionary row per language and alarm code pair on
        /// _AcquiredDB_x. Two languages and three codes give six lookups, each writing back through
        /// an updatable recordset.
        /// </summary>
        public void ImportUserAlarmCodes(List<int> languageIDs, Dictionary<int, string> alarmCodes)
        {
            int connectionIndex = -1;
            try
            {
                object tmp;

                // The code-by-language lookups all run inside this single connection.
                if (OpenConnection(out connectionIndex, "localhost", "_AcquiredDB_x", false))
                {
                    // The anonymous delegate captures connectionIndex and tmp, so every iteration
                    // uses the connection opened above.
                    languageIDs.ForEach
                    (
                        delegate(int language)
                        {
                            string sqlCommand;
                            ADODB.Recordset recordSet;

                            foreach (KeyValuePair<int, string> item in alarmCodes)
                            {
                                sqlCommand = TOK_SELECT_ALARM_CODE_BY_CODE_AND_ID_LANGUAGE;
                                sqlCommand = sqlCommand.Replace("@AlarmCode", item.Key.ToString());
                                sqlCommand = sqlCommand.Replace("@CountryCode", language.ToString());
                                // An updatable recordset is requested so the row can be added or
                                // changed in place and written with Update.
                                if (((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadWriteRecordset(out tmp, sqlCommand, connectionIndex, false, false))
                                {
                                    recordSet = (ADODB.Recordset)tmp;
                                    // No row for this code and language yet, so AddNew starts one
                                    // and the key fields are set only here.
                                    if (recordSet.EOF)
                                    {
                                        recordSet.AddNew(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                                        recordSet.Fields["AlarmCode"].Value = item.Key;
                                        recordSet.Fields["CountryCode"].Value = language;
                                    }
                                    else
                                    {
                                        // An existing row is positioned on, and its key fields
                                        // stay as stored.
                                        recordSet.MoveFirst();
                                    }
                                    // Both new and existing rows get alarm type 2, the given
                                    // description and the short description "UC".
                                    recordSet.Fields["AlarmType"].Value = 2;
                                    recordSet.Fields["Description"].Value = item.Value;
                                    recordSet.Fields["ShortDescription"].Value = "UC";
                                    // Update with Missing arguments commits the field values set
                                    // on the current row.
                                    recordSet.Update(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                                    recordSet.Close();
                                }
                                // Released after each code so every lookup's recordset reference
                                // is dropped before the next one.
                                if (tmp != null)
                                {
                                    if (System.Runtime.InteropServices.Marshal.IsComObject(tmp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(tmp);
                                }
                            }
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        /// <summary>
        /// Upserts StatesDictionary rows per language and status code, the same way as
        /// ImportUserAlarmCodes. It runs on _ConfigDB_x and writes only Description beyond the key
        /// fields.
        /// </summary>
        public void ImportUserStatusCodes(List<int> languageIDs, Dictionary<int, string> statusCodes)
        {
            int connectionIndex = -1;
            try
            {
                object tmp;

                // Status codes live in _ConfigDB_x, whereas alarm codes are written to
                // _AcquiredDB_x.
                if (OpenConnection(out connectionIndex, "localhost", "_ConfigDB_x", false))
                {
                    languageIDs.ForEach
                    (
                        delegate(int language)
                        {
                            string sqlCommand;
                            ADODB.Recordset recordSet;

                            foreach (KeyValuePair<int, string> item in statusCodes)
                            {
                                sqlCommand = TOK_SELECT_STATUS_CODE_BY_CODE_AND_ID_LANGUAGE;
                                sqlCommand = sqlCommand.Replace("@StateCode", item.Key.ToString());
                                sqlCommand = sqlCommand.Replace("@CountryCode", language.ToString());
                                if (((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadWriteRecordset(out tmp, sqlCommand, connectionIndex, false, false))
                                {
                                    recordSet = (ADODB.Recordset)tmp;
                                    if (recordSet.EOF)
                                    {
                                        recordSet.AddNew(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                                        recordSet.Fields["StateCode"].Value = item.Key;
                                        recordSet.Fields["CountryCode"].Value = language;
                                    }
                                    else
                                    {
                                        recordSet.MoveFirst();
                                    }
                                    // An existing row has only its Description overwritten; no
                                    // other field is touched.
                                    recordSet.Fields["Description"].Value = item.Value;
                                    recordSet.Update(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                                    recordSet.Close();
                                }
                                if (tmp != null)
                                {
                                    if (System.Runtime.InteropServices.Marshal.IsComObject(tmp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(tmp);
                                }
                            }
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection(connectionIndex, false);
            }
        }

        #endregion

        #region Auxiliar Methods

        /// <summary>
        /// Counts the rows of a table on an open connection and compares the count with the
        /// expected number. A table with 2 rows and record 2 gives true.
        /// </summary>
        private bool VerifyRecord(int connectionIndex, string table, int record)
        {
            string strCountSql = TOK_SELECT_COUNT_FROM + table;

            object results;
            ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out results, strCountSql, connectionIndex, false);
            // The select's boolean result is not used; a null recordset is the only failure
            // checked, and it returns false.
            if (results == null) return false;

            ADODB.Recordset rsCount = (ADODB.Recordset)results;
            // Reads the column aliased Count by TOK_SELECT_COUNT_FROM, so the alias and this name
            // must match.
            bool bResult = (Convert.ToInt32(rsCount.Fields["Count"].Value) == record);
            rsCount.Close();
            if (System.Runtime.InteropServices.Marshal.IsComObject(results)) System.Runtime.InteropServices.Marshal.ReleaseComObject(results);
            return bResult;
        }

        /// <summary>
        /// Runs a count query and reports whether its first column is above 0. It returns false
        /// when no recordset comes back.
        /// </summary>
        private bool ExistRecord(int connectionIndex, string sql)
        {
            object results;
            ((IRenvoraConfigDataMng)_dbm).SelectSQL_ReadRecordset(out results, sql, connectionIndex, false);
            if (results == null) return false;

            ADODB.Recordset rs = (ADODB.Recordset)results;
            // Column 0 is read by position, so the query can leave its count without an alias.
            bool bResult = (Convert.ToInt32(rs.Fields[0].Value) > 0);
            rs.Close();
            if (System.Runtime.InteropServices.Marshal.IsComObject(results)) System.Runtime.InteropServices.Marshal.ReleaseComObject(results);
            return bResult;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside a quoted SQL literal; a'b becomes
        /// a''b. Null stays null, and String.Replace with a null newValue removes the token,
        /// leaving an empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }

	#endregion // DBMWrapper

}
