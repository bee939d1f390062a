/*
 * Models an availability schedule: a daily time window, a set of weekdays and a list of date
 * intervals, stored as one IntervalSets row plus child TimeIntervals rows. Static methods load one
 * set or all sets and delete a set, and the instance Save inserts or updates the row and rewrites
 * its intervals inside one transaction. An ID of -1 marks an object not yet saved, 0 is the
 * always-available set, and custom sets use IDs up to 9999. Times are reduced to hour and minute
 * on 2000-01-01 and interval dates to month and day in 2000, so the stored year and seconds never
 * matter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Common;

namespace Ixvoto.Renvora.Business
{
	public class Availability : IAvailability
	{
        /// <summary>
        /// The set with this ID is reported as RouteAvailabilityType.ALWAYS by Type and is refused
        /// by DeleteAvailability.
        /// </summary>
        internal const int AVAILABILITY_ID_WHEN_ALWAYS = 0;
        /// <summary>
        /// Upper bound for IDs read, listed or allocated by this class; GetItem rejects larger IDs,
        /// GetAllAvailabilities filters on it and new IDs are taken from the maximum below it.
        /// </summary>
        private const int CUSTOM_AVAILABILITY_MAX_ID = 9999;

        private int _id;
        private string _description = string.Empty;
        /// <summary>
        /// Defaults use the same normalized date, 2000-01-01, that loaded times are mapped onto, so
        /// a loaded value and a default compare on hour and minute alone.
        /// </summary>
        private DateTime _startTime = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime _stopTime = new DateTime(2000, 1, 1, 0, 0, 0);
        /// <summary>
        /// A flags value; each loaded day column ORs one weekday bit into it, starting from NO_DAY.
        /// </summary>
        private AvailabilityDaysOfWeek _daysOfWeek = AvailabilityDaysOfWeek.NO_DAY;
        /// <summary>
        /// Stays null until Intervals is first read; after that the same list is returned and
        /// edited in place, and Save writes whatever it then holds.
        /// </summary>
        private List<IAvailabilityInterval> _availabilityIntervals;

		/// <summary>
		/// Pass -1 for an unsaved set; Save treats that value as the signal to insert and allocate
		/// an ID.
		/// </summary>
		internal Availability(int availabilityID)
		{
            _id = availabilityID;
		}

        #region Database query methods (static)

        /// <summary>
        /// Returns null when no IntervalSets row has this ID, so the caller must check. IDs below 0
        /// or above 9999 throw before any connection is opened.
        /// </summary>
        internal static Availability GetItem(int ID)
        {
            if ((ID < 0) || (ID > CUSTOM_AVAILABILITY_MAX_ID))
                throw new ArgumentOutOfRangeException();

            Availability _item = null;
            SqlConnection sqlConn = null;
            SqlCommand sqlCmd = null;
            SqlDataReader sqlReader = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
                string query =
                    @"select 
                            Description,StartTime,StopTime,bDay0,bDay1,bDay2,bDay3,bDay4,bDay5,bDay6 
                            from IntervalSets 
                            where IDSet = @IDSet";
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@IDSet", SqlDbType.Int);
                sqlCmd.Parameters["@IDSet"].Value = ID;
                sqlCmd.Prepare();

                sqlReader = sqlCmd.ExecuteReader();
                if (sqlReader.Read())
                {
                    _item = new Availability(ID);
                    if (!sqlReader.GetSqlString(0).IsNull)
                        _item.Description = sqlReader.GetSqlString(0).Value;
                    if (!sqlReader.GetSqlDateTime(1).IsNull)
                        _item.StartTime = new DateTime(2000, 1, 1, sqlReader.GetSqlDateTime(1).Value.Hour, sqlReader.GetSqlDateTime(1).Value.Minute, 0);
                    if (!sqlReader.GetSqlDateTime(2).IsNull)
                        _item.StopTime = new DateTime(2000, 1, 1, sqlReader.GetSqlDateTime(2).Value.Hour, sqlReader.GetSqlDateTime(2).Value.Minute, 0);
                    // bDay0 through bDay6 map to Monday through Sunday, so Monday and Friday true
                    // give MONDAY | FRYDAY. These columns are read without a NULL check, and
                    // SqlBoolean.Value throws on NULL, so each must hold a value.
                    if (sqlReader.GetSqlBoolean(3).Value)
                        _item.DaysOfWeek|= AvailabilityDaysOfWeek.MONDAY;
                    if (sqlReader.GetSqlBoolean(4).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.TUESDAY;
                    if (sqlReader.GetSqlBoolean(5).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.WEDNESDAY;
                    if (sqlReader.GetSqlBoolean(6).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.THURSDAY;
                    if (sqlReader.GetSqlBoolean(7).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.FRYDAY;
                    if (sqlReader.GetSqlBoolean(8).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.SATURDAY;
                    if (sqlReader.GetSqlBoolean(9).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.SUNDAY;
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(sqlReader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
            return _item;
        }

        /// <summary>
        /// Lists every set with IDSet up to 9999 in ascending ID order, which includes the
        /// always-available set 0; an empty table yields an empty list.
        /// </summary>
        internal static IList<IAvailability> GetAllAvailabilities()
        {
            List<IAvailability> availabilityList = new List<IAvailability>();
            SqlConnection sqlConn = null;
            SqlDataReader sqlReader = null;
            Availability _item = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
                string query = @"
                        select IDSet,Description,StartTime,StopTime,bDay0,bDay1,bDay2,bDay3,bDay4,bDay5,bDay6  
                        from IntervalSets  
                        where IDSet <= {0} 
                        order by IDSet";
                // The bound is a compile-time constant inserted into the text, so no parameter is
                // needed for it.
                query = string.Format(query, CUSTOM_AVAILABILITY_MAX_ID);

                sqlReader = ADONETHelper.SQLServer.ExecuteReader(sqlConn, query);

                while (sqlReader.Read())
                {
                    // IDSet is read through Value without a NULL check, so it must be non-NULL;
                    // the column mapping is the one in GetItem shifted right by one for the extra
                    // ID column.
                    _item = new Availability(sqlReader.GetSqlInt32(0).Value);
                    if (!sqlReader.GetSqlString(1).IsNull)
                        _item.Description = sqlReader.GetSqlString(1).Value;
                    if (!sqlReader.GetSqlDateTime(2).IsNull)
                        _item.StartTime = new DateTime(2000, 1, 1, sqlReader.GetSqlDateTime(2).Value.Hour, sqlReader.GetSqlDateTime(2).Value.Minute, 0);
                    if (!sqlReader.GetSqlDateTime(3).IsNull)
                        _item.StopTime = new DateTime(2000, 1, 1, sqlReader.GetSqlDateTime(3).Value.Hour, sqlReader.GetSqlDateTime(3).Value.Minute, 0);
                    if (sqlReader.GetSqlBoolean(4).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.MONDAY;
                    if (sqlReader.GetSqlBoolean(5).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.TUESDAY;
                    if (sqlReader.GetSqlBoolean(6).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.WEDNESDAY;
                    if (sqlReader.GetSqlBoolean(7).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.THURSDAY;
                    if (sqlReader.GetSqlBoolean(8).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.FRYDAY;
                    if (sqlReader.GetSqlBoolean(9).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.SATURDAY;
                    if (sqlReader.GetSqlBoolean(10).Value)
                        _item.DaysOfWeek |= AvailabilityDaysOfWeek.SUNDAY;

                    availabilityList.Add(_item);
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(sqlReader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
            return availabilityList;
        }

        /// <summary>
        /// Writes the set row and replaces its intervals in one transaction, then runs the
        /// follow-up update and stored procedure in the same transaction. Any exception rolls
        /// everything back and reaches the caller after the connection is closed. For a new set
        /// (_id == -1) the ID is assigned here, and it is reset to -1 if the save fails.
        /// </summary>
        internal void Save()
        {
            SqlConnection sqlConn = null;
            SqlCommand sqlCmd = null;
            SqlDataReader sqlReader = null;
            SqlTransaction sqlTran = null;
            bool everythingWasOK = false;
            string query = string.Empty;
            int highestAvailabilityIntervalDBID;
            // Decided once, before _id is overwritten below, so the insert-or-update choice and
            // the failure reset in finally both refer to the state on entry.
            bool newItem = (_id == -1);

            if (newItem)
                query = @"insert into IntervalSets
                                (Description,StartTime,StopTime,bDay0,bDay1,bDay2,bDay3,bDay4,bDay5,bDay6,IDSet) 
                                values 
                                (@Description,@StartTime,@StopTime,@bDay0,@bDay1,@bDay2,@bDay3,@bDay4,@bDay5,@bDay6,@IDSet)";
            else
                query = @"update IntervalSets 
                                set 
                                Description = @Description,StartTime = @StartTime,StopTime = @StopTime,
                                bDay0 = @bDay0,bDay1 = @bDay1,bDay2 = @bDay2,bDay3 = @bDay3,bDay4 = @bDay4,bDay5 = @bDay5,bDay6 = @bDay6
                                where IDSet = @IDSet";
            try
            {
                // Intervals is loaded here, before the ID changes and before the transaction locks
                // any TimeIntervals rows.
                IList<IAvailabilityInterval> intervalsToSave = Intervals;

                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);

                // New IDs follow the highest custom ID: with sets 0, 5 and 12 present the new set
                // gets 13, and with no sets at all it gets 1. The lookup runs on the connection
                // before the transaction starts.
                if (newItem)
                    _id = 1 + detectMaxAvailabilityIDFromDB(sqlConn);

                sqlTran = sqlConn.BeginTransaction();

                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.Transaction = sqlTran;
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@Description", SqlDbType.NVarChar);
                sqlCmd.Parameters.Add("@StartTime", SqlDbType.DateTime);
                sqlCmd.Parameters.Add("@StopTime", SqlDbType.DateTime);
                sqlCmd.Parameters.Add("@bDay0", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@bDay1", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@bDay2", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@bDay3", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@bDay4", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@bDay5", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@bDay6", SqlDbType.Bit);
                sqlCmd.Parameters.Add("@IDSet", SqlDbType.Int);

                sqlCmd.Parameters["@Description"].Value = Description;
                sqlCmd.Parameters["@StartTime"].Value = StartTime;
                sqlCmd.Parameters["@StopTime"].Value = StopTime;
                // Each bit test becomes one bit column; DaysOfWeek = MONDAY | SUNDAY sets bDay0
                // and bDay6 true and the other five false.
                sqlCmd.Parameters["@bDay0"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.MONDAY) == AvailabilityDaysOfWeek.MONDAY);
                sqlCmd.Parameters["@bDay1"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.TUESDAY) == AvailabilityDaysOfWeek.TUESDAY);
                sqlCmd.Parameters["@bDay2"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.WEDNESDAY) == AvailabilityDaysOfWeek.WEDNESDAY);
                sqlCmd.Parameters["@bDay3"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.THURSDAY) == AvailabilityDaysOfWeek.THURSDAY);
                sqlCmd.Parameters["@bDay4"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.FRYDAY) == AvailabilityDaysOfWeek.FRYDAY);
                sqlCmd.Parameters["@bDay5"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.SATURDAY) == AvailabilityDaysOfWeek.SATURDAY);
                sqlCmd.Parameters["@bDay6"].Value = ((DaysOfWeek & AvailabilityDaysOfWeek.SUNDAY) == AvailabilityDaysOfWeek.SUNDAY);
                // ID reads _id, which for an insert is the value just allocated above.
                sqlCmd.Parameters["@IDSet"].Value = ID;

                sqlCmd.ExecuteNonQuery();

                // Updating replaces intervals wholesale: every existing row for this set is
                // deleted, and the current list is then inserted again, so removals from the list
                // take effect. A new set has no rows to delete.
                if (!newItem)
                {
                    //Delete old intervals
                    sqlCmd = sqlConn.CreateCommand();
                    sqlCmd.Transaction = sqlTran;
                    query = "delete from TimeIntervals where Ref_IDSet = @Ref_IDSet";
                    sqlCmd.CommandText = query;
                    sqlCmd.Parameters.Add("@Ref_IDSet", SqlDbType.Int);
                    sqlCmd.Parameters["@Ref_IDSet"].Value = ID;
                    sqlCmd.ExecuteNonQuery();
                }

                // Intervals was already loaded before the transaction began.
                if (intervalsToSave.Count > 0)
                {
                    //Save the time intervals

                    highestAvailabilityIntervalDBID = detectMaxAvailabilityIntervalIDFromDB(sqlConn, sqlTran);
                    // Interval IDs continue from the highest Id_Interval in the whole table, read
                    // inside this transaction, so new rows do not reuse an ID held by any set.
                    query = @"
                        insert into TimeIntervals(Id_Interval,StartDate,StopDate,Ref_IDSet)
                        values (@Id_Interval,@StartDate,@StopDate,@Ref_IDSet)";

                    sqlCmd = sqlConn.CreateCommand();
                    sqlCmd.Transaction = sqlTran;
                    sqlCmd.CommandText = query;
                    sqlCmd.Parameters.Add("@Id_Interval", SqlDbType.Int);
                    sqlCmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    sqlCmd.Parameters.Add("@StopDate", SqlDbType.DateTime);
                    sqlCmd.Parameters.Add("@Ref_IDSet", SqlDbType.Int);
                    sqlCmd.Prepare();

                    // Rows are inserted in list order with rising IDs, and
                    // createIntervalsListFromDB orders by Id_Interval, so reloading returns the
                    // intervals in the order they were saved.
                    foreach (IAvailabilityInterval itm in intervalsToSave)
                    {
                        // With a maximum of 40 and three intervals, they receive 41, 42 and 43;
                        // the counter is increased only after each insert succeeds.
                        sqlCmd.Parameters["@Id_Interval"].Value = highestAvailabilityIntervalDBID + 1;
                        sqlCmd.Parameters["@StartDate"].Value = itm.StartDate;
                        sqlCmd.Parameters["@StopDate"].Value = itm.StopDate;
                        sqlCmd.Parameters["@Ref_IDSet"].Value = ID;
                        sqlCmd.ExecuteNonQuery();
                        highestAvailabilityIntervalDBID++;
                    }
                }
                // Copies each set's StartTime, StopTime and day flags onto every TimeIntervals row
                // joined to it. The join has no filter on this set, so rows of all sets are
                // refreshed.
                query = @"
                    UPDATE t  SET t.StartTime = i.starttime, 
                    t.StopTime = i.StopTime, t.bDay0 = i.bDay0, t.bDay1 = i.bDay1,
                    t.bDay2 = i.bDay2, t.bDay3 = i.bDay3, t.bDay4 = i.bDay4,
                    t.bDay5 = i.bDay5, t.bDay6 = i.bDay6 
                    FROM IntervalSets  i INNER JOIN TimeIntervals  t 
                    ON i.IDSet = t.Ref_IDSet";

                    sqlCmd = sqlConn.CreateCommand();
                    sqlCmd.Transaction = sqlTran;
                    sqlCmd.CommandText = query;
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd = sqlConn.CreateCommand();
                    sqlCmd.Transaction = sqlTran;
                    // Runs within the same transaction, so its changes commit or roll back
                    // together with the set and its intervals.
                    sqlCmd.CommandText = "st_BuildTIntPhDest";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.ExecuteNonQuery();


                // Set only after every command has run; any exception before this point leaves it
                // false and forces the rollback below.
                everythingWasOK = true;
            }
            finally
            {
                // Restores the unsaved marker so a failed insert can be retried as an insert
                // instead of updating a row that was rolled back.
                if (newItem && !everythingWasOK)
                    _id = -1;
                // The transaction is null if the failure happened before BeginTransaction, for
                // example while opening the connection or reading the maximum ID; then only the
                // connection is closed.
                if (sqlTran != null)
                    if (everythingWasOK)
                        sqlTran.Commit();
                    else
                        sqlTran.Rollback();

                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
        }

        /// <summary>
        /// Deletes a custom set and its intervals, but only when no Rel_ISetPhysDest row refers to
        /// it. Both refusals are raised as BusinessLayerException carrying module and label IDs.
        /// </summary>
        internal static void DeleteAvailability(int availabilityID)
        {
            SqlConnection sqlConn = null;
            SqlTransaction sqlTran = null;
            SqlCommand sqlCmd = null;
            SqlDataReader sqlReader = null;
            bool everythingWasOK = false;
            string query = string.Empty;

            // ID 0, the always-available set, and IDs outside the custom range are all refused
            // with the same exception, before any database work.
            if ((availabilityID <= 0) || (availabilityID > CUSTOM_AVAILABILITY_MAX_ID))
            {
                BusinessLayerException blE = new BusinessLayerException("Time interval ALWAYS cannot be deleted");
                blE.DictionaryModuleId = 1;
                blE.DictionaryLabelId = 1303;
                throw blE;
            }

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);

                sqlCmd = sqlConn.CreateCommand();
                // The usage check runs before the transaction starts; finding any row is enough to
                // refuse.
                query = "select Ref_IDSet from Rel_ISetPhysDest where Ref_IDSet = @Ref_IDSet";
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@Ref_IDSet", SqlDbType.Int);
                sqlCmd.Parameters["@Ref_IDSet"].Value = availabilityID;
                sqlReader = sqlCmd.ExecuteReader();
                if (sqlReader.Read())
                {
                    // Closed before throwing because the finally block closes only the connection
                    // and not this reader.
                    ADONETHelper.SQLServer.CloseReader(sqlReader);
                    BusinessLayerException blE = new BusinessLayerException("Time interval cannot be deleted because in use");
                    blE.DictionaryModuleId = 1;
                    blE.DictionaryLabelId = 1288;
                    throw blE;
                }
                // The reader is closed before more commands run on this connection, since an open
                // reader blocks further commands on it unless MARS is enabled.
                ADONETHelper.SQLServer.CloseReader(sqlReader);

                sqlTran = sqlConn.BeginTransaction();

                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.Transaction = sqlTran;
                // Child intervals are removed before the set row, within one transaction, so a
                // failure in either delete restores both.
                query = "delete from TimeIntervals where Ref_IDSet = @Ref_IDSet";
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@Ref_IDSet", SqlDbType.Int);
                sqlCmd.Parameters["@Ref_IDSet"].Value = availabilityID;
                sqlCmd.ExecuteNonQuery();

                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.Transaction = sqlTran;
                query = "delete from IntervalSets where IDSet = @IDSet";
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@IDSet", SqlDbType.Int);
                sqlCmd.Parameters["@IDSet"].Value = availabilityID;
                sqlCmd.ExecuteNonQuery();

                everythingWasOK = true;
            }
            finally
            {
                if (sqlTran != null)
                    if (everythingWasOK)
                        sqlTran.Commit();
                    else
                        sqlTran.Rollback();

                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
        }
        /// <summary>
        /// Returns the highest custom IDSet, or 0 when there is none, so the first custom set gets
        /// ID 1. It reads on the caller's connection without a transaction.
        /// </summary>
        private int detectMaxAvailabilityIDFromDB(SqlConnection sqlConn)
        {
            SqlDataReader sqlReader = null;
            int retVal = 0;
            try
            {
                // The bound 10000 excludes IDs from 10000 up, so the result stays within the
                // custom range up to 9999.
                string query = string.Format("select max(IDSet) from IntervalSets where IDSet < {0}", CUSTOM_AVAILABILITY_MAX_ID + 1);
                sqlReader = ADONETHelper.SQLServer.ExecuteReader(sqlConn, query);
                if (sqlReader.Read())
                {
                    if (!sqlReader.GetSqlInt32(0).IsNull)
                        retVal = sqlReader.GetSqlInt32(0).Value;
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(sqlReader);
            }
            return retVal;
        }

        /// <summary>
        /// Runs inside the caller's transaction. Returns the highest interval ID, or 0 when there is
        /// none.
        /// </summary>
        private int detectMaxAvailabilityIntervalIDFromDB(SqlConnection sqlConn, SqlTransaction t)
        {
            SqlDataReader sqlReader = null;
            SqlCommand sqlCmd = null;
            int retVal = 0;
            try
            {
                // MAX returns one row that is NULL on an empty table; the NULL check then leaves
                // the result at 0.
                string query = "select max(Id_Interval) from TimeIntervals";

                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = query;
                sqlCmd.Transaction = t;
                sqlReader = sqlCmd.ExecuteReader();

                if (sqlReader.Read())
                {
                    if (!sqlReader.GetSqlInt32(0).IsNull)
                        retVal = sqlReader.GetSqlInt32(0).Value;
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(sqlReader);
            }
            return retVal;
        }
        #endregion

        #region IAvailability members
        public int ID
        {
            get { return _id; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Derived from the ID alone: 0 gives ALWAYS, and every other value, including -1 for an
        /// unsaved set, gives CUSTOM.
        /// </summary>
        public RouteAvailabilityType Type
        {
            get 
            {
                if (_id == AVAILABILITY_ID_WHEN_ALWAYS)
                    return RouteAvailabilityType.ALWAYS;
                return RouteAvailabilityType.CUSTOM;
            }
        }
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        public DateTime StopTime
        {
            get { return _stopTime; }
            set { _stopTime = value; }
        }
        public AvailabilityDaysOfWeek DaysOfWeek
        {
            get { return _daysOfWeek; }
            set { _daysOfWeek = value; }
        }
        /// <summary>
        /// True only when the intervals, taken in list order, start on 1 January, end on 31
        /// December and leave no gap between neighbours. For example, 01/01–03/31 plus 04/01–12/31
        /// fits, but 01/01–03/31 plus 04/03–12/31 does not. An empty list gives false.
        /// </summary>
        public bool FitsAllTheYear
        {
            get
            {
                IList<IAvailabilityInterval> intervals = this.Intervals;

                if ((intervals == null) || (intervals.Count == 0))
                    return false;

                if ((intervals[0].StartDate.Day != 1) || (intervals[0].StartDate.Month != 1) ||
                    (intervals[intervals.Count - 1].StopDate.Day != 31) || (intervals[intervals.Count - 1].StopDate.Month != 12))
                    return false;

                // Only adjacent pairs are compared, so the check assumes the list is sorted by
                // date; overlapping neighbours give a negative or zero gap and still count as
                // joined.
                for (int i = 0; i < intervals.Count - 1; i++)
                {
                    if (datesAreDisjoined(intervals[i].StopDate, intervals[i + 1].StartDate))
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Loads from the database on first access for a saved set; an unsaved set (-1) gets an
        /// empty list with no query. The result is cached, so later changes in the database are not
        /// seen by this instance.
        /// </summary>
        public IList<IAvailabilityInterval> Intervals
        {
            get
            {
                if (_availabilityIntervals == null)
                {
                    _availabilityIntervals = new List<IAvailabilityInterval>();

                    if (_id != -1)
                        createIntervalsListFromDB();
                }
                return _availabilityIntervals;
            }
        }
        /// <summary>
        /// Fills the already created _availabilityIntervals list; it must be called only after
        /// Intervals has assigned that list.
        /// </summary>
        private void createIntervalsListFromDB()
        {
            SqlConnection sqlConn = null;
            SqlCommand sqlCmd = null;
            SqlDataReader sqlReader = null;
            AvailabilityInterval item = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
                string query =
                    "select Id_Interval,StartDate,StopDate from TimeIntervals where Ref_IDSet = @Ref_IDSet order by Id_Interval";

                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@Ref_IDSet", SqlDbType.Int);
                sqlCmd.Parameters["@Ref_IDSet"].Value = _id;

                sqlReader = sqlCmd.ExecuteReader();
                while (sqlReader.Read())
                {
                    item = new AvailabilityInterval(sqlReader.GetSqlInt32(0).Value);
                    // Dates are rebuilt in year 2000, a leap year, so a stored 29 February remains
                    // valid; only month and day are kept.
                    item.StartDate = new DateTime(2000, sqlReader.GetSqlDateTime(1).Value.Month, sqlReader.GetSqlDateTime(1).Value.Day, 0, 0, 0);
                    item.StopDate = new DateTime(2000, sqlReader.GetSqlDateTime(2).Value.Month, sqlReader.GetSqlDateTime(2).Value.Day, 0, 0, 0);
                    _availabilityIntervals.Add(item);
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(sqlReader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
        }
        #endregion

        /// <summary>
        /// True when the second date is more than one day after the first. For example, 31 March to
        /// 1 April is a 1-day difference and counts as joined, while 31 March to 3 April is 3 days
        /// and counts as a gap.
        /// </summary>
        private bool datesAreDisjoined(DateTime date1, DateTime date2)
        {
            return ((date2.Subtract(date1)).Days > 1);
        }
	}
}
