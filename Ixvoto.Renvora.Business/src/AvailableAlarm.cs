/*
 * Exposes the alarms available in a language as id and description pairs read from the
 * Vw_AlarmsAvailable view. GetItem fetches one alarm by code and GetAllAvailableAlarms fetches
 * every alarm for a language, sorted by description. Both open a connection per call and close the
 * reader and the connection in finally. Callers can only read the values; only this class sets the
 * description.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business {
  public class AvailableAlarm : IAvailableAlarm {
    private int _id;
    private string _description = string.Empty;

    internal AvailableAlarm(int availableAlarmID) {
      _id = availableAlarmID;
    }

    /// <summary>
    /// Takes the description as given, so building the object involves no database read.
    /// </summary>
    internal AvailableAlarm(int availableAlarmID, string description) {
      _id = availableAlarmID;
      _description = description;
    }

    #region IAvailableAlarm Members

    public int ID {
      get { return _id; }
    }

    public string Description {
      get { return _description; }
    }

    #endregion

    /// <summary>
    /// Returns null when the view has no row for the code and language. Otherwise it returns the
    /// alarm with its description, or an empty string when the stored description is NULL.
    /// </summary>
    internal static AvailableAlarm GetItem(int alarmID, int languageID) {
      AvailableAlarm result = null;
      SqlConnection sqlConn = null;
      SqlCommand sqlCmd = null;
      SqlDataReader sqlReader = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = @"select AlarmDesc from Vw_AlarmsAvailable where AlarmCode = @AlarmCode and CountryCode = @CountryCode";

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@AlarmCode", System.Data.SqlDbType.Int);
        sqlCmd.Parameters.Add("@CountryCode", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@AlarmCode"].Value = alarmID;
        sqlCmd.Parameters["@CountryCode"].Value = languageID;

        sqlReader = sqlCmd.ExecuteReader();
        if (sqlReader.Read()) {
          result = new AvailableAlarm(alarmID);
          if (!sqlReader.GetSqlString(0).IsNull) result._description = sqlReader.GetSqlString(0).Value;
        }
      }
      finally {
        ADONETHelper.SQLServer.CloseReader(sqlReader);
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
      return result;
    }

    /// <summary>
    /// Sorted by description rather than by code. Returns an empty list rather than null when the
    /// language has no alarms.
    /// </summary>
    internal static IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID) {
      List<IAvailableAlarm> result = new List<IAvailableAlarm>();
      SqlConnection sqlConn = null;
      SqlDataReader sqlReader = null;
      SqlCommand sqlCmd = null;

      AvailableAlarm alarm = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = @"
                        select AlarmCode,AlarmDesc from Vw_AlarmsAvailable 
                        where CountryCode = @CountryCode 
                        order by AlarmDesc";

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@CountryCode", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@CountryCode"].Value = languageID;

        sqlReader = sqlCmd.ExecuteReader();
        while (sqlReader.Read()) {
          // AlarmCode is read as a 32-bit integer; a NULL description keeps the empty default.
          alarm = new AvailableAlarm(sqlReader.GetSqlInt32(0).Value);
          if (!sqlReader.GetSqlString(1).IsNull) alarm._description = sqlReader.GetSqlString(1).Value;
          result.Add(alarm);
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
