/*
 * Represents one route, a row of PhysDestinations owned by a receiver, with its availability links
 * in Rel_ISetPhysDest, and moves it between memory and SQL Server. GetRoute reads a row into a new
 * Route; the route type and availability list are resolved lazily on first access. Save runs
 * inside a caller's connection and transaction: it validates, gives a new route an ID from the
 * caller's running maximum, works out a priority level, inserts or updates the row, then rewrites
 * the links. An ID of -1 marks an unstored route, and ResetID restores that state after a
 * rollback.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using System.Data.SqlClient;
using Ixvoto.Renvora.Persistence;
using static Ixvoto.Renvora.Persistence.ADONETHelper;
using Ixvoto.Common;
using Ixvoto.Renvora.Enums;
using System.Data;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Business
{
    public class Route : IRoute
    {
        #region Class member variables

        /// <summary>
        /// Row key in PhysDestinations; -1 marks a route not yet stored, which Save replaces with
        /// the next value of the caller's maximum and which stops Availabilities from querying the
        /// database.
        /// </summary>
        private int _id;
        /// <summary>
        /// Action code as text, set by GetRoute and turned into a route type lazily by the Type
        /// getter.
        /// </summary>
        private string _routeTypeID = null;
        private IRouteType _type = null;
        private string _address = string.Empty;
        private string _description = string.Empty;
        private bool _enabled = false;
        /// <summary>
        /// Null until Availabilities is first read; afterwards the same list is kept and edited in
        /// place, and Save writes its contents.
        /// </summary>
        private List<IAvailability> _availabilities = null;
        private int _languageID;
        /// <summary>
        /// Derived once from the language ID in the constructor and used only to look up localized
        /// error texts.
        /// </summary>
        private string _cultureCode;
        /// <summary>
        /// Receiver read from Ref_IdLogDest; checkValuesBeforeSave rejects saving under any other
        /// receiver unless this is -1.
        /// </summary>
        private int _parentReceiverID;
        /// <summary>
        /// Set by the Type setter so the getter stops resolving _routeTypeID, even when the
        /// assigned value is null.
        /// </summary>
        private bool _routeTypeWasExternallyChanged = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a route with the given ID.
        /// </summary>
        /// <param name="routeID">The route ID.</param>
        internal Route(int routeID, int parentReceiverID, int languageID)
        {
            _id = routeID;
            _languageID = languageID;
            _parentReceiverID = parentReceiverID;
            // Resolving the culture here means every error raised later by checkValuesBeforeSave
            // is worded in the route's language.
            _cultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(_languageID);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the RouteType.
        /// </summary>
        internal string RouteTypeID
        {
            get { return _routeTypeID; }
            set { _routeTypeID = value; }
        }

        /// <summary>
        /// Retrieves the Availability list from DB.
        /// </summary>
        private void createAvailabilitiesListFromDB()
        {
            SqlConnection sqlConn = null;
            SqlCommand dbCommand = null;
            SqlDataReader dataReader = null;
            Availability theAvailability = null;
            try
            {
                // Opens its own connection, independent of any transaction the caller of Save
                // holds.
                sqlConn = SQLServer.GetConnection(DataSourceType.Renvora);
                // Joins the route's links to their interval sets, with rows ordered by the
                // inclusive column descending.
                string sql = @"
                    SELECT I.IDSet, I.Description FROM IntervalSets I INNER JOIN Rel_ISetPhysDest R
                    on I.IDSet = R.Ref_IDSet 
                    where R.Ref_IDPhysDest = @Ref_IDPhysDest order by inclusive desc";
                dbCommand = sqlConn.CreateCommand();
                dbCommand.CommandText = sql;
                dbCommand.Parameters.Add("@Ref_IDPhysDest", SqlDbType.Int);
                dbCommand.Parameters["@Ref_IDPhysDest"].Value = _id;
                dataReader = dbCommand.ExecuteReader();
                // Adds into _availabilities, which the Availabilities getter creates before
                // calling here; a null description leaves the Availability's default.
                while (dataReader.Read())
                {
                    theAvailability = new Availability(dataReader.GetSqlInt32(0).Value);
                    if (!dataReader.GetSqlString(1).IsNull)
                    {
                        theAvailability.Description = dataReader.GetSqlString(1).Value;
                    }
                    _availabilities.Add(theAvailability);
                }
            }
            finally
            {
                // Closing both in finally releases the reader and connection even when the query
                // throws.
                SQLServer.CloseReader(dataReader);
                SQLServer.CloseConnection(sqlConn);
            }
        }

        /// <summary>
        /// Checks values before reserver.
        /// </summary>
        private void checkValuesBeforeSave(int receiverID)
        {
            string error;

            // Each failed rule throws BusinessLayerException with a localized text formatted with
            // the route ID, so Save stops before touching the database.
            if (Type == null)
            {
                error = DictionaryFacade.GetDictionaryItem(_cultureCode, 
                    (int)ModuleConstants.BusinessCommon,
                    (int)BusinessCommonMessages.RouteTypeNotSpecified);
                error = string.Format(error, _id);
                throw new BusinessLayerException(error);
            }

            // A parent of -1 accepts any receiver; otherwise the route may only be saved for its
            // owner, e.g. parent 7 with receiverID 9 throws.
            if (ParentReceiverID != -1 &&
                receiverID != ParentReceiverID)
            {
                error = DictionaryFacade.GetDictionaryItem(_cultureCode, 
                    (int)ModuleConstants.BusinessCommon,
                    (int)BusinessCommonMessages.RouteBelongsToAnotherReceiver);
                error = string.Format(error, _id);
                throw new BusinessLayerException(error);
            }

            // Reading Availabilities here loads the links from the database for a stored route;
            // for a route with ID -1 it starts an empty list.
            foreach (IAvailability availability in Availabilities)
            {
                // An availability with ID -1 has no stored interval set to reference in
                // Rel_ISetPhysDest.
                if (availability.ID == -1)
                {
                    error = DictionaryFacade.GetDictionaryItem(_cultureCode, 
                        (int)ModuleConstants.BusinessCommon,
                        (int)BusinessCommonMessages.AvailabilityNotExist);
                    error = string.Format(error, _id);
                    throw new BusinessLayerException(error);
                }
            }

            // Runs after the ID check so the added default is never rejected; the added item stays
            // in the cached list for later saves.
            if (Availabilities.Count == 0)
            {
                //If no availabilities are selected default availability should be added
                Availabilities.Add(Availability.GetItem((int)AvailabilityConstants.DefaultAvailability));
            }
        }

        /// <summary>
        /// Detects the ID that should be given for a new route.
        /// </summary>
        private void detectID(SqlTransaction t)
        {
            // Only a new route gets an ID: one more than the highest Id_PhysDest read inside the
            // given transaction, or 1 when the table is empty; a maximum of 41 yields 42.
            if (_id == -1)
            {
                SqlConnection con = t.Connection;
                SqlDataReader dr = null;
                SqlCommand cmd = null;
                try
                {
                    string q = "select max(Id_PhysDest) from PhysDestinations";
                    cmd = con.CreateCommand();
                    cmd.Transaction = t;
                    cmd.CommandText = q;
                    dr = cmd.ExecuteReader();
                    // Default for an empty table, where max returns NULL and the value below is
                    // skipped.
                    _id = 1;
                    if (dr.Read())
                    {
                        if (!dr.GetSqlInt32(0).IsNull)
                        {
                            _id = 1 + dr.GetSqlInt32(0).Value;
                        }
                    }
                }
                finally
                {
                    // Only the reader is closed; the connection belongs to whoever owns the
                    // transaction.
                    SQLServer.CloseReader(dr);
                }
            }
        }

        /// <summary>
        /// Calculates the new priority level for a gicen type of action.
        /// </summary>
        private short calculatePriorityLevel(bool isNewRoute, int receiverID,
            SqlConnection sqlConn, SqlTransaction t)
        {
            // Stays 1 when no other route of this receiver has the same action code.
            short pl = 1;

            SqlDataReader dr = null;
            SqlCommand cmdRetrieve = null;
            try
            {
                string selectSql;
                // A new route goes after every existing route of the same receiver and action
                // code: levels 1, 2 and 3 give 4.
                if (isNewRoute)
                {
                    selectSql = "select max(PriorityLevel) from PhysDestinations " +
                        "where Ref_IdLogDest = @Ref_IdLogDest and ActionCode = @ActionCode";
                    cmdRetrieve = sqlConn.CreateCommand();
                    cmdRetrieve.Transaction = t;
                    cmdRetrieve.CommandText = selectSql;
                    cmdRetrieve.Parameters.Add("@Ref_IdLogDest", SqlDbType.Int);
                    cmdRetrieve.Parameters.Add("@ActionCode", SqlDbType.SmallInt);
                    cmdRetrieve.Parameters["@Ref_IdLogDest"].Value = receiverID;
                    // Type must be set and its ID must parse as a 16-bit integer, or Int16.Parse
                    // throws; checkValuesBeforeSave ensures only the non-null part.
                    cmdRetrieve.Parameters["@ActionCode"].Value = Int16.Parse(Type.ID);
                    dr = cmdRetrieve.ExecuteReader();
                    if (dr.Read())
                    {
                        if (!dr.GetSqlInt16(0).IsNull)
                        {
                            pl =(short) (1 + dr.GetSqlInt16(0).Value);
                        }
                    }
                }
                else
                {
                    //If the route action code has changed, has to calculate the new PriorityLevel
                    selectSql = "select ActionCode,PriorityLevel from PhysDestinations where Id_PhysDest = @Id_PhysDest";
                    cmdRetrieve = sqlConn.CreateCommand();
                    cmdRetrieve.Transaction = t;
                    cmdRetrieve.CommandText = selectSql;
                    cmdRetrieve.Parameters.Add("@Id_PhysDest", SqlDbType.Int);
                    cmdRetrieve.Parameters["@Id_PhysDest"].Value = _id;
                    dr = cmdRetrieve.ExecuteReader();
                    // For an existing route the stored action code and level are read first; with
                    // an unchanged action code the current level is kept.
                    dr.Read();
                    short previousActionCode = dr.GetSqlInt16(0).Value;
                    pl = dr.GetSqlInt16(1).Value;
                    // The reader is closed before the recursive call, which opens another reader
                    // on the same connection and transaction.
                    SQLServer.CloseReader(dr);
                    if (previousActionCode != Int16.Parse(Type.ID))
                    {
                        // A changed action code moves the route to the end of its new group,
                        // computed as for a new route.
                        pl = calculatePriorityLevel(true, receiverID, sqlConn, t);
                        //Not close the connection because this method is called from a method that
                        //will close it later.
                    }
                }
            }
            finally
            {
                SQLServer.CloseReader(dr);
            }

            return pl;
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Makes a route whose insert was rolled back count as new again.
        /// </summary>
        internal void ResetID()
        {
            // With -1 the next Save inserts again and draws a fresh ID from the caller's counter
            // instead of updating a row that was rolled back.
            _id = -1;
        }

        /// <summary>
        /// Saves the route in DB.
        /// </summary>
        /// <param name="sqlConn">A database connection.</param>
        /// <param name="t">An open transaction.</param>
        /// <param name="maxRouteIDFromDB">The bigger ID number of routes.</param>
        internal void Save(int receiverID,
            SqlConnection sqlConn, SqlTransaction t, ref int maxRouteIDFromDB)
        {
            const short DEFAULT_PRIORITY = 1;
            short pl = DEFAULT_PRIORITY;
            string q = string.Empty;
            SqlCommand cmd = null;

            // Validation comes first, so an invalid route throws before any ID is taken or row
            // written.
            checkValuesBeforeSave(receiverID);

            // Captured before _id is overwritten, because the insert-or-update choice, the
            // receiver parameter and the link deletion all depend on it.
            bool newRecord = _id == -1;
            if (newRecord)
            {
                // The caller's counter is advanced and kept across calls, so new routes saved in
                // one transaction get consecutive IDs: a starting maximum of 10 gives 11, then 12.
                maxRouteIDFromDB = maxRouteIDFromDB + 1;
                _id = maxRouteIDFromDB;
            }

            // Runs after the ID is assigned; new routes use the receiver and action code, existing
            // ones their stored row.
            pl = calculatePriorityLevel(newRecord, receiverID, sqlConn, t);

            //Save load record
            if (newRecord)
            {
                // InUse, UnavailableTimeout, StartUnavailable and Ref_IdRouterType are written as
                // fixed values on insert and left untouched by the update.
                q = @"insert into PhysDestinations
                                (Status,ActionCode,Description,Address,PriorityLevel,Id_PhysDest,Ref_IdLogDest,
                                InUse,UnavailableTimeout,StartUnavailable,Ref_IdRouterType) 
                                values 
                                (@Status,@ActionCode,@Description,@Address,@PriorityLevel,@Id_PhysDest,@Ref_IdLogDest,
                                0,1,0,1)";
            }
            else
            {
                // The update leaves Ref_IdLogDest as it is, so a stored route never changes
                // receiver here.
                q = @"update PhysDestinations set 
                                Status = @Status,ActionCode = @ActionCode, 
                                Description = @Description, Address = @Address,
                                PriorityLevel = @PriorityLevel
                                where Id_PhysDest = @Id_PhysDest";
            }
            cmd = sqlConn.CreateCommand();
            cmd.Transaction = t;
            cmd.CommandText = q;
            cmd.Parameters.Add("@Status", SqlDbType.SmallInt);
            // Enabled maps to the Activated status and anything else to Disabled, matching how
            // GetRoute reads Status back.
            cmd.Parameters["@Status"].Value = Enabled ? (int)LoadRouteStatus.Activated : (int)LoadRouteStatus.Disabled;
            cmd.Parameters.Add("@ActionCode", SqlDbType.SmallInt);
            cmd.Parameters["@ActionCode"].Value = Int16.Parse(Type.ID);
            cmd.Parameters.Add("@Description", SqlDbType.NVarChar, 50);
            cmd.Parameters["@Description"].Value = Description;
            cmd.Parameters.Add("@Address", SqlDbType.NVarChar, 100);
            cmd.Parameters["@Address"].Value = Address;
            cmd.Parameters.Add("@PriorityLevel", SqlDbType.SmallInt);
            cmd.Parameters["@PriorityLevel"].Value = pl;
            cmd.Parameters.Add("@Id_PhysDest", SqlDbType.Int);
            cmd.Parameters["@Id_PhysDest"].Value = _id;
            if (newRecord)
            {
                cmd.Parameters.Add("@Ref_IdLogDest", SqlDbType.Int);
                cmd.Parameters["@Ref_IdLogDest"].Value = receiverID;
            }
            cmd.ExecuteNonQuery();

            //Save availabilities
            if (!newRecord)
            {
                //Delete values in Rel_ISetPhysDest for update process
                cmd = sqlConn.CreateCommand();
                // For an update the existing links are removed first so the inserts below replace
                // them with exactly the current list.
                cmd.Transaction = t;

                q = "delete from Rel_ISetPhysDest " +
                    "where Ref_IDPhysDest = @Ref_IDPhysDest";
                cmd.CommandText = q;
                cmd.Parameters.Add("@Ref_IDPhysDest", SqlDbType.Int);
                cmd.Parameters["@Ref_IDPhysDest"].Value = _id;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
            // One link row per availability, each with ExtendedTime 0 and Inclusive 1; the list is
            // never empty here because checkValuesBeforeSave adds the default.
            foreach (IAvailability availability in Availabilities)
            {
                cmd = sqlConn.CreateCommand();
                cmd.Transaction = t;
                q = @"
                    insert into Rel_ISetPhysDest(Ref_IDPhysDest,Ref_IDSet,ExtendedTime,Inclusive) 
                    values (@Ref_IDPhysDest,@Ref_IDSet,0,1)";
                cmd.CommandText = q;
                cmd.Parameters.Add("@Ref_IDPhysDest", SqlDbType.Int);
                cmd.Parameters["@Ref_IDPhysDest"].Value = _id;
                cmd.Parameters.Add("@Ref_IDSet", SqlDbType.Int);
                cmd.Parameters["@Ref_IDSet"].Value = availability.ID;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates a Route with the specified ID and retrieves its data form DB.
        /// </summary>
        /// <param name="routeID">The ID of the route.</param>
        /// <param name="languageID">The language in which the descriptions should be retrieved.</param>
        /// <returns>If the route exists, a fully loaded one. Null otherwise.</returns>
        internal static Route GetRoute(int routeID, int languageID)
        {
            SqlConnection sqlConn = null;
            SqlCommand dbCommand = null;
            SqlDataReader dataReader = null;
            Route route = null;
            try
            {
                sqlConn = SQLServer.GetConnection(DataSourceType.Renvora);
                string sql = @"select Id_PhysDest,Description,Address,ActionCode,Status,Ref_IdLogDest from PhysDestinations where Id_PhysDest = @Id_PhysDest";
                dbCommand = sqlConn.CreateCommand();
                dbCommand.CommandText = sql;
                dbCommand.Parameters.Add("@Id_PhysDest", SqlDbType.Int);
                dbCommand.Parameters["@Id_PhysDest"].Value = routeID;
                dataReader = dbCommand.ExecuteReader();
                // When no row matches, route stays null and null is returned, so callers must
                // handle that case.
                if (dataReader.Read())
                {
                    // The owning receiver comes from Ref_IdLogDest and is fixed for the object's
                    // lifetime.
                    route = new Route(routeID, dataReader.GetSqlInt32(5).Value, languageID);
                    if (!dataReader.GetSqlString(1).IsNull)
                    {
                        route.Description = dataReader.GetSqlString(1).Value;
                    }
                    if (!dataReader.GetSqlString(2).IsNull)
                    {
                        route.Address = dataReader.GetSqlString(2).Value;
                    }
                    if (!dataReader.GetSqlInt16(3).IsNull)
                    {
                        // Only the action code text is stored; the Type getter resolves it to a
                        // route type when first needed.
                        route.RouteTypeID = dataReader.GetSqlInt16(3).Value.ToString();
                    }
                    if (!dataReader.GetSqlInt16(4).IsNull)
                    {
                        // Any status other than Activated loads as not enabled.
                        route.Enabled = dataReader.GetSqlInt16(4).Value == (int)LoadRouteStatus.Activated ? true : false;
                    }
                }
            }
            finally
            {
                SQLServer.CloseReader(dataReader);
                SQLServer.CloseConnection(sqlConn);
            }
            return route;
        }

        #endregion

        #region IRoute Members

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public int ID
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets/Sets the address.
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Gets/Sets the description.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets/Sets the status.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Gets/Sets the Type.
        /// </summary>
        public IRouteType Type
        {
            get
            {
                // Resolves lazily; if GetItem returns null, _type stays null and the lookup is
                // retried on the next read.
                if (_type == null && _routeTypeID != null && !(_routeTypeWasExternallyChanged))
                {
                    //Get the RouteType form the cache.
                    RouteType RouteType = Business.RouteType.GetItem(_routeTypeID, _languageID);
                    if (RouteType != null)
                    {
                        _type = RouteType;
                    }
                }
                return _type;
            }
            set
            {
                // After any assignment the getter returns exactly the assigned value and never
                // falls back to the stored action code.
                _routeTypeWasExternallyChanged = true;
                _type = value;
            }
        }

        /// <summary>
        /// Gets the type description from Actions table.
        /// </summary>
        public string TypeDescription
        {
            get 
            {
                // An unresolved type yields an empty description rather than throwing.
                if (Type == null)
                {
                    return string.Empty;
                }
                else
                {
                    return Type.Description;
                }
            }
        }

        /// <summary>
        /// Gets the list of availabilities.
        /// </summary>
        public IList<IAvailability> Availabilities
        {
            get 
            {
                // Created on first read and filled from the database only for a stored route; a
                // list first read while the ID was -1 stays as built even after Save assigns an
                // ID.
                if (_availabilities == null)
                {
                    _availabilities = new List<IAvailability>();
                    if (_id != -1)
                    {
                        createAvailabilitiesListFromDB();
                    }
                }
                return _availabilities;
            }
        }

        /// <summary>
        /// Gets the id of the receiver that owns this object.
        /// </summary>
        public int ParentReceiverID 
        {
            get { return _parentReceiverID; }
        }
        #endregion
    }
}
