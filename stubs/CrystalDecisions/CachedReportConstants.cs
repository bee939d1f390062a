// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.ReportSource.CachedReportConstants.
namespace CrystalDecisions.ReportSource
{
    using System;

    public static class CachedReportConstants
    {
        /// <summary>How long a cached report is kept by default.</summary>
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
    }
}
