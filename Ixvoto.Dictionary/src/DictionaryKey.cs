namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Labels of the pages' module (DictionaryLabelType.Common) by key, valued as in
    /// DictionaryConstants' _1 group where a label of that meaning stands there. The others have
    /// no number in the code and take numbers of their own from 30231 on.
    /// </summary>
    public enum DictionaryKey
    {
        Common_Settings = DictionaryConstants.SETTINGS_1,
        Common_Networks = DictionaryConstants.NETWORKS_1,
        Common_NetworkDiscover = DictionaryConstants.DISCOVER_1,
        Common_NamingHierarchies = DictionaryConstants.NAMING_1,
        Common_Step = DictionaryConstants.STEP_1,
        Common_Recipients = DictionaryConstants.RECIPIENTS_1,
        Common_RecipientsList = 30231,
        Common_Tools = DictionaryConstants.TOOLS_1,
        Common_Tools_LayoutCreation = 30232,
        Renvora_AlarmDelayMustBeIntegerLessThan24Digits2 = DictionaryConstants.ALARM_DELAY_IS_INVALID_1,
        Renvora_ConfirmProceedNetworkDiscover = DictionaryConstants.THE_OPERATION_MAY_TAKE_SOME_MINUTES_PROCEED_ANYWAY_1,
        Renvora_LayoutSelectionIsMandatory = 30233,
        Renvora_NoApplySettings = DictionaryConstants.IT_IS_NECESSARY_TO_START_DATA_ACQUISITION_1,
        networks_notemplateloaded = 30234
    }
}
