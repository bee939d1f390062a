/*
 * Displays the recipients list as HTML produced by RecipientsViewRenderer in the user's culture,
 * under a localized list title and a three-level breadcrumb. Page_Load sets the title label and
 * then writes the renderer's output into litGridContent on every request.
 */
namespace Ixvoto.Renvora.Presentation.Web
{
    using System;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Presentation.Web;
    using Ixvoto.BusinessObjects;
    using Ixvoto.Presentation.Web.Settings;

    /// <summary>
    /// Summary description for Recipients_View.
    /// </summary>
    public class Recipients_View : WebPage
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl listTitle;
        protected System.Web.UI.WebControls.Literal litGridContent;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuRecipients SubtabMenuRecipients1;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// 
        /// </summary>
        public override int BusinessFunctionId
        {
            get
            {
                // Reports the Configuration business function id for this page to the WebPage
                // base.
                return (int)Ixvoto.Security.BusinessFunctionId.Configuration;
            }
        }

        /// <summary>
        /// 
        /// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)			
		{
            this.SetLabels();
            this.RenderPage();
        }

        /// <summary>
        /// 
        /// </summary>
        private void RenderPage()
        {
            // A new renderer is created on each request with the SessionHelper culture, so the
            // output follows the current user's language.
            RecipientsViewRenderer rend = new RecipientsViewRenderer(this.SessionHelper.CultureCode);

            // The whole list is produced by the renderer as one string; this page adds only the
            // title and breadcrumb around it.
            this.litGridContent.Text =  rend.RenderPage();
        }

		#region Web Page Overrides

		/// <summary>
		/// Get and display configuration parameters labels
		/// </summary>
        protected override void SetLabels()
		{
            this.listTitle.InnerText = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)Ixvoto.Dictionary.DictionaryLabelType.Common, (int)Ixvoto.Dictionary.DictionaryKey.Common_Recipients);
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void SetImages()
		{
		}

		/// <summary>
		/// Set the window title
		/// </summary>
		protected override void SetTitle()
		{
            // Breadcrumb levels are added in order from general to specific, each localized
            // through SessionHelper.
            this.PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)Ixvoto.Dictionary.DictionaryLabelType.Common, (int)Ixvoto.Dictionary.DictionaryKey.Common_Settings));
            this.PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)Ixvoto.Dictionary.DictionaryLabelType.Common, (int)Ixvoto.Dictionary.DictionaryKey.Common_Recipients));
            this.PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)Ixvoto.Dictionary.DictionaryLabelType.Common, (int)Ixvoto.Dictionary.DictionaryKey.Common_RecipientsList));
		}

        #endregion Web Page Overrides
    }
}
