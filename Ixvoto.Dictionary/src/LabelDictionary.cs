namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Labels of the pages' module (DictionaryType.Label) by group, valued as in DictionaryConstants'
    /// _1 group where a label of that name stands there. The others have no number in the code and
    /// take numbers of their own from 30201 on.
    /// </summary>
    public static class LabelDictionary
    {
        public enum Generic
        {
            AlarmClass = DictionaryConstants.ALARM_CLASS_1,
            AlarmClasses = 30201,
            AlarmsTriggersLabel = 30202,
            Apply = DictionaryConstants.APPLY_1,
            Begin = 30203,
            CustomizeDevicesTitle = DictionaryConstants.CUSTOMIZE_VIEW_1,
            DataArchive_Tab_Alarms = DictionaryConstants.ALARMS_1,
            DataArchive_Tab_Chart = DictionaryConstants.HISTORICAL_CHART_1,
            DataArchive_Tab_Operations = DictionaryConstants.ALL_OPERATIONS_1,
            DataArchive_Tab_Table = DictionaryConstants.HISTORICAL_TABLE_1,
            End = DictionaryConstants.END_1,
            From = 30204,
            NetworkBoardTitleLabel = 30205,
            Networks = DictionaryConstants.NETWORKS_1,
            Settings = DictionaryConstants.SETTINGS_1,
            View = DictionaryConstants.VIEW_1
        }

        public enum CommonMessages
        {
            StopDataAcquisitionToAlarmClassSave = DictionaryConstants.IT_IS_NECESSARY_TO_STOP_DATA_ACQUISITION_1
        }
    }
}
