/*
 * Lets the user pick one device in a networks grid and, on the toolbar's Next button, prepares
 * that device's data for the next step of the RVD download. Page_Load binds the grid only on the
 * first request and configures the filter on every request. A postback reaches ilbNext_Click
 * through PageToolbar1_ButtonClick. ilbNext_Click rebuilds the site data, reads the posted
 * selection and fills an RvdDeviceInfo from the posted network, the current physical networks and
 * a configuration read under the "RVDRootFolder" setting. It then either stores that info in
 * session and redirects to RVD02, or shows a message and redisplays the grid through
 * AdviceAndReload.
 */
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Dictionary;
using System;
using System.Collections.Generic;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Presentation.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Trace;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Rvd view download aspx class
    /// </summary>
    public partial class RVD01 : WebPage
    {
        /// <summary>
        /// Page Load event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // The grid is bound only on the first request; on a postback it is rebound only by the
            // ilbNext_Click paths that stay on this page (no selection, or AdviceAndReload).
            if (!IsPostBack) LoadNetworksGrid();
            // With view state off nothing of the grid survives the round trip, which is why
            // ilbNext_Click fetches the site data again and reads the selection from the posted
            // form.
            EnableViewState = false;
            SetFilter();
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
        }

        /// <summary>
        /// Load the grid, filling it with SiteDTO
        /// </summary>
        private void LoadNetworksGrid()
        {
            // Both flags are passed as false; the culture code is read straight from the
            // "UserCultureCode" session key, while the title uses SessionHelper.CultureCode.
            NetworksGridSiteDTO siteDTO = NetworksGridManager.Instance.GetSiteDTO(false, (string)Context.Session["UserCultureCode"], false);
            NetworksGrid1.Networks = siteDTO.Networks;

            NetworksGrid1.ShowLevel = VisibleLevel.OneTwo;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;

            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            // The exclusive select column is the input that NetworksGrid.LoadPostedItems and
            // GetSingleDeviceSelected read back in ilbNext_Click.
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelectExclusive.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2Address.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2PhysicalName.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible = true;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Attaching the toolbar handler in OnInit puts it in place before ASP.NET raises
            // postback events, which come after Page_Load.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
        }

        /// <summary>
        /// Set the Filter's settings
        /// </summary>
        protected void SetFilter()
        {
            // Only the devices section is shown; its description column is set to position 5,
            // counted from 1.
            NetworkFilter1.DevicesSection.Visible = true;
            NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 5;
            NetworkFilter1.ResourcesSection.Visible = false;
            NetworkFilter1.MaintenanceSection.Visible = false;
            NetworkFilter1.AlarmsSection.Visible = false;
            NetworkFilter1.AlarmsSection.SleepingChecked = false;
            NetworkFilter1.VisualHelpersSection.Visible = false;
            NetworkFilter1.VisualHelpersSection.ShowAlarmsStatusLegend = false;
            NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = false;
            NetworkFilter1.VisualHelpersSection.ShowControllingStatusLegend = false;
        }

        protected override void SetLabels()
        {
        }

        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
            // Two title levels and a step label come from dictionary section 1; the step text gets
            // " 1" appended, marking the step before RVD02.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 15));
            PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1147) + " 1");
        }

        #region private methods

        private void PageToolbar1_ButtonClick(Object sender, ToolbarEventArgs ea)
        {
            // Only the Next button is acted on; every other toolbar button type is ignored.
            if (ea.ToolbarButtonType == ToolbarButtonType.Next)
            {                
                ilbNext_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the Site Info and selected device Id and starts a RVD file download
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        public void ilbNext_Click(Object sender, EventArgs e)
        {
            // The grid is not bound on postback, so the same site data is fetched again here and
            // the posted form is matched against its networks at level depth 2.
            NetworksGridSiteDTO siteDTO = NetworksGridManager.Instance.GetSiteDTO(false, (string)Session["UserCultureCode"], false);
            IList<NetworksGridNetworkDTO> siteNetworks = siteDTO.Networks;
            NetworksGridPostedSiteInfo postedData = NetworksGrid.LoadPostedItems(Request, siteNetworks, 2);
            NetworksGridPostedDeviceInfo selectedDevice = postedData.GetSingleDeviceSelected();

            // A null selection falls to the else branch, which shows dictionary item 358 and
            // rebinds the grid.
            if (selectedDevice != null)
            {
                RvdDeviceInfo rvdDeviceInfo = new RvdDeviceInfo();
                // Finds the posted network holding the selected device; break leaves only the
                // inner loop, so a device id found under several networks ends with the last one,
                // and with no match NetworkId keeps its default. A non-numeric network id makes
                // Convert.ToInt32 throw.
                foreach (NetworksGridPostedNetworkInfo network in postedData.PostedNetworks)
                {
                    foreach (NetworksGridPostedDeviceInfo device in network.PostedDevices)
                    {
                        if (device.Id == selectedDevice.Id)
                        {
                            rvdDeviceInfo.NetworkId = Convert.ToInt32(network.Id);
                            break;
                        }
                    }
                }

                string selectedDeviceId = selectedDevice.Id;
                IList<PhysicalNetwork> physNetworks = CommandManager.Instance.GetCurrentNetworks();

                // Fills fields on the same instance from the physical network whose Id equals
                // NetworkId.
                rvdDeviceInfo = getRvdDeviceInfo(selectedDeviceId, physNetworks, rvdDeviceInfo);

                // Check if the selected device is currently disconnected
                IList<VirtualResource> realTimeValues = RealTimeManager.Instance.GetRealTimeValues();
                foreach (VirtualResource vr in realTimeValues)
                {
                    // Any real-time resource of this instrument flagged InstNoLink stops the flow:
                    // the message is shown, the grid rebound, and the return skips the session
                    // write and redirect.
                    if ((vr.InstrumentId == Convert.ToInt32(rvdDeviceInfo.SelectedDeviceId)) && vr.InstNoLink)
                    {
                        AdviceAndReload();
                        return;
                    }
                }

                // let's read the rvd folder
                GenericSetting gs = GenericSettingsManager.GetGenericSetting("RVDRootFolder");
                ConfigurationTypeReader rd = new ConfigurationTypeReader();
                // The folder path is the generic setting's value; the returned info carries the
                // configuration fields, FwMaskFolder among them.
                rvdDeviceInfo = rd.ReadConfiguration(rvdDeviceInfo, gs.Value);

                //Debug
                Tracer.Trace(TraceLevel.Debug, "rvdDeviceInfo.MicroFamily: " + rvdDeviceInfo.MicroFamily);
                Tracer.Trace(TraceLevel.Debug, "rvdDeviceInfo.PoliCode: " + rvdDeviceInfo.PoliCode);
                Tracer.Trace(TraceLevel.Debug, "rvdDeviceInfo.FwMaskFolder: " + rvdDeviceInfo.FwMaskFolder);
                Tracer.Trace(TraceLevel.Debug, "rvdDeviceInfo.ModelFileName: " + rvdDeviceInfo.ModelFileName);
                Tracer.Trace(TraceLevel.Debug, "rvdDeviceInfo.FactoryCode: " + rvdDeviceInfo.FactoryCode);

                // A FwMaskFolder of "RESOURCES" is handled like the disconnected case: message and
                // grid reload instead of a redirect.
                if (rvdDeviceInfo.FwMaskFolder.Equals("RESOURCES"))
                {//se non c'è fwmask faccio restart come sopra
                    AdviceAndReload();
                }
                else
                {
                    // The "RVDDeviceInfo" session key hands the data to RVD02; it must be written
                    // before Response.Redirect, which ends the current response.
                    Session["RVDDeviceInfo"] = rvdDeviceInfo;
                    Response.Redirect("/Tools/RVD02.aspx");
                }
            }
            else
            {
                GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 358);
                // Rebinding is needed here because Page_Load binds the grid only on the first
                // request.
                LoadNetworksGrid();
            }
        }

        /// <summary>
        /// Find the network handle and profile configuration technical codes, and set into RvdDeviceInfo instance
        /// </summary>
        /// <param name="selectedDeviceId">Selected device Id</param>
        /// <param name="physNetworks">physical networks</param>
        /// <param name="rvdDeviceInfo">Bean with informations about selected device</param>
        private static RvdDeviceInfo getRvdDeviceInfo(string selectedDeviceId, IList<PhysicalNetwork> physNetworks, RvdDeviceInfo rvdDeviceInfo)
        {
            // Scans every network whose Id equals NetworkId and, inside it, stops at the first
            // device whose id equals selectedDeviceId converted to int, which throws if that id is
            // not numeric. With no match the instance comes back with these fields unchanged,
            // SelectedDeviceId included.
            foreach (PhysicalNetwork physNetwork in physNetworks)
            {
                if (physNetwork.Id == rvdDeviceInfo.NetworkId)
                {
                    foreach (PhysicalDevice device in physNetwork.Devices)
                    {
                        if (device.Id == Convert.ToInt32(selectedDeviceId))
                        {
                            rvdDeviceInfo.NetworkHandle = physNetwork.Handle;
                            rvdDeviceInfo.SelectedDeviceId = selectedDeviceId;
                            rvdDeviceInfo.Description = device.Description;
                            rvdDeviceInfo.DescriptionComplete = device.DescriptionComplete;
                            rvdDeviceInfo.NetworkAddress = device.NetworkAddress;
                            rvdDeviceInfo.NetworkAddressNumber = device.NetworkAddressNumber;
                            rvdDeviceInfo.MicroFamily = (int)device.MicroFamily;
                            rvdDeviceInfo.PoliCode = (int)device.PoliCode;
                            break;
                        }
                    }
                }
            }
            return rvdDeviceInfo;
        }

        /// <summary>
        /// This method shows to the user the message explaining that the data acquisition has been restarted
        /// </summary>
        private void AdviceAndReload()
        {
            // Dictionary item 1324 of section 1 is traced at Info level and shown in the general
            // message, and the grid is rebound since Page_Load binds it only on the first request.
            string commDictionaryItem = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1324);
            Tracer.Trace(TraceLevel.Info, commDictionaryItem);
            GeneralMessage1.Text = commDictionaryItem;

            LoadNetworksGrid();
        }

        #endregion
    }
}
