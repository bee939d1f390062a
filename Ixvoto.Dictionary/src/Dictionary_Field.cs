/*
 * Gives each text of the data archive page the label number it is read under in the Field module,
 * taken from the _1 group constants. This covers its tab names, restore outcomes and restore error
 * messages.
 */
namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Texts of the data archive page in the TlDictionaryType.Field module, valued as in
    /// DictionaryConstants' _1 group (the restore texts 858 to 877 and the shared words).
    /// </summary>
    public enum Dictionary_Field
    {
        /// <summary>
        /// Values are compile-time constants, so a renumbered constant changes the key here on the
        /// next build without any edit to this enum.
        /// </summary>
        Name = DictionaryConstants.NAME_1,
        Max = DictionaryConstants.MAX_1,
        Notes = DictionaryConstants.NOTES_1,
        DataExportImport = DictionaryConstants.IMPORT_DATA_1,
        /// <summary>
        /// DataArchive_Dati uses DATA_1, the same constant as DictionaryTextEnum.DataLevel, so both
        /// read one label.
        /// </summary>
        DataArchive_Dati = DictionaryConstants.DATA_1,
        DataArchive_Allarmi = DictionaryConstants.RESTORE_ALARMS_1,
        DataArchive_Path = DictionaryConstants.PATH_1,
        DataArchive_DatiDisponibili = DictionaryConstants.AVAILABLE_DATA_1,
        DataArchive_SelezioneDelPeriodo = DictionaryConstants.PERIOD_SELECTION_1,
        DataArchive_AttualmenteImportati = DictionaryConstants.CURRENT_DATA_1,
        DataArchive_ImpostazioniArchiviazione = DictionaryConstants.BACKUP_1,
        DataArchive_MB = DictionaryConstants.FILE_SIZE_1,
        /// <summary>
        /// The _Err_ members are the restore outcomes: one success text, and texts for a too
        /// extended period, no files found, no files in the interval and an invalid interval.
        /// </summary>
        DataArchive_Err_ImportAvvenutoConSuccesso = DictionaryConstants.RESTORE_EXECUTION_SUCCESSFUL_1,
        DataArchive_Err_MaxDimensioneStiff = DictionaryConstants.SELECTED_PERIOD_TOO_EXTENDED_1,
        DataArchive_Err_0MbDaImportare = DictionaryConstants.NO_OFFLINE_DATA_FILES_HAS_BEEN_FOUND_1,
        DataArchive_Err_NessunDatoDaImportare = DictionaryConstants.NO_OFFLINE_DATA_FILES_ARE_AVAILABLE_IN_THE_SELECTED_TIME_INTERVAL_1,
        DataArchive_Err_PeriodoNonValido = DictionaryConstants.INVALID_TIME_INTERVAL_1,
        DataArchive_NoRestoreActionDone = DictionaryConstants.NO_IMPORT_HAS_BEEN_EXECUTED_YET_PLEASE_SELECT_THE_CRITERIA_AND_PROCEED_WITH_THE_RESTORE_OF_DATA_1,
        DataArchive_TipologiaDatiMettereSpuntaERipristinareDB = DictionaryConstants.EXECUTE_DATABASE_RESTORE_1
    }
}
