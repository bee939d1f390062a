namespace SelnoLor
{
    /// <summary>
    /// Constants of the type library's RenvoraDBConstants module.
    /// </summary>
    public abstract class RenvoraDBConstants
    {
        /// <summary>
        /// Check state of an instrument that needs no further check; read as DB_INST_CHECK_FLAG.
        /// </summary>
        public const int DB_INST_CHECKSTODO = 0;
    }
}
