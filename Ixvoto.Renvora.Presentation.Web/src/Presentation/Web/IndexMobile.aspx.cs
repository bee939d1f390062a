using System;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Mobile start page after the login: the link to the alarm status of the devices, whose
    /// device links lead to the real-time table, whose resource links lead to the historical table.
    /// </summary>
    public class IndexMobile : WebPage
    {
        protected System.Web.UI.WebControls.HyperLink lnkAlarmStatus;

        protected void Page_Load(object sender, EventArgs e)
        {
            SetLabels();
            SetImages();
        }

        protected override void SetLabels()
        {
            lnkAlarmStatus.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039);
        }

        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
        }
    }
}
