/*
 * Serves plant, profile, alarm and chart data by combining DatabaseManager queries and per-call
 * DAOs, then reshaping the DataTables they return. Chart requests first build a description table
 * of the requested instrument resources. They then pivot rows holding one value each into one row
 * per timestamp, with one column per resource. Historical alarm requests pair raising and closing
 * rows into Alarm objects, drop those outside the interval or outside a valid network
 * configuration, and flatten the rest into a table. The print helpers copy that table and add
 * class descriptions, notes and notifications. Most public methods log a warning and rethrow
 * failures wrapped in DbException or BusinessException.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Trace;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Enums;
using Ixvoto.Enums;
using Ixvoto.Constants;
using Ixvoto.Renvora.Business.DataAccessObjects;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Business access to the RENVORA database and data access objects
    /// </summary>
    public class RenvoraDb
    {
        #region  ATTRIBUTES

        /// <summary>
        /// Every DataTable-based query in this class goes through this one DatabaseManager
        /// instance. The DAO-based methods (plant info, profiles, alarm context) instead create
        /// their own DAO on each call.
        /// </summary>
        private DatabaseManager _dbManager;

        private Dictionary<int, VirtualResource> _currentVirtualNetwork;

        private Dictionary<int, VirtualInstrument> _instrumentIDxResourceID;
        #endregion //ATTRIBUTES

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Class constructor
        /// </summary>
        /// -----------------------------------------------------------------------------
        public RenvoraDb()
        {
            // The manager is created once per RenvoraDb, so all query methods of an instance share
            // the same DatabaseManager object.
            _dbManager = new DatabaseManager();
            _currentVirtualNetwork = new Dictionary<int, VirtualResource>(100);
            _currentVirtualNetwork.Clear();
            _instrumentIDxResourceID = new Dictionary<int, VirtualInstrument>(100);
            _instrumentIDxResourceID.Clear();
        }

        /// <summary>
        /// Get the Plant Info : giving the plant context for Alarm : Virtual Instrument List
        /// </summary>
        /// <param name="plantInfoFilterDTO">a Filter to get the plant info</param>
        public PlantInfoDTO GetPlantInfo(PlantInfoFilterDTO plantInfoFilterDTO)
        {
            // A fresh DAO is built on each call. Only a BusinessException from it is logged and
            // rewrapped, so any other exception type reaches the caller unchanged.
            PlantInfoDAO plantInfoDAO = new PlantInfoDAO();
            PlantInfoDTO plantInfoDTO;
            try
            {
                // The elapsed time is traced at VERBOSE level as fractional seconds, e.g. 0.125
                // for 125 ms. It is written only when the DAO call returns normally.
                DateTime dateMilleSec = System.DateTime.Now;
                plantInfoDTO = plantInfoDAO.GetPlantInfo(
                                                plantInfoFilterDTO);
                Tracer.Trace(TraceLevel.VERBOSE, this,
                             string.Format("ServicePlantInfo(): Time To have BL Service sec.ms=<{0}>",
                                           System.DateTime.Now.Subtract(dateMilleSec).TotalSeconds));

            }
            catch (BusinessException e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetPlantInfo", e);
                throw new BusinessException(e);
            }
            return plantInfoDTO;
        }

        /// <summary>
        /// Get the Profiles stored in the DataBase
        /// </summary>
        /// <param name="profileFilterDTO">a Filter to get specific Profiles</param>
        public ProfileListDTO GetProfileList(ProfileFilterDTO profileFilterDTO)
        {
            // Same shape as GetPlantInfo: a new DAO per call, and only BusinessException is caught
            // and rewrapped. ServiceSaveProfile relies on this method to get the full list for its
            // name check.
            ProfilesDAO profileDAO = new ProfilesDAO();
            ProfileListDTO profileListDTO;
            try
            {
                profileListDTO = profileDAO.GetProfilesList(profileFilterDTO);
                Tracer.Trace(TraceLevel.VERBOSE, this, "GetProfileList: PDaoImpl.GetProfilesList");
            }
            catch (BusinessException e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetProfileList", e);
                throw new BusinessException(e);
            }
            return profileListDTO;
        }

        /// <summary>
        ///  Log IN to the RENVORA process.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns>User's Permissions</returns>
        public DataTable Login(String userName, String password)
        {
            // The result stays null when the credentials are rejected, so a null return signals a
            // failed login rather than an exception. The permissions query runs only after a
            // successful login, for the same user name.
            DataTable resultUserProfile = null;
            try
            {
                bool loginSucceed = _dbManager.Login(userName, password);
                if (loginSucceed)
                {
                    resultUserProfile = _dbManager.GetSingleUserPermissions(userName);
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from the permissions query, is logged under the
                // method name obtained by reflection and rethrown as DbException.
                Tracer.Trace(TraceLevel.WARNING, this, MethodInfo.GetCurrentMethod().Name, e);
                throw new DbException(e);
            }
            return resultUserProfile;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Service to retrieve the list Alarm Context stored in the DataBase
        /// </summary>
        /// <param name="alarmContextFilterDTO">a Filter to get specific alarm Context</param>
        /// -----------------------------------------------------------------------------
        public AlarmContextDTO ServiceAlarmContext(AlarmContextFilterDTO alarmContextFilterDTO)
        {
            // Follows the GetPlantInfo pattern with the alarm-context DAO. Non-business exceptions
            // pass through unwrapped, and the timing trace is labelled ServiceAlarmStatus.
            AlarmContextDAO alarmContextDAO = new AlarmContextDAO();
            AlarmContextDTO alarmContextDTO;
            try
            {
                DateTime dateMilleSec = System.DateTime.Now;
                alarmContextDTO = alarmContextDAO.GetAlarmContext(
                                                alarmContextFilterDTO);
                Tracer.Trace(TraceLevel.VERBOSE, this,
                             string.Format("ServiceAlarmStatus(): Time To have BL Service sec.ms=<{0}>",
                                           System.DateTime.Now.Subtract(dateMilleSec).TotalSeconds));

            }
            catch (BusinessException e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "ServiceAlarmContext", e);
                throw new BusinessException(e);
            }
            return alarmContextDTO;
        }

        /// <summary>
        /// Get Virtual Network
        /// </summary>
        /// <returns> Datatable containing all virtuals controller and their virtual resources</returns>
        public DataTable GetVirtualNetwork()
        {
            DataTable dtVirtualNetwork;
            try
            {
                DateTime time = System.DateTime.Now;
                // The query result must contain ID_VirtualInstrument, ResStandBy and InstStandBy
                // columns. The next step reads the first two and writes the third into this same
                // table before it is returned.
                dtVirtualNetwork = _dbManager.GetVirtualNetworkAll();
                // This step also changes the table's DefaultView sort. Callers binding to
                // DefaultView therefore see rows grouped by instrument and ordered by standby
                // value.
                ComputeVirtualInstrumentStatus(dtVirtualNetwork);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetVirtualNetwork: Time Get Virt Network sec.ms=<{0}>", System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetVirtualNetwork", e);
                throw new DbException(e);
            }
            return dtVirtualNetwork;
        }

        /// <summary>
        ///  Save the Profile
        /// </summary>
        /// <param name="profile">Profile To Save</param>
        /// <returns>Operation succeeded (true)</returns>
        public bool ServiceSaveProfile(ProfileDTO profile, out bool profileExists)
        {
            ProfilesDAO saveProfile = new ProfilesDAO();
            // The full profile list is read before any save so that a new profile's name can be
            // checked. A failure here is not caught locally and propagates as BusinessException.
            ProfileListDTO listProfilesDTO = this.GetProfileList(new ProfileFilterDTO(false));
            bool saveSucceed = false;
            profileExists = false;

            // An Id other than -1 marks an existing profile, which is saved without any name
            // check. Id -1 marks a new profile, which is saved only if no listed profile has the
            // same name. Example: a new profile reusing an existing name takes the else branch and
            // returns false with profileExists true.
            if (profile.Id != -1 ||
                 !listProfilesDTO.ExistsProfileName(new ProfileFilterDTO(profile.Name)))
            {
                try
                {
                    // A BusinessException from the save is logged and swallowed. The caller then
                    // sees false with profileExists still false, which tells a failed save apart
                    // from a name clash.
                    saveSucceed = saveProfile.SaveProfile(profile);

                }
                catch (BusinessException e)
                {
                    Tracer.Trace(TraceLevel.WARNING, this, "ServiceSaveProfile()", e);
                }
            }
            else
            {
                saveSucceed = false;
                profileExists = true;
            }
            return saveSucceed;
        }

        /// <summary> GetNetworkConfigurations
        /// Method to compute the list of network from which the hist Datafile will be copied
        /// GetNetworkConfigurations is Reserved To External Interface HIST_DATA_SERVICE
        /// </summary>
        /// <returns>Table NetworkConfigurations , and Virt Instrument List</returns>
        public DataTable GetNetworkConfigurations(DateTime minDate, DateTime maxDate)
        {
            DataTable dtNetworkConfiguration;
            try
            {
                // Reversed dates raise inside the try, so the caller receives them wrapped in
                // DbException like any database failure. Equal dates are accepted.
                if (minDate > maxDate)
                    throw new System.Exception(String.Format("RenvoraDb:GetNetworkConfigurations date mismatch {0}>{1}", minDate, maxDate));

                // Get Valid History interval for hist
                DateTime time = System.DateTime.Now;
                // The returned table must not already contain NetConfigEndTime, because the
                // end-date step adds that column and a duplicate column name throws.
                dtNetworkConfiguration = _dbManager.GetNetConfigForHistData(minDate, maxDate);

                // Compute Network Configuration End Date
                ComputeNetworkConfigEndDate(ref dtNetworkConfiguration, "IDNetConfig");
                // The end-date step uses the short configuration list from the database. Each
                // row's end time comes from the next configuration with a higher id, so this call
                // makes a second database query.
                Tracer.Trace(TraceLevel.VERBOSE, this,
                             String.Format("GetNetworkConfigurations: Time To Retrieve Net Configs sec.ms=<{0}>",
                                           System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetNetworkConfigurations", e);
                throw new DbException(e);
            }
            return dtNetworkConfiguration;
        }

        /// <summary> GetAllRestoredNetworkConfigurations
        /// </summary>
        /// <remarks>
        /// Retrieves all networkConfigurations stored in the TELEBLSOTABLERLOG
        /// As Restored TABLES
        /// </remarks>
        /// <returns></returns>
        public DataTable GetAllRestoredNetworkConfigurations()
        {
            DataTable dtNetworkConfiguration;
            try
            {
                DateTime time = System.DateTime.Now;
                // Restored configurations go through the same end-date step as live ones. Their
                // end times are therefore derived from the live short configuration list, not from
                // restored data.
                dtNetworkConfiguration = _dbManager.GetAllRestoredNetConfigs();

                // Compute Network Configuration End Date
                ComputeNetworkConfigEndDate(ref dtNetworkConfiguration, "IDNetConfig");
                // The trace and warning labels reuse the GetNetworkConfigurations text, so log
                // entries from this method cannot be told apart from those of that method.
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetNetworkConfigurations: Time To Retrieve Net Configs sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetNetworkConfigurations", e);
                throw new DbException(e);
            }
            return dtNetworkConfiguration;
        }

        /// <summary>
        /// GetRestoredNetworkConfigurationForHistAlarm
        /// </summary>
        /// <remarks>
        /// Retrieves all networkConfigurations stored in the TELEBLSOTABLERLOG
        /// for a given condiguration
        /// and a given interval :
        /// As HistAlarm Restored Tables
        /// </remarks>
        /// <returns></returns>
        public DataTable GetRestoredNetworkConfigurationForHistAlarm(int netconfigId)
        {
            DataTable dtNetworkConfiguration;
            try
            {
                DateTime time = System.DateTime.Now;
                // Only the configuration id selects the rows. The end-date step then adds
                // NetConfigEndTime, taken from the next higher configuration id minus one second.
                dtNetworkConfiguration = _dbManager.GetRestoredNetConfigForHistAlarms(netconfigId);

                // Compute Network Configuration End Date
                ComputeNetworkConfigEndDate(ref dtNetworkConfiguration, "IDNetConfig");
                Tracer.Trace(TraceLevel.VERBOSE, this,
                    String.Format("GetNetworkConfigurations: Time To Retrieve Net Configs sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetNetworkConfigurations", e);
                throw new DbException(e);
            }
            return dtNetworkConfiguration;
        }

        /// <summary>
        /// GetRestoredNetworkConfigurationForHistData
        /// </summary>
        /// <remarks>
        /// Retrieves all networkConfigurations stored in the TELEBLSOTABLERLOG
        /// for a given condiguration
        /// and a given interval :
        /// As HistData Restored Tables
        /// </remarks>
        /// <returns></returns>
        public DataTable GetRestoredNetworkConfigurationForHistData(int netconfigId)
        {
            DataTable dtNetworkConfiguration;
            try
            {
                DateTime time = System.DateTime.Now;
                // Same as the HistAlarm variant, but the database manager reads the restored
                // configuration for historical data instead of historical alarms.
                dtNetworkConfiguration = _dbManager.GetRestoredNetConfigForHistData(netconfigId);

                // Compute Network Configuration End Date
                ComputeNetworkConfigEndDate(ref dtNetworkConfiguration, "IDNetConfig");
                Tracer.Trace(TraceLevel.VERBOSE, this,
                    String.Format("GetNetworkConfigurations: Time To Retrieve Net Configs sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetNetworkConfigurations", e);
                throw new DbException(e);
            }
            return dtNetworkConfiguration;
        }

        /// <summary> GetRealTimeDataValues
        /// Method to compute the Real Time Data For Charting from the cached values
        /// </summary>
        /// <returns>Real Time Data and Virt Resources Descriptions</returns>
        public void GetRealTimeDataValues(Queue cachedValues,
                IList<ProfileResourceDTO> resourceIDList,
                out DataTable dataValues, out DataTable columnDesc)
        {
            try
            {
                // This intermediate table has LogResID, Value and Timestamp columns, which is the
                // shape the shared pivot method reads. The pivot looks up "TimeStamp", and
                // DataTable resolves that name case-insensitively to "Timestamp" when there is no
                // exact match.
                DataTable realTimeData = new DataTable(DataTableConstants.HistDataTableDescritpion.HistDataTableDescription);

                #region Build Real Time DataTable
                realTimeData.Columns.Add(new DataColumn("LogResID", typeof(Int32)));
                realTimeData.Columns.Add(new DataColumn("Value", typeof(Double)));
                realTimeData.Columns.Add(new DataColumn("Timestamp", typeof(DateTime)));
                // Timestamps here are synthetic. Sample n of the queue is stamped
                // DateTime.MinValue plus 5·n seconds, so the third sample gets MinValue + 15 s.
                // All values of one sample share a timestamp and therefore become one pivoted row,
                // in queue order.
                short sampleIndex = 0;
                DateTime baseTime = DateTime.MinValue;
                // Enumerating a clone instead of cachedValues itself means changes made to the
                // queue during the loop do not invalidate the enumerator. Each queued element must
                // be a Dictionary<int, CdmValue>, or the cast below throws.
                foreach (object cachedSample in (Queue)cachedValues.Clone())
                {
                    sampleIndex++;
                    Dictionary<int, CdmValue> current = (Dictionary<int, CdmValue>)cachedSample;

                    foreach (CdmValue value in current.Values)
                    {
                        bool isFound = false;
                        // This is a linear scan of the requested resources for each cached value.
                        // A value is kept only when its ResourceId equals some IDResource, and
                        // values for any other resource are dropped.
                        foreach (ProfileResourceDTO profResource in resourceIDList)
                        {
                            if (profResource.IDResource == value.ResourceId)
                            {
                                isFound = true;
                                break;
                            }
                        }
                        if (isFound)
                        {
                            DataRow newRow = realTimeData.NewRow();
                            newRow["LogResID"] = value.ResourceId;
                            newRow["Value"] = value.ResourceValue;
                            newRow["Timestamp"] = baseTime.AddSeconds(sampleIndex * 5);
                            realTimeData.Rows.Add(newRow);
                        }
                    }
                }
                #endregion

                // The description is built first because the pivot derives its columns from it. A
                // kept value whose resource has no description row makes the pivot's dictionary
                // lookup throw, and the caller receives that as DbException.
                columnDesc = BuildWebRealTimeDataTableDesc(resourceIDList);
                dataValues = BuildWebHistAndRTDataTableValues(columnDesc, realTimeData);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetRealTimeDataValues", e);
                throw new DbException(e);
            }
        }

        /// <summary> GetHistoricalDataValues
        /// Method to compute the HistData For Charting
        /// </summary>
        /// <returns>HistData and Virt Resources Descriptions</returns>
        public void GetHistoricalDataValues(DateTime minDate, DateTime maxDate,
                IList<ProfileResourceDTO> resourceIDList,
                out DataTable histDataValues, out DataTable histColumnDesc)
        {
            try
            {
                // This ArgumentException is raised inside the try, so callers receive it wrapped
                // in DbException, not as ArgumentException.
                if (minDate > maxDate)
                    throw new ArgumentException(String.Format("RenvoraDb:GetHistoricalDataValues date mismatch {0}>{1}", minDate, maxDate));

                DateTime time = System.DateTime.Now;
                // The raw data holds one row per resource value. The pivot merges only consecutive
                // rows with equal TimeStamp, so the ordering of this query decides how many output
                // rows are produced.
                DataTable dtHistProfData = _dbManager.GetHistoricalDataValues(minDate, maxDate, resourceIDList);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalDataValues: Time Get Data from DB sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                // The column description is chosen from the network configurations valid between
                // the two dates. Only the first configuration run of each instrument contributes
                // columns.
                histColumnDesc = BuildWebHistoricalDataTableDesc(minDate, maxDate, resourceIDList);
                histDataValues = BuildWebHistAndRTDataTableValues(histColumnDesc, dtHistProfData);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalDataValues: Time To Build Out DataTables sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetHistoricalDataValues", e);
                throw new DbException(e);
            }
        }

        /// <summary> GetTemporaryDataValues
        /// Method to compute the Temp For Charting
        /// </summary>
        /// <returns> Temp Data and Virt Resources Descriptions</returns>
        public void GetTemporaryDataValues(DateTime minDate, DateTime maxDate,
                IList<ProfileResourceDTO> resourceIDList,
                out DataTable tempDataValues, out DataTable tempColumnDesc)
        {
            try
            {
                if (minDate > maxDate)
                    throw new ArgumentException(String.Format("RenvoraDb:GetTemporaryDataValues date mismatch {0}>{1}", minDate, maxDate));

                DateTime time = System.DateTime.Now;
                // The historical description builder is reused here. Column selection therefore
                // follows the network configurations valid between the two dates, even though the
                // values come from GetTemporaryDataValues.
                DataTable dtTempData = _dbManager.GetTemporaryDataValues(minDate, maxDate, resourceIDList);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetTemporaryDataValues: Time Get Data from DB sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                tempColumnDesc = BuildWebHistoricalDataTableDesc(minDate, maxDate, resourceIDList);
                tempDataValues = BuildWebHistAndRTDataTableValues(tempColumnDesc, dtTempData);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetTemporaryDataValues: Time To Build Out DataTables sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetTemporaryDataValues", e);
                throw new DbException(e);
            }
        }

        /// <summary> GetHistAlarms
        /// Method to compute Hist Alarm Values for a given HistoricalPeriod
        /// </summary>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        public DataTable GetHistoricalAlarmValues(DateTime minDate, DateTime maxDate)
        {
            DataTable alarmValues;
            // The list starts empty and is filled through the ref parameter of FillAlarmList. It
            // is then pruned in place by the configuration check.
            List<Alarm> listOfAlarms = new List<Alarm>();
            try
            {
                if (minDate > maxDate)
                    throw new ArgumentException(String.Format("RenvoraDb:getHistoricalAlarmValues date mismatch {0}>{1}", minDate, maxDate));
                DateTime time = System.DateTime.Now;
                DataTable dtStatusAlarm = null;
                // This call returns the raw begin and end rows. FillAlarmList pairs them by their
                // order in this table, so the query's row order matters.
                dtStatusAlarm = _dbManager.GetHistoricalAlarmValues(minDate, maxDate);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Get Alarm From DB sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                DataTable dtTmpHistNetwork = null;
                // Holds the configurations valid for the interval. An alarm whose instrument is
                // not found in this table is removed in the validation step.
                dtTmpHistNetwork = _dbManager.GetNetConfigForHistAlarms(minDate, maxDate);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Get Valid Net Config for Alarms sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                // Pairing and the interval check must come first, because the configuration step
                // works on whole Alarm objects. That step removes alarms of instruments absent
                // from the configurations and sets instrument and alarm names on the others.
                time = System.DateTime.Now;
                // Complete the alarms
                FillAlarmList(ref listOfAlarms, dtStatusAlarm, minDate, maxDate);
                // Establish Valid Alarms
                FillAlarmDescriptionVsNetConfigs(listOfAlarms, dtTmpHistNetwork);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Compute Valid Alarms sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                // Build Out the DataTable for alarms
                alarmValues = BuildWebHistoricalAlarmsDataTable(listOfAlarms);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Build Out DataTable sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetHistoricalAlarmValues", e);
                throw new DbException(e);
            }
            return alarmValues;
        }

        /// <summary> GetRestoredHistoricalAlarmValues
        /// Method to compute Restored Hist Alarm Values for a given HistoricalPeriod
        /// </summary>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        public DataTable GetRestoredHistoricalAlarmValues(DateTime minDate, 
                                                          DateTime maxDate,
                                                          int networkConfigID,
                                                          int languageId)
        {
            DataTable alarmValues;
            List<Alarm> listOfAlarms = new List<Alarm>();
            try
            {
                if (minDate > maxDate)
                    throw new ArgumentException(String.Format("RenvoraDb:getHistoricalAlarmValues date mismatch {0}>{1}", minDate, maxDate));
                DateTime time = System.DateTime.Now;
                DataTable dtStatusAlarm = null;
                // Alarm rows are selected by date only. networkConfigID is used solely to pick the
                // restored configuration that names and filters them.
                dtStatusAlarm = _dbManager.GetRestoredHistoricalAlarmValues(minDate, maxDate);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Get Alarm From DB sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                DataTable dtTmpHistNetwork = null;
                dtTmpHistNetwork = _dbManager.GetRestoredNetConfigForHistAlarms(networkConfigID);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Get Valid Net Config for Alarms sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                // Complete the alarms
                FillRestoredAlarmList(ref listOfAlarms, dtStatusAlarm, minDate, maxDate);
                // Establish Valid Alarms                
                FillAlarmDescriptionVsNetConfigs(listOfAlarms, dtTmpHistNetwork);
                // This step runs after the configuration step. Where the language table has a row
                // with the same AlarmCode, its description replaces the name taken from the
                // configuration; otherwise that name remains.
                FillRestoredAlarmDescription(listOfAlarms, languageId);

                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Compute Valid Alarms sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                // Build Out the DataTable for alarms
                alarmValues = BuildWebRestoredHistoricalAlarmsDataTable(listOfAlarms);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetHistoricalAlarmValues: Time To Build Out DataTable sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetHistoricalAlarmValues", e);
                throw new DbException(e);
            }
            return alarmValues;
        }


        /// <summary>
        /// Method for printing Hist Alarms
        /// 
        /// Add Additionnal columns
        ///     >> ID
        ///     >> ClassDescBegin / ClassDescEnd
        ///     >> AlmNotesBegin / AlmNotesEnd
        /// </summary>
        /// <param name="histAlarmValues"></param>
        /// <returns></returns>
        public DataTable PepareHistAlarmValueToPrint(DataTable histAlarmValues)
        {
            // The null check sits before the try, so a null table surfaces as
            // ArgumentNullException rather than DbException.
            if (histAlarmValues == null)
                throw new ArgumentNullException("histAlarmValues");

            DataTable histAlarmDetail;
            try
            {
                // The work is done on a copy of the table. The caller's table keeps its original
                // columns, and the new columns appear only in the returned one.
                histAlarmDetail = AddDetailToHistAlarms(histAlarmValues);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "PepareHistAlarmValueToPrint", e);
                throw new DbException(e);
            }
            return histAlarmDetail;
        }


        /// <summary>
        /// Method for printing Hist Alarms and their Notifications
        /// 
        /// Add Additionnal columns
        ///     >> ID
        ///     >> ClassDescBegin / ClassDescEnd
        ///     >> AlmNotesBegin / AlmNotesEnd
        /// and build the Notification details table
        /// </summary>
        /// <param name="histAlarmValues"></param>
        /// <returns></returns>
        public void PepareHistAlarmValueAndNotifsToPrint(DataTable histAlarmValues, 
                                                         out DataTable histAlarmValueDetailed,
                                                         out DataTable notificationDetails)
        {
            if (histAlarmValues == null)
                throw new ArgumentNullException("histAlarmValues");

            try
            {
                // Notification rows are linked to alarms through the ID column that
                // AddDetailToHistAlarms adds. The detailed table must therefore be built first and
                // passed on, not the original input.
                histAlarmValueDetailed = AddDetailToHistAlarms(histAlarmValues);
                notificationDetails = BuildNotificationDetails(histAlarmValueDetailed);

            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "PepareHistAlarmValueAndNotifsToPrint", e);
                throw new DbException(e);
            }
        }

        /// <summary>
        /// GetAlarmNotes
        /// call dao, which returns all the Alarm Notes assigned to the Plant
        /// (Based on the Context, muchs less ALARM NOTES than EVENTS...)
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetAlarmNotes(ArrayList flashAlarmIdList)
        {
            DataTable dt;
            try
            {
                // This is a thin wrapper: the id list goes to the database manager unchanged, and
                // any failure comes back as DbException.
                dt = _dbManager.GetAlarmsNotes(flashAlarmIdList);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetAlarmNotes", e);
                throw new DbException(e);
            }
            return dt;
        }

        /// <summary>
        /// GetAlarmsNotifications
        /// call dao, which returns all the Notifications Notes for a given list of FlashAlarmId
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetAlarmsNotifications(ArrayList flashAlarmIdList)
        {
            DataTable dt;
            try
            {
                // Same wrapper pattern as GetAlarmNotes. The print path calls the manager directly
                // per alarm instead of using this method.
                dt = _dbManager.GetAlarmsNotifications(flashAlarmIdList);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetAlarmsNotifications", e);
                throw new DbException(e);
            }
            return dt;
        }

        /// <summary>
        /// GetAlarmClassesDecription
        /// call dao AlarmClasses, which returns all the AlarmClasses for a plant
        /// Based on the Context, very few AlarmClasses
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetAlarmClassesDecription()
        {
            DataTable dt;
            try
            {
                // This parameterless overload is also used by AddDetailToHistAlarms, which matches
                // rows by AlarmClassID and reads their Description.
                dt = _dbManager.GetAlarmClassesDescription();
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetAlarmClassesDecription", e);
                throw new DbException(e);
            }
            return dt;
        }

        /// <summary>
        /// Returns the dictionary strings for one language code straight from the database manager,
        /// rewrapping any failure as DbException.
        /// </summary>
        public DataTable GetDictionaryString(Int32 languageCode)
        {
            DataTable dt;
            try
            {
                dt = _dbManager.GetDictionaryStrings(languageCode);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.WARNING, this, "GetDictionaryString", e);
                throw new DbException(e);
            }
            return dt;
        }

        /// <summary>
        /// There is no try block here, so any exception from the manager reaches the caller as is,
        /// without logging.
        /// </summary>
        public bool IsSqlStarted()
        {
            return _dbManager.IsSqlStarted();
        }

        #region Private Methods


        /// <summary>
        /// Fill status of network controller By the StandBy state of its resources
        /// </summary>
        /// <param name="virtualNet"></param>
        private void ComputeVirtualInstrumentStatus(DataTable virtualNet)
        {
            // if not sorted, DataRows of the DataTable are not ordered by ResStandBy, as expected
            DataView virtualResourceDv = virtualNet.DefaultView;
            // The sort string becomes "ID_VirtualInstrument, ResStandBy ASC". It groups all rows
            // of one instrument together, so the loop can detect the end of a group by a change of
            // id.
            virtualResourceDv.Sort = String.Format("{0}, {1} {2}", "ID_VirtualInstrument", "ResStandBy", "ASC");

            // These counters describe the current instrument group. precedent holds the id of the
            // group being counted and starts at -1 before any row is read.
            Int32 countTotalRes = 0;
            Int32 countOfStandBy0 = 0;
            Int32 countOfStandBy1 = 0;
            Int32 precedent = -1;
            Dictionary<Int32, InstrumentStatus> dicVirtInstrStatus =
                                        new Dictionary<Int32, InstrumentStatus>();
            foreach (DataRowView drv in virtualResourceDv)
            {
                Int32 idVirtInstr = Convert.ToInt32(drv["ID_VirtualInstrument"]);
                Int32 standByvalue = Convert.ToInt32(drv["ResStandBy"]);
                // A change of id closes the previous group. All resources at 0 give ON, all at 1
                // give STANDBY, and anything else gives MIXED; e.g. an instrument with standby
                // values 0 and 1 is MIXED. On the first row the group is empty and all counts are
                // 0, so a placeholder entry keyed -1 with ON is recorded.
                if (idVirtInstr != precedent)
                {
                    if (countOfStandBy0 == countTotalRes)
                        dicVirtInstrStatus.Add(precedent, InstrumentStatus.ON);
                    else if (countOfStandBy1 == countTotalRes)
                        dicVirtInstrStatus.Add(precedent, InstrumentStatus.STANDBY);
                    else
                        dicVirtInstrStatus.Add(precedent, InstrumentStatus.MIXED);

                    countTotalRes = 0;
                    countOfStandBy0 = 0;
                    countOfStandBy1 = 0;
                    precedent = idVirtInstr;
                }
                // A standby value other than 0 or 1 counts only toward the total, so any
                // instrument with such a value ends up MIXED. Example: values 0 and 2 give count0
                // = 1 and count1 = 0 against a total of 2.
                if (standByvalue == 0)
                    countOfStandBy0++;
                if (standByvalue == 1)
                    countOfStandBy1++;
                countTotalRes++;
            }
            // This closes the last group after the loop. With an empty table the counts are all 0,
            // so only the -1 entry with ON is recorded.
            if (countOfStandBy0 == countTotalRes)
                dicVirtInstrStatus.Add(precedent, InstrumentStatus.ON);
            else if (countOfStandBy1 == countTotalRes)
                dicVirtInstrStatus.Add(precedent, InstrumentStatus.STANDBY);
            else
                dicVirtInstrStatus.Add(precedent, InstrumentStatus.MIXED);

            // Fill Virtual Network
            foreach (DataRow dr in virtualNet.Rows)
            {
                // Every row's instrument id started a group in the sorted pass, so the dictionary
                // lookup finds it. The status enum is stored as its integer value.
                Int32 idVirt = Convert.ToInt32(dr["ID_VirtualInstrument"]);
                dr["InstStandBy"] = (Int32)dicVirtInstrStatus[idVirt];
            }

        }

        /// <summary>
        /// renvoie la liste condensé des alarmes certaines
        /// </summary>
        private void FillAlarmList(ref List<Alarm> listOfAlarms, DataTable dtAlarmValues, DateTime minDate, DateTime maxDate)
        {
            // The list is cleared first, so it is rebuilt from scratch, and a null table leaves it
            // empty. Rows are processed in table order, which the begin and end pairing relies on.
            listOfAlarms.Clear();
            if (dtAlarmValues != null)
            {
                foreach (DataRow dr in dtAlarmValues.Rows)
                {
                    AddAlarmRowToList(ref listOfAlarms, dr, minDate, maxDate);
                }
            }
        }

        /// <summary>
        /// renvoie la liste des alarmes restaurées
        /// </summary>
        private void FillRestoredAlarmList(ref List<Alarm> listOfAlarms, DataTable dtAlarmValues, DateTime minDate, DateTime maxDate)
        {
            // This clears the list and adds one Alarm per restored row, in table order. A null
            // table leaves the list empty.
            listOfAlarms.Clear();
            if (dtAlarmValues != null)
            {
                foreach (DataRow dr in dtAlarmValues.Rows)
                {
                    AddRestoredAlarmRowToList(ref listOfAlarms, dr, minDate, maxDate);
                }
            }
        }

        /// <summary>
        /// Complete the Alarm List : giving a language, 
        /// obtain the Alarm Description
        /// </summary>
        private void FillRestoredAlarmDescription(List<Alarm> listOfAlarms, int languageId)
        {
            DataTable dtTmpResult = null;
            // The language-specific overload of the class description query provides one
            // description per AlarmCode for this language.
            dtTmpResult = _dbManager.GetAlarmClassesDescription(languageId);
            if (dtTmpResult != null)
            {
                // Every alarm scans every description row, and a later matching row overwrites an
                // earlier one. A null table leaves all names as the configuration step set them.
                foreach (Alarm alarm in listOfAlarms)
                {
                    foreach (DataRow dr in dtTmpResult.Rows)
                    {
                        Int32 alarmCode = Convert.ToInt32(dr["AlarmCode"]);
                        if (alarm.AlarmCode == alarmCode)
                        {
                            alarm.AlarmName = Convert.ToString(dr["Description"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add a restored alarm row to the list, keeping its stored state
        /// </summary>
        private void AddRestoredAlarmRowToList(ref List<Alarm> listOfAlarms, DataRow dr, DateTime minDate, DateTime maxDate)
        {
            // Unlike AddAlarmRowToList, each row becomes its own Alarm, with no pairing of begin
            // and end rows and no interval check. Its status is the stored AlarmState cast to
            // AlarmsStatus.
            Alarm alarm = null;
            // Get Values From DataRow
            Int32 instrId = Convert.ToInt32(dr["Ref_VirtInstrumentID"]);
            Int32 code = Convert.ToInt32(dr["AlarmCode"]);
            Int32 flashAlarmId = Convert.ToInt32(dr["Id_FlashAlarm"]);
            Int32 alarmClassId = Convert.ToInt32(dr["Ref_AlarmClassID"]);
            DateTime timeStamp = Convert.ToDateTime(dr["Timestamp"]);
            Int32 ackStatus = Convert.ToInt32(dr["AlarmState"]);

            // Both confirmation columns are converted for every row, so they must hold non-null
            // values even when no confirmation applies. Convert.ToInt32 and Convert.ToDateTime
            // throw on DBNull.
            Int32 idPhyNotification = Convert.ToInt32(dr["ConfirmatorPhDestID"]);
            DateTime confirmDateTime = Convert.ToDateTime(dr["ConfirmationDateTime"]);
            alarm = new Alarm(flashAlarmId, instrId, code, alarmClassId, timeStamp);
            alarm.AlarmStatus = (Ixvoto.Enums.AlarmsStatus)ackStatus;
            // Only ids above 10000 set ConfirmationId and AckTimeStamp. Otherwise both keep the
            // values the Alarm constructor gave them, and that ConfirmationId is what the restored
            // table's Confirmed column reports.
            if (idPhyNotification > 10000) //ControllerNotification -> id is idlog, < 1000 wss notification
            {
                alarm.ConfirmationId = idPhyNotification;
                alarm.AckTimeStamp = confirmDateTime;
            }

            listOfAlarms.Add(alarm);
        }

        /// <summary>
        /// Add an alarm row to the list : a raising row opens an alarm, other rows close the last one
        /// </summary>
        private void AddAlarmRowToList(ref List<Alarm> listOfAlarms, DataRow dr, DateTime minDate, DateTime maxDate)
        {
            // alarm stays null only when an end row finds an empty list. In every other path it
            // refers to the last list entry, which the interval check below relies on.
            Alarm alarm = null;
            // Get Values From DataRow
            Int32 instrId = Convert.ToInt32(dr["Ref_VirtInstrumentID"]);
            Int32 code = Convert.ToInt32(dr["AlarmCode"]);
            Int32 flashAlarmId = Convert.ToInt32(dr["Id_FlashAlarm"]);
            Int32 alarmClassId = Convert.ToInt32(dr["Ref_AlarmClassID"]);
            DateTime timeStamp = Convert.ToDateTime(dr["Timestamp"]);
            Int32 alarmState = Convert.ToInt32(dr["AlarmState"]);

            // The confirmation columns are read for every row, including end rows, but they are
            // applied only to a newly opened alarm.
            Int32 idPhyNotification = Convert.ToInt32(dr["ConfirmatorPhDestID"]);
            DateTime confirmDateTime = Convert.ToDateTime(dr["ConfirmationDateTime"]);

            // State 1 opens a new Alarm appended to the list. Any other state is an end row, which
            // closes only the most recently appended alarm, and only if instrument and code match
            // and that alarm is still VALID or BEGIN_BEFORE_INTERVAL. Example: begin A, begin B,
            // end A gives a mismatch against B, so end A is traced and ignored.
            if (alarmState == 1)
            {
                alarm = new Alarm(flashAlarmId, instrId, code, alarmClassId, timeStamp);
                if (idPhyNotification > 10000) //ControllerNotification -> id is idlog, < 1000 wss notification
                {
                    alarm.ConfirmationId = idPhyNotification;
                    alarm.AckTimeStamp = confirmDateTime;
                }

                listOfAlarms.Add(alarm);
            }
            else
            {
                // An end row arriving while the list is empty has nothing to close and is only
                // traced.
                Int32 endAlarmIndex = listOfAlarms.Count - 1;
                if (endAlarmIndex >= 0)
                {
                    alarm = listOfAlarms[endAlarmIndex];
                    if ((alarm.VirtualInstrId == instrId) && (alarm.AlarmCode == code) &&
                        (alarm.AlarmStatus == Ixvoto.Enums.AlarmsStatus.VALID || 
                         alarm.AlarmStatus == Ixvoto.Enums.AlarmsStatus.BEGIN_BEFORE_INTERVAL))
                    {

                            // The end fields are set on the existing object in the list, so no new
                            // entry is added for an end row.
                            alarm.EndFlashAlarmId = flashAlarmId;                        
                            alarm.EndAlarmClassId = alarmClassId;
                            alarm.EndTimeStamp = timeStamp;
                    }
                    else
                    {
                        // In this mismatch path, alarm still points at the last list entry. The
                        // interval check below is therefore re-run on that entry and may remove
                        // it.
                        Tracer.Trace(TraceLevel.INFO, this,
                            "AddAlarmRowToList() - Alarm re-enter (status 0) without raising : InstID =" + instrId
                            + " AlarmCode=" + code + " " + timeStamp);
                    }
                }
                else
                    Tracer.Trace(TraceLevel.INFO, this, "AddAlarmRowToList() - First occurrence of Alarm is 0 : InstID =" + instrId + " AlarmCode=" + code + " " + timeStamp);
            }

            // The status computed for the interval decides whether the alarm stays. Removal
            // targets the last list entry, which is always the alarm just opened or just examined.
            if (alarm != null)
            {
                // Fill Alarm Status vs Date Interval
                alarm.ComputeStatusForInterval(minDate, maxDate);
                if (alarm.AlarmStatus == Ixvoto.Enums.AlarmsStatus.INVALID)
                {
                    listOfAlarms.RemoveAt(listOfAlarms.Count - 1);
                    Tracer.Trace(TraceLevel.INFO, this, String.Format("AddAlarmRowToList() - Removed Alarm : {0} {1} {2} {3} {4}", alarm.VirtualInstrId, alarm.AlarmCode, alarm.BeginTimeStamp, alarm.EndTimeStamp, alarm.AlarmStatus));
                }
                else
                    Tracer.Trace(TraceLevel.VERBOSE, this, String.Format("AddAlarmRowToList() - Valid Alarm : {0} {1} {2} {3} {4}", alarm.VirtualInstrId, alarm.AlarmCode, alarm.BeginTimeStamp, alarm.EndTimeStamp, alarm.AlarmStatus));
            }
        }

        /// <summary>
        /// Fill the alarms with Instrument and Alarm names, removing those whose controller is not in a valid Net Config
        /// </summary>
        private void FillAlarmDescriptionVsNetConfigs(List<Alarm> listOfAlarms, DataTable dtHistNetwork)
        {
            // Filtering uses the table's DefaultView, so this method leaves that view filtered to
            // the last instrument handled. Any caller reading the same view afterwards sees only
            // those rows.
            DataView dvNetwork = dtHistNetwork.DefaultView;
            // These values are cached across consecutive alarms of one instrument. The filter, the
            // instrument name and the removal flag are recomputed only when the instrument id
            // changes, so alarms grouped by instrument cost one filter change per instrument.
            Int32 prevInstId = -1;
            string instrumentName = "";
            bool alarmIsRemoved = false;
            List<Alarm> listInvalidAlarm = new List<Alarm>();
            // fill Alarm Values with Alarm Description and Instrument Name
            foreach (Alarm al in listOfAlarms)
            {
                String alarmName = String.Empty;

                if (al.VirtualInstrId != prevInstId)
                {
                    // The filter text reads, for instrument 12, "ID_VirtualInstrument = 12". Count
                    // then tells whether that instrument has any row in the configurations valid
                    // for the interval.
                    dvNetwork.RowFilter = String.Format("{0} = {1}", "ID_VirtualInstrument", al.VirtualInstrId);
                    prevInstId = al.VirtualInstrId;
                    if (dvNetwork.Count > 0)
                    {
                        // The instrument name comes from the first row of the filtered view.
                        instrumentName = Convert.ToString(dvNetwork[0]["VIName"]);
                        alarmIsRemoved = false;
                    }
                    else
                    {
                        // Virtual Instrument is not valid during this HistoricalInterval
                        alarmIsRemoved = true;
                    }
                }
                // Virtual Instrument is not valid during this HistoricalInterval
                if (alarmIsRemoved)
                {
                    // Invalid alarms are only collected here and removed after the loop, because
                    // removing items from listOfAlarms while enumerating it throws.
                    listInvalidAlarm.Add(al);
                    continue;
                }
                // The alarm name is the VRNAme of the first filtered row whose EventAlarmCode
                // equals the alarm code. With no match the alarm gets an empty name.
                foreach (DataRowView drvnetwork in dvNetwork)
                {
                    if (Convert.ToInt32(drvnetwork["EventAlarmCode"]) == al.AlarmCode)
                    {
                        alarmName = Convert.ToString(drvnetwork["VRNAme"]);
                        break;
                    }
                }
                al.VirtualInstName = instrumentName;
                al.AlarmName = alarmName;
            }

            // Each removed alarm produces two INFO traces: a fixed reason line, then its
            // instrument, code and begin and end times.
            foreach (Alarm invAlarm in listInvalidAlarm)
            {
                Tracer.Trace(TraceLevel.INFO,
                   this,
                    "FillAlarmDescriptionVsNetConfigs() - Alarm removed because controller does not belong to a Net Config Valid For Interval");
                Tracer.Trace(TraceLevel.INFO,
                    this,
                    String.Format("FillAlarmDescriptionVsNetConfigs() - VirtInstID={0}, AlarmCode={1}, beginTime={2},endTime={3}",
                    invAlarm.VirtualInstrId, invAlarm.AlarmCode, invAlarm.BeginTimeStamp, invAlarm.EndTimeStamp));
                listOfAlarms.Remove(invAlarm);
            }
        }

        /// <summary>
        /// Add the Network Configuration EndTime
        /// It should be used on Configuration Table alone
        /// </summary>
        private void ComputeNetworkConfigEndDate(ref DataTable dtNetConfig, string idNetColumnName)
        {
            // Network Configuration Short Information (Id & StartDate)
            DataTable dtNetConfigShortInfo = _dbManager.GetNetConfigShortInfo();

            // Compute Network Configurations End Date
            dtNetConfig.Columns.Add(new DataColumn("NetConfigEndTime", typeof(DateTime)));
            // End dates are cached per run of equal configuration ids. A lookup happens only when
            // the id differs from the previous row, so a table ordered by configuration id needs
            // one Select per configuration.
            Int32 prevNetCOnfigId = -1;
            DateTime prevNetConfigEndDate = DateTime.MaxValue;
            for (int i = 0; i < dtNetConfig.Rows.Count; ++i)
            {
                DataRow dr = dtNetConfig.Rows[i];
                Int32 netConfigId = Convert.ToInt32(dr[idNetColumnName]);
                if (prevNetCOnfigId != netConfigId)
                {
                    // This selects configurations with a higher id, smallest first, and the first
                    // one's start time bounds the current one. The short-info table is always
                    // filtered on IDNetConfig, whatever column idNetColumnName names in
                    // dtNetConfig.
                    string filter = "IDNetConfig" + " > " + netConfigId;
                    string sort = "IDNetConfig" + " " + "ASC";
                    DataRow[] result = dtNetConfigShortInfo.Select(filter, sort);
                    if (result != null)
                        if (result.Length > 0)
                            prevNetConfigEndDate = Convert.ToDateTime(result[0]["NetConfigStartTime"]);
                        else
                            prevNetConfigEndDate = DateTime.MaxValue;
                    else
                        prevNetConfigEndDate = DateTime.MaxValue;

                    // One second is subtracted so that consecutive configurations do not overlap.
                    // Example: configuration 5 followed by configuration 6 starting at 12:00:00
                    // ends at 11:59:59. The highest id has no successor and keeps
                    // DateTime.MaxValue unchanged, marking it as open-ended.
                    if (prevNetConfigEndDate != DateTime.MaxValue)
                        prevNetConfigEndDate = prevNetConfigEndDate.AddSeconds(-1);
                    prevNetCOnfigId = netConfigId;
                }
                // Every row is written, including rows that reuse the cached value from an earlier
                // row with the same configuration id.
                dr["NetConfigEndTime"] = prevNetConfigEndDate;
            }
        }

        /// <summary> BuildWebHistoricalAlarmsDataTable
        /// </summary>
        /// <param name="listOfAlarms">List of Alarms</param>
        /// <returns>DataTable for WebChartting</returns>
        private DataTable BuildWebHistoricalAlarmsDataTable(List<Alarm> listOfAlarms)
        {
            // Convert Alarms to Outline DataTable for Chareting
            DataTable webChartAlarmValues = new DataTable(DataTableConstants.HistAlarmValues.TableName);
            // The table gets one row per Alarm in list order and keeps both the begin and end
            // flash-alarm ids and class ids. AddDetailToHistAlarms and AddNotificationDetails
            // later read these columns by name.
            webChartAlarmValues.Columns.Add(new DataColumn("AlarmStatus", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("InstrumentId", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("InstrumentName", typeof(string)));
            webChartAlarmValues.Columns.Add(new DataColumn("AlarmCode", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("AlarmName", typeof(string)));
            webChartAlarmValues.Columns.Add(new DataColumn("BeginTimeStamp", typeof(DateTime)));
            webChartAlarmValues.Columns.Add(new DataColumn("AckTimeStamp", typeof(DateTime)));
            webChartAlarmValues.Columns.Add(new DataColumn("EndTimeStamp", typeof(DateTime)));
            webChartAlarmValues.Columns.Add(new DataColumn("IDFlashAlarmBegin", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("IDFlashAlarmEnd", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("IDAlarmClassBegin", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("IDAlarmClassEnd", typeof(Int32)));

            foreach (Alarm al in listOfAlarms)
            {
                DataRow dr = webChartAlarmValues.NewRow();
                // The AlarmsStatus enum value is stored in an Int32 column, so consumers receive
                // its numeric value.
                dr["AlarmStatus"] = al.AlarmStatus;
                dr["InstrumentName"] = al.VirtualInstName;
                dr["InstrumentId"] = al.VirtualInstrId;
                dr["AlarmCode"] = al.AlarmCode;
                dr["AlarmName"] = al.AlarmName;
                dr["BeginTimeStamp"] = al.BeginTimeStamp;
                dr["AckTimeStamp"] = al.AckTimeStamp;
                dr["EndTimeStamp"] = al.EndTimeStamp;
                dr["IDFlashAlarmBegin"] = al.BeginFlashAlarmId;
                dr["IDFlashAlarmEnd"] = al.EndFlashAlarmId;
                dr["IDAlarmClassBegin"] = al.BeginAlarmClassId;
                dr["IDAlarmClassEnd"] = al.EndAlarmClassId;
                webChartAlarmValues.Rows.Add(dr);
            }
            return webChartAlarmValues;
        }

        /// <summary>
        /// Build Out restored Alarms DataTable For WebChartting
        /// </summary>
        /// <param name="listOfAlarms"></param>
        /// <returns></returns>
        private DataTable BuildWebRestoredHistoricalAlarmsDataTable(List<Alarm> listOfAlarms)
        {
            // Convert Alarms to Outline DataTable for Chareting
            DataTable webChartAlarmValues = new DataTable(DataTableConstants.RestoredHistAlarmValues.TableName);
            // This is a flatter shape for restored alarms: a single timestamp, a description and a
            // Confirmed column, with no begin and end ids. This table therefore cannot go through
            // AddDetailToHistAlarms, which reads those id columns.
            webChartAlarmValues.Columns.Add(new DataColumn("AlarmStatus", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("InstrumentId", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("InstrumentName", typeof(string)));
            webChartAlarmValues.Columns.Add(new DataColumn("AlarmCode", typeof(Int32)));
            webChartAlarmValues.Columns.Add(new DataColumn("TimeStamp", typeof(DateTime)));
            webChartAlarmValues.Columns.Add(new DataColumn("Description", typeof(string)));
            webChartAlarmValues.Columns.Add(new DataColumn("Confirmed", typeof(Int32)));

            foreach (Alarm al in listOfAlarms)
            {
                DataRow dr = webChartAlarmValues.NewRow();
                dr["AlarmStatus"] = al.AlarmStatus;
                dr["InstrumentName"] = al.VirtualInstName;
                dr["InstrumentId"] = al.VirtualInstrId;
                dr["AlarmCode"] = al.AlarmCode;
                dr["Description"] = al.AlarmName;
                // The single TimeStamp column takes BeginTimeStamp. Confirmed holds
                // ConfirmationId, which was set from the row only when the confirmator id was
                // above 10000.
                dr["TimeStamp"] = al.BeginTimeStamp;
                dr["Confirmed"] = al.ConfirmationId;

                webChartAlarmValues.Rows.Add(dr);
            }
            return webChartAlarmValues;
        }

        /// <summary> BuildWebHistoricalDataTableDesc
        /// </summary>
        /// <param name="resourceIDList">List of Resource  Ids</param>
        /// <returns>DataTable With RESOURCES ARGUMENTS DESCRIPTION</returns>
        private DataTable BuildWebHistoricalDataTableDesc(DateTime minDate, DateTime maxDate,
                                                IList<ProfileResourceDTO> resourceIDList)
        {
            // Creation of the Web Description Table
            DataTable resDescDt = null;
            // These hold selection state while the view is scanned: the last instrument and
            // configuration seen, and whether rows of the current instrument run are being kept.
            Int32 prevInstrumentId = -1;
            Int32 prevNetConfigId = -1;
            bool result = true;
            // An empty resource list is traced and makes the method return null instead of a
            // table.
            if (resourceIDList.Count > 0)
            {
                resDescDt = new DataTable(DataTableConstants.HistDataTableDescritpion.HistDataTableDescription);
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ID_VirtualInstrument, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.VIName, typeof(String)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ID_VirtualResource, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.VRName, typeof(String)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ResourceType, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.FormatID, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.MeasureUnitID, typeof(Int32)));

                // The configurations valid between the two dates supply the instrument and
                // resource metadata copied into the description.
                DataTable tmpHistNet = _dbManager.GetNetConfigForHistData(minDate, maxDate);
                string listIds;
                // This builds the IN list; e.g. resources 4, 7 and 9 give "4,7,9". The ids are
                // integers, so the filter expression needs no quoting.
                listIds = resourceIDList[0].IDResource.ToString();
                for (int i = 1; i < resourceIDList.Count; i++)
                    listIds += "," + resourceIDList[i].IDResource;

                DataView dvHistData = tmpHistNet.DefaultView;
                dvHistData.RowFilter = String.Format("{0} IN ({1})", DataTableConstants.InstrRes.ID_VirtualResource, listIds);
                // Store Virtual Inst Id to record only one occurence for RowFitler
                ArrayList instIds = new ArrayList();
                foreach (DataRowView drv in dvHistData)
                {
                    Tracer.Trace(TraceLevel.INFO,
                                 this,
                                 "BuildWebHistoricalDataTableDesc() DataViewRow NetConfigId = " + drv["IDNetConfig"] +
                                 "InstID=" + drv["ID_VirtualInstrument"] + " VIName=" + drv["VIName"] + " VRID = " + drv["ID_VirtualResource"]);

                    Int32 idVirtInstr = Convert.ToInt32(drv[DataTableConstants.InstrRes.ID_VirtualInstrument]);
                    Int32 idVirtNetConfig = Convert.ToInt32(drv["IDNetConfig"]);

                    // Only the first contiguous run of each instrument within its first
                    // configuration is kept. Example: rows (instrument 3, config 10, resource 4),
                    // (3, 10, 7), (3, 11, 4) keep the first two. A later run of instrument 3 is
                    // skipped because instIds already holds it. The view has no sort set, so the
                    // table's row order decides which run counts as first.
                    if (idVirtInstr != prevInstrumentId)
                    {
                        result = !instIds.Contains(idVirtInstr);
                        instIds.Add(idVirtInstr);
                        prevInstrumentId = idVirtInstr;
                        prevNetConfigId = idVirtNetConfig;
                    }
                    else
                    {
                        // Once the configuration changes within an instrument's run, result stays
                        // false for the rest of that run, even if the earlier configuration id
                        // appears again.
                        if (idVirtNetConfig != prevNetConfigId)
                        {
                            result = false;
                            prevNetConfigId = idVirtNetConfig;
                        }
                    }
                    if (result)
                    {
                        DataRow drt = resDescDt.NewRow();
                        drt[DataTableConstants.InstrRes.ID_VirtualInstrument] = drv[DataTableConstants.InstrRes.ID_VirtualInstrument];
                        drt[DataTableConstants.InstrRes.VIName] = drv[DataTableConstants.InstrRes.VIName];
                        drt[DataTableConstants.InstrRes.ID_VirtualResource] = drv[DataTableConstants.InstrRes.ID_VirtualResource];
                        drt[DataTableConstants.InstrRes.VRName] = drv[DataTableConstants.InstrRes.VRName];
                        drt[DataTableConstants.InstrRes.ResourceType] = drv[DataTableConstants.InstrRes.ResourceType];

                        drt[DataTableConstants.InstrRes.FormatID] = drv[DataTableConstants.InstrRes.FormatID];
                        drt[DataTableConstants.InstrRes.MeasureUnitID] = drv[DataTableConstants.InstrRes.MeasureUnitID];

                        resDescDt.Rows.Add(drt);
                    }
                }
            }
            else
            {
                Tracer.Trace(TraceLevel.INFO,
                    this,
                    "BuildWebHistoricalDataTableDesc() - EMPTY INPUT RESOURCES");
            }
            return resDescDt;
        }

        /// <summary> BuildWebHistAndRTDataTableValues
        /// </summary>
        /// <param name="columnDesc">Resources Description</param>
        /// <param name="resValues">List of resValues</param>
        /// <returns>DataTable With RESOURCES VALUES</returns>
        private DataTable BuildWebHistAndRTDataTableValues(DataTable columnDesc, DataTable resValues)
        {
            // Creation of the Web Description Table
            DataTable resValuesDt = null;
            DataRow dtRes = null;
            // This maps a resource id to its column position. Position 0 is TimeStamp, so
            // resources take positions 1, 2, ... in description order.
            Dictionary<int, int> colIndexResIndex = new Dictionary<Int32, Int32>();

            if (columnDesc.Rows.Count > 0)
            {
                int index = 1;
                resValuesDt = new DataTable(DataTableConstants.HistDataTableDescritpion.HistDataTableDescription);
                resValuesDt.Columns.Add(new DataColumn("TimeStamp", typeof(DateTime)));
                foreach (DataRow drDescription in columnDesc.Rows)
                {
                    Int32 resId =
                        Convert.ToInt32(drDescription["ID_VirtualResource"]);
                    // A resource listed twice in the description makes the second column add
                    // throw, because column names within a table must be unique.
                    resValuesDt.Columns.Add(
                                new DataColumn(
                                    "ResourceID_" + resId,
                                    typeof(double))
                                           );
                    colIndexResIndex.Add(resId, index++);
                }
                // The pivot merges consecutive value rows with equal timestamps into one output
                // row. Example: with columns for resources 7 and 9, input (t1, 7, 1.5), (t1, 9,
                // 2.0), (t2, 7, 1.6) gives t1 → 1.5, 2.0 and t2 → 1.6 with resource 9 left DBNull.
                // A timestamp that reappears after another one starts a new row.
                DateTime prevTimeStamp = DateTime.MinValue;
                foreach (DataRow dr in resValues.Rows)
                {
                    DateTime dataTimeStamp = Convert.ToDateTime(dr["TimeStamp"]);
                    Int32 resId = Convert.ToInt32(dr["LogResID"]);
                    double resValue = Convert.ToDouble(dr["Value"]);

                    // Get Colum From ResIndex
                    int colIndex = colIndexResIndex[resId];

                    if (dataTimeStamp != prevTimeStamp)
                    {
                        prevTimeStamp = dataTimeStamp;
                        // A finished row is added only when the next timestamp begins, and the
                        // last one after the loop. Cells that were never set remain DBNull.
                        if (dtRes != null) resValuesDt.Rows.Add(dtRes);

                        dtRes = resValuesDt.NewRow();
                        dtRes[0] = dataTimeStamp;
                        dtRes[colIndex] = resValue;


                        Tracer.Trace(TraceLevel.INFO,
                                     this,
                                     "BuildWebHistAndRTDataTableValues() - " +
                                                                    "New Row : " +
                                                                    "TIMESTAMP=" + dataTimeStamp + " COLUMN ID=" + colIndex
                                                                    + " RESID=" + resId + " VALUE=" + resValue);
                    }
                    else
                    {
                        // A later value for the same resource and timestamp overwrites the earlier
                        // one in that cell.
                        dtRes[colIndex] = resValue;
                    }
                }
                if (dtRes != null) resValuesDt.Rows.Add(dtRes);
            }
            else
            {
                Tracer.Trace(TraceLevel.INFO,
                    this,
                    "BuildWebHistAndRTDataTableValues() - " +
                    "EMPTY RESOURCES DESCRIPTION DATATABLE");
            }
            return resValuesDt;
        }

        /// <summary> BuildWebRealTimeDataTableDesc
        /// </summary>
        /// <param name="resourceIDList">List of Resource  Ids</param>
        /// <returns>DataTable With RESOURCES ARGUMENTS DESCRIPTION</returns>
        private DataTable BuildWebRealTimeDataTableDesc(IList<ProfileResourceDTO> resourceIDList)
        {
            // Creation of the Web Description Table
            DataTable resDescDt = null;
            int prevInstrumentId = -1;
            bool result = true;
            if (resourceIDList.Count > 0)
            {
                resDescDt = new DataTable(DataTableConstants.HistDataTableDescritpion.RealTimeChartTableDescription);
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ID_VirtualInstrument, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.VIName, typeof(String)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ID_VirtualResource, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.VRName, typeof(String)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ResourceType, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.FormatID, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.MeasureUnitID, typeof(Int32)));

                // The configurations valid at the current moment are used, with the current time
                // as both bounds.
                DataTable tmpHistNet = _dbManager.GetNetConfigForHistData(DateTime.Now, DateTime.Now);
                string listIds;
                listIds = resourceIDList[0].IDResource.ToString();
                for (int i = 1; i < resourceIDList.Count; i++)
                    listIds += "," + resourceIDList[i].IDResource;

                DataView dvHistData = tmpHistNet.DefaultView;
                dvHistData.RowFilter = String.Format("{0} IN ({1})", DataTableConstants.InstrRes.ID_VirtualResource, listIds);
                // Store Virtual Inst Id to record only one occurence for RowFitler
                ArrayList instIds = new ArrayList();
                foreach (DataRowView drv in dvHistData)
                {
                    Tracer.Trace(TraceLevel.INFO,
                                 this,
                                 "BuildWebHistoricalDataTableDesc() DataViewRow NetConfigId = " + drv["IDNetConfig"] +
                                 "InstID=" + drv["ID_VirtualInstrument"] + " VIName=" + drv["VIName"] + " VRID = " + drv["ID_VirtualResource"]);

                    Int32 idVirtInstr = Convert.ToInt32(drv[DataTableConstants.InstrRes.ID_VirtualInstrument]);
                    // Unlike the historical version, configuration changes are not tracked here.
                    // Every row in an instrument's first contiguous run is kept, even across
                    // configurations, and later runs of an already-seen instrument are skipped.
                    if (idVirtInstr != prevInstrumentId)
                    {
                        result = !instIds.Contains(idVirtInstr);
                        instIds.Add(idVirtInstr);
                        prevInstrumentId = idVirtInstr;
                    }
                    if (result)
                    {
                        DataRow drt = resDescDt.NewRow();
                        drt[DataTableConstants.InstrRes.ID_VirtualInstrument] = drv[DataTableConstants.InstrRes.ID_VirtualInstrument];
                        drt[DataTableConstants.InstrRes.VIName] = drv[DataTableConstants.InstrRes.VIName];
                        drt[DataTableConstants.InstrRes.ID_VirtualResource] = drv[DataTableConstants.InstrRes.ID_VirtualResource];
                        drt[DataTableConstants.InstrRes.VRName] = drv[DataTableConstants.InstrRes.VRName];
                        drt[DataTableConstants.InstrRes.ResourceType] = drv[DataTableConstants.InstrRes.ResourceType];

                        drt[DataTableConstants.InstrRes.FormatID] = drv[DataTableConstants.InstrRes.FormatID];
                        drt[DataTableConstants.InstrRes.MeasureUnitID] = drv[DataTableConstants.InstrRes.MeasureUnitID];
                        resDescDt.Rows.Add(drt);
                    }
                }
            }
            else
            {
                Tracer.Trace(TraceLevel.INFO,
                    this,
                    "BuildWebRealTimeDataTableDesc() - EMPTY INPUT RESOURCES");
            }
            return resDescDt;
        }

        /// <summary>
        /// This copies the alarm table, adds ID, class-description and note columns, and fills them
        /// row by row. The input must have the begin and end flash-alarm and class id columns and
        /// must not already contain any of the added columns.
        /// </summary>
        private DataTable AddDetailToHistAlarms(DataTable histAlarmValues)
        {
            // make copy first
            DataTable histAlarmDetail = histAlarmValues.Copy();

            histAlarmDetail.Columns.Add(new DataColumn("ID", typeof(Int32)));
            histAlarmDetail.Columns.Add(new DataColumn("ClassDescBegin", typeof(String)));
            histAlarmDetail.Columns.Add(new DataColumn("ClassDescEnd", typeof(String)));
            histAlarmDetail.Columns.Add(new DataColumn("AlmNotesBegin", typeof(String)));
            histAlarmDetail.Columns.Add(new DataColumn("AlmNotesEnd", typeof(String)));


            // MAp Classes To AlarmClassNames
            DataTable dtAlarmClasses = _dbManager.GetAlarmClassesDescription();

            // ID numbers the rows 1, 2, 3, ... in table order. AddNotificationDetails copies this
            // value into each notification row to link it to its alarm.
            int index = 1;
            foreach (DataRow dr in histAlarmDetail.Rows)
            {
                //Pour Axis
                dr["ID"] = index;

                // Class descriptions come from a single query made before the loop, whereas notes
                // are queried again for every row.
                FillAlarmClassesDescription(dtAlarmClasses, dr);
                FillAlarmNote(dr);
                index++;
            }

            return histAlarmDetail;
        }

        /// <summary>
        /// This builds one notification table for all alarm rows. Each alarm contributes rows in
        /// which its begin and end notifications sit side by side, rather than one after another.
        /// </summary>
        private DataTable BuildNotificationDetails(DataTable histAlarmDetails)
        {
            DataTable notificationDetails = new DataTable();
            notificationDetails.Columns.Add(new DataColumn("ID", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("IDAlarmBegin", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("NotifActionCodeBegin", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("NotifStateBegin", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("NotifTimeBegin", typeof(DateTime)));
            notificationDetails.Columns.Add(new DataColumn("NotifRecipientBegin", typeof(String)));
            notificationDetails.Columns.Add(new DataColumn("NotifAddressBegin", typeof(String)));

            notificationDetails.Columns.Add(new DataColumn("IDAlarmEnd", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("NotifActionCodeEnd", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("NotifStateEnd", typeof(Int32)));
            notificationDetails.Columns.Add(new DataColumn("NotifTimeEnd", typeof(DateTime)));
            notificationDetails.Columns.Add(new DataColumn("NotifRecipientEnd", typeof(String)));
            notificationDetails.Columns.Add(new DataColumn("NotifAddressEnd", typeof(String)));


            foreach (DataRow dr in histAlarmDetails.Rows)
            {
                AddNotificationDetails(notificationDetails, dr);
            }
            return notificationDetails;
        }

        /// <summary>
        /// This fills ClassDescBegin and ClassDescEnd by looking up AlarmClassID in the class
        /// table; e.g. id 3 gives the filter "AlarmClassID = 3".
        /// </summary>
        private void FillAlarmClassesDescription(DataTable alarmClasses, DataRow dr)
        {
            Int32 idClassBegin = Convert.ToInt32(dr["IDAlarmClassBegin"]);
            Int32 idClassEnd = Convert.ToInt32(dr["IDAlarmClassEnd"]);

            // An id of -1 or below leaves the description column DBNull. An id with no matching
            // class row sets it to an empty string instead.
            if(idClassBegin > -1)
            {
                // MAp Class Description
                DataRow[] foundRows = alarmClasses.Select(
                                                    String.Format("{0} = {1}", "AlarmClassID", idClassBegin));
                if (foundRows.Length > 0)
                    dr["ClassDescBegin"] = foundRows[0]["Description"].ToString();
                else
                    dr["ClassDescBegin"] = String.Empty;
            }

            if(idClassEnd > -1)
            {
                // MAp Class Description
                DataRow[] foundRows = alarmClasses.Select(
                                                String.Format("{0} = {1}", "AlarmClassID", idClassEnd));
                if (foundRows.Length > 0)
                {
                    dr["ClassDescEnd"] = foundRows[0]["Description"].ToString();
                }
                else
                {
                    dr["ClassDescEnd"] = String.Empty;
                }
            }
        }

        private void FillAlarmNote(DataRow dr)
        {
            Int32 idAlarmBegin = Convert.ToInt32(dr["IDFlashAlarmBegin"]);
            Int32 idAlarmEnd = Convert.ToInt32(dr["IDFlashAlarmEnd"]);

            ArrayList flashAlmIds = new ArrayList();
            // Only ids above -1 are queried. With both ids at -1 no query runs and both note
            // columns stay DBNull.
            if (idAlarmBegin > -1) flashAlmIds.Add(idAlarmBegin);
            if (idAlarmEnd > -1) flashAlmIds.Add(idAlarmEnd);

            if (flashAlmIds.Count > 0)
            {
                DataTable dtAlarmNotes = _dbManager.GetAlarmsNotes(flashAlmIds);
                if (dtAlarmNotes != null)
                {
                    // If several notes share an id, the last one returned wins. If the begin and
                    // end ids are equal, the same note fills both columns.
                    foreach (DataRow drNote in dtAlarmNotes.Rows)
                    {
                        Int32 currentId = Convert.ToInt32(drNote["Id_FlashAlarm"]);
                        String noteText = Convert.ToString(drNote["Note"]);

                        if (currentId == idAlarmBegin)
                            dr["AlmNotesBegin"] = noteText;

                        if (currentId == idAlarmEnd)
                            dr["AlmNotesEnd"] = noteText;
                    }
                }
            }
        }

        /// <summary>
        /// Add the Notifications of the begin and end alarms of a Hist Alarm row
        /// </summary>
        /// <param name="notificationDetails"></param>
        /// <param name="dr"></param>
        private void AddNotificationDetails(DataTable notificationDetails, DataRow dr)
        {
            // ID is the row number added by AddDetailToHistAlarms. Calling this on a table without
            // that column throws.
            Int32 idAlarm = Convert.ToInt32(dr["ID"]);
            Int32 idFlashAlarmBegin = Convert.ToInt32(dr["IDFlashAlarmBegin"]);
            Int32 idFlashAlarmEnd = Convert.ToInt32(dr["IDFlashAlarmEnd"]);

            ArrayList flashAlmIds = new ArrayList();
            if (idFlashAlarmBegin > -1) flashAlmIds.Add(idFlashAlarmBegin);
            if (idFlashAlarmEnd > -1) flashAlmIds.Add(idFlashAlarmEnd);

            if (flashAlmIds.Count > 0)
            {
                DataTable dtAlarmNotifs = _dbManager.GetAlarmsNotifications(flashAlmIds);
                if (dtAlarmNotifs != null)
                {
                    // A DataTable has a single DefaultView. The copy provides a second,
                    // independent view, because filtering one view for both ids would keep only
                    // the last filter.
                    DataTable dtAlarmNotifEnd = dtAlarmNotifs.Copy();
                    #region Isolate Notification for Begin Alarm
                    DataView dvBegin = dtAlarmNotifs.DefaultView;
                    dvBegin.RowFilter = String.Format("{0} = {1}", "Ref_IdFlashAlarm", idFlashAlarmBegin);
                    Tracer.Trace(TraceLevel.VERBOSE, this,
                        String.Format("AddNotificationDetails() Found {0} begin Notifs for Alm ID {1}", dvBegin.Count, idFlashAlarmBegin));
                    #endregion

                    #region Isolate Notification for End Alarm
                    DataView dvEnd = dtAlarmNotifEnd.DefaultView;
                    dvEnd.RowFilter = String.Format("{0} = {1}", "Ref_IdFlashAlarm", idFlashAlarmEnd);
                    Tracer.Trace(TraceLevel.VERBOSE, this,
                        String.Format("AddNotificationDetails() Found {0} end Notifs for Alm ID {1}", dvEnd.Count, idFlashAlarmEnd));
                    #endregion

                    Collection<DataRow> listOfRows;
                    // Compute the number of lines to prepare for insert in the notifctions Details
                    // No extra lines should be inserted
                    Int32 nbRowsBegin = dvBegin.Count;
                    // The number of rows is the larger of the two counts. Example: 3 begin
                    // notifications and 1 end notification give 3 rows, with end fields only in
                    // the first; if both counts are 0, one row carrying only ID is produced.
                    Int32 nbRowsEnd = dvEnd.Count;
                    if (nbRowsBegin > nbRowsEnd)
                        listOfRows = GetNotifsEmptyRows(idAlarm, nbRowsBegin, notificationDetails);
                    else
                        listOfRows = GetNotifsEmptyRows(idAlarm, nbRowsEnd, notificationDetails);

                    // Each side fills rows from the top, so the begin and end notifications of one
                    // alarm share rows by position, not by time.
                    if(nbRowsBegin > 0)
                        PopulateNotificationsEntries(idFlashAlarmBegin, dvBegin, listOfRows, true);

                    if (nbRowsEnd > 0)
                        PopulateNotificationsEntries(idFlashAlarmEnd, dvEnd, listOfRows, false);

                    // Rows are added to the table only after both sides are filled. An exception
                    // during filling therefore leaves no partial rows for this alarm.
                    InsertNotifsRows(notificationDetails, listOfRows);
                }
            }
        }

        /// <summary>
        /// The rows come from NewRow on the target table, so they have its schema but stay detached
        /// until InsertNotifsRows adds them.
        /// </summary>
        private Collection<DataRow> GetNotifsEmptyRows(int id, int rowNum, DataTable notificationDetails)
        {
            Collection<DataRow> dataRowCltn = new Collection<DataRow>();

            int rowsToInsert;
            // A count of 0 still yields one row, so every alarm that reaches this point appears at
            // least once in the notification table.
            if (rowNum == 0) 
            {
                rowsToInsert = 1;
            }
            else rowsToInsert = rowNum;

            for (int i = 0; i < rowsToInsert; i++ )
            {
                DataRow row = notificationDetails.NewRow();
                row["ID"] = id;
                dataRowCltn.Add(row);
            }
            return dataRowCltn;
        }

        private void PopulateNotificationsEntries(int idAlm, DataView dwNotif, Collection<DataRow> rowCltn, bool isBegin)
        {
            int rowsNb = 0;
            // Rows are filled from index 0 in view order. The collection was sized to the larger
            // of the two view counts, so the index stays in range.
            foreach (DataRowView drvNotif in dwNotif)
            {
                if (isBegin)
                {
                    rowCltn[rowsNb]["IDAlarmBegin"] = idAlm;
                    // update the line with the data from the notification
                    rowCltn[rowsNb]["NotifActionCodeBegin"] = drvNotif["ActionCode"];
                    rowCltn[rowsNb]["NotifStateBegin"] = drvNotif["NotifState"];
                    rowCltn[rowsNb]["NotifTimeBegin"] = drvNotif["SendNotifTime"];
                    rowCltn[rowsNb]["NotifRecipientBegin"] = drvNotif["Recipient"];
                    rowCltn[rowsNb]["NotifAddressBegin"] = drvNotif["Address"];
                }
                else
                {
                    rowCltn[rowsNb]["IDAlarmEnd"] = idAlm;
                    // update the line with the data from the notification
                    rowCltn[rowsNb]["NotifActionCodeEnd"] = drvNotif["ActionCode"];
                    rowCltn[rowsNb]["NotifStateEnd"] = drvNotif["NotifState"];
                    rowCltn[rowsNb]["NotifTimeEnd"] = drvNotif["SendNotifTime"];
                    rowCltn[rowsNb]["NotifRecipientEnd"] = drvNotif["Recipient"];
                    rowCltn[rowsNb]["NotifAddressEnd"] = drvNotif["Address"];
                }
                rowsNb++;
            }
        }

        private void InsertNotifsRows(DataTable notificationDetails, Collection<DataRow> rowCltn)
        {
            if (rowCltn != null)
            {
                // The rows must come from notificationDetails itself, as those made by
                // GetNotifsEmptyRows do; rows created by another table cannot be added.
                foreach (DataRow dr in rowCltn)
                {
                    notificationDetails.Rows.Add(dr);
                }
            }
            else
            {
                Tracer.Trace(TraceLevel.INFO, this,
                    "InsertNotifsRows() - input collection Null");
            }
        }

        /// <summary>
        /// GetRestoredDataValues
        /// </summary>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        /// <param name="netConfigId"></param>
        /// <param name="resourceIDList"></param>
        /// <param name="histDataValues"></param>
        /// <param name="histColumnDesc"></param>
        public void GetRestoredDataValues(DateTime minDate, DateTime maxDate,
                int netConfigId, IList<ProfileResourceDTO> resourceIDList,
                out DataTable histDataValues, out DataTable histColumnDesc)
        {
            try
            {
                if (minDate > maxDate)
                    throw new ArgumentException(String.Format("RenvoraDb:GetRestoredDataValues date mismatch {0}>{1}", minDate, maxDate));

                DateTime time = System.DateTime.Now;
                // Values are selected by date range alone; netConfigId only decides which restored
                // configuration describes the columns.
                DataTable dtHistProfData = _dbManager.GetRestoredDataValues(minDate, maxDate, resourceIDList);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetRestoredDataValues: Time Get Data from DB sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));

                time = System.DateTime.Now;
                // The restored pivot accepts a resource that appears twice in the description,
                // which the live pivot would reject with a duplicate column name.
                histColumnDesc = BuildWebRestoredDataTableDesc(minDate, maxDate, resourceIDList, netConfigId);
                histDataValues = BuildRestoredWebHistAndRTDataTableValues(histColumnDesc, dtHistProfData);
                Tracer.Trace(TraceLevel.VERBOSE, this, 
                    String.Format("GetRestoredDataValues: Time To Build Out DataTables sec.ms=<{0}>", 
                    System.DateTime.Now.Subtract(time).TotalSeconds));
            }
            catch (System.Exception e)
            {
                // The warning is traced under the GetHistoricalDataValues label, so log entries
                // from this method carry that name.
                Tracer.Trace(TraceLevel.WARNING, this, "GetHistoricalDataValues", e);
                throw new DbException(e);
            }
        }


        /// <summary>
        /// Uses the same row-selection rules as BuildWebHistoricalDataTableDesc, but the instrument
        /// and resource metadata come from the restored configuration configId.
        /// </summary>
        private DataTable BuildWebRestoredDataTableDesc(DateTime minDate, DateTime maxDate,
                IList<ProfileResourceDTO> resourceIDList, int configId)
        {
            // Creation of the Web Description Table
            DataTable resDescDt = null;
            Int32 prevInstrumentId = -1;
            Int32 prevNetConfigId = -1;
            bool result = true;
            if (resourceIDList.Count > 0)
            {
                resDescDt = new DataTable(DataTableConstants.HistDataTableDescritpion.HistDataTableDescription);
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ID_VirtualInstrument, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.VIName, typeof(String)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ID_VirtualResource, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.VRName, typeof(String)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.ResourceType, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.FormatID, typeof(Int32)));
                resDescDt.Columns.Add(new DataColumn(DataTableConstants.InstrRes.MeasureUnitID, typeof(Int32)));

                // The restored configuration is read by id only, so the description does not
                // depend on the date bounds passed in.
                DataTable tmpHistNet = _dbManager.GetRestoredNetConfigForHistData(configId);
                string listIds;
                listIds = resourceIDList[0].IDResource.ToString();
                for (int i = 1; i < resourceIDList.Count; i++)
                    listIds += "," + resourceIDList[i].IDResource;

                DataView dvHistData = tmpHistNet.DefaultView;
                dvHistData.RowFilter = String.Format("{0} IN ({1})", DataTableConstants.InstrRes.ID_VirtualResource, listIds);
                // Store Virtual Inst Id to record only one occurence for RowFitler
                ArrayList instIds = new ArrayList();
                foreach (DataRowView drv in dvHistData)
                {
                    Tracer.Trace(TraceLevel.INFO,
                                 this,
                                 "BuildWebHistoricalDataTableDesc() DataViewRow NetConfigId = " + drv["IDNetConfig"] +
                                 "InstID=" + drv["ID_VirtualInstrument"] + " VIName=" + drv["VIName"] + " VRID = " + drv["ID_VirtualResource"]);

                    Int32 idVirtInstr = Convert.ToInt32(drv[DataTableConstants.InstrRes.ID_VirtualInstrument]);
                    Int32 idVirtNetConfig = Convert.ToInt32(drv["IDNetConfig"]);

                    if (idVirtInstr != prevInstrumentId)
                    {
                        result = !instIds.Contains(idVirtInstr);
                        instIds.Add(idVirtInstr);
                        prevInstrumentId = idVirtInstr;
                        prevNetConfigId = idVirtNetConfig;
                    }
                    else
                    {
                        if (idVirtNetConfig != prevNetConfigId)
                        {
                            result = false;
                            prevNetConfigId = idVirtNetConfig;
                        }
                    }
                    if (result)
                    {
                        DataRow drt = resDescDt.NewRow();
                        drt[DataTableConstants.InstrRes.ID_VirtualInstrument] = drv[DataTableConstants.InstrRes.ID_VirtualInstrument];
                        drt[DataTableConstants.InstrRes.VIName] = drv[DataTableConstants.InstrRes.VIName];
                        drt[DataTableConstants.InstrRes.ID_VirtualResource] = drv[DataTableConstants.InstrRes.ID_VirtualResource];
                        drt[DataTableConstants.InstrRes.VRName] = drv[DataTableConstants.InstrRes.VRName];
                        drt[DataTableConstants.InstrRes.ResourceType] = drv[DataTableConstants.InstrRes.ResourceType];

                        drt[DataTableConstants.InstrRes.FormatID] = drv[DataTableConstants.InstrRes.FormatID];
                        drt[DataTableConstants.InstrRes.MeasureUnitID] = drv[DataTableConstants.InstrRes.MeasureUnitID];

                        resDescDt.Rows.Add(drt);
                    }
                }
            }
            else
            {
                Tracer.Trace(TraceLevel.INFO,
                    this,
                    "BuildWebHistoricalDataTableDesc() - EMPTY INPUT RESOURCES");
            }
            return resDescDt;
        }

        /// <summary> BuildRestoredWebHistAndRTDataTableValues
        /// </summary>
        /// <param name="columnDesc">Resources Description</param>
        /// <param name="resValues">List of resValues</param>
        /// <returns>DataTable With RESOURCES VALUES</returns>
        private DataTable BuildRestoredWebHistAndRTDataTableValues(DataTable columnDesc, DataTable resValues)
        {
            // Creation of the Web Description Table
            DataTable resValuesDt = null;
            DataRow dtRes = null;
            Dictionary<int, int> colIndexResIndex = new Dictionary<Int32, Int32>();

            if (columnDesc.Rows.Count > 0)
            {
                int index = 1;
                resValuesDt = new DataTable(DataTableConstants.HistDataTableDescritpion.HistDataTableDescription);
                resValuesDt.Columns.Add(new DataColumn("TimeStamp", typeof(DateTime)));
                foreach (DataRow drDescription in columnDesc.Rows)
                {
                    Int32 resId =
                        Convert.ToInt32(drDescription["ID_VirtualResource"]);
                    // A resource seen a second time gets the key resId + 10000 and the column name
                    // that goes with it. Example: resource 12 listed twice gives ResourceID_12 and
                    // ResourceID_10012. A third occurrence would try to add 10012 again and throw.
                    if (!colIndexResIndex.ContainsKey(resId))
                    {
                        resValuesDt.Columns.Add(
                                new DataColumn(
                                    "ResourceID_" + resId,
                                    typeof(double))
                                               );
                        colIndexResIndex.Add(resId, index++);
                    }
                    else
                    {
                        resValuesDt.Columns.Add(
                                new DataColumn(
                                    "ResourceID_" + (resId + 10000),
                                    typeof(double))
                                               );
                        colIndexResIndex.Add(resId + 10000, index++);
                    }
                }
                DateTime prevTimeStamp = DateTime.MinValue;
                // Values are looked up by their raw LogResID. A resource listed twice therefore
                // fills its first column, unless a value row itself carries the shifted id.
                foreach (DataRow dr in resValues.Rows)
                {
                    DateTime dataTimeStamp = Convert.ToDateTime(dr["TimeStamp"]);
                    Int32 resId = Convert.ToInt32(dr["LogResID"]);
                    double resValue = Convert.ToDouble(dr["Value"]);

                    // Get Colum From ResIndex
                    int colIndex = colIndexResIndex[resId];

                    if (dataTimeStamp != prevTimeStamp)
                    {
                        prevTimeStamp = dataTimeStamp;
                        // As in the live pivot, a row is added only when the next timestamp
                        // starts, and the last one after the loop. Cells never set stay DBNull.
                        if (dtRes != null) resValuesDt.Rows.Add(dtRes);

                        dtRes = resValuesDt.NewRow();
                        dtRes[0] = dataTimeStamp;
                        dtRes[colIndex] = resValue;


                        Tracer.Trace(TraceLevel.INFO,
                                     this,
                                     "BuildWebHistAndRTDataTableValues() - " +
                                                                    "New Row : " +
                                                                    "TIMESTAMP=" + dataTimeStamp + " COLUMN ID=" + colIndex
                                                                    + " RESID=" + resId + " VALUE=" + resValue);
                    }
                    else
                    {
                        dtRes[colIndex] = resValue;
                    }
                }
                if (dtRes != null) resValuesDt.Rows.Add(dtRes);
            }
            else
            {
                Tracer.Trace(TraceLevel.INFO,
                    this,
                    "BuildWebHistAndRTDataTableValues() - " +
                    "EMPTY RESOURCES DESCRIPTION DATATABLE");
            }
            return resValuesDt;
        }        
        #endregion //Private Methods
    }
}
