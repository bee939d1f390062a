namespace SelnoLor
{
    /// <summary>
    /// Creation-script choice for CreatePublication and SynchronizeTables. No caller names a value.
    /// </summary>
    public enum DBSYNC_CREATIONSCRIPT_TYPE
    {
    }
}
