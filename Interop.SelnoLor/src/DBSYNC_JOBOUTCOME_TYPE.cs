namespace SelnoLor
{
    /// <summary>
    /// Outcome of a replication job, returned through ref parameters. No caller names a value.
    /// </summary>
    public enum DBSYNC_JOBOUTCOME_TYPE
    {
    }
}
