/*
 * Hides the master page's menu and fills twelve month-name literals with dictionary text in the
 * session culture; its label, image and title overrides do nothing.
 */
namespace Ixvoto.Presentation.Web.Settings
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using Ixvoto.Presentation.Web.Common;
	using Ixvoto.Dictionary;	


	public class YearCalendar : WebPage {
	
		#region Controls

		protected System.Web.UI.WebControls.Literal	litJanuary;
		protected System.Web.UI.WebControls.Literal	litFebruary;
		protected System.Web.UI.WebControls.Literal	litMarch;
		protected System.Web.UI.WebControls.Literal	litApril;
		protected System.Web.UI.WebControls.Literal	litMay;
		protected System.Web.UI.WebControls.Literal	litJune;
		protected System.Web.UI.WebControls.Literal	litJuly;
		protected System.Web.UI.WebControls.Literal	litAugust;
		protected System.Web.UI.WebControls.Literal	litSeptember;
		protected System.Web.UI.WebControls.Literal	litOctober;
		protected System.Web.UI.WebControls.Literal	litNovember;
		protected System.Web.UI.WebControls.Literal	litDecember;
			
		protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
		#endregion Controls

		
		protected void Page_Load(object sender, System.EventArgs e) {
			// Hide WorkingArea Menu Table
			WorkingArea wa = ((WorkingArea) Master);
			wa.MenuVisible(false);

			// The months use consecutive Common dictionary keys, 19 for January through 30 for
			// December. The lookups run on every load, postbacks included.
			litJanuary.Text   = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 19);
			litFebruary.Text  = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 20);
			litMarch.Text     = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 21);
			litApril.Text     = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 22);
			litMay.Text       = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 23);
			litJune.Text      = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 24);
			litJuly.Text      = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 25);
			litAugust.Text    = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 26);
			litSeptember.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 27);
			litOctober.Text   = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 28);
			litNovember.Text  = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 29);
			litDecember.Text  = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode,DictionaryTable.Common, 30);
		}
	
		
		/// <summary>
		/// Empty override; this page sets all its text in Page_Load.
		/// </summary>
		protected override void SetLabels() {
		}

	
		protected override void SetImages() {
		}
		
		
		/// <summary>
		/// Empty override, so no title levels are added for this page.
		/// </summary>
		protected override void SetTitle() {
		}
	}
}
