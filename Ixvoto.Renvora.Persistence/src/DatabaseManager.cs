/*
 * Wraps the query texts of DatabaseConstants into DataTables through the private Fill helper,
 * which gets a connection to the chosen data source, binds any SqlParameters and fills a new
 * table. The connection, command and adapter are disposed before the table is returned, so callers
 * get detached rows. Dates and id lists become SQL text through ToSql and ToIdList and are placed
 * into the query texts with string.Format; login, permission and restored-configuration lookups
 * pass their values as parameters instead. InitializeRealTimeValue is the one method that reads
 * through a data reader, into a dictionary the caller owns. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Runs the queries of DatabaseConstants for the business layer and hands back their rows as
    /// tables: configuration, virtual network and login on the configuration database, data and
    /// alarms on the acquired-data database, the restored archive on the restore database.
    /// </summary>
    public class DatabaseManager
    {
        #region Constants

        /// <summary>
        /// Format of the dates put into the queries, read back by CONVERT(datetime, x, 120).
        /// </summary>
        private const string ODBC_CANONICAL_DATE = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Seconds apart two validity timestamps of one network configuration may be.
        /// </summary>
        private const int CONFIGURATION_TIME_TOLERANCE = 2;

        private const string ALARM_RESOURCES_CONDITION = " AND VR.ResourceType = 4 ";
        private const string VALUE_RESOURCES_CONDITION = " AND VR.ResourceType != 4 ";
        private const string RESTORED_CONFIGURATION_CONDITION = " WHERE HVI.IdVirtualConf = @IDNetConfig";

        #endregion

        #region Real time

        /// <summary>
        /// Adds one value per logical resource to the caller's dictionary. A key already present is
        /// kept, so for each LogResID only the first row read counts and later rows with that id
        /// are skipped.
        /// </summary>
        public void InitializeRealTimeValue(ref Dictionary<int, CdmValue> realTimeValues, int numberOfNetResources)
        {
            using (SqlConnection connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAcquiredDB))
            using (SqlCommand command = new SqlCommand(DatabaseConstants.RealTimeInit, connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    int logResID = Convert.ToInt32(reader["LogResID"]);
                    if (!realTimeValues.ContainsKey(logResID))
                        realTimeValues.Add(logResID, new CdmValue(Convert.ToDateTime(reader["Timestamp"]), logResID, Convert.ToDouble(reader["Value"])));
                    // The target counts entries that were already there: with 3 entries and
                    // numberOfNetResources 5, two new ids end the loop. If the target is never
                    // reached, the reader is read to its end.
                    if (realTimeValues.Count == numberOfNetResources)
                        break;
                }
            }
        }

        public DataTable GetVirtualNetworkAlarms()
        {
            return Fill(DataSourceType.RenvoraConfigDB, string.Format(DatabaseConstants.VirtualNetwork, ALARM_RESOURCES_CONDITION));
        }

        public DataTable GetVirtualNetworkResources()
        {
            return Fill(DataSourceType.RenvoraConfigDB, string.Format(DatabaseConstants.VirtualNetwork, VALUE_RESOURCES_CONDITION));
        }

        public DataTable GetVirtualNetworkAll()
        {
            return Fill(DataSourceType.RenvoraConfigDB, string.Format(DatabaseConstants.VirtualNetwork, string.Empty));
        }

        /// <summary>
        /// The newest network configuration id, or -1 when none is stored.
        /// </summary>
        public int GetLastVirtualNetworkConfigId()
        {
            // An empty result and a NULL IDNetConfig both give -1.
            DataTable table = Fill(DataSourceType.RenvoraConfigDB, DatabaseConstants.RenvoraLastNetConfigId);
            if (table.Rows.Count == 0 || table.Rows[0]["IDNetConfig"] == DBNull.Value)
                return -1;
            return Convert.ToInt32(table.Rows[0]["IDNetConfig"]);
        }

        public DataTable GetAlarmStatus()
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, DatabaseConstants.AlarmStatus);
        }

        public DataTable GetPlantAlarmStatus()
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, DatabaseConstants.PlantAlarmStatus);
        }

        #endregion

        #region Login

        /// <summary>
        /// True when an active user of an active group has this name and password.
        /// </summary>
        public bool Login(string userName, string password)
        {
            // A null name or password is sent as an empty string, so each parameter carries a
            // value. Any returned row counts as a successful login.
            DataTable table = Fill(DataSourceType.RenvoraConfigDB, DatabaseConstants.RenvoraLogin,
                new SqlParameter("@UserName", userName ?? string.Empty),
                new SqlParameter("@Password", password ?? string.Empty));
            return table.Rows.Count > 0;
        }

        public DataTable GetSingleUserPermissions(string userName)
        {
            return Fill(DataSourceType.RenvoraConfigDB, DatabaseConstants.SingleUserPermissions,
                new SqlParameter("@UserName", userName ?? string.Empty));
        }

        /// <summary>
        /// True when a connection to the configuration database can be obtained; it is disposed at
        /// once. Any exception is traced as a warning and reported as false instead of being
        /// thrown.
        /// </summary>
        public bool IsSqlStarted()
        {
            try
            {
                using (ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraConfigDB))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, "IsSqlStarted()", ex);
                return false;
            }
        }

        public DataTable GetDictionaryStrings(int languageCode)
        {
            // The language code is formatted straight into the query text.
            return Fill(DataSourceType.RenvoraConfigDB, string.Format(DatabaseConstants.DictionaryStrings, languageCode));
        }

        #endregion

        #region Network configurations

        public DataTable GetNetConfigShortInfo()
        {
            return Fill(DataSourceType.RenvoraConfigDB, DatabaseConstants.NetworkConfigShortInfo);
        }

        public DataTable GetNetConfigForHistData(DateTime minDate, DateTime maxDate)
        {
            // Both dates go in as ODBC canonical text, and the tolerance of 2 seconds fills the
            // third placeholder of the query.
            return Fill(DataSourceType.RenvoraConfigDB, string.Format(DatabaseConstants.NetConfigForHistData, ToSql(minDate), ToSql(maxDate), CONFIGURATION_TIME_TOLERANCE));
        }

        public DataTable GetNetConfigForHistAlarms(DateTime minDate, DateTime maxDate)
        {
            return Fill(DataSourceType.RenvoraConfigDB, string.Format(DatabaseConstants.NetConfigForHistAlarms, ToSql(minDate), ToSql(maxDate), CONFIGURATION_TIME_TOLERANCE));
        }

        public DataTable GetAllRestoredNetConfigs()
        {
            return Fill(DataSourceType.RenvoraRestoreDB, DatabaseConstants.NetConfigForHistRestoredAllConfigurations);
        }

        public DataTable GetRestoredNetConfigForHistAlarms(int netConfigId)
        {
            return Fill(DataSourceType.RenvoraRestoreDB, string.Format(DatabaseConstants.NetConfigForHistRestoredAlarms, netConfigId));
        }

        public DataTable GetRestoredNetConfigForHistData(int netConfigId)
        {
            // The WHERE clause is appended to the restored query, and the configuration id is
            // bound as @IDNetConfig.
            return Fill(DataSourceType.RenvoraRestoreDB, DatabaseConstants.NetConfigForHistRestoredData + RESTORED_CONFIGURATION_CONDITION,
                new SqlParameter("@IDNetConfig", netConfigId));
        }

        #endregion

        #region Historical data and alarms

        public DataTable GetHistoricalDataValues(DateTime minDate, DateTime maxDate, IList<ProfileResourceDTO> resources)
        {
            // With an empty resource list ToIdList gives "-1", so the IN list matches no row
            // instead of being an empty IN (), which T-SQL rejects.
            return Fill(DataSourceType.RenvoraAcquiredDB, string.Format(DatabaseConstants.HistoricalData, ToSql(minDate), ToSql(maxDate), ToIdList(resources)));
        }

        public DataTable GetTemporaryDataValues(DateTime minDate, DateTime maxDate, IList<ProfileResourceDTO> resources)
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, string.Format(DatabaseConstants.TemporaryData, ToSql(minDate), ToSql(maxDate), ToIdList(resources)));
        }

        public DataTable GetRestoredDataValues(DateTime minDate, DateTime maxDate, IList<ProfileResourceDTO> resources)
        {
            return Fill(DataSourceType.RenvoraRestoreDB, string.Format(DatabaseConstants.RestoredData, ToSql(minDate), ToSql(maxDate), ToIdList(resources)));
        }

        public DataTable GetHistoricalAlarmValues(DateTime minDate, DateTime maxDate)
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, string.Format(DatabaseConstants.AlarmHistory, ToSql(minDate), ToSql(maxDate)));
        }

        public DataTable GetRestoredHistoricalAlarmValues(DateTime minDate, DateTime maxDate)
        {
            return Fill(DataSourceType.RenvoraRestoreDB, string.Format(DatabaseConstants.RestoredAlarmHistory, ToSql(minDate), ToSql(maxDate)));
        }

        public DataTable GetAlarmsNotes(ArrayList flashAlarmIds)
        {
            // The elements of the ArrayList are turned into numbers by Convert.ToInt32 inside
            // ToIdList.
            return Fill(DataSourceType.RenvoraAcquiredDB, string.Format(DatabaseConstants.AlarmNotes, ToIdList(flashAlarmIds)));
        }

        public DataTable GetAlarmsNotifications(ArrayList flashAlarmIds)
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, string.Format(DatabaseConstants.AlarmNotifications, ToIdList(flashAlarmIds)));
        }

        public DataTable GetAlarmClassesDescription()
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, DatabaseConstants.AlarmClassesDictionary);
        }

        public DataTable GetAlarmClassesDescription(int languageId)
        {
            return Fill(DataSourceType.RenvoraAcquiredDB, string.Format(DatabaseConstants.AlarmClassesDictionaryByCountryCode, languageId));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Traces the SQL at verbose level, then adds the parameters; with none, the params array
        /// is empty and nothing is added. SqlDataAdapter.Fill opens a closed connection itself and
        /// returns it to its earlier state. Exceptions are not caught here and reach the caller.
        /// </summary>
        private DataTable Fill(DataSourceType dataSource, string sql, params SqlParameter[] parameters)
        {
            Tracer.Trace(TraceLevel.Verbose, this, "Fill() - " + sql);
            DataTable table = new DataTable();
            using (SqlConnection connection = ADONETHelper.SQLServer.GetConnection(dataSource))
            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.Parameters.AddRange(parameters);
                adapter.Fill(table);
            }
            return table;
        }

        private static string ToSql(DateTime date)
        {
            // The invariant culture keeps the separators fixed whatever the machine culture is,
            // and HH gives 24-hour time, matching style 120.
            return date.ToString(ODBC_CANONICAL_DATE, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The ids as a comma-separated list of numbers for an IN clause; -1 (no row) when empty.
        /// </summary>
        private static string ToIdList(IEnumerable ids)
        {
            StringBuilder list = new StringBuilder();
            foreach (object id in ids)
            {
                // A ProfileResourceDTO gives its IDResource; any other element goes through
                // Convert.ToInt32, so a null element becomes 0 and non-numeric text throws. For
                // example, the ids 5 and 12 give "5,12".
                int value = id is ProfileResourceDTO ? ((ProfileResourceDTO)id).IDResource : Convert.ToInt32(id);
                if (list.Length > 0) list.Append(',');
                list.Append(value.ToString(CultureInfo.InvariantCulture));
            }
            return list.Length > 0 ? list.ToString() : "-1";
        }

        #endregion
    }
}
