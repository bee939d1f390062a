  /*
   * Lets the user pick a network and one of its devices before the parameters are edited.
   * Page_Load reads the network structure on every request, because both LoadDevices and the Next
   * handler find entries in it by the values held in the two drop-down lists. On the first request
   * it fills the network list and the devices of the selected network. A change of network refills
   * the devices. Next resolves the chosen pair and stores it in the session for Parameters02.
   */
  using System;
  using System.Web.UI.WebControls;
  using Ixvoto.BusinessObjects;
  using Ixvoto.Business;
  using Ixvoto.Dictionary;
  using Ixvoto.Presentation.Web.Common;
  using WebConstants = Ixvoto.Constants.WebConstants;

  namespace Ixvoto.Presentation.Web
  {
    /// <summary>
    /// First step of the parameters: the choice of a network and of one of its devices, handed on
    /// to Parameters02 in Session["ParametersSelectedNetwork"] and Session["ParametersSelectedInstrument"].
    /// </summary>
    public partial class Parameters01 : WebPage
    {
      // The networks and devices of the plant, read on every request.
      NetworkStructureDTO _networks;

      #region Private protected Methods

      protected void Page_Load(object sender, EventArgs e)
      {
        ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
        // Read before the postback check, so a postback's Next handler has the structure to
        // resolve the chosen values against.
        _networks = CommandManager.Instance.GetNetworkStructure();

        if (!Page.IsPostBack)
        {
          SetLabels();
          SetImages();

          // Parameters02 comes back here with this message when it cannot read the device.
          if (Session["InstrumentsWithoutParameters"] != null)
          {
            GeneralMessage1.Text = (string)Session["InstrumentsWithoutParameters"];
            // Removed once shown, so the message appears only on this visit.
            Session.Remove("InstrumentsWithoutParameters");
          }

          foreach (NetworkDTO network in _networks)
          {
            // The interface port is the item's value and the key used to find the network again;
            // for example a network "Line A" on port COM1 shows "Line A (COM1)" with value COM1.
            lstNetworks.Items.Add(new ListItem(network.Name + " (" + network.InterfacePort + ")", network.InterfacePort));
          }
          LoadDevices();
        }
      }

      protected void lstNetworks_SelectedIndexChanged(object sender, EventArgs e)
      {
        // The device list is rebuilt from the newly selected network, so no device of the previous
        // network can stay selected.
        LoadDevices();
      }

      /// <summary>
      /// Next hands the chosen network and device on to Parameters02.
      /// </summary>
      protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
      {
        // Only Next does anything here.
        if (fea.ToolbarButtonType != ToolbarButtonType.Next) return;

        NetworkDTO network = _networks.GetSingleNetworkByInterfPort(lstNetworks.SelectedValue);
        InstrumentDTO instrument = null;
        if (network != null)
        {
          foreach (InstrumentDTO device in network.Instruments)
          {
            // The loop does not stop at a match, so if two devices share an address, the last one
            // is taken.
            if (device.NetworkAddress == lstDevices.SelectedValue) instrument = device;
          }
        }
        // Null when the network is not found or no device has the selected address, for example
        // with an empty device list; message 358 is shown and the session keeps its earlier
        // choice.
        if (instrument == null)
        {
          GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, 358);
          return;
        }

        Session["ParametersSelectedNetwork"] = network;
        Session["ParametersSelectedInstrument"] = instrument;
        // Parameters02 keeps the parameters it read in the session; those of another device go.
        Session.Remove("ParametersReport");
        Response.Redirect("/Tools/Parameters02.aspx");
      }

      #endregion

      #region Private Methods

      private void LoadDevices()
      {
        // Cleared first, so devices of a previously selected network do not remain.
        lstDevices.Items.Clear();
        NetworkDTO network = _networks.GetSingleNetworkByInterfPort(lstNetworks.SelectedValue);
        if (network == null) return;
        foreach (InstrumentDTO instrument in network.Instruments)
        {
          // The network address is the value the Next handler compares with each device's
          // NetworkAddress; the name and bracketed address are only the shown text.
          lstDevices.Items.Add(new ListItem(instrument.Name + " [" + instrument.NetworkAddress + "]", instrument.NetworkAddress));
        }
      }

      protected override void SetLabels()
      {
        // Both labels reuse the parameter list page's network and name labels, followed by ": ".
        lblNetwork.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Network) + ": ";
        lblDevice.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.NameDevice) + ": ";
      }

      protected override void SetImages()
      {
      }

      protected override void SetTitle()
      {
        // The same title levels as the other tools pages, with the step word followed by " 1".
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, FundamentalHmiMessages.TOOLS_LEVEL));
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, FundamentalHmiMessages.PARAM_LEVEL));
        PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, FundamentalHmiMessages.PARAM_ATTACH) + " 1");
      }

      #endregion
    }
  }
