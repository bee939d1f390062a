namespace SelnoLor {
    
    
    /// <summary>
    /// Members run consecutively from zero to thirteen with no gaps.
    /// </summary>
    public enum __MIDL___MIDL_itf_RenvoraSuiteDBMng_0000_0001
    {
        
        /// <summary>
        /// Being zero, this is what a default-initialized field of this enum type reads as.
        /// </summary>
        DB_ACTION_NO_ACTION = 0,
        
        DB_ACTION_FAX_ROUTING = 1,
        
        DB_ACTION_SMS_ROUTING = 2,
        
        DB_ACTION_EMAIL_ROUTING = 3,
        
        DB_ACTION_ANY_ROUTING = 4,
        
        DB_ACTION_PRINT = 5,
        
        DB_ACTION_HW_OPERATION = 6,
        
        DB_ACTION_POPUP_WINDOW = 7,
        
        DB_ACTION_LOGICAL_DEST = 8,
        
        DB_ACTION_START_SYNCHRONIZATION = 9,
        
        DB_ACTION_SAVE_ALARM_EVENT_CONTEXT = 10,
        
        DB_ACTION_DIGITAL_OUTPUT = 11,
        
        DB_ACTION_TO_TWIN_ROUTING = 12,
        
        /// <summary>
        /// Its value thirteen equals the count of the members above it, which cover zero through
        /// twelve.
        /// </summary>
        DB_ACTION_NUM_OF = 13,
    }
}
