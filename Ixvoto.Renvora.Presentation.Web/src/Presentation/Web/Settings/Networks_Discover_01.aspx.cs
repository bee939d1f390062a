/*
 * Second step of a network discovery wizard: it shows only the network level of the grid, with
 * profile selection, interface, license, port and scan-range columns, and returns to the first
 * step whenever data acquisition is running. Next reads the networks ticked in the post, sets
 * Session["ScanInProgress"], starts ScanSite on a background delegate call and redirects to the
 * progress page. CallbackMethod runs when the scan ends, stores the scanned site in
 * Session["ScannedSite"], clears the flag and logs the change. The flag is also cleared if the
 * scan throws, so the progress page can stop waiting either way.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Dictionary;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Common;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Enums;


namespace Ixvoto.Presentation.Web.Settings
{
    /// <summary>
    /// Summary description for Networks_Discover_01.
    /// </summary>
    public partial class Networks_Discover_01 : WebPage
    {
        protected ToolBar ToolBar1;
        protected GeneralMessage GeneralMessage1;
        protected NetworksGrid NetworksGrid1;
        protected SubtabMenuNetworks SubtabMenuNetworks1;
        protected PageTitle PageTitle1;
        
        public override int BusinessFunctionId
        {
            get { return 3; }            
        }

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // With view state off, the grid is not rebuilt on postback; the Next handler fetches
            // the site again from the manager instead of reading the grid.
            EnableViewState = false;
            GeneralMessage1.Text = "";

            if (SupervisorStatus.DataAcquisitionStatus == Ixvoto.Enums.DataAcquisitionStatus.Running)
            {
                // Response.Redirect with a single argument ends the response, so the toolbar
                // handler below is not attached on this path.
                Response.Redirect("/Settings/Networks_Discover.aspx");
            }
            else
            {
                if (!IsPostBack)
                {
                    LoadNetworksGrid();
                }


            }

            this.EnableViewState = false;
            // Attached on every load, postbacks included, so the toolbar click raised later in the
            // page lifecycle reaches the handler.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
        }

        protected void LoadNetworksGrid()
        {
            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(true, (string)Session["UserCultureCode"],false);
            NetworksGrid1.Networks = site.Networks;
            NetworksGrid1.ShowLevel = VisibleLevel.OneOnly;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Profile.ToString()].Visible = false;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1ProfileSelect.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1ScanRange.ToString()].Visible = true;
            NetworksGrid1.Level1Checked = true;
        }
        
        /// <summary>
        /// Next scans the networks checked in the grid in the background and shows the
        /// scan-in-progress page, which waits for CallbackMethod; Back returns to the first step.
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            switch (ea.ToolbarButtonType)
            {
                case ToolbarButtonType.Back:
                    Response.Redirect("/Settings/Networks_Discover.aspx");
                    break;
                case ToolbarButtonType.Next:
                    // The posted selection is read against a freshly fetched site, since the grid
                    // itself holds nothing on postback.
                    string cultureCode = (string)Session["UserCultureCode"];
                    NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(true, cultureCode, false);
                    NetworksGridPostedSiteInfo scanInfo = NetworksGrid.LoadPostedItems(Request, site.Networks, 1);
                    // The flag is set before the scan starts, so a scan that ends very quickly
                    // cannot have its false overwritten by this true.
                    Session["ScanInProgress"] = true;
                    // The delegate is passed as the async state so CallbackMethod can call
                    // EndInvoke on the same instance.
                    ScanSiteAsyncCaller caller = new ScanSiteAsyncCaller(NetworksGridManager.Instance.ScanSite);
                    caller.BeginInvoke(scanInfo, cultureCode, new AsyncCallback(CallbackMethod), caller);
                    // The redirect ends this request while the scan keeps running in the
                    // background.
                    Response.Redirect("/Settings/Networks_Discover_011.aspx");
                    break;
            }
        }

        public void CallbackMethod(IAsyncResult ar)
        {
            try
            {
                ScanSiteAsyncCaller caller = (ScanSiteAsyncCaller)ar.AsyncState;
                // EndInvoke rethrows any exception raised by the scan; the catch below clears
                // Session["ScanInProgress"] on failure.
                NetworksGridSiteDTO result = caller.EndInvoke(ar);

                Session["ScannedSite"] = result;
                Session["ScanInProgress"] = false;

                string userNameForLogging = string.Empty;
                string groupNameForLogging = string.Empty;
                IUser user = (IUser)Session["WebUser"];

                if (user != null)
                {
                    userNameForLogging = user.Name;
                    groupNameForLogging = user.UserGroupName;
                }

                // The highest network configuration id is written as the detail of the log entry.
                int maxId = ActivityLoggingManager.Instance.GetMaxIdNetConfig();
                ActivityLoggingManager.Instance.SaveData(userNameForLogging, groupNameForLogging, ActivityFunctionalityEnumeratedAction.UpdateDiscoveriedNetworks, maxId.ToString());
            }
            catch (Exception)
            {
                // On any failure ScannedSite is not set; only the flag is cleared and the
                // exception is dropped.
                Session["ScanInProgress"] = false;
            }
        }

        #region Abstract Methods

        protected override void SetLabels()
        {
        }

        protected override void SetImages()
        {
        }
        /// <summary>
        /// Three title levels plus a step label that ends in " 2".
        /// </summary>
        protected override void SetTitle()
        {
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1039));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1052));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1056));
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1147) + " 2");
        }
        #endregion


        #endregion
    }
}
