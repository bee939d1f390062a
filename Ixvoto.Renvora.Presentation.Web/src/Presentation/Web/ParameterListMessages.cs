namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Dictionary labels (group 1) of the parameter list page. The column captions are those of
    /// the parameters report (its columns 1 to 6: label, value, description, min, max, unit); the
    /// others are the dictionary's labels of the same name (DictionaryConstants).
    /// </summary>
    public static class ParameterListMessages
    {
        public const int Upload = 947;                   // LOAD_PARAM_MAP
        public const int UploadMask = 30046;             // SELECT_A_FILE
        public const int CurrentSelection = 30015;       // SELECTED_DEVICE
        public const int Address = 176;                  // ADDRESS
        public const int NameDevice = 196;               // NAME
        public const int Network = 47;                   // NETWORK
        public const int Enable = 102;                   // ENABLED
        public const int Legend = 946;                   // LEGEND
        public const int WriteReadBackWriteOnly = 595;   // READ_WRITE
        public const int ReadOnly = 596;                 // READ_ONLY
        /// <summary>
        /// No label of the dictionary names it: the next free number after the last listed
        /// group-1 label (DEVICE_TEMPLATES, 30324).
        /// </summary>
        public const int DisableAutoConversion = 30325;
        public const int Label = 478;
        public const int CurrentValue = 479;
        public const int NewValue = 882;                 // NEW
        public const int Description = 480;             // DESCRIPTION
        public const int Min = 481;
        public const int Max = 482;
        public const int Unit = 483;
        public const int NoCommunicationDevice = 30104;  // the service's "Communication error"
        public const int NO_PARAMETERS = 31036;          // NO_PARAMETER_DEFINED
    }
}
