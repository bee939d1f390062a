/*
 * Reads action codes and their descriptions for one language from the ActionCodes table and
 * exposes each one as a read-only IAlarmClassAction. GetItem fetches a single code and
 * GetAllAlarmClassActions fetches the listed ones. EnumeratedValue maps the numeric code onto
 * EnumeratedActionType through the constants below. Each lookup opens its own connection and
 * closes the reader and the connection in finally, even when the query throws.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business {
  public class AlarmClassAction : IAlarmClassAction {

    #region Constants

    // specializations according to the different actions
    internal const int FAX_ACTION_TYPE = 1;
    /// <summary>
    /// Only these seven codes have their own enum value; any other code, e.g. 4, 6 or 9, maps to
    /// None.
    /// </summary>
    internal const int SMS_ACTION_TYPE = 2;
    internal const int EMAIL_ACTION_TYPE = 3;
    internal const int PRINTALARMMESSAGE_ACTION_TYPE = 5;
    internal const int DISPLAYPOPUP_ACTION_TYPE = 7;
    internal const int SENDMSGTORECEIVERS_ACTION_TYPE = 8;
    internal const int ALARMRELAY_ACTION_TYPE = 11;
    
    #endregion

    private int _id;
    private string _description = string.Empty;

    internal AlarmClassAction(int actionID) {
      _id = actionID;
    }

    /// <summary>
    /// Returns null when no row matches both the code and the language. It does not exclude code 0
    /// or filter on ScopeRange as the list query does, so it can return a code that
    /// GetAllAlarmClassActions leaves out.
    /// </summary>
    internal static AlarmClassAction GetItem(int ID, int languageID) {
      AlarmClassAction result = null;
      SqlConnection sqlConn = null;
      SqlCommand sqlCmd = null;
      SqlDataReader sqlReader = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = @"select Description from ActionCodes where ActionCode = @ActionCode and CountryCode = @CountryCode";

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@ActionCode", System.Data.SqlDbType.SmallInt);
        sqlCmd.Parameters.Add("@CountryCode", System.Data.SqlDbType.Int);
        // The parameter is typed SmallInt, so the int id is narrowed to short; in an unchecked
        // context 32768 becomes -32768.
        sqlCmd.Parameters["@ActionCode"].Value = (short)ID;
        sqlCmd.Parameters["@CountryCode"].Value = languageID;
        sqlCmd.Prepare();

        sqlReader = sqlCmd.ExecuteReader();
        if (sqlReader.Read()) {
          result = new AlarmClassAction(ID);
          // A NULL description keeps the empty string default, so Description is never null.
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
    /// Returns an empty list, not null, when nothing matches; entries come in ascending code order.
    /// </summary>
    internal static IList<IAlarmClassAction> GetAllAlarmClassActions(int languageID) {
      List<IAlarmClassAction> result = new List<IAlarmClassAction>();
      SqlConnection sqlConn = null;
      SqlDataReader sqlReader = null;
      SqlCommand sqlCmd = null;

      AlarmClassAction alarmClassAction = null;

      try {
        sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);

        string sql = @"
                        select ActionCode,Description from ActionCodes  
                        where ActionCode <> 0 and CountryCode = @CountryCode and ScopeRange < 2 
                        order by ActionCode";

        sqlCmd = sqlConn.CreateCommand();
        sqlCmd.CommandText = sql;
        sqlCmd.Parameters.Add("@CountryCode", System.Data.SqlDbType.Int);
        sqlCmd.Parameters["@CountryCode"].Value = languageID;
        sqlCmd.Prepare();

        sqlReader = sqlCmd.ExecuteReader();
        while (sqlReader.Read()) {
          // ActionCode is read as a 16-bit value and widened to int for the id.
          alarmClassAction = new AlarmClassAction(sqlReader.GetSqlInt16(0).Value);
          if (!sqlReader.GetSqlString(1).IsNull) alarmClassAction._description = sqlReader.GetSqlString(1).Value;
          result.Add(alarmClassAction);
        }
      }
      finally {
        ADONETHelper.SQLServer.CloseReader(sqlReader);
        ADONETHelper.SQLServer.CloseConnection(sqlConn);
      }
      return result;
    }

    #region IAlarmClassAction Members

    public int ID {
      get { return _id; }
    }

    public string Description {
      get { return _description; }
    }

    /// <summary>
    /// Translates the stored code into the enum through the constants; an unknown code gives None
    /// rather than throwing.
    /// </summary>
    public EnumeratedActionType EnumeratedValue {
      get {
        switch (this._id) {
          case FAX_ACTION_TYPE:
            return EnumeratedActionType.Fax;
          case SMS_ACTION_TYPE:
            return EnumeratedActionType.SMS;
          case EMAIL_ACTION_TYPE:
            return EnumeratedActionType.Email;
          case PRINTALARMMESSAGE_ACTION_TYPE:
            return EnumeratedActionType.PrintAlarmMessage;
          case DISPLAYPOPUP_ACTION_TYPE:
            return EnumeratedActionType.DisplayPopUp;
          case SENDMSGTORECEIVERS_ACTION_TYPE:
            return EnumeratedActionType.SendMessageToReceivers;
          case ALARMRELAY_ACTION_TYPE:
            return EnumeratedActionType.AlarmRelay;
          default:
            return EnumeratedActionType.None;
        }
      }
    }

    #endregion
  }
}
