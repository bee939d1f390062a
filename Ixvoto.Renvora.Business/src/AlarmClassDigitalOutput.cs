/*
 * Loads digital output entries, each an ID and a description, from the Vw_DigitalOutputs view and
 * returns them as read-only IAlarmClassDigitalOutput objects. Each of the two static queries opens
 * its own connection and builds items through the internal constructor. It then writes the private
 * description field directly. The finally blocks release the reader and the connection even when a
 * query throws.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Immutable from outside: ID and Description have only getters, so the values loaded by the
    /// query methods are the only ones an instance ever carries.
    /// </summary>
    public class AlarmClassDigitalOutput:IAlarmClassDigitalOutput
    {
        private string _id;
        private string _description = string.Empty;
        
        /// <summary>
        /// Internal, so instances come from the query methods in this assembly; the description
        /// stays empty until a query fills it.
        /// </summary>
        internal AlarmClassDigitalOutput(string alarmClassDigitalOutputID)
        {
            _id = alarmClassDigitalOutputID;
        }

        #region Database query methods (static)

        /// <summary>
        /// Returns null when no row matches the ID, so callers must test the result. A NULL
        /// description keeps the empty-string default rather than becoming null.
        /// </summary>
        internal static AlarmClassDigitalOutput GetItem(string ID)
        {
            AlarmClassDigitalOutput _item = null;
            SqlConnection sqlConn = null;
            SqlCommand sqlCmd = null;
            SqlDataReader sqlReader = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
                string query =
                    "select Description from Vw_DigitalOutputs where ID = @ID";
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = query;
                sqlCmd.Parameters.Add("@ID", SqlDbType.VarChar);
                sqlCmd.Parameters["@ID"].Value = ID;

                sqlReader = sqlCmd.ExecuteReader();
                if (sqlReader.Read())
                {
                    _item = new AlarmClassDigitalOutput(ID);
                    // GetSqlString lets the NULL check happen before reading Value, which would
                    // throw on a database NULL.
                    if (!sqlReader.GetSqlString(0).IsNull)
                        _item._description = sqlReader.GetSqlString(0).Value;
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
        /// Returns an empty list, never null, when the view has no rows. The ID column is read
        /// through Value with no NULL check, so every row must carry a non-NULL ID or the read
        /// throws.
        /// </summary>
        internal static IList<IAlarmClassDigitalOutput> GetAllAlarmClassDigitalOutputs()
        {
            List<IAlarmClassDigitalOutput> alarmClassDigitalOutputList = new List<IAlarmClassDigitalOutput>();
            SqlConnection sqlConn = null;
            SqlDataReader sqlReader = null;
            SqlCommand sqlCmd = null;
            AlarmClassDigitalOutput _item = null;

            try
            {
                sqlConn = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
                string query = @"
                        select ID,Description from Vw_DigitalOutputs";
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = query;
                sqlReader = sqlCmd.ExecuteReader();
                
                while (sqlReader.Read())
                {
                    _item = new AlarmClassDigitalOutput(sqlReader.GetSqlString(0).Value);
                    if (!sqlReader.GetSqlString(1).IsNull)
                        _item._description = sqlReader.GetSqlString(1).Value;
                    alarmClassDigitalOutputList.Add(_item);
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseReader(sqlReader);
                ADONETHelper.SQLServer.CloseConnection(sqlConn);
            }
            return alarmClassDigitalOutputList;
        }
        #endregion

        #region IAlarmClassDigitalOutput members
        public string ID
        {
            get { return _id; }
        }
        public string Description
        {
            get { return _description; }
        }
        #endregion
    }
}
