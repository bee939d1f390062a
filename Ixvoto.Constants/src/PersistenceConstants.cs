namespace Ixvoto.Constants
{
    /// <summary>
    /// Define constants related to persistence model classes and stored procedures.
    /// </summary>
    public static class PersistenceConstants
    {
        /// <summary>
        /// A persistence id of 0 means the object has not been saved yet; saved ids are never 0.
        /// </summary>
        public const int UNASSIGNED_PERSISTENCE_ID = 0;

        /// <summary>
        /// The first version of the database layout; no database is older.
        /// </summary>
        public static readonly System.Version STARTING_DATABASE_VERSION = new System.Version(1, 0);
    }
}
