using System;
using System.Data;
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// What the historical wizard hands on from step to step in the session: the profile, the
    /// plant configuration, the chosen range, the extracted columns and values, and the texts of
    /// the choices shown above the table and chart.
    /// </summary>
    [Serializable]
    public class HistoricalDataSource
    {
        #region Public members

        public DataTable dtColumns;
        public DataTable dtHistory;
        public DataTable dtConfigPlant;
        public DateTime dtStart;
        public DateTime dtEnd;
        public ProfileDTO profileDTO;

        /// <summary>
        /// The name of the chosen profile.
        /// </summary>
        public string CurrentSelection;

        public string lbl_ProfileValue;
        public string lbl_PlantCfgValue;
        public string lbl_ScopeValue;
        public string lbl_QuickValue;
        public string lbl_TimeValue;
        public string lbl_FromValue;
        public string lbl_ToValue;

        #endregion

        #region Ctor

        public HistoricalDataSource(DataTable columns, DataTable history, DateTime start, DateTime end, string currentSelection)
        {
            dtColumns = columns;
            dtHistory = history;
            dtStart = start;
            dtEnd = end;
            CurrentSelection = currentSelection;
        }

        #endregion
    }
}
