/*
 * Looks up the device whose id arrives in the id query string parameter across all current
 * physical networks. It copies the network handle and the device fields into an RvdDeviceInfo and
 * stores that object in session under RVDDeviceInfo. It then reads configuration from the folder
 * held in the RVDRootFolder generic setting and redirects to the RVD02 page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;

using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Presentation.Common;

namespace Ixvoto.Renvora.Presentation.Web.Tools
{
    public class LayoutToRVD : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            String lDevice = (String)Request.QueryString["id"];

            IList<PhysicalNetwork> lNetworks = CommandManager.Instance.GetCurrentNetworks();
            RvdDeviceInfo lRvd = new RvdDeviceInfo();
            lRvd = getRvdDeviceInfo(lDevice, lNetworks, lRvd);
            // The session entry is set to the object returned by the device lookup, before the
            // configuration reader runs.
            this.Session["RVDDeviceInfo"] = lRvd;

            GenericSetting lRootFolder = GenericSettingsManager.GetGenericSetting("RVDRootFolder");
            ConfigurationTypeReader lReader = new ConfigurationTypeReader();
            lRvd = lReader.ReadConfiguration(lRvd, lRootFolder.Value);
            // Response.Redirect with a single argument ends the current response.
            Response.Redirect("/Tools/RVD02.aspx");
        }

        /// <summary>
        /// Matches the selected device with its physical network information.
        /// </summary>
        /// <param name="pSelectedDeviceId">Selected device id</param>
        /// <param name="pPhysNetworks">Physical networks with their devices</param>
        /// <param name="pRvdDeviceInfo">RVD device information to be filled in</param>
        private static RvdDeviceInfo getRvdDeviceInfo(String pSelectedDeviceId, IList<PhysicalNetwork> pPhysNetworks, RvdDeviceInfo pRvdDeviceInfo)
        {
            // Convert.ToInt32 turns a null id into 0 and throws FormatException for non-numeric
            // text. The break leaves only the inner loop, so the search goes on through later
            // networks, and a later device with the same id overwrites the earlier values. With no
            // match, the passed object is returned unchanged.
            foreach (PhysicalNetwork lNetwork in pPhysNetworks)
            {
                foreach (PhysicalDevice lDevice in lNetwork.Devices)
                {
                    if (lDevice.Id == Convert.ToInt32(pSelectedDeviceId))
                    {
                        pRvdDeviceInfo.NetworkHandle = lNetwork.Handle;
                        pRvdDeviceInfo.Description = lDevice.Description;
                        pRvdDeviceInfo.DescriptionComplete = lDevice.DescriptionComplete;
                        pRvdDeviceInfo.NetworkAddress = lDevice.NetworkAddress;
                        pRvdDeviceInfo.NetworkAddressNumber = lDevice.NetworkAddressNumber;
                        pRvdDeviceInfo.MicroFamily = (int)lDevice.MicroFamily;
                        pRvdDeviceInfo.PoliCode = (int)lDevice.PoliCode;
                        break;
                    }
                }
            }

            return pRvdDeviceInfo;
        }

    }
}
