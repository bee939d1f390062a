namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// Keys of the menu labels (DictionaryTable.Menu): the label numbers of DictionaryConstants as
    /// text, the form a string key takes in the dictionary.
    /// </summary>
    public static class RenvoraMenuKeys
    {
        public const string SECURITY_SERVICE_MONITORING = "59";   // DictionaryConstants.REAL_TIME_1
        public const string REAL_TIME_CHARTS = "12";              // DictionaryConstants.REAL_TIME_CHART_1
    }
}
