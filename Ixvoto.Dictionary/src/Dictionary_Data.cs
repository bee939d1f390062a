namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Common words the data archive page reads from the TlDictionaryType.Data module, valued as
    /// in DictionaryConstants' _0 group: the calendar's from/to and months, size and type.
    /// </summary>
    public enum Dictionary_Data
    {
        EventManagerModes_Da = DictionaryConstants.FROM_0,
        EventManagerModes_A = DictionaryConstants.TO_0,
        FacConfDetail_Dimensione = DictionaryConstants.SIZE_0,
        FacConfDetail_Tipo = DictionaryConstants.TYPE_0,
        OperativeStateInstrument_Gennaio = DictionaryConstants.JAN_0,
        OperativeStateInstrument_Febbraio = DictionaryConstants.FEB_0,
        OperativeStateInstrument_Marzo = DictionaryConstants.MAR_0,
        OperativeStateInstrument_Aprile = DictionaryConstants.APR_0,
        OperativeStateInstrument_Maggio = DictionaryConstants.MAY_0,
        OperativeStateInstrument_Giugno = DictionaryConstants.JUN_0,
        OperativeStateInstrument_Luglio = DictionaryConstants.JUL_0,
        OperativeStateInstrument_Agosto = DictionaryConstants.AUG_0,
        OperativeStateInstrument_Settembre = DictionaryConstants.SEP_0,
        OperativeStateInstrument_Ottobre = DictionaryConstants.OCT_0,
        OperativeStateInstrument_Novembre = DictionaryConstants.NOV_0,
        OperativeStateInstrument_Dicembre = DictionaryConstants.DEC_0
    }
}
