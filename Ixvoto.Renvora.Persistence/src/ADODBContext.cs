/*
 * Reads version details of the SQL Server on the local machine once, when the object is built, and
 * serves them later from memory. The constructor opens an ADODB connection through the sqloledb
 * provider to the Master catalog and copies four values into a name-value collection keyed by enum
 * member names. It then closes the connection. GetDBParameterValue only looks values up in that
 * collection.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using ADODB;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;

namespace Ixvoto.Renvora.Persistence
{
	public class ADODBContext
	{

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern int GetComputerName(StringBuilder buffer, ref uint size);
		/// <summary>
		/// Keyed by the ToString name of each DatabaseParameters member and filled only in the
		/// constructor.
		/// </summary>
		private NameValueCollection _parameters = null;
    
		public ADODBContext()
		{
			string source = string.Empty;
			string connectionString = string.Empty;
			StringBuilder buffer = null;
			uint d = 0;
			int result = 0;
			_parameters = new NameValueCollection();

			//get computer name for source
			buffer = new StringBuilder(128);
			d = (uint)buffer.Capacity;
			// The machine name is used as the data source, so the connection goes to the server
			// instance on this machine.
			source = Environment.MachineName;

			ADODB.ConnectionClass connection = new ADODB.ConnectionClass();
			try
			{
				connectionString = "Provider={0};Data Source={1};Initial Catalog={2};User Id={3};Password={4};";
				connectionString = string.Format(connectionString, "sqloledb", source, "Master", "sa", "<password>");
				// User and password arguments are left empty, so the credentials come from the
				// connection string.
				connection.Open(connectionString, "", "", 0);
        
				//get the properties
				_parameters.Add(DatabaseInformationItem.DatabaseParameters.ADODBVersion.ToString(), connection.Version);
				// These three values come from the provider's Properties collection, looked up by
				// property name.
				_parameters.Add(DatabaseInformationItem.DatabaseParameters.DBmsName.ToString(), connection.Properties["DBMS Name"].Value.ToString());
				_parameters.Add(DatabaseInformationItem.DatabaseParameters.DBmsVersion.ToString(), connection.Properties["DBMS Version"].Value.ToString());
				_parameters.Add(DatabaseInformationItem.DatabaseParameters.OLEDBVersion.ToString(), connection.Properties["OLE DB Version"].Value.ToString());
			}
			finally
			{
				// The connection is closed whether or not the reads succeed; later lookups need no
				// open connection.
				if(connection != null)
					connection.Close();
			}
		}

		public string GetDBParameterValue(DatabaseInformationItem.DatabaseParameters param)
		{
			// DBCatalogServer is refused with an ArgumentException that carries the member name.
			if(param == DatabaseInformationItem.DatabaseParameters.DBCatalogServer)
				throw new ArgumentException(param.ToString());
          
			// A key that was never added gives null from the NameValueCollection indexer; for
			// example, DBmsVersion reads the value stored under the key "DBmsVersion".
			return _parameters[param.ToString()];
		}
	}
}
