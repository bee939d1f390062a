namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Labels of the real-time table by name, valued as in DictionaryConstants; the suffix there
    /// tells the cabinet (_0 Common, _1 Renvora) the caller names with each item.
    /// </summary>
    public enum DictionaryItem
    {
        // DictionaryCabinet.Common
        InstrumentLinkToolTip = DictionaryConstants.NOLINK_0,
        LabelArrangement = DictionaryConstants.ARRANGEMENT_0,
        LabelColumnSingular = DictionaryConstants.COLUMN_0,
        LabelColumnPlural = DictionaryConstants.COLUMNS_0,

        // DictionaryCabinet.Renvora
        Profile = DictionaryConstants.PROFILE_1,
        ProfileAll = DictionaryConstants.ALL_1,
        FilterResources = DictionaryConstants.FILTER_RESOURCES_1,
        Resources = DictionaryConstants.RESOURCES_1,
        Analog = DictionaryConstants.ANALOG_INPUTS_1,
        Digital = DictionaryConstants.DIGITAL_INPUTS_1,
        States = DictionaryConstants.STATES_1,
        Status = DictionaryConstants.STATUS_1,
        QL_COMPRESSOR = DictionaryConstants.COMPRESSOR_1,
        QL_DEFROST = DictionaryConstants.DEFROST_1,
        QL_FAN = DictionaryConstants.FAN_1,
        QL_DOOR = DictionaryConstants.DOOR_1,
        LabelRealTime = DictionaryConstants.REAL_TIME_1,
        TUVisualization = DictionaryConstants.REAL_TIME_TABLE_1,
        InstrAlarmToolTip = DictionaryConstants.ALARM_STATUS_1,
        ErrorGetRealTime = DictionaryConstants.RENVORA_APPLICATION_SERVER_CANNOT_BE_REACHED_OR_IS_NOT_WORKING_PROPERLY_1
    }
}
