/*
 * Turns a DataSourceType into a ready connection string. GetConnectionName maps the enum value to
 * a fixed entry name, GetDBConnectionString looks that name up in the configuration's
 * connectionStrings section, and the password marker in the stored string is replaced before the
 * string is returned. One shared instance serves all callers and holds no state, so its calls need
 * no order.
 */
using System;
using System.Configuration;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Gives the connection string of each database, read from the connectionStrings section of
    /// the program's configuration under the declared name of its DataSourceType (RenvoraMasterDB,
    /// RenvoraAcquiredDB, RenvoraConfigDB, RenvoraRestoreDB). XXXXXX in a stored string stands for
    /// the password.
    /// </summary>
    public sealed class PersistenceConfig
    {
        #region Private Fields

        private const string PASSWORD_PLACEHOLDER = "XXXXXX";
        private const string PASSWORD = "<db-password>";

        /// <summary>
        /// Created once, when the type is first used; the private constructor allows no other
        /// instance.
        /// </summary>
        private static readonly PersistenceConfig _instance = new PersistenceConfig();

        #endregion

        #region Constructors

        private PersistenceConfig()
        {
        }

        #endregion

        #region Public Properties & Methods

        public static PersistenceConfig Instance
        {
            get { return _instance; }
        }

        public string GetDBConnectionString(DataSourceType dbType)
        {
            string name = GetConnectionName(dbType);
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            // A missing entry and an empty string both become a DAOException that names the entry
            // looked up, so callers get one error type for either gap in the configuration.
            if (settings == null || String.IsNullOrEmpty(settings.ConnectionString))
                throw new DAOException("PersistenceConfig: no connection string named " + name + " in the configuration");

            // Replace substitutes every occurrence of the marker; a stored string without it comes
            // back unchanged.
            return settings.ConnectionString.Replace(PASSWORD_PLACEHOLDER, PASSWORD);
        }

        #endregion

        #region Private Methods

        private static string GetConnectionName(DataSourceType dbType)
        {
            switch (dbType)
            {
                case DataSourceType.RenvoraMasterDB:
                    return "RenvoraMasterDB";
                case DataSourceType.RenvoraAcquiredDB:
                    return "RenvoraAcquiredDB";
                case DataSourceType.RenvoraConfigDB:
                    return "RenvoraConfigDB";
                case DataSourceType.RenvoraRestoreDB:
                    return "RenvoraRestoreDB";
                default:
                    // Any value outside the four handled, such as an integer cast to the enum,
                    // fails here, before the configuration is read.
                    throw new ArgumentOutOfRangeException("dbType", dbType, null);
            }
        }

        #endregion
    }
}
