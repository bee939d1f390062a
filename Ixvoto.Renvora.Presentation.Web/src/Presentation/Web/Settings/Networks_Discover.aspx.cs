/*
 * Shows the first step of the network-discovery wizard: a confirmation text and a toolbar whose
 * Next button moves on to the next step page. When data acquisition is off, Page_Load replaces the
 * text with a no-apply message and hides the page toolbar and the master page's toolbar and filter
 * areas, so Next cannot be reached. SetTitle builds a three-level breadcrumb that ends in a step
 * label, with every text looked up in the session culture.
 */
namespace Ixvoto.Presentation.Web.Settings
{
	using System;
    using System.Web.UI;
    using Ixvoto.Dictionary;
    using Ixvoto.Enums;
    using Ixvoto.Presentation.Web;
    using Ixvoto.Presentation.Web.Common;
	using Ixvoto.Presentation.Web.UC;
	using Ixvoto.BusinessObjects;    

	/// <summary>
	/// Description
	/// </summary>
	public class Networks_Discover : WebPage
	{
        protected ToolBar ToolBar1;
        protected Ixvoto.Presentation.Web.UC.GeneralMessage GeneralMessage1;
        protected System.Web.UI.WebControls.Literal warningMessage;
        protected Ixvoto.Presentation.Web.UC.SubtabMenuNetworks SubtabMenuNetworks1;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// 
        /// </summary>
        public override int BusinessFunctionId
        {
            get
            {
                // Reports the Parameter business function id for this page to the WebPage base.
                return (int)Ixvoto.Security.BusinessFunctionId.Parameter;
            }
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)			
		{
            this.EnableViewState = false;
            // The handler is attached again on every request, because event subscriptions exist
            // only on the current page instance; without this line Next would do nothing on
            // postback.
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(this.PageToolbar1_ButtonClick);
            #region Referential Integrity

            // The acquisition status decides the whole layout of the page: either a blocking
            // message with no toolbar, or the confirmation text with the toolbar.
            if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Off)
            {
                this.GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Renvora_NoApplySettings);
                this.ToolBar1.Visible = false;
                // FindControl can return null when the master page has no such area, so each
                // lookup is checked before it is hidden.
                Control cntFiltro = this.Master.FindControl("WkaToolbarArea");
                if (cntFiltro != null)
                    cntFiltro.Visible = false;
                Control cntToolbar = this.Master.FindControl("WkaFilterArea");
                if (cntToolbar != null)
                    cntToolbar.Visible = false;
            }
            else
            {
                this.GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Renvora_ConfirmProceedNetworkDiscover); 
                this.ToolBar1.Visible = true;
            }
            #endregion
		}

		#region Page Events
        /// <summary>
        /// 
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            // Other button types are ignored; only Next leaves the page, and it goes to the
            // discovery step that follows.
            if (ea.ToolbarButtonType == ToolbarButtonType.Next)
            {
                Response.Redirect("/Settings/Networks_Discover_01.aspx");
            }
        }
		#endregion

		#region WebPage

		/// <summary>
		/// 
		/// </summary>
		protected override void SetLabels()
		{

		}

		/// <summary>
		/// 
		/// </summary>
		protected override void SetImages()
		{

		}

		/// <summary>
		/// 
		/// </summary>
		protected override void SetTitle()
		{
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Settings));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Networks));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_NetworkDiscover));
            // The step text is the localized word with " 1" appended as a plain literal.
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Step) + " 1");
        }

		#endregion
	}
}
