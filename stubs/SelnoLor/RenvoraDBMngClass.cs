// Stand-in for the SelnoLor RenvoraDBMng COM server (see SelnoLor.csproj). Each connection index
// names an open SqlClient connection to the SQL Server stand-in (the server name "localhost" means
// 127.0.0.1 and the port SQLSERVER_PORT, 1433 by default). SQL goes on as given; record sets are
// the ADODB stand-in's. The network check and save work on the Networks/PhysInstruments/
// PhysResources/VirtualConfHist tables of the configuration database (a new configuration also moves the
// Virtual* rows of the one it closes to the Hist_ tables).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ADODB;

namespace SelnoLor
{
    public class RenvoraDBMngClass : RenvoraDBMng
    {
        private readonly Dictionary<int, SqlConnection> _connections = new Dictionary<int, SqlConnection>();

        #region Connections

        public bool OpenConnection(out int nIndexConnection, string bstrServer, string bstrDatabaseName, bool bLogFile)
        {
            nIndexConnection = -1;
            string server = bstrServer;
            if (String.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) || server == "." || server == "(local)")
                server = "127.0.0.1";
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT");
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server + "," + (String.IsNullOrEmpty(port) ? "1433" : port);
            builder.InitialCatalog = bstrDatabaseName;
            builder.UserID = "sa";
            builder.Password = String.Empty;
            SqlConnection connection = new SqlConnection(builder.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (SqlException)
            {
                return false;
            }
            lock (_connections)
            {
                // The lowest free index, from 0: the service saves a discovery on index 0.
                nIndexConnection = 0;
                while (_connections.ContainsKey(nIndexConnection)) nIndexConnection++;
                _connections.Add(nIndexConnection, connection);
            }
            return true;
        }

        public bool CloseConnection(int ConnectionIndex, bool bLogFile)
        {
            SqlConnection connection;
            lock (_connections)
            {
                if (!_connections.TryGetValue(ConnectionIndex, out connection)) return false;
                _connections.Remove(ConnectionIndex);
            }
            connection.Close();
            return true;
        }

        private SqlConnection Get(int index)
        {
            lock (_connections)
            {
                SqlConnection connection;
                if (!_connections.TryGetValue(index, out connection))
                    throw new ArgumentException("No open connection " + index);
                return connection;
            }
        }

        #endregion

        #region SQL

        public bool SelectSQL_ReadRecordset(out object pRecset, string SQLCommand, int ConnectionIndex, bool bLogFlag)
        {
            RecordsetClass recordset = new RecordsetClass();
            recordset.Open(SQLCommand, Get(ConnectionIndex).ConnectionString, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 0);
            pRecset = recordset;
            return true;
        }

        public bool SelectSQL_ReadWriteRecordset(out object pRecset, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute)
        {
            RecordsetClass recordset = new RecordsetClass();
            recordset.Open(SQLCommand, Get(ConnectionIndex).ConnectionString, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, 0);
            pRecset = recordset;
            return true;
        }

        public bool ExecuteSQLOnly(out int AffectedRec, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute)
        {
            return Execute(out AffectedRec, SQLCommand, ConnectionIndex, true);
        }

        public bool FreeExecuteSQLOnly(out int lAffectedRec, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute)
        {
            return Execute(out lAffectedRec, SQLCommand, ConnectionIndex, true);
        }

        public bool FreeExecuteSQLOnlyNoTransaction(out int lAffectedRec, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute)
        {
            return Execute(out lAffectedRec, SQLCommand, ConnectionIndex, false);
        }

        private bool Execute(out int affected, string sql, int index, bool inTransaction)
        {
            SqlConnection connection = Get(index);
            SqlTransaction transaction = inTransaction ? connection.BeginTransaction() : null;
            try
            {
                using (SqlCommand command = new SqlCommand(sql, connection, transaction))
                {
                    command.CommandTimeout = 0;
                    affected = command.ExecuteNonQuery();
                }
                if (transaction != null) transaction.Commit();
                return true;
            }
            catch (SqlException)
            {
                if (transaction != null) transaction.Rollback();
                affected = 0;
                return false;
            }
        }

