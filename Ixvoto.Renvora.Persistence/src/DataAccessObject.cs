/*
 * Provides a base for database reads and writes against two SQL Server databases. Run opens both
 * connections, calls the subclass's Select to issue a query, calls Process to turn that result
 * into a TObject, and then closes everything in a finally block. ExecuteUpdate wraps the
 * overridable Update in the same open and close steps; the default Update returns true without
 * touching the database. Subclasses share state through protected fields: the two open
 * connections, a data reader that Disconnect closes, and the last result. This state lives on the
 * instance, so overlapping calls on one object would overwrite each other's fields.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using System.Data;
using Microsoft.ApplicationBlocks.Data;


namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// TObject is what Process builds and Run returns; TFilter is the input passed unchanged to
    /// Select or Update.
    /// </summary>
    public abstract class DataAccessObject<TObject,TFilter>
    {

        protected string oldConnString = "XXXXXX";
        protected string newConnString = "<db-password>";


        #region InternalMembers

        /// <summary>
        /// Connect opens this from the RenvoraAcquiredDB connection string and Disconnect closes
        /// it. It stays null until the first Connect, and subclasses read it during Select.
        /// </summary>
        protected SqlConnection _connectionAcquire = null;
        /// <summary>
        /// Connect opens this from the RenvoraConfigDB connection string, always after the
        /// acquired-data connection, and Disconnect closes it.
        /// </summary>
        protected SqlConnection _connectionConfig = null;

        /// <summary>
        /// Subclasses that stream results assign this in Select and read it in Process. Disconnect
        /// closes it but does not reset it to null, so after a run it still refers to the closed
        /// reader.
        /// </summary>
        protected SqlDataReader _dataReader = null;

        protected const string CRLF = "\r\n";

        /// <summary>
        /// Data object to handle RENVORA data.
        /// </summary>
        protected TObject _DTO_Object = default(TObject);

        /// <summary>
        /// Carries Update's return value from inside the try to the return statement in
        /// ExecuteUpdate.
        /// </summary>
        protected bool _result;

        #endregion //InternalMembers



        #region Abstract methods

        /// <summary>
        /// Obtains the result of the query object passed by parameter.
        /// </summary>
        /// <param name="_paramObject"></param>
        protected abstract void Select(TFilter _paramObject);
 
        /// <summary>
        /// Process the result.
        /// </summary>
        /// <returns></returns>
        protected abstract TObject Process();

        #endregion // Abstract methods



        #region DB Management Methods

        /// <summary>
        /// Opens the acquired-data connection first and then the config connection. If the second
        /// open fails, the first is closed again.
        /// </summary>
        protected virtual void Connect()
        {
            // Every failure is traced before it is rethrown. InvalidOperationException and
            // SqlException are wrapped in DAOException, and other exceptions pass through.
            try
            {
                _connectionAcquire = GetConnection(DataSourceType.RenvoraAcquiredDB);

                try
                {
                    _connectionConfig = GetConnection(DataSourceType.RenvoraConfigDB);
                }
                catch
                {
                    // Run calls Disconnect only after Connect has succeeded. Without this step, a
                    // failed config open would leave the acquired-data connection open.
                    FreeConnection(_connectionAcquire);
                    throw;
                }
            }
            catch (System.InvalidOperationException invOperEx)
            {
                Tracer.Trace(TraceLevel.Error, this, ".Connect() - Error getting connection.", invOperEx);
                throw (new DAOException("DataAccessObject: Error getting db connection", invOperEx));
            }
            catch (SqlException sqlEx)
            {
                Tracer.Trace(TraceLevel.Error, this, ".Connect() - Error getting connection.", sqlEx);
                throw (new DAOException("DataAccessObject: Error getting db connection", sqlEx));
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, ".Connect() - Unhandled exception.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Disconnect method
        /// </summary>
        protected virtual void Disconnect()
        {
            // The reader is closed while its connection is still open. FreeConnection skips null
            // and closed connections, so this step is harmless when a connection was never opened.
            if (_dataReader != null)
            {
                _dataReader.Close();
            }
            FreeConnection(_connectionAcquire);
            FreeConnection(_connectionConfig);
        }

        /// <param name="paramObject"></param>
        /// <returns></returns>
        public TObject Run(TFilter paramObject)
        {    
            // Connect sits outside the try, so a failed open skips Disconnect; Connect has already
            // released what it opened.
            this.Connect();
            try
            {
                // The order matters: Select must leave its result in a field, such as a DataSet or
                // _dataReader, for Process to read.
                this.Select(paramObject);
                _DTO_Object = Process();
            }
            finally
            {
                // This runs even when Select or Process throws, closing the reader and both
                // connections, and the exception still propagates.
                this.Disconnect();
            }

            return _DTO_Object;
        }

        /// <summary>
        /// Same connect and disconnect pattern as Run, but it calls Update instead of Select and
        /// Process. Disconnect runs even when an exception is thrown.
        /// </summary>
        public bool ExecuteUpdate(TFilter paramObject)
        {
            this.Connect();
            try
            {
                _result = this.Update(paramObject);
            }
            finally
            {
                this.Disconnect();
            }
            return _result; 
        }
      


        /// <summary>
        /// The default reports success without doing any work. Subclasses that write data override
        /// it and run on the connections that ExecuteUpdate has already opened.
        /// </summary>
        protected virtual bool Update(TFilter paramObject)
        {
            return true;
        }

        #endregion



        #region Private methods

        /// <summary>
        /// GetConnection
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        private SqlConnection GetConnection(DataSourceType dbType)
        {
            // Builds a new SqlConnection from the string that PersistenceConfig returns for dbType
            // and opens it. The caller owns the open connection and must release it through
            // FreeConnection.
            try
            {

                SqlConnection connection;

                string connectionString = PersistenceConfig.Instance.GetDBConnectionString(dbType);
                connection = new SqlConnection(connectionString);
                connection.Open();

                return connection;
            }
            catch (System.InvalidOperationException invOperEx)
            {
                Tracer.Trace(TraceLevel.Error, "DataAccessObject: GetConnection(): Error getting connection ", invOperEx);
                throw (new DAOException("DataAccessObject: GetConnection(): Error getting connection", invOperEx));
            }
            catch (SqlException sqlException)
            {
                // Each entry in Errors adds a block with its index, message, line number, source
                // and procedure. For example, two errors produce blocks headed "Index #0" and
                // "Index #1", and the result is traced before the exception is wrapped.
                StringBuilder ErrorList = new StringBuilder();
                for (int i = 0; i < sqlException.Errors.Count; i++)
                {
                    ErrorList.Append("Index #" + i + "\n" +
                                "Message: " + sqlException.Errors[i].Message + "\n" +
                                "LineNumber: " + sqlException.Errors[i].LineNumber + "\n" +
                                "Source: " + sqlException.Errors[i].Source + "\n" +
                                "Procedure: " + sqlException.Errors[i].Procedure + "\n");
                }
                Tracer.Trace(TraceLevel.Error, string.Format("DataAccessObject: GetConnection() errorList={0}", ErrorList));
                throw (new DAOException("DataAccessObject: GetConnection(): Error getting connection", sqlException));
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, ".GetConnection(DBType) - Unhandled exception.", ex);
                throw ex;
            }
        }
        
        /// <summary>
        /// FreeConnection
        /// </summary>
        /// <param name="connection"></param>
        private void FreeConnection(SqlConnection connection)
        {
            StringBuilder ErrorList = new StringBuilder();
            try
            {
                // Null and already-closed connections are skipped, so calling this twice, or with
                // a connection that never opened, does nothing.
                if (connection != null)
                {
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }
                }
            }
            catch (SqlException sqlException)
            {
                for (int i = 0; i < sqlException.Errors.Count; i++)
                {
                    ErrorList.Append("Index #" + i + "\n" +
                                "Message: " + sqlException.Errors[i].Message + "\n" +
                                "LineNumber: " + sqlException.Errors[i].LineNumber + "\n" +
                                "Source: " + sqlException.Errors[i].Source + "\n" +
                                "Procedure: " + sqlException.Errors[i].Procedure + "\n");
                }
                Tracer.Trace(TraceLevel.Error, string.Format("DataAccessObject: FreeConnection() errorList={0}", ErrorList));
                throw new DAOException("DataAccessObject: FreeConnection(): Error closing connection", sqlException);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, ".FreeConnection(SqlConnection) - Unhandled exception.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// OpenTransaction method
        /// </summary>
        /// <param name="connection"></param>
        protected SqlTransaction OpenTransaction(SqlConnection connection)
        {
            // The transaction is bound to the given connection, which must already be open.
            // Callers finish it with CommitTransaction or RollbackTransaction.
            if (connection != null)
            {
                return connection.BeginTransaction();

            }
            else
            {
                DAOException daoException = new DAOException("DataAccessObject : OpenTransaction - Cannot open Transaction on NULL connection");
                Tracer.Trace(TraceLevel.Error, this, ".OpenTransaction(SqlTransaction) - Cannot open Transaction on NULL transaction.", daoException);
                throw daoException;
            }
        }

        /// <summary>
        /// CommitTransaction method
        /// </summary>
        /// <param name="transaction"></param>
        protected void CommitTransaction(SqlTransaction transaction)
        {
            // A null transaction is reported as a DAOException instead of being dereferenced.
            if (transaction != null)
            {
                  transaction.Commit();
            }
            else
            {
                DAOException daoException = new DAOException("DataAccessObject: CommitTransaction() - Cannot commit a NULL transaction");
                Tracer.Trace(TraceLevel.Error, this, ".CommitTransaction(SqlTransaction) - Cannot commit a NULL transaction.", daoException);
                throw daoException;
            }
        }

        /// <summary>
        /// RollBackTransaction method
        /// </summary>
        /// <param name="transaction"></param>
        protected void RollbackTransaction(SqlTransaction transaction)
        {
            if (transaction != null)
            {
                transaction.Rollback();
            }
            else
            {
                DAOException daoException = new DAOException("DataAccessObject: RollbackTransaction() - Cannot rollback a NULL transaction");
                Tracer.Trace(TraceLevel.Error, this, ".RollbackTransaction(SqlTransaction) - Cannot rollback a NULL transaction.", daoException);
                throw daoException;
            }
        }

        /// <summary>
        /// UpdateDataTableToDB using all the transactions passed in Commands
        /// </summary>
        /// <param name="inputDataTable"></param>
        /// <param name="commandInsert"></param>
        /// <param name="commandDelete"></param>
        /// <param name="commandUpdate"></param>
        protected void UpdateDataTableToDB(DataTable inputDataTable, SqlCommand commandInsert, SqlCommand commandDelete, 
                                            SqlCommand commandUpdate)
        {
            // Changes go out in three passes: deletes first, then modifications, then additions.
            // Each pass asks GetChanges for rows in one state only; GetChanges returns null when
            // there are none. The input table must belong to a DataSet, and each pass uses the
            // first table of the change set.
            DataSet dataSet = inputDataTable.DataSet.GetChanges(DataRowState.Deleted);
            if (dataSet != null)
            {
                Tracer.Trace(TraceLevel.Verbose, this, "UpdateDataTableToDB() - DELETING " + dataSet.Tables[0].Rows.Count + "Rows");
                // All three commands are passed on each call, but the adapter uses only the
                // command that matches the row state in that pass.
                SqlHelper.UpdateDataTable(commandInsert, commandDelete, commandUpdate, dataSet.Tables[0]);
            }

            dataSet = inputDataTable.DataSet.GetChanges(DataRowState.Modified);
            if (dataSet != null)
            {
                Tracer.Trace(TraceLevel.Verbose, this, "UpdateDataTableToDB() - UPDATING " + dataSet.Tables[0].Rows.Count + "Rows");
                SqlHelper.UpdateDataTable(commandInsert, commandDelete, commandUpdate, dataSet.Tables[0]);
            }

            dataSet = inputDataTable.DataSet.GetChanges(DataRowState.Added);
            if (dataSet != null)
            {
                Tracer.Trace(TraceLevel.Verbose, this, "UpdateDataTableToDB() - INSERTING " + dataSet.Tables[0].Rows.Count + "Rows");
                SqlHelper.UpdateDataTable(commandInsert, commandDelete, commandUpdate, dataSet.Tables[0]);
            }
        }

        #endregion
    }
}
