/*
 * Renders the plant information page. It adds a refresh meta tag and fetches the network
 * structure, the licensed controller count and the licence permissions from service managers. On
 * the first request it fills the labels and the logo from plant data kept in session, and builds
 * the networks list as HTML items marked by link status. Service proxy failures redirect to the
 * error page with a dictionary message, while database and plant errors are rethrown as
 * BusinessException with the original as inner exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Business;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Renvora.Presentation.Web
{
	/// <summary>
	/// Plant information page.
	/// </summary>
	public class Information : WebPage
	{		
		#region Private members

		private RenvoraDb _renvoraDb;
		private PlantInformation _plantInformation = new PlantInformation();
		/// <summary>
		/// Filled from GetLicensedControllers in Page_Load and read by SetLabels; it keeps its
		/// default of 0 if that call throws.
		/// </summary>
		private int _maximunDevices;
		/// <summary>
		/// Starts as a fresh object so that SetLabels can read DemoMode even when
		/// GetLicensePermissions does not replace it.
		/// </summary>
		private LicencePermissions _licencePermissions = new LicencePermissions();
		
		#endregion
		
		#region Controls references

		protected System.Web.UI.WebControls.Image renvoraLogo;
		protected System.Web.UI.WebControls.Literal plantIdentification;
		protected System.Web.UI.WebControls.Label plantName;
		protected System.Web.UI.WebControls.Label plantAddress;
		protected System.Web.UI.WebControls.Literal softVersion;
		protected System.Web.UI.WebControls.Literal getHelp;
		protected System.Web.UI.WebControls.Label productVersion;
		protected System.Web.UI.WebControls.Label demoMode;
		protected System.Web.UI.WebControls.Literal connNetworks;
		protected System.Web.UI.WebControls.Literal networksInformation;
		protected System.Web.UI.WebControls.Literal numDevices;
		protected System.Web.UI.WebControls.Literal maxDevices;
		protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

		#endregion

		#region Event handling

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Added before anything else so the refresh tag is in the page head on every request,
			// postbacks included.
			SetMetaRefreshAttribute();
			
			_renvoraDb = new RenvoraDb();

			NetworkStructureDTO networks = new NetworkStructureDTO();
			try
			{
				networks = CommandManager.Instance.GetNetworkStructure();
				_maximunDevices = LicenceManager.Instance.GetLicensedControllers();
			}
			catch(ServiceProxyException ex)
			{
				ApplicationException error = new ApplicationException(
					DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 1059));
				Tracer.Trace(TraceLevel.Verbose, this, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
				WebHelper.RedirectToErrorPage(error);
			}

			// Permissions must be loaded before SetLabels runs, because SetLabels reads DemoMode
			// from this field.
			GetLicensePermissions();

			// The plant data field, labels and images are set only on the first request; on a
			// postback these steps are skipped.
			if(!Page.IsPostBack)
			{
                // Plant data comes only from session; if the entry is absent the cast yields null,
                // and SetLabels' first read of DbVersion throws NullReferenceException.
                _plantInformation = (PlantInformation)Session["PlantInformation"];
                SetLabels();
				SetImages();								
			}

			try
			{
				// Any DbException here is wrapped in a BusinessException that carries a dictionary
				// message, with the database error as its inner exception.
				_renvoraDb.GetVirtualNetwork();
			}
			catch(DbException dex)
			{
				Tracer.Trace(TraceLevel.Verbose, this, "Page_Load: GetVirtualNetwork", dex);
				throw new BusinessException(
					Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 1031), 
					dex);
			}
		}

		#endregion

		#region Override methods

		protected override void SetLabels()
		{			
			// Product
			productVersion.Text = _plantInformation.DbVersion+"&nbsp;"+" SP2";
			// Plant
			plantIdentification.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 141);
			plantName.Text = SupervisorManager.Instance.GetSiteName();
			plantAddress.Text = _plantInformation.PlantNotes;
			// Software
			softVersion.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 1018);
			
			// Networks
			connNetworks.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 254);

			// Format template for one network, where {0} takes the device count and {1} the
			// interface port. A network with 4 devices on port P renders as the first dictionary
			// text, then P, then a span holding the second text and 4 in an em element.
			string devices = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 302)
				+ " {1} <span>" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 982) + " <em>{0}</em></span>";
			
			NetworksGridSiteDTO site = 
				NetworksGridManager.Instance.GetSiteDTO(false, (string)Session["UserCultureCode"], false);

			networksInformation.Text = string.Empty;
			foreach(NetworksGridNetworkDTO network in site.Networks)
			{
                // Offline networks get the netnolink class and any other status gets netavailable;
                // each item is appended, so the list follows the order of site.Networks.
                networksInformation.Text += string.Format("<li class=\"{0}\"><p>", network.Status == PhysicalNetworkStatus.Offline ? "netnolink" : "netavailable")
                    + string.Format(devices, network.Devices.Count, network.InterfacePort) + "</p></li>";
			}

			numDevices.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,DictionaryConstants.LogicalName,276)
				+ ": <strong><em>" + _plantInformation.NetworksDeviceCount + "</em></strong>";

			maxDevices.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 1015)
				+ ": <strong><em>";
			
			// A count of exactly 65535 is shown as -- instead of the number; any other value,
			// including 0, is printed as it is.
			if(_maximunDevices!=65535)
				maxDevices.Text += _maximunDevices + "</em></strong>";
			else
				maxDevices.Text += "--</em></strong>";
			
			// The text stays empty only when site.Networks has no items, in which case a single
			// dictionary message replaces the list.
			if(string.IsNullOrEmpty(networksInformation.Text))
			{
				networksInformation.Text = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
											SessionHelper.CultureCode,
											Ixvoto.Dictionary.DictionaryConstants.LogicalName,
											1108);
			}

			// License
			if(_licencePermissions.DemoMode)
			{
				// Set only in demo mode; otherwise this code leaves the label's text untouched.
				demoMode.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 486);
			}

			// Help
			getHelp.Text = String.Format("<a href=\"{1}\" target=\"_blank\" class=\"gethelp\"><img src=\"{0}\" alt=\"{2}\"/></a>",
							("/media/img/Common/" + "Messages/" + "InfoSmall.gif"),
							WebHelper.GetHelpPageUrl(SessionHelper.CultureCode),
							DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,DictionaryConstants.LogicalName,88));
		}
		
		protected override void SetImages()
		{
			renvoraLogo.ImageUrl = SupervisorStatus.RenvoraLogoWebImagePath;
             
		}

		protected override void SetTitle()
		{
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 1060));
		}

		#endregion

		#region Private methods
		
		#region MetaRefreshAttribute

		private void SetMetaRefreshAttribute()
		{
			HtmlMeta refreshMetaAttribute = new HtmlMeta();
			refreshMetaAttribute.HttpEquiv = "Refresh";
			// The refresh content comes straight from the PlantInformationRefreshTime app setting;
			// if the key is missing the content is null.
			refreshMetaAttribute.Content = ConfigurationManager.AppSettings["PlantInformationRefreshTime"];
			// Page.Header is null unless the page head is a server control, and in that case
			// adding the tag throws.
			HtmlHead head = Page.Header;
			head.Controls.Add(refreshMetaAttribute);
		}

		#endregion
		
		#region LicensePermissions

		private void GetLicensePermissions()
		{
			try
			{
				_licencePermissions = LicenceManager.Instance.GetLicensePermissions();
			}
			catch(ServiceProxyException ex)
			{
				Tracer.Trace(TraceLevel.Verbose, this, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
				ApplicationException error = new ApplicationException(
					DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 1059));
				WebHelper.RedirectToErrorPage(error);
			}
			catch(PlantException ex)
			{
				Tracer.Trace(TraceLevel.Verbose, this, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
				string message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryConstants.LogicalName, 
					1032);
				throw new BusinessException(message, ex);
			}
		}		

		#endregion
		
		#endregion		
	}
}
