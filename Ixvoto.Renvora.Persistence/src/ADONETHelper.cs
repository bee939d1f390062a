/*
 * Static helpers that open SQL Server connections, run command text and release connections and
 * readers. Connection strings come from PersistenceConfig for each DataSourceType. Any failure
 * goes through manageSqlError, which traces it and throws it again. ExecuteReader and
 * GetConnection leave the connection open, so the caller owns it and must release it with
 * CloseReader and CloseConnection. The ExecuteCommand overload that takes a DataSourceType opens
 * and closes its own connection.
 */
using System;
using System.Text;
using System.Web.Caching;
using Ixvoto.Trace;
using System.Data.SqlClient;
using System.Data;
namespace Ixvoto.Renvora.Persistence 
{
	/// <summary>
	/// A sealed class with a private constructor, so it only groups the nested helpers.
	/// </summary>
	public sealed class ADONETHelper
	{
		// CONSTRUCTOR ----------------------------------------------------------
		private ADONETHelper()
		{
		}

		/// <summary>
		/// Its private constructor means only its static members can be used.
		/// </summary>
		public class SQLServer
		{
			// CONSTRUCTOR ------------------------------------------------------
			private SQLServer() { }

			// METHODS ----------------------------------------------------------
			private static void manageSqlError(Exception theException)
			{
				SqlException sqlException = theException as SqlException;
	
				// A SqlException gets a detail report built from every entry in its Errors
				// collection; any other exception is only traced.
				if (sqlException != null)
				{
					StringBuilder errorList = new StringBuilder();

					for (Int32 i = 0; i < sqlException.Errors.Count; i++)
					{
						// With two errors the report holds an "Index #0" block and then an "Index
						// #1" block, each giving message, line number, source and procedure.
						errorList.Append("Index #" + i + "\n" +
							"Message: " + sqlException.Errors[i].Message + "\n" +
							"LineNumber: " + sqlException.Errors[i].LineNumber + "\n" +
							"Source: " + sqlException.Errors[i].Source + "\n" +
							"Procedure: " + sqlException.Errors[i].Procedure + "\n");
					}
	
                    Tracer.Trace(TraceLevel.Error, sqlException.Message, sqlException);
                    Tracer.Trace(TraceLevel.Error, string.Format("ADONETHelper: errorList={0}", errorList));
                    
                    throw sqlException;

				}
				
                Tracer.Trace(TraceLevel.Error, theException.Message, theException);
				// This method throws on both paths and never returns normally to its callers.
				throw theException;
			}

            public static SqlConnection GetConnection(DataSourceType dbType)
			{
				try
				{
                    // The connection is returned open, and the caller must release it, for example
                    // with CloseConnection.
                    SqlConnection connection = new SqlConnection(SQLServer.GetConnectionString(dbType));
					connection.Open();

					return connection;
				}
				catch (Exception theException)
				{
					manageSqlError(theException);
					// manageSqlError always throws, so this rethrow is not reached; it lets the
					// catch block end without returning a value.
					throw;
				}
			}

            public static string GetConnectionString(DataSourceType dbType)
            {
                return PersistenceConfig.Instance.GetDBConnectionString(dbType);
            }

            public static void CloseConnection(SqlConnection connection)
			{
				try
				{
					// Null and already closed connections are skipped, so calling this twice has
					// no further effect.
					if(connection != null)
					{
						if (connection.State != ConnectionState.Closed)
						{
							connection.Close();
						}
					}
				}
				catch (Exception theException)
				{
					manageSqlError(theException);
					throw;
				}
			}

			public static void CloseReader(SqlDataReader reader)
			{
				try
				{
					// Null and already closed readers are skipped in the same way.
					if(reader != null)
					{
						if (!reader.IsClosed)
						{
							reader.Close();
						}
					}
				}
				catch (Exception theException)
				{
					manageSqlError(theException);
					throw;
				}
			}

			public static Int32 ExecuteCommand(DataSourceType dbType, string commandText)
			{
                SqlConnection connection = null; 
	
				try
				{
                    connection = new SqlConnection();
                    connection.ConnectionString = SQLServer.GetConnectionString(dbType);
					// The overload below opens this new connection because its state starts as
					// Closed.
					Int32 result = SQLServer.ExecuteCommand(connection, commandText);

					return result;
				}
				finally
				{
					// If opening failed, the state is not Open and there is nothing to close.
					if(connection != null && connection.State == ConnectionState.Open)
					{
						connection.Close();
					}
				}
          
			}

            public static Int32 ExecuteCommand(SqlConnection connection, string commandText)
			{
				try
				{
					// A connection that is already open is reused and left open for the caller.
					if (connection.State == ConnectionState.Closed)
					{
						connection.Open();
					}

                    SqlCommand command = new SqlCommand();
                    command.CommandText = commandText;
					command.Connection = connection;
				
					// Returns the affected row count reported by ExecuteNonQuery.
					return command.ExecuteNonQuery();
				}
				catch (Exception theException)
				{
					manageSqlError(theException);
					throw;
				}
			}

            public static SqlDataReader ExecuteReader(SqlConnection connection, string commandText)
			{
				try
				{
					if (connection.State == ConnectionState.Closed)
					{
						connection.Open();
					}

                    SqlCommand command = new SqlCommand();
                    command.CommandText = commandText;
					command.Connection = connection;

					// The reader keeps the connection in use; closing the reader does not close
					// the connection, so the caller must close both.
					return command.ExecuteReader();
				}
				catch (Exception theException)
				{
					manageSqlError(theException);
					throw;
				}
			}
		}
	}
}
