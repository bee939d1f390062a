using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Ixvoto.Renvora.Enums;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    /// <summary>
    /// A stored view of the plant: the resources shown with their colours, the chart look and
    /// axes, and the period and data the historical pages show. Id -1 marks a profile not yet
    /// stored (and the empty "all" entry of a list).
    /// </summary>
    [Serializable()]
    public class ProfileDTO : ICloneable
    {
        #region Private Fields
        private int _id = -1;
        private string _name = string.Empty;
        private short _iDNetConfig;
        private PeriodType _typePeriod = PeriodType.PERIOD_TYPE_LASTHOUR;
        private DateTime _startPeriod = DateTime.Now;
        private DateTime _endPeriod = DateTime.Now;
        private HistoricalDataType _idxTableData;
        private ProfileChartSettingsDTO _chartSettings = new ProfileChartSettingsDTO();
        private IList<ProfileResourceDTO> _resources = new Collection<ProfileResourceDTO>();
        private IList<ProfileChartAxesDTO> _chartAxes = new Collection<ProfileChartAxesDTO>();
        #endregion

        #region Public properties

        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual short IDNetConfig
        {
            get { return _iDNetConfig; }
            set { _iDNetConfig = value; }
        }

        public virtual PeriodType TypePeriod
        {
            get { return _typePeriod; }
            set { _typePeriod = value; }
        }

        public virtual DateTime StartPeriod
        {
            get { return _startPeriod; }
            set { _startPeriod = value; }
        }

        public virtual DateTime EndPeriod
        {
            get { return _endPeriod; }
            set { _endPeriod = value; }
        }

        public virtual HistoricalDataType IdxTableData
        {
            get { return _idxTableData; }
            set { _idxTableData = value; }
        }

        public virtual ProfileChartSettingsDTO ChartSettings
        {
            get { return _chartSettings; }
            set { _chartSettings = value; }
        }

        public virtual IList<ProfileResourceDTO> Resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        public virtual IList<ProfileChartAxesDTO> ChartAxes
        {
            get { return _chartAxes; }
            set { _chartAxes = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the colour of the resource in the list, or Color.Empty when it is not listed.
        /// </summary>
        public static Color GetResColor(IList<ProfileResourceDTO> resources, int resourceId)
        {
            foreach (ProfileResourceDTO resource in resources)
            {
                if (resource.IDResource == resourceId) return resource.IDColor;
            }
            return Color.Empty;
        }

        /// <summary>
        /// True when the resource id (as text) is in the list.
        /// </summary>
        public static bool ContainsResource(IList<ProfileResourceDTO> resources, string resourceId)
        {
            foreach (ProfileResourceDTO resource in resources)
            {
                if (resource.IDResource.ToString() == resourceId) return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the profile with copies of its chart settings, resources and axes, so that edits
        /// on the copy leave the original unchanged.
        /// </summary>
        public object Clone()
        {
            ProfileDTO profile = (ProfileDTO)MemberwiseClone();
            ProfileChartSettingsDTO settings = new ProfileChartSettingsDTO();
            foreach (System.Reflection.PropertyInfo property in typeof(ProfileChartSettingsDTO).GetProperties())
            {
                property.SetValue(settings, property.GetValue(_chartSettings, null), null);
            }
            profile._chartSettings = settings;
            profile._resources = new Collection<ProfileResourceDTO>();
            foreach (ProfileResourceDTO resource in _resources)
            {
                ProfileResourceDTO copy = (ProfileResourceDTO)resource.Clone();
                copy.IdGraphCfg = resource.IdGraphCfg;
                profile._resources.Add(copy);
            }
            profile._chartAxes = new Collection<ProfileChartAxesDTO>();
            foreach (ProfileChartAxesDTO axis in _chartAxes)
            {
                ProfileChartAxesDTO copy = (ProfileChartAxesDTO)axis.Clone();
                copy.IdGraphCfg = axis.IdGraphCfg;
                profile._chartAxes.Add(copy);
            }
            return profile;
        }

        #endregion
    }
}
