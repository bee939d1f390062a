/*
 * Runs ISQLCommand objects against SQL Server, opening a new connection per call. ExecuteCommand
 * runs non-queries and logs, rather than throws, any failure; ExecuteReader returns an open reader
 * whose closing also closes its connection. GetSQLConnectionString can swap in a connection string
 * read from hibernate.cfg.xml and must run before the first command for it to apply.
 */
using System.Data.SqlClient;
using System;
using System.Xml;

using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common
{

    public class SQLManager
    {
        private static string _connectionString = @"Data Source=sqlserver.example;Initial Catalog=_ConfigDB_x;" +
                                                 "User Id=sa;pwd=XXXXXX";

        public static void ExecuteCommand(ISQLCommand command)
        {
            var q = command.Query;
            q.Connection = new SqlConnection(_connectionString);
            q.Connection.Open();
            
            // Transactioned commands commit only on success; on an exception the transaction is
            // rolled back and the error goes to the log, so callers never see it.
            if(command.IsTransactioned)
            {
                var trans = q.Connection.BeginTransaction();

                try
                {
                    q.Transaction = trans;
                    q.ExecuteNonQuery();
                    q.Transaction.Commit(); 
                }
                catch(Exception ex)
                {
                    q.Transaction.Rollback();
                    LogWriter.WriteLog(command.GetType().Name, "Operation rollbacked : " + ex.Message);
                }
            }
            else
            {
                try
                {
                    q.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    LogWriter.WriteLog(command.GetType().Name, "Operation failed : " + ex.Message); 
                }
            }

            q.Connection.Close();
        }

        public static SqlDataReader ExecuteReader(ISQLCommand command)
        {
            var q = command.Query;
            var conn = new SqlConnection(_connectionString);
            q.Connection = conn;
            q.Connection.Open();

            // CloseConnection ties the connection's life to the reader; the caller must close or
            // dispose it.
            var reader = q.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
 
            return reader;
        }

        /// <summary>
        /// Replaces the string only while the current one contains "pwd", so once it is replaced by
        /// one without it, later calls are ignored.
        /// </summary>
        private static void setConnectionString(string connectionString)
        {
            if(_connectionString.Contains("pwd"))
            {
                _connectionString = connectionString;
            }
        }

        public static void GetSQLConnectionString()
        {
            var helper = new XmlHelper();
            var document = new XmlDocument();
            document.Load("hibernate.cfg.xml");

            // Walks configuration, then hibernate-configuration, then session-factory, taking the
            // first child of each name; if any level is missing this yields null and the loop
            // throws.
            var nodes = helper.GetAllPropertyNodes(helper.GetAllPropertyNodes(helper.GetAllPropertyNodes(document, "configuration"), "hibernate-configuration"), "session-factory");

            foreach (XmlNode node in nodes)
            {
                try
                {
                    // Children without a name attribute, such as comments, throw here and are
                    // skipped by the catch.
                    if (node.Attributes["name"].Value == "hibernate.connection.connection_string")
                    {
                        var connString = node.FirstChild.Value;

                        connString = connString.Replace("XXXXXX", "YOUR_PASSWORD");

                        setConnectionString(connString);
                    }
                }
                catch(Exception)
                {
                    //Skippable nodes, continue.
                }

            }
        }
    }
}
