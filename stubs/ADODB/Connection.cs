// ADODB stand-in (see ADODB.csproj): a connection that opens the OLE DB connection string through
// SqlClient (the Provider keyword is dropped) and answers the provider properties from that connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace ADODB
{
    public interface Property
    {
        object Value { get; set; }
    }

    internal class NamedValue : Property
    {
        private readonly string _name;

        internal NamedValue(string name, object value)
        {
            _name = name;
            Value = value;
        }

        public object Value { get; set; }
    }

    public interface Properties
    {
        Property this[object Index] { get; }
    }

    public interface Connection
    {
        string Version { get; }
        Properties Properties { get; }
        void Open(string ConnectionString, string UserID, string Password, int Options);
        void Close();
    }

    public class ConnectionClass : Connection
    {
        private SqlConnection _connection;

        /// <summary>
        /// The SqlClient form of an OLE DB connection string: the provider name goes.
        /// </summary>
        public static string ToSqlClient(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            builder.Remove("Provider");
            return builder.ConnectionString;
        }

        internal SqlConnection SqlConnection
        {
            get { return _connection; }
        }

        public string Version
        {
            // This is a fixed "2.8" here, where ADO reports the version of the installed ADO
            // library.
            get { return "2.8"; }
        }

        public Properties Properties
        {
            get
            {
                if (_connection == null) throw new InvalidOperationException("The connection is closed.");
                PropertyList list = new PropertyList();
                // Only these three names can be read, and two of them have fixed values. ADO fills
                // this collection from the provider's dynamic properties.
                list.Values["DBMS Name"] = "Microsoft SQL Server";
                list.Values["DBMS Version"] = _connection.ServerVersion;
                list.Values["OLE DB Version"] = "02.80";
                return list;
            }
        }

        /// <summary>
        /// Options is ignored here, so an asynchronous open is not honoured as it is in ADO.
        /// </summary>
        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ToSqlClient(ConnectionString));
            if (!string.IsNullOrEmpty(UserID)) builder.UserID = UserID;
            if (!string.IsNullOrEmpty(Password)) builder.Password = Password;
            _connection = new SqlConnection(builder.ConnectionString);
            _connection.Open();
        }

        public void Close()
        {
            if (_connection != null) _connection.Close();
            _connection = null;
        }

        private class PropertyList : Properties
        {
            internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            public Property this[object Index]
            {
                get
                {
                    object value;
                    if (!Values.TryGetValue(Convert.ToString(Index), out value))
                        throw new IndexOutOfRangeException(Convert.ToString(Index));
                    return new NamedValue(Convert.ToString(Index), value);
                }
            }
        }
    }
}
