/*
 * Hosts the alarm archive page. Page_Load does no work, and SetTitle fills the page title with two
 * levels read from the dictionary for the session culture.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Common;
using Ixvoto.Dictionary;

using Ixvoto.Presentation.Web;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Presentation.Web
{
	public class AlarmArchive : Ixvoto.Presentation.Web.Common.WebPage
    {
        /// <summary>
        /// Title control filled by SetTitle. Each AddLevel call appends one level, in call order.
        /// </summary>
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void SetLabels()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 57));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1037));
        }

	}
}
