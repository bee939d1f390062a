using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Ixvoto.Business;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Runs a T-SQL script file on the database server as the given login: the batches (split on
    /// lines holding GO) run one by one on the master connection, and what each did is written to
    /// a log file beside the script (script name + ".log"). The first failing batch stops the run.
    /// </summary>
    public class ExecuteSqlScriptManager : IExecuteSqlScriptManager
    {
        private const string LOG_EXTENSION = ".log";

        public bool ExecuteFile(string user, string password, string fileName, bool showLogfile)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(
                ADONETHelper.SQLServer.GetConnectionString(DataSourceType.RenvoraMasterDB));
            if (!String.IsNullOrEmpty(user))
            {
                builder.UserID = user;
                builder.Password = password ?? String.Empty;
            }

            StringBuilder log = new StringBuilder();
            bool result = true;
            try
            {
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    foreach (string batch in SplitBatches(File.ReadAllText(fileName)))
                    {
                        using (SqlCommand command = new SqlCommand(batch, connection))
                        {
                            command.CommandTimeout = 0;
                            int affected = command.ExecuteNonQuery();
                            log.AppendLine(batch).AppendLine("(" + affected + " rows affected)");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                log.AppendLine(ex.Message);
                Tracer.Trace(TraceLevel.Error, this, "ExecuteFile() - " + fileName, ex);
            }

            string logFile = fileName + LOG_EXTENSION;
            File.WriteAllText(logFile, log.ToString());
            if (showLogfile)
                Tracer.Trace(TraceLevel.Info, this, "ExecuteFile() - log of " + fileName + ":\n" + log);
            return result;
        }

        private static IEnumerable<string> SplitBatches(string script)
        {
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length > 0)
                    yield return batch.Trim();
            }
        }
    }
}
