using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Ixvoto.Tests.SqlServer
{
    /// <summary>Mono's SqlClient against the SQL Server stand-in (TDS to MariaDB), as every Renvora job uses it.</summary>
    public class SqlServerStandInTests
    {
        [Fact]
        public void ConnectionOpensOnTheConfigurationDatabase()
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            {
                Assert.Equal(ConnectionState.Open, connection.State);
                Assert.Equal("_ConfigDB_x", connection.Database);
            }
        }

        [Fact]
        public void ParameterisedInsertThenSelectRoundTripsEachColumnType()
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            {
                SqlServerStandIn.Execute(connection, "DROP TABLE IF EXISTS [dbo].[StandIn_Types]");
                SqlServerStandIn.Execute(connection, @"CREATE TABLE [dbo].[StandIn_Types] ([Id] [int] IDENTITY(1,1) NOT NULL,
                    [I] [int] NULL, [S] [smallint] NULL, [T] [tinyint] NULL, [B] [bigint] NULL, [Bt] [bit] NULL, [F] [float] NULL,
                    [R] [real] NULL, [D] [decimal](18, 4) NULL, [Dt] [datetime] NULL, [Nv] [nvarchar](50) NULL, [V] [varchar](20) NULL,
                    [Nt] [ntext] NULL, [Vb] [varbinary](50) NULL, [Img] [image] NULL, [G] [uniqueidentifier] NULL,
                    CONSTRAINT [PK_StandIn_Types] PRIMARY KEY CLUSTERED ([Id] ASC)) ON [PRIMARY]");
                object[] values = { -7, (short)300, (byte)250, 1L << 40, true, 1.5e100, 2.25f, -12345.6789m,
                    new DateTime(2024, 3, 1, 12, 34, 56, 120), "Grüße 'q' \\", "plain", new string('é', 6000),
                    new byte[] { 0, 1, 255 }, new byte[9000], Guid.NewGuid() };
                SqlDbType[] types = { SqlDbType.Int, SqlDbType.SmallInt, SqlDbType.TinyInt, SqlDbType.BigInt, SqlDbType.Bit,
                    SqlDbType.Float, SqlDbType.Real, SqlDbType.Decimal, SqlDbType.DateTime, SqlDbType.NVarChar, SqlDbType.VarChar,
                    SqlDbType.NText, SqlDbType.VarBinary, SqlDbType.Image, SqlDbType.UniqueIdentifier };
                string[] columns = { "I", "S", "T", "B", "Bt", "F", "R", "D", "Dt", "Nv", "V", "Nt", "Vb", "Img", "G" };
                var insert = new SqlCommand("INSERT INTO StandIn_Types (" + string.Join(",", columns) + ") VALUES (@" +
                                            string.Join(",@", columns) + "); SELECT SCOPE_IDENTITY()", connection);
                for (int i = 0; i < columns.Length; i++) insert.Parameters.Add("@" + columns[i], types[i]).Value = values[i];
                object id = insert.ExecuteScalar();

                var select = new SqlCommand("SELECT TOP 1 " + string.Join(",", columns) + " FROM [dbo].[StandIn_Types] WHERE Id = @Id", connection);
                select.Parameters.Add("@Id", SqlDbType.Int).Value = Convert.ToInt32(id);
                using (SqlDataReader reader = select.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    for (int i = 0; i < columns.Length; i++) Assert.Equal(values[i], reader.GetValue(i));
                }
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            {
                SqlServerStandIn.Execute(connection, "DROP TABLE IF EXISTS StandIn_Tran");
                SqlServerStandIn.Execute(connection, "CREATE TABLE StandIn_Tran ([Value] [int] NOT NULL)");
                SqlTransaction transaction = connection.BeginTransaction();
                Assert.Equal(1, SqlServerStandIn.Execute(connection, "INSERT INTO StandIn_Tran ([Value]) VALUES (1)", transaction));
                transaction.Rollback();
                Assert.Equal(0, new SqlCommand("SELECT COUNT(*) FROM StandIn_Tran", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void JoinReadsAcrossTheTwoDatabases()
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            {
                SqlServerStandIn.Execute(connection, "DROP TABLE IF EXISTS StandIn_Res");
                SqlServerStandIn.Execute(connection, "DROP TABLE IF EXISTS [_AcquiredDB_x].[dbo].[StandIn_Hist]");
                SqlServerStandIn.Execute(connection, "CREATE TABLE StandIn_Res ([Id] [int] NOT NULL, [Name] [nvarchar](20) NULL)");
                SqlServerStandIn.Execute(connection, "CREATE TABLE [_AcquiredDB_x].[dbo].[StandIn_Hist] ([ResId] [int] NOT NULL, [Value] [float] NULL)");
                SqlServerStandIn.Execute(connection, "INSERT INTO StandIn_Res (Id, Name) VALUES (1, N'T1'); INSERT INTO StandIn_Res (Id, Name) VALUES (2, N'T2')");
                SqlServerStandIn.Execute(connection, "INSERT INTO _AcquiredDB_x.dbo.StandIn_Hist (ResId, Value) VALUES (2, 21.5)");
                using (SqlDataReader reader = new SqlCommand("SELECT R.[Name], H.[Value] FROM StandIn_Res R " +
                    "INNER JOIN [_AcquiredDB_x].[dbo].[StandIn_Hist] H ON H.ResId = R.Id", connection).ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("T2", reader.GetString(0));
                    Assert.Equal(21.5, reader.GetDouble(1));
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void StatementMariaDbRejectsRaisesSqlExceptionWithItsMessage()
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            {
                SqlException error = Assert.Throws<SqlException>(() => SqlServerStandIn.Execute(connection, "SELECT * FROM StandIn_Missing"));
                Assert.Contains("standin_missing' doesn't exist", error.Message);
                Assert.Equal(1, new SqlCommand("SELECT 1", connection).ExecuteScalar());
            }
        }
    }
}
