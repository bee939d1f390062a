/*
 * Loads, saves and deletes receivers, stored as LogicalDestinations rows, together with their
 * routes, stored in PhysDestinations. An id of -1 marks a new receiver: Routes then starts empty
 * instead of loading, and Save inserts the receiver with a max-plus-one id. Save and
 * DeleteReceiver each do their writes inside one transaction on one connection. They commit only
 * when every step finished and otherwise roll back; on failure Save also returns new ids to -1.
 * Routes load lazily on first access, and each load uses its own connection.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Enums;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business {
  public class Receiver : IReceiver {
    /// <summary>
    /// Save rejects a Name longer than this with label 1310, e.g. 31 characters; 30 characters
    /// pass.
    /// </summary>
    private const short MAX_NAME_LEN = 30;

    private int _id;
    private int _languageID;
    private string _name = string.Empty;
    private string _description = string.Empty;
    /// <summary>
    /// Null until Routes is first read. Routes creates and fills it, and Save works through Routes,
    /// so Save always sees a list.
    /// </summary>
    private List<IRoute> _routes;
    /// <summary>
    /// Derived once from the language id in the constructor. Only Save uses it, to look up the
    /// message text when it catches the notification constraint error.
    /// </summary>
    private string _cultureCode;

    internal Receiver(int receiverID, int languageID) {
      _id = receiverID;
      _languageID = languageID;
      _cultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(_languageID);
    }

    /// <summary>
    /// Returns the highest value of the column, or 0 when the table has no rows, because max over
    /// no rows comes back as NULL and result keeps its initial 0. The column and table names go
    /// straight into the SQL text; the two wrappers below pass fixed names only. It runs on the
    /// caller's connection, outside any transaction, and closes only its own reader.
    /// </summary>
    private int detectMaxIDFromDB(SqlConnection sqlConn, string IDFieldName, string tableName) {
      SqlDataReader sqlReader = null;
      int result = 0;

      try {
        string sqlString = string.Format("select max({0}) from {1}", IDFieldName, tableName);
        sqlReader = ADONETHelper.SQLServer.ExecuteReader(sqlConn, sqlString);
        if (sqlReader.Read()) if (!sqlReader.GetSqlInt32(0).IsNull) result = sqlReader.GetSqlInt32(0).Value;
      }
      finally {
        ADONETHelper.SQLServer.CloseReader(sqlReader);
      }

      return result;
    }

    private int detectMaxReceiverIDFromDB(SqlConnection sqlConn) {
      return this.detectMaxIDFromDB(sqlConn, "Id_LogDest", "LogicalDestinations");
    }

    private int detectMaxRouteIDFromDB(SqlConnection sqlConn) {
      return this.detectMaxIDFromDB(sqlConn, "Id_PhysDest", "PhysDestinations");
    }

    /// <summary>
    /// Appends one Route per PhysDestinations row of this receiver to _routes, which Routes has
    /// already created; a receiver without rows keeps an empty list.
    /// </summary>
    private void createRoutesListFromDB() {
      SqlConnection sqlConn = null;
      SqlCommand sqlCmd = null;
      SqlDataReader sqlReader = null;
      Route route = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = "select Id_PhysDest,Description,Address,ActionCode,Status from PhysDestinations where Ref_IdLogDest = @Ref_IdLogDest";
        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.CommandText = sql;

        sqlCmd.Parameters.Add("@Ref_IdLogDest", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@Ref_IdLogDest"].Value = _id;
        sqlReader = sqlCmd.ExecuteReader();
        while (sqlReader.Read()) {
          route = new Route(sqlReader.GetSqlInt32(0).Value, _id, _languageID);
          if (!sqlReader.GetSqlString(1).IsNull) route.Description = sqlReader.GetSqlString(1).Value;
          if (!sqlReader.GetSqlString(2).IsNull) route.Address = sqlReader.GetSqlString(2).Value;
          // The action code is stored on the route as a string, e.g. 3 becomes "3".
          if (!sqlReader.GetSqlInt16(3).IsNull) route.RouteTypeID = sqlReader.GetSqlInt16(3).Value.ToString();
          // A Status of 0 marks the route enabled and any other value disables it, e.g. 1 gives
          // false; a NULL status leaves the Route's own default.
          if (!sqlReader.GetSqlInt16(4).IsNull) route.Enabled = (0 == sqlReader.GetSqlInt16(4).Value);
          this._routes.Add(route);
        }
      }
      finally {
        ADONETHelper.SQLServer.CloseReader(sqlReader);
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
    }

    #region IReceiver Members

    public int ID {
      get { return _id; }
    }

    public string Name {
      get { return _name; }
      set { _name = value; }
    }

    public string Description {
      get { return _description; }
      set { _description = value; }
    }

    /// <summary>
    /// The first read creates the list and, for a stored receiver, fills it from the database.
    /// Later reads return the same list, so the changes callers make to it are what Save writes.
    /// </summary>
    public IList<IRoute> Routes {
      get {
        if (_routes == null) {
          _routes = new List<IRoute>();
          // -1 marks an unsaved receiver, which cannot have stored routes yet.
          if (_id != -1) {
            this.createRoutesListFromDB();
          }
        }
        return _routes;
      }
    }
    #endregion

    /// <summary>
    /// Checks Name, then writes the receiver row and removes stored routes that are no longer in
    /// Routes, together with the rows that reference them. It then saves every route in the list
    /// and finally runs st_BuildTIntPhDest, all in one transaction. A missing or too long name
    /// throws BusinessLayerException before any database work.
    /// </summary>
    internal void Save() {
      SqlConnection sqlConn = null;
      SqlCommand sqlCmd = null;
      SqlDataReader sqlReader = null;
      SqlTransaction sqlTransaction = null;
      bool successfulWriting = false;
      string sql = string.Empty;
      // Holds the routes that still had id -1 when saving started; if anything fails, the finally
      // block resets their ids so they count as new again, matching the rollback.
      List<Route> newRoutes = new List<Route>();

      // check mandatory data
      if (string.IsNullOrEmpty(this.Name)) {
        BusinessLayerException e = new BusinessLayerException(@"Mandatory data are missing");
        e.DictionaryModuleId = 1;
        e.DictionaryLabelId = 1146; //es. (it) Dati obbligatori mancanti
        throw e;
      }
      // check typed values
      if (this.Name.Length > MAX_NAME_LEN) {
        BusinessLayerException e = new BusinessLayerException(@"The typed value is too long");
        e.DictionaryModuleId = 1;
        e.DictionaryLabelId = 1310; // es. (it) Il dato inserito è troppo lungo
        throw e;
      }

      // The -1 marker decides both insert versus update here and whether a new id is computed
      // below.
      bool isNewReceiver = (_id == -1);
      if (isNewReceiver) {
        sql = "insert into LogicalDestinations(Name,Description,Id_LogDest) values (@Name,@Description,@Id_LogDest)";
      }
      else {
        sql = "update LogicalDestinations set Name = @Name, Description = @Description where Id_LogDest = @Id_LogDest";
      }

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        // in case of new receiver, calculation of new id to be used
        if (isNewReceiver) {
          // Max plus one, e.g. a highest stored id of 41 gives 42, and an empty table gives 1. The
          // id is assigned before the transaction. If a later step fails, _id returns to -1 and
          // the object still counts as new.
          _id = 1 + this.detectMaxReceiverIDFromDB(sqlConn);
        }

        // detection for routes in new records
        int maxRouteID = this.detectMaxRouteIDFromDB(sqlConn);

        // The transaction begins after both max lookups, so those reads are not part of it.
        sqlTransaction = sqlConn.BeginTransaction();

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.Transaction = sqlTransaction;
        sqlCmd.CommandText = sql;

        sqlCmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar);
        sqlCmd.Parameters.Add("@Description", System.Data.SqlDbType.NVarChar);
        sqlCmd.Parameters.Add("@Id_LogDest", System.Data.SqlDbType.Int);

        sqlCmd.Parameters["@Name"].Value = this.Name;
        sqlCmd.Parameters["@Description"].Value = this.Description;
        // For a new receiver this is the id just computed; for an existing receiver it is the
        // stored id.
        sqlCmd.Parameters["@Id_LogDest"].Value = this.ID;

        sqlCmd.ExecuteNonQuery();

        // detection for routes that are not contained in the collection
        if (!(isNewReceiver)) {
          string routeList = string.Empty;
          // Builds a filter from the ids in the list, e.g. routes 4 and 7 give ",4,7", then "4,7",
          // then " and Id_PhysDest not in (4,7)". With an empty list the filter stays empty, so
          // every stored route of the receiver is treated as removed.
          if (this.Routes.Count > 0) {
            foreach (IRoute o in this.Routes) {
              Route route = (Route)o;
              routeList = routeList + "," + route.ID.ToString(); //Id_PhysDest is int type
            }
            routeList = routeList.Substring(1);
            routeList = string.Format("({0})", routeList);
            routeList = @" and Id_PhysDest not in " + routeList;
          }
          string pkList = string.Empty;
          sqlCmd = sqlConn.CreateCommand();
          sqlCmd.Transaction = sqlTransaction;
          sql = @"select Id_PhysDest from PhysDestinations where Ref_IdLogDest = @Ref_IdLogDest {0}";
          sql = string.Format(sql, routeList);
          sqlCmd.CommandText = sql;
          sqlCmd.Parameters.Add("@Ref_IdLogDest", System.Data.SqlDbType.Int);
          sqlCmd.Parameters["@Ref_IdLogDest"].Value = _id;
          try {
            sqlReader = sqlCmd.ExecuteReader();
            while (sqlReader.Read()) pkList = pkList + "," + sqlReader.GetSqlInt32(0).Value.ToString(); //Id_PhysDest is int type
            if (pkList != string.Empty) {
              pkList = pkList.Substring(1);
              pkList = string.Format("({0})", pkList);
            }
          }
          finally {
            ADONETHelper.SQLServer.CloseReader(sqlReader);
          }
          if (pkList != string.Empty) {
            // if there are some route stored to delete
            sqlCmd = sqlConn.CreateCommand();
            sqlCmd.Transaction = sqlTransaction;
            // Rows in TimeIntervalsPhDest and Rel_ISetPhysDest that point at the dropped routes
            // are deleted first, and the routes themselves after them.
            sql = @"delete from TimeIntervalsPhDest where Ref_PhysDestID in {0}";
            sql = string.Format(sql, pkList);
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            sqlCmd = sqlConn.CreateCommand();
            sqlCmd.Transaction = sqlTransaction;
            sql = @"delete from Rel_ISetPhysDest where Ref_IDPhysDest in {0}";
            sql = string.Format(sql, pkList);
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            sqlCmd = sqlConn.CreateCommand();
            sqlCmd.Transaction = sqlTransaction;
            // Uses the same receiver id and list filter as the select above, so inside the
            // transaction it removes the routes whose ids went into pkList.
            sql = @"delete from PhysDestinations where Ref_IdLogDest = @Ref_IdLogDest {0}";
            sql = string.Format(sql, routeList);
            sqlCmd.CommandText = sql;
            sqlCmd.Parameters.Add("@Ref_IdLogDest", System.Data.SqlDbType.Int);
            sqlCmd.Parameters["@Ref_IdLogDest"].Value = _id;
            sqlCmd.ExecuteNonQuery();

          }
        }

        // Every route in the list is saved, new or changed. maxRouteID is passed by reference, so
        // any change Save makes to it is seen by the next route in the loop. The id check must
        // come before Save, because it records which routes were new.
        foreach (IRoute o in this.Routes) {
          Route route = (Route)o;
          if (route.ID == -1) {
            newRoutes.Add(route);
          }
          route.Save(_id, sqlConn, sqlTransaction, ref maxRouteID);
        }
        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.Transaction = sqlTransaction;
        // Runs after all route rows are written and inside the same transaction, so its work is
        // committed or rolled back together with theirs.
        sqlCmd.CommandText = "st_BuildTIntPhDest";
        sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
        sqlCmd.ExecuteNonQuery();
        // Set only after the last step; any exception before this point leaves the flag false and
        // leads to rollback in finally.
        successfulWriting = true;
      }
      catch (SqlException sqlEx) when (StringHelper.ToLowerInvariant(sqlEx.Message).Contains(@"notifications_fk1")) {
        // the current receiver is involved in the notification, so it cannot be deleted
        throw new BusinessLayerException(DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1304));
      }
      finally {
        // Runs on success and on failure, also after the catch above throws. On failure it
        // restores the ids first and then rolls back. A failure before BeginTransaction leaves
        // sqlTransaction null, so there is nothing to roll back.
        if (!successfulWriting) {
          if (isNewReceiver) {
            _id = -1;
          }
          foreach (Route route in newRoutes) {
            route.ResetID();
          }
        }
        if (sqlTransaction != null) {
          if (successfulWriting) {
            sqlTransaction.Commit();
          }
          else {
            sqlTransaction.Rollback();
          }
        }
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
    }

    /// <summary>
    /// Refuses the delete when any alarm class lists the receiver. Otherwise it removes the
    /// receiver's time intervals, Rel_ISetPhysDest rows and routes, and finally the receiver row,
    /// in one transaction, deleting referencing rows before the rows they point at. The alarm class
    /// check reads outside the transaction.
    /// </summary>
    internal static void DeleteReceiver(int receiverID) {
      SqlConnection sqlConn = null;
      SqlTransaction sqlTransaction = null;
      SqlCommand sqlCmd = null;
      SqlDataReader sqlReader = null;
      bool successfulWriting = false;
      string sql = string.Empty;

      try {

        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);
        sqlCmd = sqlConn.CreateCommand();
        sql = @"select ActionCodesList from AlarmClasses";
        sqlCmd.CommandText = sql;
        sqlReader = sqlCmd.ExecuteReader();
        string actionCodes;
        string toBeSearched;
        try {
          actionCodes = string.Empty;
          // Matches the receiver only as a whole "#<id>" entry of a comma separated list. For id
          // 12, "#12", "#3,#12,#5", "#12,#4" and "#4,#12" all match, while "#123" and "#1,#120" do
          // not, because each test needs a comma or the end of the string next to the entry.
          toBeSearched = @"#" + receiverID.ToString();
          BusinessLayerException e;
          while (sqlReader.Read()) {
            if (!sqlReader.GetSqlString(0).IsNull) {
              actionCodes = sqlReader.GetSqlString(0).Value.Trim();
              if (actionCodes == toBeSearched || actionCodes.Contains("," + toBeSearched + ",") || actionCodes.StartsWith(toBeSearched + ",") || actionCodes.EndsWith("," + toBeSearched)) {
                // the current receiver is used by an alarm class, so it cannot be deleted
                e = new BusinessLayerException(@"The current Receiver cannot be deleted because in use by some Alarm class");
                e.DictionaryModuleId = 1;
                e.DictionaryLabelId = 1305;
                // Thrown before any delete and inside the inner try, so the inner finally still
                // closes the reader, and no transaction exists yet.
                throw e;
              }
            }
          }
        }
        finally {
          ADONETHelper.SQLServer.CloseReader(sqlReader);
        }

        sqlTransaction = sqlConn.BeginTransaction();

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.Transaction = sqlTransaction;
        sql = @"delete from TimeIntervalsPhDest where Ref_PhysDestID in 
                                (select Id_PhysDest from PhysDestinations where Ref_IdLogDest = @Ref_IdLogDest)";
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@Ref_IdLogDest", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@Ref_IdLogDest"].Value = receiverID;
        sqlCmd.ExecuteNonQuery();

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.Transaction = sqlTransaction;
        sql = @"delete from Rel_ISetPhysDest where Ref_IDPhysDest in 
                                (select Id_PhysDest from PhysDestinations where Ref_IdLogDest = @Ref_IdLogDest)";
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@Ref_IdLogDest", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@Ref_IdLogDest"].Value = receiverID;
        sqlCmd.ExecuteNonQuery();

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.Transaction = sqlTransaction;
        sql = @"delete from PhysDestinations where Ref_IdLogDest = @Ref_IdLogDest";
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@Ref_IdLogDest", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@Ref_IdLogDest"].Value = receiverID;
        sqlCmd.ExecuteNonQuery();

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.Transaction = sqlTransaction;
        sql = @"delete from LogicalDestinations where Id_LogDest = @Id_LogDest";
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@Id_LogDest", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@Id_LogDest"].Value = receiverID;
        sqlCmd.ExecuteNonQuery();

        successfulWriting = true;
      }
      catch (SqlException sqlEx) when (StringHelper.ToLowerInvariant(sqlEx.Message).Contains(@"notifications_fk1")) {
        // the current receiver is involved in the notification, so it cannot be deleted
        BusinessLayerException e = new BusinessLayerException(@"The current Receiver cannot be deleted because involved in some Notifications");
        // Raised when the database error names notifications_fk1; the finally block then rolls
        // back the deletes already made.
        e.DictionaryModuleId = 1;
        e.DictionaryLabelId = 1306;
        throw e;
      }
      finally {
        if (sqlTransaction != null) {
          if (successfulWriting) {
            sqlTransaction.Commit();
          }
          else {
            sqlTransaction.Rollback();
          }
        }
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
    }

    /// <summary>
    /// Returns null when no LogicalDestinations row has the id. Routes are not read here; they load
    /// on first access to Routes.
    /// </summary>
    internal static Receiver GetReceiver(int receiverID, int languageID) {
      SqlConnection sqlConn = null;
      SqlCommand sqlCmd = null;
      SqlDataReader sqlReader = null;
      Receiver result = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = "select Id_LogDest,Name,Description from LogicalDestinations where Id_LogDest = @Id_LogDest";
        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@Id_LogDest", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@Id_LogDest"].Value = receiverID;
        sqlReader = sqlCmd.ExecuteReader();
        if (sqlReader.Read()) {
          result = new Receiver(receiverID, languageID);
          if (!sqlReader.GetSqlString(1).IsNull) result.Name = sqlReader.GetSqlString(1).Value;
          if (!sqlReader.GetSqlString(2).IsNull) result.Description = sqlReader.GetSqlString(2).Value;
        }
      }
      finally {
        ADONETHelper.SQLServer.CloseReader(sqlReader);
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
      return result;
    }

    /// <summary>
    /// Returns all receivers ordered by Name, with their routes not yet loaded; reading Routes on
    /// each receiver opens one more connection per receiver.
    /// </summary>
    internal static IList<IReceiver> GetAllReceivers(int languageID) {
      List<IReceiver> result = new List<IReceiver>();
      SqlConnection sqlConn = null;
      SqlDataReader sqlReader = null;
      Receiver receiver = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = "select Id_LogDest,Name,Description from LogicalDestinations order by Name";

        sqlReader = ADONETHelper.SQLServer.ExecuteReader(sqlConn, sql);
        while (sqlReader.Read()) {
          // The id column is read as a 32-bit integer, and a NULL name or description keeps the
          // empty string default.
          receiver = new Receiver(sqlReader.GetSqlInt32(0).Value, languageID);
          if (!sqlReader.GetSqlString(1).IsNull) receiver.Name = sqlReader.GetSqlString(1).Value;
          if (!sqlReader.GetSqlString(2).IsNull) receiver.Description = sqlReader.GetSqlString(2).Value;
          result.Add(receiver);
        }
      }
      finally {
        ADONETHelper.SQLServer.CloseReader(sqlReader);
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
      return result;
    }
  }
}
