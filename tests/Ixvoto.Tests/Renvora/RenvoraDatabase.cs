using System.Data.SqlClient;
using Ixvoto.Tests.SqlServer;

namespace Ixvoto.Tests.Renvora
{
    /// <summary>
    /// The Renvora databases on the SQL Server stand-in; the parts under test read their connection
    /// strings from App.config (connectionStrings RenvoraConfigDB, RenvoraAcquiredDB, ...).
    /// </summary>
    public static class RenvoraDatabase
    {
        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }
    }
}
