/*
 * Shows the first step of layout creation: a table of radio buttons, one for each stored layout,
 * from which the user picks one and presses Next. Render fills an HTML template with a localized
 * header and the rows built by getItems. ilbNext_Click stores the chosen id in the session under
 * LayoutID and moves to the second step with the id in the query string. The toolbar handler is
 * attached in OnInit, so it is in place before postback events are raised.
 */
namespace Ixvoto.Renvora.Presentation.Web
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using Ixvoto.Presentation.Web.Common;
	using Ixvoto.BusinessObjects;
	using Ixvoto.Enums;
	using Ixvoto.Business;
	using Ixvoto.Dictionary;
	using Ixvoto.Presentation.Web;
	using Ixvoto.Presentation.Web.UC;

	/// <summary>
	/// Summary description for Layout_01
	/// </summary>
	public class Layout01 : WebPage
	{
		protected Ixvoto.Presentation.Web.ToolBar ToolBar1;
		protected GeneralMessage errorMessage;
		protected System.Web.UI.WebControls.Literal litLayoutSelect;
		protected PageTitle PageTitle1;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)			
		{
            this.DataAcquisitionStatusHelper.ManageRenvoraStatus(true);
			// Runs on every request, including postbacks, so the layout list is rebuilt each time.
			this.Render();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(this.ToolBar1_ButtonClick);
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        private void ToolBar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            if (ea.ToolbarButtonType == ToolbarButtonType.Next)
            {
                // Next is routed to ilbNext_Click; other buttons are ignored.
                this.ilbNext_Click(this, EventArgs.Empty);
            }
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ilbNext_Click(object sender, System.EventArgs e)
		{
			// Radio inputs are posted only when one is checked, so with no choice the value is
			// null and the error message is shown.
			string templateId = this.Request.Form.Get("selectlayout");
			if (string.IsNullOrEmpty(templateId))
			{
                this.errorMessage.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, (int)DictionaryKey.Renvora_LayoutSelectionIsMandatory);
			}
			else
			{
                // The id is kept in the session for later steps and is also passed in the query
                // string.
                this.Session["LayoutID"] = templateId;

                this.Response.Redirect("/Tools/Layout02.aspx?id=" + this.Request.Form.Get("selectlayout"));
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void Render()
		{
            // {0} receives the header text and {1} the table rows. The template must contain no
            // other braces, since string.Format would read them as format items.
            string htmlFeed = "<div id=§ctl00_WkaFilterArea§ class=§wkaFilterArea§></div>\t\t\r\n\t\t<div id=§ctl00_WkaContentArea§ class=§wkaContentArea§>\r\n\t\t\t<div id=§pnlWrapperLayout01§>\r\n\t\t\t\t<table class=§preformatted§>\t\t\t\t\t\t\t  \r\n\t\t\t\t  <thead>\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t<tr>\r\n\t\t\t\t\t  <th></th>\r\n\t\t\t\t\t  <td>{0}</td>\r\n\t\t\t\t\t</tr>\t\t\t\t\t\t\t  \r\n\t\t\t\t  </thead>\r\n\t\t\t\t  <tbody>\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t{1}\t\t\t\t\t\t\t\t\r\n\t\t\t\t  </tbody>\t\t\t\t\t\t\t\r\n\t\t\t\t</table>\r\n\t\t\t</div>";
			// Each § becomes a double quote, which gives the attribute quoting in the final HTML.
			htmlFeed = htmlFeed.Replace('§', '"');
			htmlFeed = this.getItems(htmlFeed);
			
			litLayoutSelect.Text = htmlFeed;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="htmlFeed"></param>
		/// <returns></returns>
		private string getItems(string htmlFeed)
		{

			string[] data = new string[2];

            data[0] = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, 364);
            IList<LayoutPageHeader> pagesHeaders = LayoutPageManager.Instance.LoadLayouts();

            // An empty list gives a single message row and hides Next, so the page cannot move on
            // without a layout to pick.
            if (pagesHeaders.Count == 0)
            {
                data[1] = "<tr><th>&nbsp;&nbsp;&nbsp;</th><td>" + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, 1158) +"</td></tr>";
                //unica riga , disabilito il tasto next
                {
                    this.ToolBar1.NextVisible = false;
                }
            }
            else
            {
                foreach (LayoutPageHeader current in pagesHeaders)
                {
                    // data[1] starts as null, and += concatenation treats it as empty, so the
                    // first row is appended cleanly. Ids and names are encoded before they enter
                    // the HTML.
                    data[1] += string.Format("<tr><th><input type=\"radio\" name=\"selectlayout\" value=\"{0}\"/></th><td>{1}</td></tr>", HttpUtility.HtmlAttributeEncode(Convert.ToString(current.Id)), HttpUtility.HtmlEncode(current.Name)) + "\n";
                        
                }
            }

             // The string array binds directly as the params argument array, so data[0] fills {0}
             // and data[1] fills {1}.
             return string.Format(htmlFeed, data);

		}

		#region WebPage

		/// <summary>
		///
		/// </summary>
		protected override void SetImages()
		{

		}

		/// <summary>
		///
		/// </summary>
		protected override void SetLabels()
		{
			//No content labels
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void SetTitle()
		{
			//Labels
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Tools_LayoutCreation));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Tools));
            // The step label is the localized word with " 1" appended.
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Step) + " 1");

		}

		#endregion
	}	
}
