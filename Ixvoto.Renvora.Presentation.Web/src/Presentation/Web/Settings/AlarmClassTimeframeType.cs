namespace Ixvoto.Presentation.Web.Settings
{
    /// <summary>
    /// Gestione classi allarme
    /// </summary>
    public enum AlarmClassTimeframeType
    {
        /// <summary>
        /// Gestione allarmi in modalita ALWAYS
        /// </summary>
        Always = 0,

        /// <summary>
        /// Gestione allarmi in modalita TIMEFRAMES
        /// </summary>
        Timeframes
    }
}
