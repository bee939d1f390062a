using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Accounts;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// The pages a user can start on (StartPageType), with the menu's address and label of each:
    /// none chosen starts on the overview. Ids from StartPageType.Layout up are layout pages.
    /// </summary>
    public static class StartPageManager
    {
        /// <summary>
        /// The start pages a user can choose from.
        /// </summary>
        public static IList<IStartPage> GetStartPages(string cultureCode)
        {
            List<IStartPage> startPages = new List<IStartPage>();
            startPages.Add(GetById((int)StartPageType.None, cultureCode));
            startPages.Add(GetById((int)StartPageType.RealTimeAlarms, cultureCode));
            startPages.Add(GetById((int)StartPageType.DataRealTimeTable, cultureCode));
            return startPages;
        }

        /// <summary>
        /// The start page of this id.
        /// </summary>
        public static IStartPage GetById(int id, string cultureCode)
        {
            if (id >= (int)StartPageType.Layout)
            {
                return new StartPage(id, "/Tools/Layout02.aspx?id=" + id, 7);
            }

            switch ((StartPageType)id)
            {
                case StartPageType.RealTimeAlarms:
                    return new StartPage(id, "/Alarms/RealTimeAlarmsView.aspx", 1064);
                case StartPageType.DataRealTimeTable:
                    return new StartPage(id, "/Data/RealTimeTable.aspx", 8);
                default:
                    return new StartPage((int)StartPageType.None, "/Data/Overview.aspx", 1060);
            }
        }
    }
}
