// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.ReportSource.ICachedReport,
// a report source that creates its report on demand (the viewer calls CreateReport).
namespace CrystalDecisions.ReportSource
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }

        bool ShareDBLogonInfo { get; set; }

        TimeSpan CacheTimeOut { get; set; }

        ReportDocument CreateReport();

        string GetCustomizedCacheKey(RequestContext request);
    }
}
