/*
 * Maps each button or menu action of the web presentation module to the label number its text is
 * looked up under. It reuses the _1 group constants, so this enum and the constant table give the
 * same key.
 */
namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Labels of the web presentation module (DictionaryFacade.Sentence), numbered as the _1 group
    /// of DictionaryConstants. Minimize, ConfigureTrend and SelectedRow have no number there and
    /// show as their dictionary tag.
    /// </summary>
    public enum DictionarySentenceItem
    {
        /// <summary>
        /// Minimize, ConfigureTrend and SelectedRow share the value 0, so they compare equal, and
        /// converting 0 back or calling ToString may give any of the three names.
        /// </summary>
        Minimize = 0,
        ConfigureTrend = 0,
        SelectedRow = 0,
        /// <summary>
        /// From here each value is a DictionaryConstants constant fixed at compile time, so
        /// renumbering a constant moves the member to another label.
        /// </summary>
        Delete = DictionaryConstants.DELETE_1,
        SelectAll = DictionaryConstants.SELECT_ALL_1,
        UnselectAll = DictionaryConstants.UNSELECT_ALL_1,
        ExecuteCommand = DictionaryConstants.EXECUTE_1,
        Read = DictionaryConstants.READ_1,
        Write = DictionaryConstants.WRITE_1,
        Maximize = DictionaryConstants.MAXIMIZE_1,
        New = DictionaryConstants.NEW_1,
        ExportSynoptic = DictionaryConstants.EXPORT_1,
        ApplyTemplate = DictionaryConstants.APPLY_TEMPLATE_1,
        Load = DictionaryConstants.LOAD_PARAM_MAP_1,
        Save = DictionaryConstants.SAVE_PARAM_MAP_1,
        DataSheet = DictionaryConstants.TECHNICAL_SHEET_1,
        Reset = DictionaryConstants.RESET_FILTERS_1,
        CopyFromDefault = DictionaryConstants.COPY_FROM_DEFAULT_1,
        CopyFromDevice = DictionaryConstants.COPY_FROM_DEVICE_1,
        ManageInterfaces = DictionaryConstants.INTERFACES_CONFIGURATION_1,
        ExpandAll = DictionaryConstants.EXPAND_ALL_1,
        CollapseAll = DictionaryConstants.COLLAPSE_ALL_1,
        ConfirmAlarms = DictionaryConstants.ACKNOWLEDGEMENT_1,
        Duplicate = DictionaryConstants.DUPLICATE_1,
        ManageTemplates = DictionaryConstants.TEMPLATES_MANAGER_1
    }
}
