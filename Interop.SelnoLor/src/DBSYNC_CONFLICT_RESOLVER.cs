namespace SelnoLor
{
    /// <summary>
    /// Conflict resolver of a merge publication. No caller names a value.
    /// </summary>
    public enum DBSYNC_CONFLICT_RESOLVER
    {
    }
}
