/*
 * Wraps SQL text and named parameter values in Command objects and runs them against SQL Server
 * through a generic base class. Each execute method builds an SqlCommand from a Command through
 * PrepareCommand. PrepareCommand gets a new SqlConnection from GetConnection, using the connection
 * string configured for DbType, so a subclass must set DbType before any call. Rows that are read
 * become TObject through the overridable GetObject. Subclasses such as MioTest supply the SQL and
 * the row mapping, while the base class handles connections, readers and transactions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;

using Ixvoto.Trace;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Ixvoto.Common;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using System.Collections.ObjectModel;

namespace Ixvoto.Renvora.Persistence
{
    public class Command
    {
        private string _commandText;
        /// <summary>
        /// Maps parameter names to values; names are passed unchanged to the SqlCommand parameters,
        /// and each name can be added only once because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private Dictionary<string, object> _parameters;

        public string CommandText
        {
            get
            {
                return _commandText;
            }            
        }

        public Dictionary<string, object>.KeyCollection ParametersName
        {
            get 
            {
                return _parameters.Keys;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when the name was never added.
        /// </summary>
        public object GetParameterValue(string name)
        {
            return _parameters[name];
        }

        /// <summary>
        /// Private, so every Command is built through a constructor that sets the text; both public
        /// constructors chain here to get the empty dictionary.
        /// </summary>
        private Command()
        {
            _parameters = new Dictionary<string, object>();
        }

        public Command(string text) : this()
        {
            _commandText = text;
        }

        public Command(string text, string parameter, object value) : this()
        {
            _commandText = text;
            _parameters.Add(parameter, value);
        }

        public void AddParameter(string parameter, object value)
        {
            _parameters.Add(parameter, value);
        }
    }

    public abstract class DataAccessObject2<TObject>
    {
        private DataSourceType _dbType;
        /// <summary>
        /// Records whether DbType was assigned at all, since the enum's default value is itself a
        /// valid data source and cannot mean "not set".
        /// </summary>
        private bool _isDbTypeSetted = false;

        protected DataSourceType DbType
        {
            get
            {
                return _dbType;
            }
            set
            {
                _isDbTypeSetted = true;
                _dbType = value;
            }
        }

        private string oldConnString = "XXXXXX";
        private string newConnString = "gusela";

        private SqlConnection GetConnection()
        {            
            try
            {
                // Refuses to connect until a subclass has chosen a data source.
                if (!_isDbTypeSetted)
                    throw new DAOException("Connessione non settata");

                string connectionString = PersistenceConfig.Instance.GetDBConnectionString(_dbType);
                // The connection is returned closed; callers open it and must close it.
                return new SqlConnection(connectionString);
            }
            catch (InvalidOperationException ex)
            {
                // Trace
                Tracer.Trace(TraceLevel.Error, "DataAccessObject: GetConnection(): Error getting connection ", ex);

                throw new DAOException("DataAccessObject: GetConnection(): Error getting connection", ex);
            }            
            catch (SqlException ex)
            {
                StringBuilder errList = new StringBuilder();

                // A SqlException can carry several server errors; each is traced with its index,
                // message, line, source and procedure before being rethrown as a DAOException.
                for (int i = 0; i < ex.Errors.Count; i++)
                {
                    errList.Append("Index #" + i + "\n" +
                        "Message: " + ex.Errors[i].Message + "\n" +
                        "LineNumber: " + ex.Errors[i].LineNumber + "\n" +
                        "Source: " + ex.Errors[i].Source + "\n" +
                        "Procedure: " + ex.Errors[i].Procedure + "\n");
                }

                Tracer.Trace(TraceLevel.Error, string.Format("DataAccessObject: GetConnection() errorList={0}", errList));

                throw new DAOException("DataAccessObject: GetConnection(): Error getting connection", ex);
            }
        }

        /// <summary>
        /// Crea un oggetto di tipo SqlCommand a partire da un comando ed i relativi parametri
        /// </summary>
        private SqlCommand PrepareCommand(Command cmd, bool withConnection)
        {
            SqlCommand sqlCmd;
            sqlCmd = new SqlCommand(cmd.CommandText);
            // withConnection is false only for transacted execution, where the caller attaches a
            // shared connection instead of opening a new one for each command.
            if (withConnection)
                sqlCmd.Connection = GetConnection();
            // Each stored parameter becomes an SqlParameter whose type AddWithValue infers from
            // the value.
            foreach (string param in cmd.ParametersName)
            {
                sqlCmd.Parameters.AddWithValue(param, cmd.GetParameterValue(param));
            }
            return sqlCmd;
        }

        /// <summary>
        /// Crea un oggetto di tipo SqlCommand a partire da un comando ed i relativi parametri
        /// </summary>
        private SqlCommand PrepareCommand(Command cmd)
        {
            return PrepareCommand(cmd, true);            
        }

        /// <summary>
        /// Esegue la query descritta dai parametri e restituisce una collezione di elementi
        /// </summary>
        protected Collection<TObject> ExecuteCollection(Command cmd)
        {
            Collection<TObject> items = new Collection<TObject>();
            SqlCommand sqlCmd = PrepareCommand(cmd);
            sqlCmd.Connection.Open();
            // CloseConnection makes dr.Close() also close the connection opened just above, so the
            // connection needs no separate Close.
            SqlDataReader dr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
            while (dr.Read())
            {
                // Mapping each row is left to GetObject; with the base implementation every item
                // would be default(TObject).
                TObject item = GetObject(dr);
                items.Add(item);
            }
            dr.Close();
            return items;
        }

        protected TObject ExecuteSingleItem(Command cmd)
        {
            TObject item = default(TObject);
            SqlCommand sqlCmd = PrepareCommand(cmd);
            sqlCmd.Connection.Open();
            SqlDataReader dr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
            // Only the first row is mapped and any further rows are ignored; when the query
            // returns no rows the method gives default(TObject), which lets callers test for
            // absence, as Save does with null.
            if (dr.Read())
            {
                item = GetObject(dr);                
            }
            dr.Close();
            return item;
        }

        protected bool ExecuteCommand(Command cmd)
        {
            SqlCommand sqlCmd = PrepareCommand(cmd);
            sqlCmd.Connection.Open();
            int result = sqlCmd.ExecuteNonQuery();
            sqlCmd.Connection.Close();
            // True when at least one row was affected; statements for which ExecuteNonQuery
            // reports -1 also give true, since only 0 maps to false.
            return (result == 0 ? false : true);
        }

        protected bool ExecuteTransactedCommands(params Command[] commands)
        {
            // The array is an IList, so this call forwards to the overload below.
            return ExecuteTransactedCommands((IList)commands);
        }

        protected bool ExecuteTransactedCommands(IList commands)
        {
            SqlConnection conn = GetConnection();
            conn.Open();
            // All commands share this one connection and transaction, so they commit or roll back
            // together.
            SqlTransaction transaction = conn.BeginTransaction();
                        
            SqlCommand sqlCmd;
            try
            {
                foreach (Command cmd in commands)
                {                
                    // Commands are built without a connection of their own and then bound to the
                    // shared connection and transaction, which SqlClient requires for commands on
                    // a connection with a pending transaction.
                    sqlCmd = PrepareCommand(cmd, false);
                    sqlCmd.Connection = conn;
                    sqlCmd.Transaction = transaction;
                    sqlCmd.ExecuteNonQuery();
                }

                transaction.Commit();
            }
            catch
            {
                // Any failure undoes every statement already run in the loop, then the exception
                // is rethrown to the caller.
                transaction.Rollback();
                throw;
            }
            finally
            {
                // Runs on both success and failure, releasing the transaction and closing the
                // connection.
                transaction.Dispose();
                conn.Close();
            }
            // Reaching this line means every command ran and was committed, so the result is
            // always true; failures surface as exceptions.
            return true;
        }


        /// <summary>
        /// Restitusce un oggetto del tipo descritto dal DatareReader passato
        /// come parametro
        /// </summary>
        protected virtual TObject GetObject(SqlDataReader dr)
        {
            // Overrides read the current row and must not advance the reader, because the execute
            // methods call Read themselves.
            return default(TObject);
        }
    }

    public class MioTest : DataAccessObject2<ProfileDTO>
    {
        protected override ProfileDTO GetObject(SqlDataReader dr)
        {
            // Id is first unboxed as short, because a boxed value can only be unboxed to its exact
            // type, and then widened to int; a column that comes back with any other type makes
            // the cast throw.
            return new ProfileDTO { Id = (int)(short)dr["Id"], Name = (string)dr["Name"] };
        }

        public Collection<ProfileDTO> LoadAll()
        {
            Command cmd = new Command("SELECT * FROM Profile");
            return ExecuteCollection(cmd);            
        }

        public void Save(ProfileDTO p)
        {
            Command cmd = new Command("SELECT * FROM Profile WHERE Id = @Id", "@Id", p.Id);
            // A null result means no Profile row has this Id yet.
            ProfileDTO item = ExecuteSingleItem(cmd);
            
            if (item == null)
            {
                // One slot for the profile row plus one for each resource: for example, 3
                // resources give 4 commands run in one transaction.
                Command[] cmds = new Command[p.Resources.Count + 1];
                cmds[0] = new Command("INSERT INTO Profile (.....)(@....)");
                int i = 1;
                foreach (ProfileResourceDTO pr in p.Resources)
                {
                    cmds[i++] = new Command("INSERT INTO ProfileResources (.....)(@....)");
                }                
                ExecuteTransactedCommands(cmds);
            }
            else
            {

            }
        }
    }
}
