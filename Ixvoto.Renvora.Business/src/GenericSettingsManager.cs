using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Reads and writes the name/value settings of the program (the GenericSettings table of the
    /// configuration database: Name is the setting's Id, SetValue its Value). A save also reaches
    /// the settings this manager last read (GetDictionary), which the running service holds.
    /// </summary>
    public class GenericSettingsManager
    {
        private Dictionary<string, string> _settings;

        #region Constants

        private const string SELECT_SETTING = "SELECT SetValue FROM GenericSettings WHERE Name = @Name";
        private const string SELECT_SETTINGS = "SELECT Name, SetValue FROM GenericSettings";
        private const string UPDATE_SETTING = "UPDATE GenericSettings SET SetValue = @SetValue WHERE Name = @Name";
        private const string INSERT_SETTING = "INSERT INTO GenericSettings (Name, SetValue) VALUES (@Name, @SetValue)";

        #endregion

        #region Public Methods

        /// <summary>
        /// The setting stored under this name, or null when there is none.
        /// </summary>
        public static GenericSetting GetGenericSetting(string id)
        {
            SqlConnection connection = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraConfigDB);
                SqlCommand command = new SqlCommand(SELECT_SETTING, connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar, 100).Value = id;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    return new GenericSetting(id, reader.IsDBNull(0) ? null : reader.GetString(0));
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
        }

        /// <summary>
        /// Stores the value under the setting's name, adding the setting when it is new.
        /// </summary>
        public void SaveGenericSetting(GenericSetting setting)
        {
            SqlConnection connection = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraConfigDB);
                SqlCommand command = new SqlCommand(UPDATE_SETTING, connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar, 100).Value = setting.Id;
                command.Parameters.Add("@SetValue", SqlDbType.NVarChar, 1000).Value = (object)setting.Value ?? System.DBNull.Value;
                if (command.ExecuteNonQuery() == 0)
                {
                    command.CommandText = INSERT_SETTING;
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            if (_settings != null)
                _settings[setting.Id] = setting.Value;
        }

        /// <summary>
        /// Every setting, by name.
        /// </summary>
        public Dictionary<string, string> GetDictionary()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            SqlConnection connection = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraConfigDB);
                using (SqlDataReader reader = ADONETHelper.SQLServer.ExecuteReader(connection, SELECT_SETTINGS))
                {
                    while (reader.Read())
                        settings[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
                }
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            _settings = settings;
            return settings;
        }

        #endregion
    }
}