        /// <summary>
        /// Calls the stored procedure with the ADODB parameters; output and return values are
        /// written back into them.
        /// </summary>
        public bool ExecuteSPOnly(out int lAffectedRec, object pParams, string bstrSPName, int ConnectionIndex, bool bLogFlag)
        {
            Parameters parameters = (Parameters)pParams;
            using (SqlCommand command = new SqlCommand(bstrSPName, Get(ConnectionIndex)))
            {
                command.CommandType = CommandType.StoredProcedure;
                Dictionary<Parameter, SqlParameter> map = new Dictionary<Parameter, SqlParameter>();
                foreach (Parameter parameter in parameters)
                {
                    SqlParameter sqlParameter = new SqlParameter(parameter.Name, parameter.Value ?? DBNull.Value);
                    switch (parameter.Direction)
                    {
                        case ParameterDirectionEnum.adParamOutput: sqlParameter.Direction = ParameterDirection.Output; break;
                        case ParameterDirectionEnum.adParamInputOutput: sqlParameter.Direction = ParameterDirection.InputOutput; break;
                        case ParameterDirectionEnum.adParamReturnValue: sqlParameter.Direction = ParameterDirection.ReturnValue; sqlParameter.SqlDbType = SqlDbType.Int; break;
                    }
                    command.Parameters.Add(sqlParameter);
                    map.Add(parameter, sqlParameter);
                }
                try
                {
                    lAffectedRec = command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    lAffectedRec = 0;
                    return false;
                }
                foreach (KeyValuePair<Parameter, SqlParameter> pair in map)
                {
                    if (pair.Value.Direction != ParameterDirection.Input)
                        pair.Key.Value = pair.Value.Value;
                }
                return true;
            }
        }

        #endregion

        #region Physical configuration

        /// <summary>
        /// Gives back the scanned networks whose instruments differ from those stored for the same
        /// interface port (or whose port is not stored), with their instruments and resources; a
        /// stored instrument keeps its stored check flag.
        /// </summary>
        public bool CheckNewPhysConf(int nConnectionIndex, ref Array pInNetDescList, ref Array pInInstDescList, ref Array pInResDescList, out Array pOutNetDescList, out Array pOutInstDescList, out Array pOutResDescList)
        {
            SqlConnection connection = Get(nConnectionIndex);
            List<DB_NetworkDescriptor> nets = new List<DB_NetworkDescriptor>();
            List<DB_InstrumentDescriptor> instruments = new List<DB_InstrumentDescriptor>();
            List<DB_ResourceDescriptor> resources = new List<DB_ResourceDescriptor>();

            foreach (DB_NetworkDescriptor net in pInNetDescList)
            {
                Dictionary<string, int> stored = new Dictionary<string, int>();
                using (SqlCommand command = new SqlCommand(
                    "SELECT I.NetworkAddress, I.CheckFlag FROM PhysInstruments I INNER JOIN Networks N ON I.Ref_IDNet = N.ID_Network WHERE N.InterfacePort = @InterfacePort", connection))
                {
                    command.Parameters.AddWithValue("@InterfacePort", Convert.ToInt32(net.KeySerialNumber));
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            stored[Convert.ToString(reader["NetworkAddress"])] = Convert.ToInt32(reader["CheckFlag"]);
                    }
                }

                List<DB_InstrumentDescriptor> scanned = new List<DB_InstrumentDescriptor>();
                foreach (DB_InstrumentDescriptor instrument in pInInstDescList)
                {
                    if (instrument.PhysNetworkCode == net.PhysNetworkCode) scanned.Add(instrument);
                }

                bool changed = stored.Count != scanned.Count;
                foreach (DB_InstrumentDescriptor instrument in scanned)
                {
                    if (!stored.ContainsKey(instrument.NetworkAddress ?? String.Empty)) changed = true;
                }
                if (!changed) continue;

                nets.Add(net);
                foreach (DB_InstrumentDescriptor instrument in scanned)
                {
                    DB_InstrumentDescriptor copy = instrument;
                    int flag;
                    copy.CheckFlag = stored.TryGetValue(instrument.NetworkAddress ?? String.Empty, out flag)
                        ? (DB_INST_CHECK_FLAG)flag : (DB_INST_CHECK_FLAG)RenvoraDBConstants.DB_INST_CHECKSTODO;
                    instruments.Add(copy);
                    foreach (DB_ResourceDescriptor resource in pInResDescList)
                    {
                        if (resource.PhysInstrumentCode == instrument.PhysInstrumentCode) resources.Add(resource);
                    }
                }
            }

