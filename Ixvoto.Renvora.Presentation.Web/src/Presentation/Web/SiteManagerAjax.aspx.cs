/*
 * Answers AJAX form posts with a small single-quoted object written straight to the response,
 * chosen by the posted "exec" field. For "analog" it finds resource 230 in the current physical
 * networks, gathers that resource's device addressing data into a ResourceInfo, and asks the
 * command manager to read the resource's value with it. For "status" it echoes the posted
 * "selected" value, and any other request gets an error object. ExtendedCommand is a plain holder
 * pairing a numeric id with a list item.
 */
using System;
using System.Web.UI;
using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web;
using System.Web.UI.WebControls;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Presentation.Web.Common;
using System.Web;

namespace Ixvoto.Presentation.Web
{
    public class SiteManagerAjax : Ixvoto.Presentation.Web.Common.WebPage
    {
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        #region Properties

        #region Overridden

        protected override void SetLabels() { throw new Exception("The method or operation is not implemented."); }
        protected override void SetImages() { throw new Exception("The method or operation is not implemented."); }

        #endregion
       
        #endregion

        protected override void SetTitle() { }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing "exec" field reads as null, matches neither string and falls through to
            // the error reply.
            if (Request.Form["exec"] == "analog")
            {
                // If no resource with this id exists, the struct comes back with its default
                // values: a null description and zero for every address field. The read below is
                // then made with those zeros.
                ResourceInfo ri = GetResourceInfo(230);

                // JavaScriptStringEncode escapes quotes and backslashes, so the description and
                // the value can sit inside the single-quoted msg string without ending it early.
                Response.Write("{'msg':'" + HttpUtility.JavaScriptStringEncode(ri.Description + " è: "
                    + CommandManager.Instance.ReadResourceValue(ri.InterfacePort, ri.NetworkAddressNumber, ri.MicroFamily, ri.PoliCode, ri.FwRelease, ri.ResourceCode)) + "'}");
            }
            else if (Request.Form["exec"] == "status")
            {
                Response.Write("{'msg': 'status!" + HttpUtility.JavaScriptStringEncode(Request.Form["selected"]) + "'}");
            }
            else
            {
                Response.Write("{'error': true}");
            }

            // Ending the response here stops the page from rendering anything after the reply
            // text.
            Response.End();
        }

        /// <summary>
        /// Searches networks, then devices, then resources, in order, and returns the first
        /// resource whose id matches. With no match it returns a ResourceInfo whose fields all hold
        /// their defaults.
        /// </summary>
        private ResourceInfo GetResourceInfo(int resourceId)
        {
            ResourceInfo ri = new ResourceInfo();

            foreach (PhysicalNetwork pn in CommandManager.Instance.GetCurrentNetworks())
            {
                foreach (PhysicalDevice pd in pn.Devices)
                {
                    foreach (PhysicalResource pr in pd.Resources)
                    {
                        if (pr.Id == resourceId)
                        {
                            // Device fields are read through pr.Device, and the interface port
                            // through that device's network, not through the pd and pn loop
                            // variables.
                            ri.ResourceId = pr.Id;
                            ri.ResourceCode = pr.ResourceCode;
                            ri.PoliCode = pr.Device.PoliCode;
                            ri.NetworkAddressNumber = pr.Device.NetworkAddressNumber;
                            ri.MicroFamily = pr.Device.MicroFamily;
                            ri.InterfacePort = pr.Device.Network.InterfacePort;
                            ri.FwRelease = pr.Device.FwRelease;
                            ri.Description = pr.LogicalResource.Name;
                            return ri;
                        }
                    }
                }
            }

            return ri;
        }

        /// <summary>
        /// Being a struct, ResourceInfo is copied when it is returned, and an unfound resource
        /// still yields a value rather than null.
        /// </summary>
        struct ResourceInfo
        {
            private String _description;
            private Int32 _resourceId;
            private Int32 _networkAddressNumber;
            private Int32 _microFamily;
            private Int32 _poliCode;
            private Int32 _interfacePort;
            private Int32 _resourceCode;
            private Int32 _fwRelease;

            public Int32 FwRelease
            {
                get { return _fwRelease; }
                set { _fwRelease = value; }
            }
            public Int32 ResourceCode
            {
                get { return _resourceCode; }
                set { _resourceCode = value; }
            }
            public Int32 InterfacePort
            {
                get { return _interfacePort; }
                set { _interfacePort = value; }
            }
            public Int32 ResourceId
            {
                get { return _resourceId; }
                set { _resourceId = value; }
            }
            public String Description
            {
                get { return _description; }
                set { _description = value; }
            }
            public Int32 NetworkAddressNumber
            {
                get { return _networkAddressNumber; }
                set { _networkAddressNumber = value; }
            }
            public Int32 MicroFamily
            {
                get { return _microFamily; }
                set { _microFamily = value; }
            }
            public Int32 PoliCode
            {
                get { return _poliCode; }
                set { _poliCode = value; }
            }
        }
    }

    /// <summary>
    /// Pairs a numeric id with a ListItem command. Both can be replaced through their setters after
    /// construction.
    /// </summary>
    public class ExtendedCommand
    {
        int _id;
        ListItem _command;

        public ExtendedCommand(int id, ListItem listItem)
        {
            _id = id;
            _command = listItem;
        }
        public int Id { get { return _id; } set { _id = value; } }
        public ListItem Command { get { return _command; } set { _command = value; } }
    }
}
