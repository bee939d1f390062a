namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Picks which connection string PersistenceConfig returns for a DAO.
    /// </summary>
    public enum DataSourceType
    {
        RenvoraMasterDB,
        RenvoraAcquiredDB,
        RenvoraConfigDB,
        RenvoraRestoreDB,

        // The names the callers use: the alarm management, routing, scheduler and plant retrieval
        // tables are in the acquired-data database, the activity log and the dictionary in the
        // configuration database, the data archive in the restore database.
        Renvora = RenvoraAcquiredDB,
        RenvoraAM = RenvoraAcquiredDB,
        PLTRetrieval = RenvoraAcquiredDB,
        RenvoraDB = RenvoraConfigDB,
        ConfigDB = RenvoraConfigDB,
        Archive = RenvoraRestoreDB
    }
}
