using System;
using System.Collections.ObjectModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Presentation.Web.UC
{
    /// <summary>
    /// Table of the networks and their instruments with a check box for each instrument, as the
    /// command page selects the instruments a command goes to. After a command the result of each
    /// instrument is shown beside it.
    /// </summary>
    public class NetworkTable : WebControl
    {
        #region Fields

        private NetworkStructureDTO _networkDataSource = new NetworkStructureDTO();
        private NetworkStructureDTO _selectedNetworks = new NetworkStructureDTO();
        private Collection<InstrumentDTO> _selectedInstruments = new Collection<InstrumentDTO>();

        #endregion

        #region Properties

        /// <summary>
        /// The networks and instruments the table shows.
        /// </summary>
        public NetworkStructureDTO NetworkDataSource
        {
            get { return _networkDataSource; }
            set { _networkDataSource = value; }
        }

        /// <summary>
        /// Every network of the data source, each with only its checked instruments.
        /// </summary>
        public NetworkStructureDTO SelectedNetworks
        {
            get { return _selectedNetworks; }
        }

        /// <summary>
        /// The checked instruments of all networks.
        /// </summary>
        public Collection<InstrumentDTO> SelectedInstruments
        {
            get { return _selectedInstruments; }
        }

        /// <summary>
        /// When set, the next DataBind checks every instrument.
        /// </summary>
        public bool CheckEverything { get; set; }

        /// <summary>
        /// When set, the next DataBind unchecks every instrument.
        /// </summary>
        public bool UnCheckEverything { get; set; }

        public bool ShowDescription { get; set; }

        public bool ShowDeviceModel { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Works out the selection from the posted check boxes, or from CheckEverything and
        /// UnCheckEverything.
        /// </summary>
        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);

            _selectedNetworks = new NetworkStructureDTO();
            _selectedInstruments = new Collection<InstrumentDTO>();

            foreach (NetworkDTO network in _networkDataSource)
            {
                NetworkDTO selected = new NetworkDTO();
                selected.InterfacePort = network.InterfacePort;
                selected.Name = network.Name;

                foreach (InstrumentDTO instrument in network.Instruments)
                {
                    if (IsChecked(network, instrument))
                    {
                        selected.Instruments.Add(instrument);
                        _selectedInstruments.Add(instrument);
                    }
                }

                _selectedNetworks.Networks.Add(selected);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table id=\"" + ClientID + "\" class=\"networkTable\">");

            foreach (NetworkDTO network in _networkDataSource)
            {
                writer.Write("<tr class=\"networkRow\"><th colspan=\"5\">" + HttpUtility.HtmlEncode(network.Name) + " (" +
                    HttpUtility.HtmlEncode(network.InterfacePort) + ")</th></tr>");

                foreach (InstrumentDTO instrument in network.Instruments)
                {
                    bool isChecked = _selectedInstruments.Contains(instrument);

                    writer.Write("<tr><td><input type=\"checkbox\" name=\"" + HttpUtility.HtmlAttributeEncode(CheckBoxName(network, instrument)) + "\"" +
                        (isChecked ? " checked=\"checked\"" : string.Empty) + " /></td>");
                    writer.Write("<td>" + HttpUtility.HtmlEncode(instrument.Name) + " [" + HttpUtility.HtmlEncode(instrument.NetworkAddress) + "]</td>");
                    if (ShowDescription)
                    {
                        writer.Write("<td>" + HttpUtility.HtmlEncode(instrument.DescriptionComplete) + "</td>");
                    }

                    if (ShowDeviceModel)
                    {
                        writer.Write("<td>" + instrument.ModelCode + "</td>");
                    }

                    writer.Write("<td class=\"commandResult\">" + HttpUtility.HtmlEncode(instrument.CommandResult) + "</td></tr>");
                }
            }

            writer.Write("</table>");
        }

        private bool IsChecked(NetworkDTO network, InstrumentDTO instrument)
        {
            if (CheckEverything)
            {
                return true;
            }

            if (UnCheckEverything || Page == null || !Page.IsPostBack)
            {
                return false;
            }

            return Page.Request.Form[CheckBoxName(network, instrument)] != null;
        }

        private string CheckBoxName(NetworkDTO network, InstrumentDTO instrument)
        {
            return UniqueID + "$" + network.InterfacePort + "$" + instrument.NetworkAddress;
        }

        #endregion
    }
}
