/*
 * Holds grid settings: an aggregated-historical flag and a filter set built from the constructor's
 * filters. The empty-items flag lives in a backing field and is copied into whichever filter set
 * is current when it is assigned or created.
 */
using Ixvoto.Compact.Business;

namespace Ixvoto.Presentation.Common
{
    public sealed class NetworksGridSettings
    {
        #region Variables
        
        private ConfigurationFilterSet _filterSet = null;
        private bool _hideEmptyItems = false;
        private bool _AggreagtedHistorical;
        
        #endregion

        public NetworksGridSettings(bool aggregatedHistorical, params Compact.Business.ConfigurationFilter[] filters)
        {
            this.AggreagtedHistorical = aggregatedHistorical;
            // Runs while _hideEmptyItems still has its default false, so the new set starts with
            // ExcludeEmptyItems false.
            this.FilterSet = new ConfigurationFilterSet(filters);
        }

        public bool AggreagtedHistorical
        {
            get { return _AggreagtedHistorical;  }
            set { _AggreagtedHistorical = value;  }
        }

        public ConfigurationFilterSet FilterSet
        {
            get
            {
                // Building the set on demand means this getter returns a set rather than null,
                // including for HideEmptyItems.
                if (_filterSet == null)
                    _filterSet = new ConfigurationFilterSet() { ExcludeEmptyItems = _hideEmptyItems };
                return _filterSet;
            }
            private set
            {
                this._filterSet = value;
                if (value != null)
                    this._filterSet.ExcludeEmptyItems = this._hideEmptyItems;
            }
        }

        public bool HideEmptyItems
        {
            get { return this.FilterSet != null ? this.FilterSet.ExcludeEmptyItems : this._hideEmptyItems; }
            set
            {
                // Kept in the field too, so a set assigned or created later gets the same value.
                _hideEmptyItems = value;
                this.FilterSet.ExcludeEmptyItems = value;
            }
        }

    }
}
