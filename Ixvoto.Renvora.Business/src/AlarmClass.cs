/*
 * Loads an alarm class's configuration from SQL Server, lets callers edit it in memory, and writes
 * it back or deletes it. GetAllAlarmClasses and GetAlarmClass read only the name and a
 * comma-separated action code string. The list properties then fill themselves on first access:
 * actions, receivers and digital outputs are parsed from that string, while responsivity periods,
 * device ids and triggered alarms each come from their own query. Save validates and fills in
 * defaults, gives a new class an id, rebuilds the action code string from the lists, and rewrites
 * the class's rows in one transaction. DeleteAlarmClass checks that a class may be removed, then
 * deletes its rows in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Alarm class: defines which alarms trigger which actions, receivers and digital outputs.
    /// </summary>
    public class AlarmClass : IAlarmClass
    {
        /// <summary>
        /// -1 marks a class that has not been stored yet. The lazy list getters skip their database
        /// loads while it is -1. Save replaces it with the next free id and puts -1 back if that
        /// save does not commit.
        /// </summary>
        private int _id;
        /// <summary>
        /// Passed to every action, receiver and alarm lookup so that their texts come back in this
        /// language.
        /// </summary>
        private int _languageID;
        /// <summary>
        /// Resolved once in the constructor and used to fetch localized messages for the validation
        /// exceptions in checkValuesBeforeSave.
        /// </summary>
        private string _cultureCode;
        private string _name;
        /// <summary>
        /// This field and the five list fields below stay null until their property is first read.
        /// The getter then creates the list, fills it, and afterwards returns the same live
        /// instance.
        /// </summary>
        private List<IResponsivityPeriod> _responsivityPeriods;
        private List<IAlarmClassAction> _actions;
        private List<IReceiver> _receivers;
        private IList<IAlarmClassDigitalOutput> _digitalOutputs;
        private IList<ITriggeredAlarm> _triggeredAlarms;
        private IList<int> _devicesIDsList;
        /// <summary>
        /// Comma-separated tokens. A plain number is an action id, a token starting with
        /// RECEIVER_ID_PREFIX is a receiver id, and a token starting with DIGITALOUTPUT_ID_PREFIX
        /// is handed whole to the digital output lookup. For example, "2,#12" means action 2 plus
        /// receiver 12.
        /// </summary>
        private string _actionCodesList = string.Empty;

        /// <summary>
        /// The class with this id is the default one. It is left out of max-id detection, it cannot
        /// be deleted, and Save only updates its AlarmClasses row.
        /// </summary>
        private const int DEFAULT_CLASS_ID = 9999;
        /// <summary>
        /// Written as CountryCode when a dictionary row is inserted, and used to pick the row to
        /// change when one is updated.
        /// </summary>
        private const int COUNTRY_CODE_FOR_ALARMS = 39;

        /// <summary>
        /// Also written in front of receiver ids by refreshActionCodesList, so that
        /// createReceiversListFromDB can strip it again when parsing.
        /// </summary>
        public const string RECEIVER_ID_PREFIX = "#";
        private const string DIGITALOUTPUT_ID_PREFIX = "@";

        /// <summary>
        /// Written as Ref_PlantID on every alarmClassesConnection row that Save inserts.
        /// </summary>
        private const int PLANT_ID_FIXED_VALUE = 1;

        private const short MAX_NAME_LEN = 50;


        #region Constructor - Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="alarmClassID">AlarmClassID</param>
        /// <param name="languageID">Language identifier</param>
        internal AlarmClass(int alarmClassID, int languageID)
        {
            _id = alarmClassID;
            _languageID = languageID;
            // Looked up here so that validation can throw localized messages without another
            // lookup at save time.
            _cultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(_languageID);
        }
        #endregion

        #region Private Method - Constructor
        /// <summary>
        /// Class containing the list of the actions to do
        /// </summary>
        private string ActionCodesList
        {
            get { return _actionCodesList; }
            set { _actionCodesList = value; }
        }

        /// <summary>
        /// Parse information from the property ActionCodesList and create corresponding objects
        /// </summary>
        private void createActionsListFromDB()
        {
            AlarmClassAction objItem = null;
            // These flags add at most one OperatorListener action and one DigitalOutput action,
            // however many receiver or output tokens appear. For example, "#4,#7,2" gives the
            // listener action once plus action 2. A flag is cleared only when the lookup returns
            // an item, so a null result is tried again on the next matching token.
            bool bListenerOk = true;
            bool bDigitalOutputOk = true;

            // A null or empty code string leaves the action list empty.
            if (ActionCodesList == null || ActionCodesList.Length == 0)
            {
                return;
            }
            string[] actions = ActionCodesList.Split(',');
            foreach (string item in actions)
            {
                if (item.StartsWith(RECEIVER_ID_PREFIX))
                {
                    if (bListenerOk)
                    {
                        objItem = AlarmClassAction.GetItem((int)EnumeratedActionType.OperatorListener, _languageID);
                        if (objItem != null)
                        {
                            _actions.Add(objItem);
                            bListenerOk = false;
                        }
                    }
                }
                else if (item.StartsWith(DIGITALOUTPUT_ID_PREFIX))
                {
                    if (bDigitalOutputOk)
                    {
                        objItem = AlarmClassAction.GetItem((int)EnumeratedActionType.DigitalOutput, _languageID);
                        if (objItem != null)
                        {
                            _actions.Add(objItem);
                            bDigitalOutputOk = false;
                        }
                    }
                }
                else
                {
                    // Any token without a prefix must be an integer, or int.Parse throws a
                    // FormatException and the Actions getter fails. Ids that the lookup does not
                    // find are skipped.
                    objItem = AlarmClassAction.GetItem(int.Parse(item), _languageID);
                    if (objItem != null)
                    {
                        _actions.Add(objItem);
                    }
                }
            }
        }

        /// <summary>
        /// Parse information from the property ActionCodesList and create corresponding objects
        /// </summary>
        private void createReceiversListFromDB()
        {
            if (ActionCodesList == null || ActionCodesList.Length == 0)
            {
                return;
            }
            string[] actions = ActionCodesList.Split(',');
            foreach (string item in actions)
            {
                if (item.StartsWith(RECEIVER_ID_PREFIX))
                {
                    RecipientsManager recipientsManager = new RecipientsManager();
                    // The prefix is removed before parsing, so "#12" asks for receiver 12.
                    // Receivers the manager cannot find are dropped, and the next save's
                    // refreshActionCodesList will not write them back.
                    IReceiver receiver = recipientsManager.GetReceiver(int.Parse(item.Substring(RECEIVER_ID_PREFIX.Length)), _languageID);
                    if (receiver != null)
                    {
                        _receivers.Add(receiver);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve list of virtual instruments id knowing the alarm class id
        /// </summary>
        private void createDevicesListFromDB()
        {
            SqlConnection sqlConn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);
                cmd = sqlConn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure returns the device rows linked to this class id. Only the
                // Ref_IdVIClass column is read.
                cmd.CommandText = "st_InstrConnByClass";
                cmd.Parameters.Add("@ClassID", System.Data.SqlDbType.Int);
                cmd.Parameters[0].Value = _id;

                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Rows with a NULL device id are skipped. The cast below needs the column to
                    // hold an int.
                    if (!(reader["Ref_IdVIClass"] == null) & !(reader["Ref_IdVIClass"] == System.DBNull.Value))
                    {
                        _devicesIDsList.Add((int)reader["Ref_IdVIClass"]);
                    }
                }
            }
            finally
            {
                // Runs even when the query throws, so the reader and connection are closed on
                // every path.
                ADONETHelper.SQLServer.CloseReader(reader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
        }

        /// <summary>
        /// Parse information from the property ActionCodesList and create the digital output objects
        /// </summary>
        private void createDigitalOutputsListFromDB()
        {
            AlarmClassDigitalOutput objItem = null;

            if (ActionCodesList == null || ActionCodesList.Length == 0)
            {
                return;
            }
            string[] actions = ActionCodesList.Split(',');
            foreach (string item in actions)
            {
                if (item.StartsWith(DIGITALOUTPUT_ID_PREFIX))
                {
                    // The whole token, including its prefix, is passed to the lookup. Unknown
                    // outputs are skipped.
                    objItem = AlarmClassDigitalOutput.GetItem(item);
                    if (objItem != null)
                    {
                        _digitalOutputs.Add(objItem);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve list of triggered alarms knowing the alarm class id
        /// </summary>
        private void createTriggeredAlarmsListFromDB()
        {
            SqlConnection sqlConn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);
                // The inner DISTINCT collapses identical (alarm code, state) pairs repeated across
                // devices. Grouping by code then gives how many different states exist and their
                // sum. Save writes state 1 for Begin and 0 for End. For example, rows
                // (5,1),(5,0),(5,1) become (5,1),(5,0), so code 5 gets count 2 and sum 1.
                string strSQL =
                    @"
                    select 
                        Ref_AlarmCode, count(alarmstate), sum(alarmstate) 
                    from 
                        (select distinct Ref_AlarmCode,AlarmState from AlarmClassesConnection where Ref_AlarmClassID = @Ref_AlarmClassID ) xx 
                    group by 
                        Ref_AlarmCode
                ";

                cmd = sqlConn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add("@Ref_AlarmClassID", System.Data.SqlDbType.Int);
                cmd.Parameters[0].Value = _id;

                reader = cmd.ExecuteReader();
                AvailableAlarm availableAlarm = null;
                TriggeredAlarm triggeredAlarm = null;
                while (reader.Read())
                {
                    if (!reader.GetSqlInt32(0).IsNull)
                    {
                        // Alarm codes with no available-alarm entry in this language are left out
                        // of the list.
                        availableAlarm = AvailableAlarm.GetItem(reader.GetSqlInt32(0).Value, _languageID);
                        if (availableAlarm != null)
                        {
                            triggeredAlarm = new TriggeredAlarm(availableAlarm);
                            // Both states are present, so the alarm is configured for both its
                            // begin and its end.
                            if (reader.GetSqlInt32(1).Value == 2)
                            {
                                triggeredAlarm.Begin = true;
                                triggeredAlarm.End = true;
                            }
                            else
                            {
                                // With a single state, the sum is that state's value. Any other
                                // value leaves Begin and End as TriggeredAlarm's constructor set
                                // them.
                                if (reader.GetSqlInt32(2).Value == 0) //there is one row and with value = 0
                                {
                                    triggeredAlarm.Begin = false;
                                    triggeredAlarm.End = true;
                                }
                                else if (reader.GetSqlInt32(2).Value == 1) //there is one row and with value = 1
                                {
                                    triggeredAlarm.Begin = true;
                                    triggeredAlarm.End = false;
                                }
                            }

                            _triggeredAlarms.Add(triggeredAlarm);
                        }
                    }
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(reader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
        }

        /// <summary>
        /// Retrieve list of responsivity periods knowing the alarm class id
        /// </summary>
        private void createPeriodsListFromDB()
        {
            SqlConnection sqlConn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;
            ResponsivityPeriod period = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);
                // Periods come through the Rel_ISetAlarmClass link table, with inclusive links
                // returned first.
                string query =
                    @"
                    SELECT I.IDSet, I.Description FROM IntervalSets I INNER JOIN Rel_ISetAlarmclass R
                    on I.IDSet = R.Ref_IDSet 
                    where R.Ref_IDAlarmClass = @Ref_IDAlarmClass order by inclusive desc";

                cmd = sqlConn.CreateCommand();
                cmd.CommandText = query;

                cmd.Parameters.Add("@Ref_IDAlarmClass", System.Data.SqlDbType.Int);
                cmd.Parameters["@Ref_IDAlarmClass"].Value = ID;

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // The description is optional; a NULL leaves the period's default in place.
                    period = new ResponsivityPeriod(reader.GetSqlInt32(0).Value);
                    if (!reader.GetSqlString(1).IsNull)
                    {
                        period.Description = reader.GetSqlString(1).Value;
                    }
                    _responsivityPeriods.Add(period);
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(reader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }

        }

        /// <summary>
        /// Returns the highest class id other than DEFAULT_CLASS_ID, or 0 when no such row exists.
        /// Save adds 1, so ids 1, 2 and 9999 lead to a new id of 3, and an empty table leads to 1.
        /// Only the reader is closed here; the caller owns the connection. This runs before Save
        /// starts its transaction.
        /// </summary>
        private int detectMaxAlarmClassIDFromDB(SqlConnection sqlConn)
        {
            SqlDataReader reader = null;
            int maxClassID = 0;
            try
            {
                // The only value placed into this string is the DEFAULT_CLASS_ID constant.
                string sqlQuery = string.Format("select max(AlarmClassID) from AlarmClasses where AlarmClassID <> {0}", DEFAULT_CLASS_ID);
                reader = ADONETHelper.SQLServer.ExecuteReader(sqlConn, sqlQuery);
                if (reader.Read())
                {
                    if (!reader.GetSqlInt32(0).IsNull)
                    {
                        maxClassID = reader.GetSqlInt32(0).Value;
                    }
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(reader);
            }

            return maxClassID;
        }

        #endregion

        #region Private Method - Save
        /// <summary>
        /// Checks values before save data
        /// </summary>
        private void checkValuesBeforeSave()
        {
            // This also changes the object: it may add a default period and fill Alarms. Save
            // calls it while a new object's _id is still -1, so the lazy lists it touches start
            // empty and are not loaded from the database.
            if (string.IsNullOrEmpty(this.Name))
            {
                Ixvoto.Common.BusinessLayerException bex = new Ixvoto.Common.BusinessLayerException("Mandatory data are missing");
                bex.DictionaryModuleId = (int)DictionaryModuleType.Renvora;
                bex.DictionaryLabelId = 1146; /*This value is required*/
                throw bex;
            }
            if (this.Name.Length > MAX_NAME_LEN)
            {
                Ixvoto.Common.BusinessLayerException bex = new Ixvoto.Common.BusinessLayerException("The typed value is too long");
                bex.DictionaryModuleId = (int)DictionaryModuleType.Renvora;
                bex.DictionaryLabelId = 1310; /*The typed value is too long*/
                throw bex;
            }

            // Reading ResponsivityPeriods here may load it from the database for a stored class. A
            // period whose ID is -1 is rejected before any database write.
            foreach (IResponsivityPeriod period in this.ResponsivityPeriods)
            {
                if (period.ID == -1)
                {
                    throw new Ixvoto.Common.BusinessLayerException(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)DictionaryModuleType.Renvora, 1298));//All the periods in this list must exist
                }
            }

            // Alarms without devices are an error. This check runs before the auto-fill below, so
            // that fill can only apply when devices exist.
            if (this.DevicesIDsList.Count == 0 && this.Alarms.Count > 0)
            {
                throw new Ixvoto.Common.BusinessLayerException(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)DictionaryModuleType.Renvora, 1299));//The Alarms listed must be configured with some device
            }

            // A class with no periods is given the period with id 10000 before saving. Because
            // this runs after the -1 check above, that added period is not checked again.
            if (this.ResponsivityPeriods.Count == 0)
            {
                //add default responsivity period value
                this.ResponsivityPeriods.Add(ResponsivityPeriod.GetItem(10000));
            }

            // Devices with no alarms get every available alarm, each marked Begin and End. Save
            // then links each one to every device.
            if (this.DevicesIDsList.Count > 0 && this.Alarms.Count == 0)
            {
                IList<IAvailableAlarm> availableAlarms = AvailableAlarm.GetAllAvailableAlarms(_languageID);
                if (availableAlarms.Count == 0)
                {
                    // This throws only when the device list is non-empty and no available alarm
                    // exists to fill Alarms.
                    throw new Ixvoto.Common.BusinessLayerException(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)DictionaryModuleType.Renvora, 1300));//At least one alarm must exists as available alarm
                }

                TriggeredAlarm triggeredAlarm = null;
                foreach (IAvailableAlarm a in availableAlarms)
                {
                    triggeredAlarm = new TriggeredAlarm(a);
                    triggeredAlarm.Begin = true;
                    triggeredAlarm.End = true;
                    this.Alarms.Add(triggeredAlarm);
                }
            }
        }

        /// <summary>
        /// Rebuilds the code string from the three lists. OperatorListener and DigitalOutput
        /// actions are left out, because createActionsListFromDB derives them from the prefixed
        /// tokens. Reading Actions, Receivers and DigitalOutputs here triggers any lazy parse of
        /// the old string before it is overwritten at the end. For example, actions 2 and 3 plus
        /// the listener action, with receiver 12, build ",2,3,#12".
        /// </summary>
        private void refreshActionCodesList()
        {
            string listString = string.Empty;

            foreach (IAlarmClassAction action in this.Actions)
            {
                if (action.EnumeratedValue != EnumeratedActionType.OperatorListener && action.EnumeratedValue != EnumeratedActionType.DigitalOutput)
                {
                    listString += string.Format(",{0}", action.ID);
                }
            }
            foreach (IReceiver rec in this.Receivers)
            {
                listString += string.Format(",{0}{1}", RECEIVER_ID_PREFIX, rec.ID);
            }
            foreach (IAlarmClassDigitalOutput digOut in this.DigitalOutputs)
            {
                listString += string.Format(",{0}", digOut.ID);
            }
            if (listString.Length > 0)
            {
                // Drops the leading comma, so ",2,3,#12" becomes "2,3,#12". When all lists are
                // empty the result stays an empty string.
                listString = listString.Substring(1);
            }
            this.ActionCodesList = listString;

        }

        #endregion

        #region IAlarmClass Members
        /// <summary>
        /// class unique identifier
        /// </summary>
        /// <value>The ID.</value>
        public int ID
        {
            get { return _id; }
        }

        /// <summary>
        /// class description
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Returns the value indicating if the AlarmClass is one of the default ones previosly configured
        /// </summary>
        /// <value>Returns true if the current AlarmClass is the default one</value>
        public bool IsDefaultAlarmClass
        {
            // True only for the id held in DEFAULT_CLASS_ID. Save and checkBeforeDelete both check
            // this.
            get { return _id == DEFAULT_CLASS_ID; }
        }

        /// <summary>
        /// Flag indicating if the class is enabled
        /// </summary>
        /// <value>Always true</value>
        public bool Enabled
        {
            get { return true; }
            // Any value other than true throws an InvalidOperationException, so the class cannot
            // be disabled.
            set
            {
                if (value != true)
                {
                    throw new InvalidOperationException("Only true value is allowed");
                }
            }
        }

        /// <summary>
        /// Responsivity periods in which the alarm class is active
        /// </summary>
        /// <value>List of responsivity periods</value>
        public IList<IResponsivityPeriod> ResponsivityPeriods
        {
            get
            {
                // On first read a new list is created. It is loaded from the database only for a
                // stored class (_id is not -1). Callers edit this live list, and Save writes what
                // it holds.
                if (_responsivityPeriods == null)
                {
                    _responsivityPeriods = new List<IResponsivityPeriod>();
                    if (_id != -1)
                    {
                        createPeriodsListFromDB();
                    }
                }
                return _responsivityPeriods;
            }
        }

        /// <summary>
        /// Built on first read by parsing the code string, for a stored class only. Edits to this
        /// list reach the database through refreshActionCodesList during Save.
        /// </summary>
        public IList<IAlarmClassAction> Actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = new List<IAlarmClassAction>();
                    if (_id != -1)
                    {
                        createActionsListFromDB();
                    }
                }
                return _actions;
            }
        }

        /// <summary>
        /// Parsed from the receiver tokens of the code string on first read. Save writes them back
        /// as prefixed tokens.
        /// </summary>
        public IList<IReceiver> Receivers
        {
            get
            {
                if (_receivers == null)
                {
                    _receivers = new List<IReceiver>();
                    if (_id != -1)
                    {
                        createReceiversListFromDB();
                    }
                }
                return _receivers;
            }
        }

        /// <summary>
        /// Parsed from the digital output tokens of the code string on first read. Save writes each
        /// item's ID back into the string.
        /// </summary>
        public IList<IAlarmClassDigitalOutput> DigitalOutputs
        {
            get
            {
                if (_digitalOutputs == null)
                {
                    _digitalOutputs = new List<IAlarmClassDigitalOutput>();
                    if (_id != -1)
                    {
                        createDigitalOutputsListFromDB();
                    }
                }
                return _digitalOutputs;
            }
        }

        /// <summary>
        /// Device ids come from a stored procedure on first read. Save pairs each one with every
        /// alarm in Alarms.
        /// </summary>
        public IList<int> DevicesIDsList
        {
            get
            {
                if (_devicesIDsList == null)
                {
                    _devicesIDsList = new List<int>();
                    if (_id != -1)
                    {
                        createDevicesListFromDB();
                    }
                }
                return _devicesIDsList;
            }
        }

        /// <summary>
        /// Loaded on first read from the states stored in AlarmClassesConnection. Save turns each
        /// entry's Begin and End flags back into rows.
        /// </summary>
        public IList<ITriggeredAlarm> Alarms
        {
            get
            {
                if (_triggeredAlarms == null)
                {
                    _triggeredAlarms = new List<ITriggeredAlarm>();
                    if (_id != -1)
                    {
                        createTriggeredAlarmsListFromDB();
                    }
                }
                return _triggeredAlarms;
            }
        }
        #endregion

        /// <summary>
        /// Returns one instance per row of Vw_AlarmClasses, in id order, holding only the name and
        /// code string. Each instance then opens its own connections when its lists are first read.
        /// </summary>
        internal static IList<IAlarmClass> GetAllAlarmClasses(int languageID)
        {
            List<IAlarmClass> list = new List<IAlarmClass>();
            SqlConnection conn = null;
            SqlDataReader reader = null;

            AlarmClass alarmClass = null;

            try
            {
                conn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);
                string strSQL = "select AlarmClassID,Description,ActionCodesList from Vw_AlarmClasses order by AlarmClassID";
                reader = ADONETHelper.SQLServer.ExecuteReader(conn, strSQL);

                while (reader.Read())
                {
                    // The id column is read with .Value, so a NULL id throws instead of being
                    // skipped.
                    alarmClass = new AlarmClass(reader.GetSqlInt32(0).Value, languageID);
                    if (!reader.GetSqlString(1).IsNull)
                    {
                        alarmClass.Name = reader.GetSqlString(1).Value;
                    }
                    if (!reader.GetSqlString(2).IsNull)
                    {
                        alarmClass.ActionCodesList = reader.GetSqlString(2).Value;
                    }
                    list.Add(alarmClass);
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(reader);
                ADONETHelper.SQLServer.CloseConnection(conn);
            }
            return list;
        }

        /// <summary>
        /// Returns null when no row matches the id. The instance it returns has only the name and
        /// code string filled.
        /// </summary>
        internal static AlarmClass GetAlarmClass(int alarmClassID, int languageID)
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;

            AlarmClass alarmClass = null;

            try
            {
                conn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);
                string strSQL = "select Description,ActionCodesList from Vw_AlarmClasses where AlarmClassID = @AlarmClassID";

                cmd = conn.CreateCommand();
                cmd.CommandText = strSQL;
                cmd.Parameters.Add("@AlarmClassID", System.Data.SqlDbType.Int);
                cmd.Parameters["@AlarmClassID"].Value = alarmClassID;
                cmd.Prepare();

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    alarmClass = new AlarmClass(alarmClassID, languageID);
                    if (!reader.GetSqlString(0).IsNull)
                    {
                        alarmClass.Name = reader.GetSqlString(0).Value;
                    }
                    if (!reader.GetSqlString(1).IsNull)
                    {
                        alarmClass.ActionCodesList = reader.GetSqlString(1).Value;
                    }
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(reader);
                ADONETHelper.SQLServer.CloseConnection(conn);
            }
            return alarmClass;
        }

        /// <summary>
        /// Deletion is refused for the default class and for any class still referenced by a
        /// FlashAlarms row. This runs on the caller's connection before its transaction begins.
        /// </summary>
        private static void checkBeforeDelete(int alarmClassID, SqlConnection sqlConn)
        {

            if (alarmClassID == DEFAULT_CLASS_ID)
            {
                Ixvoto.Common.BusinessLayerException bex = new Ixvoto.Common.BusinessLayerException("It is not allowed to delete the default AlarmClass");
                bex.DictionaryModuleId = (int)DictionaryModuleType.Renvora;
                bex.DictionaryLabelId = 1301; /*It is not allowed to delete the default AlarmClass*/
                throw bex;
            }

            SqlDataReader reader = null;
            string strSql = string.Empty;

            SqlCommand cmd = sqlConn.CreateCommand();
            strSql = "select Id_FlashAlarm from FlashAlarms where Ref_AlarmClassID = @Ref_AlarmClassID";
            cmd.CommandText = strSql;
            cmd.Parameters.Add("@Ref_AlarmClassID", System.Data.SqlDbType.Int);
            cmd.Parameters["@Ref_AlarmClassID"].Value = alarmClassID;
            reader = cmd.ExecuteReader();
            // Only the existence of a row matters. The reader is closed before throwing or
            // returning, so the connection can be used again for the delete transaction.
            bool result = reader.Read();
            ADONETHelper.SQLServer.CloseReader(reader);
            if (result)
            {
                Ixvoto.Common.BusinessLayerException bex = new Ixvoto.Common.BusinessLayerException("Current class cannot be deleted because in use by flash alarms");
                bex.DictionaryModuleId = (int)DictionaryModuleType.Renvora;
                bex.DictionaryLabelId = 1302; /*Current class cannot be deleted because in use by flash alarms*/
                throw bex;
            }
        }

        /// <summary>
        /// Rows are deleted in this order: connection rows, time-interval rows, the class row, and
        /// the dictionary row. If checkBeforeDelete throws, no transaction exists yet and nothing
        /// is changed.
        /// </summary>
        internal static void DeleteAlarmClass(int alarmClassID)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            SqlCommand cmd = null;

            bool toCommit = false;

            string strSQL = string.Empty;

            try
            {
                conn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);

                checkBeforeDelete(alarmClassID, conn);

                trans = conn.BeginTransaction();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;

                strSQL = "delete from AlarmClassesConnection where Ref_AlarmClassID = @Ref_AlarmClassID";
                cmd.CommandText = strSQL;
                cmd.Parameters.Add("@Ref_AlarmClassID", System.Data.SqlDbType.Int);
                cmd.Parameters["@Ref_AlarmClassID"].Value = alarmClassID;
                cmd.Prepare();
                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Time-interval rows are matched on Ref_IDAlarmClassCnx, using the class id.
                strSQL = "delete from TimeIntervalsAlarmCls where Ref_IDAlarmClassCnx = @Ref_IDAlarmClassCnx";
                cmd.CommandText = strSQL;
                cmd.Parameters.Add("@Ref_IDAlarmClassCnx", System.Data.SqlDbType.Int);
                cmd.Parameters["@Ref_IDAlarmClassCnx"].Value = alarmClassID;
                cmd.Prepare();
                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                strSQL = "delete from AlarmClasses where AlarmClassID = @AlarmClassID";
                cmd.CommandText = strSQL;
                cmd.Parameters.Add("@AlarmClassID", System.Data.SqlDbType.Int);
                cmd.Parameters["@AlarmClassID"].Value = alarmClassID;
                cmd.Prepare();
                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                strSQL = "delete from AlarmClassesDictionary where AlarmClassID = @AlarmClassID";
                cmd.CommandText = strSQL;
                cmd.Parameters.Add("@AlarmClassID", System.Data.SqlDbType.Int);
                cmd.Parameters["@AlarmClassID"].Value = alarmClassID;
                cmd.Prepare();
                cmd.ExecuteNonQuery();

                // Set only after all four deletes have run. The finally block then commits; any
                // exception before this point rolls everything back.
                toCommit = true;
            }
            finally
            {
                if (trans != null)
                {
                    if (toCommit)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.Rollback();
                    }
                }
                ADONETHelper.SQLServer.CloseConnection(conn);
            }
        }

        internal void Save()
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlTransaction trans = null;
            bool toCommit = false;

            string strSQL = string.Empty;
            string strSQL2 = string.Empty;
            // Validation runs first. It can throw before any connection is opened, and for a new
            // object it runs while _id is still -1.
            checkValuesBeforeSave();

            // Decides whether the statements below insert new rows or update existing ones.
            bool newObject = (_id == -1);

            // *** Insert/Update on AlarmClassesDictionary ***
            if (newObject)
            {
                // A new class gets a dictionary row and an AlarmClasses row. The second has fixed
                // values for its confirmation and storage columns.
                strSQL =
                    @"insert into AlarmClassesDictionary(Description,CountryCode,AlarmClassID) values (@Description,@CountryCode,@AlarmClassID)";

                strSQL2 =
                    @"insert into AlarmClasses
                                (bConfirmExpected,bStoreConfirmationDateTime,bStoreInDB,ConfirmationTimeout,TimeToLive,
                                ActionCodesList,AlarmClassID) 
                                values 
                                (0,1,1,1,0,
                                @ActionCodesList,@AlarmClassID)";
            }
            else
            {
                // An update changes only the description in the dictionary row for
                // COUNTRY_CODE_FOR_ALARMS and the code string in the class row.
                strSQL =
                    @"update AlarmClassesDictionary set Description = @Description where CountryCode=@CountryCode and AlarmClassID = @AlarmClassID";

                strSQL2 =
                    @"update AlarmClasses set ActionCodesList = @ActionCodesList where AlarmClassID = @AlarmClassID";
            }

            try
            {
                conn = ADONETHelper.SQLServer.GetConnection(DataSourceType.PLTRetrieval);

                if (newObject)
                {
                    //just add '1' to able the sequence 
                    _id = 1 + detectMaxAlarmClassIDFromDB(conn);
                }

                trans = conn.BeginTransaction();
                // The default class keeps its dictionary row. For that class, only the
                // ActionCodesList update below runs.
                if (!this.IsDefaultAlarmClass)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = strSQL;
                    cmd.Parameters.Add("@Description", System.Data.SqlDbType.NVarChar, MAX_NAME_LEN);
                    cmd.Parameters.Add("@CountryCode", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@AlarmClassID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@Description"].Value = this.Name;
                    cmd.Parameters["@CountryCode"].Value = COUNTRY_CODE_FOR_ALARMS;
                    cmd.Parameters["@AlarmClassID"].Value = this.ID;
                    cmd.Prepare();
                    cmd.ExecuteNonQuery();
                }

                // *** Insert/Update on AlarmClasses ***
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = strSQL2;
                cmd.Parameters.Add("@ActionCodesList", System.Data.SqlDbType.VarChar, 1000);
                cmd.Parameters.Add("@AlarmClassID", System.Data.SqlDbType.Int);

                // Must run before the parameter is set so that the stored string matches the
                // current lists. This may trigger lazy parsing of the old string.
                refreshActionCodesList();
                cmd.Parameters["@ActionCodesList"].Value = this.ActionCodesList;
                cmd.Parameters["@AlarmClassID"].Value = this.ID;
                cmd.Prepare();
                cmd.ExecuteNonQuery();

                if (!this.IsDefaultAlarmClass)
                {
                    if (!newObject)
                    {
                        cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        // Existing period links are removed and then reinserted from
                        // ResponsivityPeriods, each with Inclusive set to 1.
                        strSQL = "delete from Rel_ISetAlarmClass where Ref_IDAlarmClass = @Ref_IDAlarmClass";
                        cmd.CommandText = strSQL;
                        cmd.Parameters.Add("@Ref_IDAlarmClass", System.Data.SqlDbType.Int);
                        cmd.Parameters["@Ref_IDAlarmClass"].Value = this.ID;
                        cmd.Prepare();
                        cmd.ExecuteNonQuery();
                    }

                    foreach (IResponsivityPeriod period in this.ResponsivityPeriods)
                    {
                        cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        strSQL =
                            @"
                        insert into Rel_ISetAlarmClass(Ref_IDAlarmClass,Ref_IDSet,Inclusive) 
                        values (@Ref_IDAlarmClass,@Ref_IDSet,1)";
                        cmd.CommandText = strSQL;
                        cmd.Parameters.Add("@Ref_IDAlarmClass", System.Data.SqlDbType.Int);
                        cmd.Parameters["@Ref_IDAlarmClass"].Value = this.ID;
                        cmd.Parameters.Add("@Ref_IDSet", System.Data.SqlDbType.Int);
                        cmd.Parameters["@Ref_IDSet"].Value = period.ID;
                        cmd.Prepare();
                        cmd.ExecuteNonQuery();
                    }

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // Called with no parameters, after the period links are rewritten and inside
                    // the same transaction.
                    cmd.CommandText = "st_BuildTIntAlmClasses";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.ExecuteNonQuery();

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // Connection rows are always cleared, then rebuilt only when both devices and
                    // alarms exist.
                    strSQL = "delete from alarmClassesConnection where ref_alarmclassid = @ref_alarmclassid";
                    cmd.CommandText = strSQL;
                    cmd.Parameters.Add("@ref_alarmclassid", System.Data.SqlDbType.Int);
                    cmd.Parameters["@ref_alarmclassid"].Value = this.ID;
                    cmd.Prepare();
                    cmd.ExecuteNonQuery();

                    if (this.DevicesIDsList.Count > 0 && this.Alarms.Count > 0)
                    {
                        cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        strSQL =
                            @"
                            insert into alarmClassesConnection
                            (Ref_AlarmCode,Ref_IdVIClass,AlarmState,Ref_AlarmClassID,Ref_PlantID)
                            values
                            (@Ref_AlarmCode,@Ref_IdVIClass,@AlarmState,@Ref_AlarmClassID,@Ref_PlantID)
                                ";
                        cmd.CommandText = strSQL;
                        cmd.Parameters.Add("@Ref_AlarmCode", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@Ref_IdVIClass", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@AlarmState", System.Data.SqlDbType.SmallInt);
                        cmd.Parameters.Add("@Ref_AlarmClassID", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@Ref_PlantID", System.Data.SqlDbType.Int);
                        // Prepared once. Only the parameter values change for each row.
                        cmd.Prepare();

                        // Writes the cross product of devices and alarms. With 2 devices and 3
                        // alarms that each have Begin and End set, 12 rows are inserted: state 1
                        // for Begin and 0 for End, which createTriggeredAlarmsListFromDB reads
                        // back.
                        foreach (int devID in this.DevicesIDsList)
                        {
                            foreach (ITriggeredAlarm a in this.Alarms)
                            {
                                if (a.Begin)
                                {
                                    cmd.Parameters["@Ref_AlarmCode"].Value = a.ID;
                                    cmd.Parameters["@Ref_IdVIClass"].Value = devID;
                                    cmd.Parameters["@AlarmState"].Value = 1;
                                    cmd.Parameters["@Ref_AlarmClassID"].Value = this.ID;
                                    cmd.Parameters["@Ref_PlantID"].Value = PLANT_ID_FIXED_VALUE;
                                    cmd.ExecuteNonQuery();

                                }
                                if (a.End)
                                {
                                    cmd.Parameters["@Ref_AlarmCode"].Value = a.ID;
                                    cmd.Parameters["@Ref_IdVIClass"].Value = devID;
                                    cmd.Parameters["@AlarmState"].Value = 0;
                                    cmd.Parameters["@Ref_AlarmClassID"].Value = this.ID;
                                    cmd.Parameters["@Ref_PlantID"].Value = PLANT_ID_FIXED_VALUE;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
                toCommit = true;
            }
            finally
            {
                // A new object whose save did not commit gets _id -1 back, so a retry inserts
                // again instead of updating.
                if (newObject && !toCommit)
                {
                    _id = -1;
                }
                // Commits only when every step ran. Otherwise the transaction is rolled back; if
                // the failure came before BeginTransaction, there is nothing to roll back.
                if (trans != null)
                {
                    if (toCommit)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.Rollback();
                    }
                }
                ADONETHelper.SQLServer.CloseConnection(conn);
            }
        }
    }


}
