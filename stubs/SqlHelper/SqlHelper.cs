// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper (outside code no registry serves): only the
// members 033 calls, each doing its work through System.Data.SqlClient on the connection or transaction
// the caller hands in.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        private static SqlCommand PrepareCommand(SqlConnection connection, SqlTransaction transaction,
            CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // A connection opened here stays open after the call, where SqlHelper closes a
            // connection it had to open once the command has run.
            if (connection.State != ConnectionState.Open)
                connection.Open();
            SqlCommand command = new SqlCommand(commandText, connection, transaction);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter parameter in commandParameters)
                {
                    if (parameter == null) continue;
                    // A parameter goes in as given; SqlHelper first turns a null Value of an input
                    // or input-output parameter into DBNull.Value.
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        private static DataSet Fill(SqlCommand command)
        {
            DataSet dataSet = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(dataSet);
            }
            command.Parameters.Clear();
            return dataSet;
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteDataset(connection, commandType, commandText, (SqlParameter[])null);
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText,
            params SqlParameter[] commandParameters)
        {
            return Fill(PrepareCommand(connection, null, commandType, commandText, commandParameters));
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return Fill(PrepareCommand(transaction.Connection, transaction, commandType, commandText, null));
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText)
        {
            SqlCommand command = PrepareCommand(connection, null, commandType, commandText, null);
            return command.ExecuteScalar();
        }

        /// <summary>
        /// The reader is left open on the caller's connection; the caller closes it.
        /// </summary>
        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteReader(connection, commandType, commandText, (SqlParameter[])null);
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText,
            params SqlParameter[] commandParameters)
        {
            SqlCommand command = PrepareCommand(connection, null, commandType, commandText, commandParameters);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Sends the table's added, modified and deleted rows through the three commands and
        /// accepts the changes.
        /// </summary>
        public static void UpdateDataTable(SqlCommand insertCommand, SqlCommand deleteCommand, SqlCommand updateCommand,
            DataTable dataTable)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                adapter.InsertCommand = insertCommand;
                adapter.DeleteCommand = deleteCommand;
                adapter.UpdateCommand = updateCommand;
                adapter.Update(dataTable);
                dataTable.AcceptChanges();
            }
        }
    }
}
