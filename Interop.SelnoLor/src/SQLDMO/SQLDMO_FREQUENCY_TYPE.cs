namespace SQLDMO
{
    /// <summary>
    /// Schedule frequency type of the SQL-DMO library, taken by the replication members of
    /// RenvoraDBMngClass. Declaration only; no caller names a value.
    /// </summary>
    public enum SQLDMO_FREQUENCY_TYPE
    {
    }
}
