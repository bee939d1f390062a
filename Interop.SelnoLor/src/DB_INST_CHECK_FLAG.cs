namespace SelnoLor
{
    /// <summary>
    /// Check state of an instrument in the configuration database. DB_INST_CHECKSTODO (no check
    /// left, the instrument is as stored) is a module constant, RenvoraDBConstants, and stays
    /// apart from these values.
    /// </summary>
    public enum DB_INST_CHECK_FLAG
    {
        DB_INST_RECHECKCOMFAILED = 1,
        DB_INST_RECHECKRESMISMATCH = 2,
        DB_INST_RECHECKNOTDEFII = 3,
        DB_INST_AUTOMCLASS1 = 4,
        DB_INST_AUTOMCLASS2 = 5,
    }
}
