using Ixvoto.BusinessObjects.Settings;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Checks of conditions that only a programming error can break; a broken one is logged.
    /// </summary>
    internal static class BugBuster
    {
        internal static void ListOfPortSettingsIsEmpty(string message, ListOfPortSettings list)
        {
            if (list == null || list.Count == 0)
            {
                EngineLog.AddMessage(EngineLogClass.ProgrammingError, "Empty list of port settings", message);
            }
        }
    }
}
