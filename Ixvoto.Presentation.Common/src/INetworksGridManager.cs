/*
 * Declares the contract behind a networks grid view: building site DTOs filtered by active and
 * alarm flags or aggregated over a time range, loading one device, saving posted site data,
 * confirming alarms, and scanning a site before saving the scanned result.
 */
using System;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    public interface INetworksGridManager
    {
        NetworksGridSiteDTO GetSiteDTO(bool activeOnly, string cultureCode, bool alarmsOnly);
        NetworksGridSiteDTO GetSiteDTO(bool activeOnly, string cultureCode, bool alarmsOnly, bool activeAlarmsOnly);
        NetworksGridSiteDTO GetAggregatedSiteDTO(DateTime from, DateTime to, string cultureCode);
        NetworksGridDeviceDTO GetDeviceDTO(string id, string cultureCode);
        void SaveSite(NetworksGridPostedSiteInfo postedInfo, LogicalDataChange logicalDataChange);
        void ConfirmAlarm(string alarmId);
        NetworksGridSiteDTO ScanSite(NetworksGridPostedSiteInfo scanInfo, string cultureCode);
        void SaveScannedSite(NetworksGridPostedSiteInfo postedInfo);
    }
}
