/*
 * Serves a remote device display through small POST requests, choosing the action by the "exec"
 * form field. A "load" request reads the device info from Session["RVDDeviceInfo"], starts the
 * mode on RVDManager, sets the session's started flag and returns the serialized display. "poll"
 * and "func" requests are served only once that flag is set: they return the current display or
 * pass a mouse event on to the device. Every branch writes a short text body and then ends the
 * response, so no page markup is rendered after it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ixvoto.Business;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;
using System.Web.Script.Serialization;

namespace Ixvoto.Presentation.Web
{

    public class RVD : WebPage
    {
        protected PageTitle PageTitle1;

        protected RvdDeviceInfo _rvdDeviceInfo = new RvdDeviceInfo();

        /// <summary>
        /// Kept in session, so the flag lasts across requests. It reads false until a "load" has
        /// run, which sends earlier "poll" and "func" requests to the error reply.
        /// </summary>
        protected bool RvDStarted 
        {
            get
            {
                if(Session["RVDStarted"] != null) return (bool)Session["RVDStarted"];
                else return false;
            }
            set { Session["RVDStarted"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            if (Request.Form["exec"] == "load") 
            {
                // The device info must already be in session under this key, since this page reads
                // it but never stores it.
                _rvdDeviceInfo = (RvdDeviceInfo)Session["RVDDeviceInfo"];
                RVDManager.Instance.StartRVDMode(_rvdDeviceInfo.NetworkHandle, _rvdDeviceInfo.NetworkAddressNumber, _rvdDeviceInfo.FwMaskFolder, _rvdDeviceInfo.ModelFileName);
                RvDStarted = true;
                DisplayRVD display = RVDManager.Instance.GetDisplayRVD(_rvdDeviceInfo.NetworkHandle, _rvdDeviceInfo.NetworkAddressNumber);
                string displayStr = js.Serialize(display);
                Response.Write(displayStr);
            }
            else if (Request.Form["exec"] == "poll" && RvDStarted)
            {
                _rvdDeviceInfo = (RvdDeviceInfo)Session["RVDDeviceInfo"];
                MaskStatusRVD msRVD = RVDManager.Instance.GetMaskStatusRVD(_rvdDeviceInfo.NetworkHandle, _rvdDeviceInfo.NetworkAddressNumber, _rvdDeviceInfo.FactoryCode);
                string displayStr = js.Serialize(msRVD.display);
                // Only the display part of the mask status is sent back, wrapped under a "display"
                // key.
                Response.Write("{'display': " + displayStr + "}");
            }
            else if (Request.Form["exec"] == "func" && RvDStarted)
            {
                string code = Request.Form["code"];
                string _event = Request.Form["event"];
                string timestamp = Request.Form["timestamp"];
                // An event other than "mdown" or "click" is not sent to the device, yet it still
                // receives the ack reply below.
                switch (_event)
                {
                    case "mdown":
                        _rvdDeviceInfo = (RvdDeviceInfo)Session["RVDDeviceInfo"];
                        RVDManager.Instance.ExecuteMouseDownRVD(_rvdDeviceInfo.NetworkHandle, _rvdDeviceInfo.NetworkAddressNumber, code, timestamp);
                        break;
                    case "click":
                        _rvdDeviceInfo = (RvdDeviceInfo)Session["RVDDeviceInfo"];
                        RVDManager.Instance.ExecuteMouseClickRVD(_rvdDeviceInfo.NetworkHandle, _rvdDeviceInfo.NetworkAddressNumber, code, timestamp);
                        break;
                }
                Response.Write("{'state':'ack'}");
            }
            else
            {
                // Reached for an unknown or missing "exec" value, or for "poll" or "func" before
                // the started flag is set.
                Response.Write("{'error': true}");
            }
            Response.End();
        }
        #region //// functions /////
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
            // The title is built from two dictionary entries in the session culture, added in this
            // order as successive levels.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 15));
        }
        #endregion

}
}