            pOutNetDescList = nets.ToArray();
            pOutInstDescList = instruments.ToArray();
            pOutResDescList = resources.ToArray();
            return true;
        }

        /// <summary>
        /// Stores the check state of each selected instrument (by interface port and address) and,
        /// with saveContext, opens a new network configuration over the current virtual instruments,
        /// closing the one already open.
        /// </summary>
        public bool SaveVirtualPhysConfig(int ConnectionIndex, ref Array pInSelectedInstruments, bool saveContext)
        {
            SqlConnection connection = Get(ConnectionIndex);
            SqlTransaction transaction = connection.BeginTransaction();
            try
            {
                foreach (DB_ReducedInstrumentDescriptor instrument in pInSelectedInstruments)
                {
                    using (SqlCommand command = new SqlCommand(
                        "UPDATE PhysInstruments SET CheckFlag = @CheckFlag WHERE NetworkAddress = @NetworkAddress " +
                        "AND Ref_IDNet IN (SELECT ID_Network FROM Networks WHERE InterfacePort = @InterfacePort)", connection, transaction))
                    {
                        command.Parameters.AddWithValue("@CheckFlag", (int)instrument.InstrumentStatus);
                        command.Parameters.AddWithValue("@NetworkAddress", instrument.InstrumentNetworkAddress ?? String.Empty);
                        command.Parameters.AddWithValue("@InterfacePort", Convert.ToInt32(instrument.PCISerialNumber));
                        command.ExecuteNonQuery();
                    }
                }
                if (saveContext)
                {
                    DateTime timeStamp = DateTime.Now;
                    bool open;
                    using (SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM VirtualConfHist", connection, transaction))
                        open = Convert.ToInt32(command.ExecuteScalar()) > 0;
                    if (open)
                    {
                        // The open configuration ends here: its instruments and resources go to the Hist_
                        // tables (from their start to now), and the current ones start with the new one.
                        using (SqlCommand command = new SqlCommand(
                            "INSERT INTO Hist_VirtualInstruments (ID_VirtualInstrument, Name, ValidateStartDate, ValidateEndDate) " +
                            "SELECT ID_VirtualInstrument, Name, ValidateStartDate, @TimeStamp FROM VirtualInstruments; " +
                            "INSERT INTO Hist_VirtualResources (ID_VirtualResource, Ref_IDVirtualInstr, Name, ResourceType, EventAlarmCode, FormatID, MeasureUnitID, ValidateStartDate, ValidateEndDate) " +
                            "SELECT ID_VirtualResource, Ref_IDVirtualInstr, Name, ResourceType, EventAlarmCode, FormatID, MeasureUnitID, ValidateStartDate, @TimeStamp FROM VirtualResources; " +
                            "UPDATE VirtualInstruments SET ValidateStartDate = @TimeStamp; UPDATE VirtualResources SET ValidateStartDate = @TimeStamp", connection, transaction))
                        {
                            command.Parameters.AddWithValue("@TimeStamp", timeStamp);
                            command.ExecuteNonQuery();
                        }
                    }
                    using (SqlCommand command = new SqlCommand(
                        "INSERT INTO VirtualConfHist (TimeStamp, StartVirtInstrID, EndVirtInstrID) " +
                        "SELECT @TimeStamp, COALESCE(MIN(ID_VirtualInstrument), 0), COALESCE(MAX(ID_VirtualInstrument), 0) FROM VirtualInstruments", connection, transaction))
                    {
                        command.Parameters.AddWithValue("@TimeStamp", timeStamp);
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
                return true;
            }
            catch (SqlException)
            {
                transaction.Rollback();
                return false;
            }
        }

        #endregion
    }
}
