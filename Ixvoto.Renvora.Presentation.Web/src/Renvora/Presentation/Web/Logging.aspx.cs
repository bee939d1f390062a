/*
 * Page that sets only a two-level localized title; Page_Load does nothing.
 */
using System;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Presentation.Web
{
    public class Logging : WebPage
    {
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
            // Both levels come from the dictionary in the session's culture and are added first
            // level first.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 951));
        }
    }
}
