/*
 * Provides a shared helper for derived processors: it extracts a map structure from a sheet with a
 * fresh MapStructureProcessor, copies that processor's notifications into this one, and reports
 * success as a non-null structure.
 */
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public abstract class MapBasedProcessor : DriverBuilderProcessor
    {
        protected MapBasedProcessor()
        {
            
        }

        protected bool GetMapStructure(ExcelSheet pmSheet, P0435Version p0435Version, bool fixTimeParametersMadness, out MapStructure mapStructure)
        {
            MapStructureProcessor msProcessor = new MapStructureProcessor();
            mapStructure = msProcessor.ExtractMapStructure(pmSheet, p0435Version, fixTimeParametersMadness);
            // Notifications are copied even when extraction returns null, so the caller still sees
            // the reasons for a failed result.
            AddNotificationRange(msProcessor.NotificationList);
            return (mapStructure != null);
        }
    }
}
