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
        RenvoraRestoreDB
    }
}
