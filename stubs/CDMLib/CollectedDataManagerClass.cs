// Stand-in for the CDM COM server (CollectedDataManagerClass of Interop.CDMLib). Connected to DAM, it
// receives the values the DAMSERVER stand-in acquires, keeps the last value of each configured
// resource, raises NotifyLRsLevelANewValue when a level-A resource moves by its delta, and writes
// every value to TemporaryData of the acquired database (on flush, or every 50 values). Only the
// members the project calls.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;

namespace CDMLib
{
    public class CollectedDataManagerClass
    {
        private const int FLUSH_COUNT = 50;

        private string _server = "localhost";
        private string _database = "_AcquiredDB_x";
        private DAMSERVERLib.DAMClass _dam;
        private readonly Dictionary<int, float> _values = new Dictionary<int, float>();
        private readonly Dictionary<int, float> _levelADelta = new Dictionary<int, float>();
        private readonly Dictionary<int, float> _levelALast = new Dictionary<int, float>();
        private readonly List<KeyValuePair<int, KeyValuePair<float, DateTime>>> _pending = new List<KeyValuePair<int, KeyValuePair<float, DateTime>>>();
        private bool _levelAEnabled;

        private ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler _notifyLRsLevelANewValue;

        /// <summary>
        /// Names the database server and acquired database. This stand-in creates no EAM.
        /// </summary>
        public virtual bool BasicInitialization(string bstrNwDBServerName, string bstrNwDBName, out object pInitializEAM, object pUnkClient)
        {
            _server = bstrNwDBServerName;
            _database = bstrNwDBName;
            pInitializEAM = null;
            return true;
        }

        /// <summary>
        /// Sets the resources whose values are collected; the other settings keep their meaning for
        /// the real server only.
        /// </summary>
        public virtual bool SetCDMConfigData(int nCountryCode, int nRecentHistDuration, int nPreservedAlarms, int nPreservedEvents, object pLogVarIDsList, object pAlarmsEventIDsList, bool bNewConfig)
        {
            lock (_values)
            {
                _values.Clear();
                foreach (object id in (Array)pLogVarIDsList)
                {
                    _values[Convert.ToInt32(id)] = 0;
                }
            }
            return true;
        }

        public virtual bool ConnectToDAM()
        {
            if (_dam == null)
            {
                _dam = new DAMSERVERLib.DAMClass();
                _dam.EvAcquiredResources += OnAcquiredResources;
            }
            return true;
        }

        public virtual bool DisconnectFromDAM()
        {
            if (_dam != null)
            {
                _dam.EvAcquiredResources -= OnAcquiredResources;
                _dam.stop();
                _dam = null;
            }
            FlushPendingDataToDB();
            return true;
        }

        public virtual object GetVirtualResourcesValues(object varIDsList, bool bWithTimestamp)
        {
            Array ids = (Array)varIDsList;
            float[] result = new float[ids.Length];
            lock (_values)
            {
                for (int i = 0; i < ids.Length; i++)
                {
                    float value;
                    _values.TryGetValue(Convert.ToInt32(ids.GetValue(i)), out value);
                    result[i] = value;
                }
            }
            return result;
        }

        public virtual void EnableVirtualResourcesForEventsLevelA(bool bEnable)
        {
            _levelAEnabled = bEnable;
        }

        public virtual bool SetVirtualResourcesforEventsLevelA(object varIDsList, object varDelta)
        {
            Array ids = (Array)varIDsList;
            Array deltas = (Array)varDelta;
            lock (_values)
            {
                _levelADelta.Clear();
                _levelALast.Clear();
                for (int i = 0; i < ids.Length; i++)
                {
                    _levelADelta[Convert.ToInt32(ids.GetValue(i))] = Convert.ToSingle(deltas.GetValue(i));
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the values collected since the last flush to TemporaryData.
        /// </summary>
        public virtual bool FlushPendingDataToDB()
        {
            KeyValuePair<int, KeyValuePair<float, DateTime>>[] rows;
            lock (_pending)
            {
                rows = _pending.ToArray();
                _pending.Clear();
            }
            if (rows.Length == 0)
            {
                return true;
            }
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionString()))
                {
                    connection.Open();
                    foreach (KeyValuePair<int, KeyValuePair<float, DateTime>> row in rows)
                    {
                        using (SqlCommand command = new SqlCommand("INSERT INTO TemporaryData (LogResID, Value, TimeStamp) VALUES (@id, @value, @timestamp)", connection))
                        {
                            command.Parameters.AddWithValue("@id", row.Key);
                            command.Parameters.AddWithValue("@value", (double)row.Value.Key);
                            command.Parameters.AddWithValue("@timestamp", row.Value.Value);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        public virtual void add_NotifyLRsLevelANewValue(ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate)
        {
            _notifyLRsLevelANewValue += TheDelegate;
        }

        public virtual void remove_NotifyLRsLevelANewValue(ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate)
        {
            _notifyLRsLevelANewValue -= TheDelegate;
        }

        private void OnAcquiredResources(int handle, ref Array acqres)
        {
            bool flush = false;
            List<KeyValuePair<int, float>> moved = new List<KeyValuePair<int, float>>();
            DateTime now = DateTime.Now;
            lock (_values)
            {
                foreach (DAMSERVERLib.UDTAcquiredResource resource in acqres)
                {
                    if (!_values.ContainsKey(resource.id) || resource.nolink != 0)
                    {
                        continue;
                    }
                    _values[resource.id] = resource.value;
                    lock (_pending)
                    {
                        _pending.Add(new KeyValuePair<int, KeyValuePair<float, DateTime>>(resource.id, new KeyValuePair<float, DateTime>(resource.value, now)));
                        flush = _pending.Count >= FLUSH_COUNT;
                    }
                    float delta, last;
                    if (_levelAEnabled && _levelADelta.TryGetValue(resource.id, out delta)
                        && (!_levelALast.TryGetValue(resource.id, out last) || Math.Abs(resource.value - last) >= delta))
                    {
                        _levelALast[resource.id] = resource.value;
                        moved.Add(new KeyValuePair<int, float>(resource.id, resource.value));
                    }
                }
            }
            ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler notify = _notifyLRsLevelANewValue;
            foreach (KeyValuePair<int, float> value in moved)
            {
                if (notify != null) notify(value.Key, value.Value, now);
            }
            if (flush)
            {
                ThreadPool.QueueUserWorkItem(delegate { FlushPendingDataToDB(); });
            }
        }

        private string ConnectionString()
        {
            string server = _server;
            if (String.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) || server == "." || server == "(local)")
                server = "127.0.0.1";
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT");
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server + "," + (String.IsNullOrEmpty(port) ? "1433" : port);
            builder.InitialCatalog = _database;
            builder.UserID = "sa";
            builder.Password = String.Empty;
            return builder.ConnectionString;
        }
    }
}
