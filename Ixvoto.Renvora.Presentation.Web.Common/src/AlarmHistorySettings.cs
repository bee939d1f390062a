using System;

namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// The choices of the first alarm-history step (quick interval or custom range, network
    /// configuration and the resulting dates), kept in the session for the next steps.
    /// </summary>
    [Serializable]
    public class AlarmHistorySettings
    {
        #region Ctor

        public AlarmHistorySettings(bool quickSelection, string quickSelectionValue, string networkConfig, DateTime dateFrom, DateTime dateTo)
        {
            QuickSelection = quickSelection;
            QuickSelectionValue = quickSelectionValue;
            NetworkConfig = networkConfig;
            DateFrom = dateFrom;
            DateTo = dateTo;
        }

        #endregion

        #region Properties

        public bool QuickSelection { get; private set; }

        /// <summary>
        /// The value of the chosen quick-interval item.
        /// </summary>
        public string QuickSelectionValue { get; private set; }

        /// <summary>
        /// The network configuration id, or "ALL_VALUE" for all configurations.
        /// </summary>
        public string NetworkConfig { get; private set; }

        public DateTime DateFrom { get; private set; }

        public DateTime DateTo { get; private set; }

        #endregion
    }
}
