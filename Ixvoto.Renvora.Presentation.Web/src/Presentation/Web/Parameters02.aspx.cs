  /*
   * Shows one instrument's parameter table in a grid and lets the user read, write, export and
   * import parameter values. Page_Load takes the network and instrument from Session and collects
   * the checked row IDs and the selected unit from the posted controls. On the first request it
   * binds the grid through LoadAndBindData, which reads the table from the device once and caches
   * it in Session under "ParametersReport". The Read and Write toolbar actions set
   * _isReadingParameter, so grdParameters_RowDataBound re-reads each checked parameter while
   * binding and flags rows whose read-back differs from the value written. Save divides numeric
   * values by ten to the decimal position and upload multiplies them back, so an exported file can
   * be loaded again.
   */
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Reflection;
  using System.Web;
  using System.Web.UI.WebControls;
  using Ixvoto.BusinessObjects;
  using Ixvoto.BusinessObjects.Authentication;
  using Ixvoto.Business;
  using Ixvoto.Common;
  using Ixvoto.Dictionary;
  using Ixvoto.Presentation.Web.Common;
  using Ixvoto.Renvora.Common;
  using Ixvoto.Trace;
  using System.Web.UI;
  using System.Collections.ObjectModel;
  using System.Drawing;
  using System.Threading;
  using WebConstants = Ixvoto.Constants.WebConstants;

  namespace Ixvoto.Presentation.Web
  {
    public partial class ParameterList : WebPage
    {
      /// <summary>
      /// User name and group taken from the session user in Page_Load and passed to the activity
      /// log after a write; they stay empty when no user is in Session.
      /// </summary>
      string _userNameForLogging = String.Empty;
      string _groupNameForLogging = String.Empty;
      /// <summary>
      /// IDs of the rows whose selection box was checked when the form was posted, rebuilt on every
      /// request by ReadCheckboxStatus. They are kept as the ID cell text, so lookups must use
      /// ParamID.ToString().
      /// </summary>
      Collection<string> _checkedParametersId = new Collection<string>();

      #region Column names
      /// <summary>
      /// Positions of the grid columns, used to index both grdParameters.Columns and each row's
      /// Cells. The ID, type and decimal-position columns are hidden in the browser but still
      /// rendered, so their text can be read back on postback.
      /// </summary>
      const int ColCheckBox = 0;
      const int ColId = 1;
      const int ColLabel = 2;
      const int ColCurrentValue = 3;
      const int ColNewValue = 4;
      const int ColDescription = 5;
      const int ColMin = 6;
      const int ColMax = 7;
      const int ColUnit = 8;
      const int ColParamType = 9;
      const int ColDecPos = 10;
      #endregion

      #region Micro families
      /// <summary>
      /// Instrument family numbers that switch on family-specific behaviour: IsFamilyEWCM tests the
      /// last three, and the first one marks every row as not writable.
      /// </summary>
      const short MicroFamilyEccDrv = 147;
      const short MicroFamilyEwcm1 = 330;
      const short MicroFamilyEwcm2 = 398;
      const short MicroFamilyEwcm3 = 448;
      #endregion

      #region Special Param Configuration

      /// <summary>
      /// Parameter IDs filled by GetParameterProfile from fixed label lists. _paramSpecial rows are
      /// filtered and coloured by unit on EWCM instruments, and _paramConfigMode rows are drawn in
      /// the read-only colour. The page object is created anew for each request, so these lists are
      /// rebuilt on every bind.
      /// </summary>
      Collection<int> _paramSpecial = new Collection<int>();
      Collection<int> _paramConfigMode = new Collection<int>();

      #endregion

      #region GRID PAGE COLORING
      /// <summary>
      /// A row gets the orange back colour when the value read back after a write does not match
      /// the value that was written.
      /// </summary>
      static readonly Color BACKCOLOR_INVALID_WRITE_ACTION = Color.Orange;
      static readonly Color BACKCOLOR_ALTERNATE_LINES = Color.White;

      /// <summary>
      /// Rows are drawn in black when the user may edit them and in blue otherwise; the legend
      /// labels set in SetLabels describe these two colours.
      /// </summary>
      static readonly Color FOREGROUND_READ_WRITE_PARAMETER = Color.Black;
      static readonly Color FOREGROUND_READONLY_PARAMETER = Color.Blue;
      #endregion

      #region Resource not exposed by the technical interface
      /// <summary>
      /// Resource code that ExtractIdFromCode and ReadDisableAutoConversionChkStatus2 look up to
      /// find the auto-conversion resource among the device resources.
      /// </summary>
      const int _disableAutoParamConversion_ResourceCodeInDB = 912;
      #endregion

      /// <summary>
      /// Set only by the Read and Write toolbar actions. While it is true, binding queries the
      /// device once for each checked row, so a plain rebind does not cause device traffic.
      /// </summary>
      bool _isReadingParameter;
      // Current detail.
      NetworkDTO _network;
      /// <summary>
      /// _parameters is the Session-cached table, and grid row N is bound to item N.
      /// WriteParameters and RowDataBound both rely on that index match. _paramSpecialUnit holds
      /// the unit whose special rows stay editable.
      /// </summary>
      InstrumentDTO _instrument;
      Collection<Parameters> _parameters;
      string _paramSpecialUnit;

      #region Private protected Methods

      /// <summary>
      /// Gets called when the page is loading.
      /// </summary>
      /// <param name="sender">Sender object</param>
      /// <param name="e">Event handler arguments</param>

      protected void Page_Load(object sender, EventArgs e)
      {
        // The handler is attached on every request, because event wiring is not kept between
        // postbacks.
        ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

        // A missing session user only leaves the logging name and group empty; the page still
        // loads.
        IUser activeUser = (IUser)Session["WebUser"];
        if (activeUser != null)
        {
          _userNameForLogging = activeUser.Name;
          _groupNameForLogging = activeUser.UserGroupName;
        }

        // Both objects must have been put into Session by the previous page; every device call on
        // this page uses their port, address, family, model and firmware.
        _network = (NetworkDTO)Session["ParametersSelectedNetwork"];
        _instrument = (InstrumentDTO)Session["ParametersSelectedInstrument"];

        // The unit filter panel is shown only for EWCM families. The auto-conversion checkbox is
        // loaded from the device only on the first request; after that its state comes back with
        // the posted form.
        if (IsFamilyEWCM(_instrument.MicroFamily))
        {
          ewcmPanel.Visible = true;
          if (!Page.IsPostBack)
          {
            SetDisableAutoConversionChkStatus();
          }
        }
  
        // These two calls run before any control or toolbar event handler in the page lifecycle,
        // so every handler sees the checked IDs and unit of the posted form.
        ReadCheckboxStatus();
        ReadRadioButtonUnitStatus();

        // On the first request Celsius is preselected, and the table is read and bound; later
        // requests rebuild the grid from view state unless a handler rebinds it.
        if (!Page.IsPostBack)
        {
          radioCelsius.Checked = true;
          SetLabels();
          SetImages();
          LoadAndBindData();
          DisableCheckParamChange();
        }
      }

      /// <summary>
      /// Handles the toolbar command events.
      /// </summary>
      /// <param name="sender">Sender object.</param>
      /// <param name="fea">Event handler arguments.</param>
      protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
      {
        switch (fea.ToolbarButtonType)
        {

          // Dropping the cached table makes the next visit read the parameters from the device
          // again.
          case ToolbarButtonType.Back:
            {
              Session.Remove("ParametersReport");
              Response.Redirect("/Tools/Parameters01.aspx");
              break;
            }
          case ToolbarButtonType.Print:
            {
              string url = "/Tools/Parameters02Report.aspx";

              string script = WebHelper.NewReportWindow(url);

              ClientScript.RegisterClientScriptBlock(typeof(string), "OpenReport", script);
              break;
            }
          // The grid rebinds from the cached table, and RowDataBound refreshes only the checked
          // rows from the device.
          case ToolbarButtonType.Read:
            {
              _isReadingParameter = true;
              LoadAndBindData();
              break;
            }
          // Changed values are written first, and then the grid is rebound in reading mode so that
          // each checked row is read back and compared with what was written. One activity log
          // entry is saved per Write click.
          case ToolbarButtonType.Write:
            {
              WriteParameters();
              _isReadingParameter = true;
              LoadAndBindData();
              WriteLog();
              break;
            }
          // Only checked rows that have a current value are exported.
          case ToolbarButtonType.Save:
            {
              RenderParametersToExportString();
              break;
            }
          // This only reveals the upload panel; btnUpload_Click does the import.
          case ToolbarButtonType.Load:
            {
              uplPanel.Visible = true;
              break;
            }
          // For the data sheet lookup the model code is reduced modulo 1024; for example, a model
          // code of 2050 gives 2. When no path is found an empty URL is passed to the new window.
          case ToolbarButtonType.DataSheet:
            {

              string urlDataSheet = string.Empty;

              string completeDataSheetPath = Utilities.GetDataSheetPath(_instrument.MicroFamily.ToString(),

                  (_instrument.ModelCode % 1024).ToString(), SessionHelper.LanguageID.Value.ToString());

              if (!string.IsNullOrEmpty(completeDataSheetPath))
              {
                urlDataSheet = Server.UrlPathEncode(completeDataSheetPath);
              }
              string script = WebHelper.NewReportWindow(urlDataSheet);

              ClientScript.RegisterClientScriptBlock(typeof(string), "Datasheet", script);

              break;
            }
          default:
            {
              // Toolbar buttons that have no case here are only traced.
              Tracer.Trace(TraceLevel.Info, this, String.Format(
                  ".PageToolbar1_ButtonClick(Object, ToolbarEventArgs) - An unhandled ToolbarButtonType ({0}) was provided.",
                  (fea.ToolbarButtonType).ToString()));
              break;
            }
        }
      }

      /// <summary>
      /// Sets the per-row look and, in reading mode, the read-back values. visibility decides
      /// whether a row counts as editable: it becomes false for read-only parameters unless the
      /// network checkbox is checked, for EWCM special rows whose unit is not the selected one, and
      /// for every row of the ECC_DRV family.
      /// </summary>
      protected void grdParameters_RowDataBound(object sender, GridViewRowEventArgs e)
      {
        bool visibility = true;

        // Header and footer rows are hidden in these columns too. Their RowIndex is -1, and -1 % 2
        // is -1 in C#, so they also get the alternate shading.
        e.Row.Cells[ColId].Style.Add("Display", "none");
        e.Row.Cells[ColParamType].Style.Add("Display", "none");
        e.Row.Cells[ColDecPos].Style.Add("Display", "none");
        if (e.Row.RowIndex % 2 != 0) e.Row.BackColor = ColorTranslator.FromHtml("#DDDDDD");

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
          CheckBox chkBxSel = (CheckBox)e.Row.Cells[ColCheckBox].FindControl("chk");

          // Obtain object from data item
          Parameters isParamReadOnly = (Parameters)e.Row.DataItem;

          // Whether a parameter counts as read-only is decided by the Parameters object itself.
          if (isParamReadOnly.IsParameterReadOnly())
          {
            if (!cbkEnableNtw.Checked)
            {
              visibility = false;
            }
          }

          // EWCM ONLY
          if (IsFamilyEWCM(_instrument.MicroFamily))
          {
            if (_paramSpecial.Contains(isParamReadOnly.ParamID))
            {
              // Special rows are tinted by unit so that the four unit variants of the same setting
              // can be told apart; only the variant matching the selected radio button stays
              // editable.
              if (isParamReadOnly.ParamUnit == "°C") e.Row.BackColor = ColorTranslator.FromHtml("#FFFF80");
              else if (isParamReadOnly.ParamUnit == "°F") e.Row.BackColor = ColorTranslator.FromHtml("#C0FFC0");
              else if (isParamReadOnly.ParamUnit == "Bar") e.Row.BackColor = ColorTranslator.FromHtml("#FFC0FF");
              else if (isParamReadOnly.ParamUnit == "Psi") e.Row.BackColor = ColorTranslator.FromHtml("#C0FFFF");
              if (isParamReadOnly.ParamUnit != _paramSpecialUnit) visibility = false;
            }
          }
          // ECC_DRV ONLY
          else if (_instrument.MicroFamily == MicroFamilyEccDrv)
          {
            visibility = false;
          }

          // Config-mode parameters are drawn in the read-only colour even when they are otherwise
          // editable.
          if (visibility && !_paramConfigMode.Contains(isParamReadOnly.ParamID)) e.Row.ForeColor = FOREGROUND_READ_WRITE_PARAMETER;
          else e.Row.ForeColor = FOREGROUND_READONLY_PARAMETER;

          // Only rows checked in the posted form keep their check mark and get refreshed, because
          // _checkedParametersId was filled in Page_Load.
          if (_checkedParametersId.Contains(isParamReadOnly.ParamID.ToString()))
          {
            chkBxSel.Checked = true;
            if (_isReadingParameter)
            {
              // The read-back value goes into both the cell and the cached item, so Save and the
              // next write compare against the latest device value.
              string currentValueFormatted = ReadParameterValue(isParamReadOnly);
              e.Row.Cells[ColCurrentValue].Text = currentValueFormatted;
              _parameters[e.Row.RowIndex].ParamCurrentValue = currentValueFormatted;

              // The edit box is restyled and hidden for rows that are not editable.
              TextBox newValueTextBox = (TextBox)e.Row.Cells[ColNewValue].FindControl("txtNewValue");
              newValueTextBox.Visible = visibility;
              newValueTextBox.Font.Size = 8;
              newValueTextBox.BackColor = ColorTranslator.FromHtml("#00C0C0");
              newValueTextBox.ForeColor = ColorTranslator.FromHtml("#FFFF80");

              // ParamNewValue is set only by WriteParameters, so rows that have never been written
              // are not compared.
              if (_parameters[e.Row.RowIndex].ParamNewValue != null)
              {
                newValueTextBox.Text = _parameters[e.Row.RowIndex].ParamNewValue.ToString();

                if (_parameters[e.Row.RowIndex].ParamType != "DAM_TYPE_STRING")
                {
                  // Numeric compare of written against read-back values. An orange row means the
                  // device holds a value other than the one just written. A value that is not a
                  // valid number in the current culture also marks the row.
                  double newNumber;
                  double currentNumber;
                  if (!double.TryParse(Convert.ToString(_parameters[e.Row.RowIndex].ParamNewValue), out newNumber) ||
                      !double.TryParse(Convert.ToString(_parameters[e.Row.RowIndex].ParamCurrentValue), out currentNumber) ||
                      newNumber != currentNumber)
                    e.Row.BackColor = BACKCOLOR_INVALID_WRITE_ACTION;
                }
                else
                {
                  // String values are compared with surrounding blanks trimmed; for example, "ABC
                  // " and "ABC" count as equal.
                  string nv = Convert.ToString(_parameters[e.Row.RowIndex].ParamNewValue);
                  string cv = Convert.ToString(_parameters[e.Row.RowIndex].ParamCurrentValue);
                  if (nv.Trim() != cv.Trim()) e.Row.BackColor = BACKCOLOR_INVALID_WRITE_ACTION;
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Handles the CheckedChanged event of the cbkEnableNtw control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      protected void cbkEnableNtw_CheckedChanged(object sender, EventArgs e)
      {
        // Rebinding applies the new network setting, because RowDataBound reads cbkEnableNtw for
        // each read-only row.
        LoadAndBindData();
      }

      /// <summary>
      /// Handles the CheckedChanged event of the cbkDisableAutoConversionRelatedParams control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      protected void cbkDisableAutoConversionRelatedParams_CheckedChanged(object sender, EventArgs e)
      {
        // execute remote command
        string[] paramToExecute = new string[] { "52", "1" };
        // One of two fixed command argument pairs is sent, picked by the checkbox state. The
        // instrument is wrapped in a one-item collection because the command takes a list.
        string[] paramNotToExecute = new string[] { "53", "1" };

        string[] paramId = cbkDisableAutoConversionRelatedParams.Checked ? paramToExecute : paramNotToExecute;

        Collection<InstrumentDTO> instruments = new Collection<InstrumentDTO>();
        instruments.Add(_instrument);

        // _network is passed by reference, so the command may replace it for the rest of this
        // request.
        CommandManager.Instance.ExecuteNetworkExtendedCommand(ref _network, instruments, paramId);
        LoadAndBindData();
      }

      /// <summary>
      /// Each of the four unit handlers clears the other three buttons, records the unit and
      /// rebinds, so RowDataBound applies the new filter. When the event fires for a button that
      /// was unchecked, the unit found by ReadRadioButtonUnitStatus stays in effect.
      /// </summary>
      protected void radioCelsius_CheckedChanged(object sender, EventArgs e)
      {
        if (radioCelsius.Checked)
        {
          radioFar.Checked = false;
          radioBar.Checked = false;
          radioPsi.Checked = false;
          _paramSpecialUnit = "°C";
        }
        LoadAndBindData();
      }

      protected void radioFar_CheckedChanged(object sender, EventArgs e)
      {
        if (radioFar.Checked)
        {
          radioCelsius.Checked = false;
          radioBar.Checked = false;
          radioPsi.Checked = false;
          _paramSpecialUnit = "°F";
        }
        LoadAndBindData();
      }

      protected void radioBar_CheckedChanged(object sender, EventArgs e)
      {
        if (radioBar.Checked)
        {
          radioFar.Checked = false;
          radioCelsius.Checked = false;
          radioPsi.Checked = false;
          _paramSpecialUnit = "Bar";
        }
        LoadAndBindData();
      }

      protected void radioPsi_CheckedChanged(object sender, EventArgs e)
      {
        if (radioPsi.Checked)
        {
          radioFar.Checked = false;
          radioBar.Checked = false;
          radioCelsius.Checked = false;
          _paramSpecialUnit = "Psi";
        }
        LoadAndBindData();
      }

      /// <summary>
      /// The header box is copied to every row box on the client-side grid only.
      /// _checkedParametersId was already filled for this request, so the new selection takes
      /// effect on the next postback.
      /// </summary>
      protected void chkAll_CheckedChanged(object sender, EventArgs e)
      {
        CheckBox headerCheckBox = (CheckBox)grdParameters.HeaderRow.Cells[ColCheckBox].FindControl("chkAll");
        CheckBox chkBxSel;

        foreach (GridViewRow row in grdParameters.Rows)
        {
          chkBxSel = (CheckBox)row.Cells[ColCheckBox].FindControl("chk");
          chkBxSel.Checked = headerCheckBox.Checked;
        }
      }

      /// <summary>
      /// Imports a settings file into the grid's edit boxes without writing to the device; the user
      /// then presses Write. The file is saved into a Log folder one level above the application
      /// root before it is read as an INI file.
      /// </summary>
      protected void btnUpload_Click(object sender, EventArgs e)
      {
        if (FileUpload1.HasFile)
        {
          try
          {
            // Get the root path "Log" where the file will be saved.
            string origUrl = Server.MapPath("~");
            string appUrl = Path.Combine(origUrl, "..\\Log");

            string fileName = Path.Combine(appUrl, Path.GetFileName(FileUpload1.FileName));

            FileUpload1.SaveAs(fileName);
            string fileNameAndPath = fileName;

            Tracer.Trace(TraceLevel.Verbose, this, string.Format("FileUpload1.PostedFile.FileName={0}",
              FileUpload1.PostedFile.FileName));
            Tracer.Trace(TraceLevel.Verbose, this, string.Format("fileNameAndPath={0}", fileNameAndPath));

            string returnString = FileINI.GetStringFromIni(fileNameAndPath, "Setup", "Msk", string.Empty);

            Tracer.Trace(TraceLevel.Verbose, this, string.Format("returnString={0}", returnString));

            // The file's Setup/Msk entry must equal "MSK" followed by the family number, compared
            // in upper case. For family 147 the exported "Msk=MSK147" matches, while any other
            // family's file is rejected with a dictionary message.
            string leftMaskOperand = StringHelper.ToUpperInvariant(returnString);

            Tracer.Trace(TraceLevel.Verbose, this, string.Format("leftMaskOperand={0}", leftMaskOperand));

            string rightMaskOperand = String.Concat("MSK", _instrument.MicroFamily);

            Tracer.Trace(TraceLevel.Verbose, this, string.Format("rightMaskOperand={0}", rightMaskOperand));

            if (leftMaskOperand != rightMaskOperand)
            {
              lblUploadError.Visible = true;
              lblUploadError.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                  WebConstants.DictionaryResource,
                  ParameterUploadMessages.MskFileDoesNotMatchInstrument);

            }
            else
            {
              // Each grid row is looked up in the Parameters section by its hidden ID text. Rows
              // with no entry are left unchanged.
              foreach (GridViewRow sr in grdParameters.Rows)
              {
                returnString = FileINI.GetStringFromIni(fileNameAndPath, "Parameters", sr.Cells[ColId].Text, string.Empty);

                // The read-only test runs on an object that carries only the row label.
                Parameters p = new Parameters();
                p.ParamLabel = sr.Cells[ColLabel].Text;
                if (returnString.Length > 0 && !p.IsParameterReadOnly())
                {
                  CheckBox chkBxSel = (CheckBox)sr.Cells[ColCheckBox].FindControl("chk");
                  chkBxSel.Checked = true;

                  TextBox newValueTextBox = (TextBox)sr.Cells[ColNewValue].FindControl("txtNewValue");
                  
                  newValueTextBox.Visible = true;                  

                  // Do not apply decimal position normalization logic for string params
                  if (sr.Cells[ColParamType].Text.Trim().Equals("DAM_TYPE_STRING", StringComparison.InvariantCultureIgnoreCase))
                  {
                    newValueTextBox.Text = returnString;
                  }
                  // Correct the read value with the parameter decimal number.
                  else
                  {
                    // The file holds values scaled down by ten to the decimal position, and this
                    // scales them back. For example, "21.5" with a decimal position of 1 becomes
                    // 215. Parsing follows the server culture, and a value that cannot be parsed
                    // jumps to the catch block, leaving the rows processed so far filled in.
                    var divisor = Math.Pow(10, Convert.ToDouble(sr.Cells[ColDecPos].Text));
                    var finalValue = Convert.ToDouble(returnString) * divisor;
                    newValueTextBox.Text = finalValue.ToString();
                  }
                  
                  newValueTextBox.BackColor = ColorTranslator.FromHtml("#00C0C0");
                  newValueTextBox.ForeColor = ColorTranslator.FromHtml("#FFFF80");
                }
              }
            }
          }
          catch (Exception ex)
          {
            // Any failure, including a save or parse error, is shown in the error label instead of
            // ending the request.
            lblUploadError.Text = ex.Message;
            lblUploadError.Visible = true;
          }
        }
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Sets the labels for current page
      /// </summary>
      protected override void SetLabels()
      {
        // The device address, model and name come straight from the instrument in Session; every
        // other text is looked up in the dictionary for the session culture.
        lblDeviceAddressValue.Text = _instrument.NetworkAddress;
        lblDeviceModelValue.Text = _instrument.Description;
        lblDeviceNameValue.Text = _instrument.Name;
        btnUpload.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Upload);
        lblUploadTitle.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.UploadMask);
        lblUploadError.Visible = false;
        currSelection.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.CurrentSelection) + ": ";
        lblDeviceAdd.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Address) + ": ";
        lblDeviceModel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, 307) + ": ";
        lblDeviceName.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.NameDevice) + ": ";
        lblNetwork.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Network);
        lblEnable.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Enable);
        lblLegend.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Legend);
        lblReadWrite.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.WriteReadBackWriteOnly);
        lblReadOnly.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.ReadOnly);
        lblDisableAutoConversionRelatedParams.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.DisableAutoConversion);
        grdParameters.Columns[ColLabel].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Label);
        grdParameters.Columns[ColCurrentValue].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.CurrentValue);
        grdParameters.Columns[ColNewValue].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.NewValue);
        grdParameters.Columns[ColDescription].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Description);
        grdParameters.Columns[ColMin].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Min);
        grdParameters.Columns[ColMax].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Max);
        grdParameters.Columns[ColUnit].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, ParameterListMessages.Unit);
      }

      /// <summary>
      /// Sets the images for current page.
      /// </summary>
      protected override void SetImages()
      {
      }

      /// <summary>
      /// Sets the title for current page.
      /// </summary>
      protected override void SetTitle()
      {
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, FundamentalHmiMessages.TOOLS_LEVEL));
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, FundamentalHmiMessages.PARAM_LEVEL));
        PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource, FundamentalHmiMessages.PARAM_ATTACH) + " 2");
      }

      /// <summary>
      /// For the ECC_DRV family the network checkbox is locked, because its rows are never editable
      /// anyway.
      /// </summary>
      private void DisableCheckParamChange() {
        if (_instrument.MicroFamily == MicroFamilyEccDrv) cbkEnableNtw.Enabled = false;  
      }

      /// <summary>
      /// Builds an INI-style text with a Setup section and a Parameters section of "id=value" lines
      /// and passes it to ImportExportHelper to send to the client. The Msk line carries "MSK" plus
      /// the family number, which btnUpload_Click checks when the file is loaded again.
      /// </summary>
      private void RenderParametersToExportString()
      {
        StringWriter sw = new StringWriter();
        sw.WriteLine("[" + WebConstants.SetupSection + "]");
        sw.WriteLine("Program=Renvora");
        sw.WriteLine("Version=1.0");
        sw.WriteLine("Model" + "=" + "MSK" + _instrument.MicroFamily);
        sw.WriteLine("Msk" + "=" + "MSK" + _instrument.MicroFamily);
        sw.WriteLine("CheckVerify=0");
        sw.WriteLine("Date=" + DateTime.Now);
        sw.WriteLine(" ");
        sw.WriteLine(" ");
        sw.WriteLine("[" + WebConstants.ParametersSection + "]");

        // The cached table is used, so the exported values are the last ones read, not the ones
        // typed into the edit boxes.
        _parameters = (Collection<Parameters>)Session["ParametersReport"];

        foreach (Parameters dto in _parameters)
        {
          if (_checkedParametersId.Contains(dto.ParamID.ToString()))
          {
            if (dto.ParamCurrentValue != null)
            {
              if (dto.ParamType == WebConstants.ParamTypeString)
              {
                // Trailing blanks are cut from string values, and a string that ends up empty is
                // left out of the file.
                string toExport = dto.ParamCurrentValue.ToString().TrimEnd(' ');

                if (!string.IsNullOrEmpty(toExport))
                {
                  sw.WriteLine(dto.ParamID + "=" + toExport);
                }
              }
              else
              {
                // Numeric values are divided by ten to the decimal position; for example, a
                // current value of 215 with a decimal position of 1 is written as 21.5, using the
                // server culture's number format.
                double divisor = Math.Pow(10, Convert.ToDouble(dto.ParamDecPos));
                double finalValue = Convert.ToDouble(dto.ParamCurrentValue) / divisor;
                sw.WriteLine(dto.ParamID + "=" + finalValue);
              }
            }
          }
        }

        ImportExportHelper.ExportToDat(sw, "Msk" + _instrument.MicroFamily, Context);
      }

      /// <summary>
      /// The checkbox is checked only when the resource reads exactly 1. Errors from the lookup are
      /// traced, and the checkbox keeps its markup state.
      /// </summary>
      private void SetDisableAutoConversionChkStatus()
      {
        try
        {
          int isChecked = VerifyAndReadDisableAutoConversionChkStatus(ExtractIdFromCode());
          if (isChecked == 1)
          {
            cbkDisableAutoConversionRelatedParams.Checked = true;
          }
          else
          {
            cbkDisableAutoConversionRelatedParams.Checked = false;
          }
        }
        catch (Exception e)
        {
          Tracer.Trace(TraceLevel.Error, " ReadDisableAutoConversionChkStatus failed to rethrieve value from service: " + e.Message);
        }
      }

      /// <summary>
      /// Sets the auto-conversion checkbox from live acquisition data. The checkbox is disabled
      /// first, and it is enabled again only if acquisition is running and the real-time values
      /// could be read.
      /// </summary>
      private void ReadDisableAutoConversionChkStatus2()
      {
        this.cbkDisableAutoConversionRelatedParams.Enabled = false;
        Enums.DataAcquisitionStatus status = default(Enums.DataAcquisitionStatus);
        try
        {
          status = Ixvoto.Business.SupervisorManager.Instance.GetDataAcquisitionStatus();
        }
        catch (ServiceProxyException serviceProxyException)
        {
          ApplicationException appException = new ApplicationException(DictionaryFacade.GetDictionaryItem(
            SessionHelper.CultureCode, WebConstants.DictionaryResource, GeneralMessages.DATA_SERVICE_NO_RESPONSE));
          Tracer.Trace(TraceLevel.Error, typeof(StatusHelperWeb), "ReadDisableAutoConversionChkStatus", serviceProxyException);
          WebHelper.RedirectToErrorPage(appException);
        }
        catch (Exception ex)
        {
          Tracer.Trace(TraceLevel.Error, typeof(StatusHelperWeb), "ReadDisableAutoConversionChkStatus", ex);
          throw ex;
        }
        // While acquisition is not started, the checkbox stays disabled and a hint label tells the
        // user to start acquisition.
        if (!(status == Enums.DataAcquisitionStatus.Started))
        {
          this.lblStartAcquisitionToEnableFuncionality.Text = DictionaryFacade.GetDictionaryItem(
            SessionHelper.CultureCode, WebConstants.DictionaryResource, GeneralMessages.START_ACQUISITION)
            + ": " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, WebConstants.DictionaryResource,
            GeneralMessages.START_ACQUISITION_HELPER);
        }
        else // acquisition may be started
        {
          try
          {
            Collection<VirtualResource> resList = RealTimeManager.Instance.GetRealTimeValues();

            // The first real-time value with the auto-conversion resource code sets the checkbox,
            // which is checked only when the value is 1.
            foreach (Ixvoto.BusinessObjects.VirtualResource res in resList)
            {
              if (res.ResourceCode == _disableAutoParamConversion_ResourceCodeInDB)
              {
                bool resValue = ((int)res.ResourceValue == 1) ? true : false;
                cbkDisableAutoConversionRelatedParams.Checked = resValue;
                break;
              }
            }

            this.cbkDisableAutoConversionRelatedParams.Enabled = true;
          }
          catch (Exception ex)
          {
            Tracer.Trace(TraceLevel.Error, typeof(ParameterList), "ReadDisableAutoConversionChkStatus tryng to read state value generated an error: ", ex);
          }
        }
      }

      /// <summary>
      /// Reads the posted selection boxes of the grid rebuilt from view state; it runs before any
      /// rebind so that the IDs reflect what the user submitted.
      /// </summary>
      private void ReadCheckboxStatus()
      {
        CheckBox chkBxSel;

        foreach (GridViewRow row in grdParameters.Rows)
        {
          chkBxSel = (CheckBox)row.Cells[ColCheckBox].FindControl("chk");
          if (chkBxSel.Checked)
          {
            _checkedParametersId.Add(row.Cells[ColId].Text);
          }
        }
      }

      /// <summary>
      /// Checked radio buttons are tested in a fixed order, so the first checked one wins; when
      /// none is checked _paramSpecialUnit keeps its previous value.
      /// </summary>
      private void ReadRadioButtonUnitStatus()
      {
        if (radioCelsius.Checked) _paramSpecialUnit = "°C";
        else if (radioFar.Checked) _paramSpecialUnit = "°F";
        else if (radioBar.Checked) _paramSpecialUnit = "Bar";
        else if (radioPsi.Checked) _paramSpecialUnit = "Psi";
      }

      /// <summary>
      /// Writes every checked row whose edit box holds a value that differs from the current one,
      /// records each new value in the cached table, and saves the table back to Session so the
      /// following read-back can compare.
      /// </summary>
      private void WriteParameters()
      {
        Tracer.Entering(TraceLevel.Verbose, typeof(ParameterList), MethodBase.GetCurrentMethod().Name, null);
        if (Session["ParametersReport"] != null)
        {
          _parameters = (Collection<Parameters>)Session["ParametersReport"];
        }
        
        Tracer.Trace(TraceLevel.Verbose, string.Format("Number of parameters for this device={0}", 
          grdParameters.Rows.Count.ToString()));

        foreach (GridViewRow row in grdParameters.Rows)
        {
          CheckBox chkBxSel = (CheckBox)row.Cells[ColCheckBox].FindControl("chk");
          if (chkBxSel.Checked)
          {
            int paramID = int.Parse(row.Cells[ColId].Text);

            // ".0" and ",0" are removed so that a reading such as "21.0" compares equal to a typed
            // "21".
            string currentValue = row.Cells[ColCurrentValue].Text.Replace(".0", string.Empty).Replace(",0", string.Empty);

            // An empty cell, or the "&nbsp;" that GridView renders for an empty value, means the
            // parameter was never read. The device is queried so that unchanged values are not
            // rewritten.
            if (currentValue == null || ((currentValue.Trim() == string.Empty) ||
                currentValue == "&nbsp;"))
            {
              Tracer.Trace(TraceLevel.Verbose, "Read current value in order to compare it with the new value.");

              Parameters paramToBeRead = new Parameters();
              paramToBeRead.ParamID = Convert.ToInt32(row.Cells[ColId].Text);
              paramToBeRead.ParamDecPos = Convert.ToInt32(row.Cells[ColDecPos].Text);

              // The device value is read with the row's ID and decimal position.
              currentValue = CommandManager.Instance.ReadParameterValueFormatted(int.Parse(_network.InterfacePort),
                      _instrument.NetworkAddressNumber, _instrument.MicroFamily, _instrument.ModelCode,
                      _instrument.FwRelease, paramToBeRead);

              currentValue = currentValue.Replace(".0", string.Empty).Replace(",0", string.Empty);

              Tracer.Trace(TraceLevel.Verbose, string.Format("Device parameter current value={0}",
                                currentValue));
            }
            
            TextBox newValue = (TextBox)row.Cells[ColNewValue].FindControl("txtNewValue");

            // Empty edit boxes and values equal to the current one are skipped, so unchanged
            // parameters are not rewritten.
            if (newValue.Text != string.Empty && newValue.Text != currentValue)
            {
              string paramNewValue = newValue.Text;
              string parameterType = row.Cells[ColParamType].Text;
              string paramDecPos = row.Cells[ColDecPos].Text;
              string labelWithMeasureUnit = row.Cells[ColUnit].Text;

              Tracer.Trace(TraceLevel.Verbose, string.Format("Parameter label={0}", row.Cells[ColLabel].Text));
              Tracer.Trace(TraceLevel.Verbose, string.Format("Parameter current value={0}", currentValue));
              Tracer.Trace(TraceLevel.Verbose, string.Format("Parameter new value={0}", paramNewValue));

              // The new value is recorded before the write, so even a failed write is compared and
              // flagged orange after the read-back.
              _parameters[row.RowIndex].ParamNewValue = paramNewValue;

              bool writeResult = WriteParameterValue(paramID, paramNewValue, parameterType, paramDecPos);
              if (writeResult)
              {
                // After each successful write of an EWCM special parameter, the request pauses for
                // two seconds before the next write.
                if (IsFamilyEWCM(_instrument.MicroFamily))
                  if (_paramSpecial.Contains(paramID)) Thread.Sleep(2000);
              }
            }
          }
        }
        Session["ParametersReport"] = _parameters;

        Tracer.Exiting(TraceLevel.Verbose, typeof(ParameterList), MethodBase.GetCurrentMethod().Name, null);
      }

      /// <summary>
      /// Binds the grid from the Session cache, or reads the table from the device on the first
      /// call of a visit. Every failure, and an empty table, stores a message under
      /// "InstrumentsWithoutParameters" and redirects back to the selection page; Response.Redirect
      /// ends the request, so the code after a failed read does not run.
      /// </summary>
      private void LoadAndBindData()
      {
        String errorMessage = String.Empty;
        if (Session["ParametersReport"] != null)
        {
          _parameters = (Collection<Parameters>)Session["ParametersReport"];
        }
        else
        {
          try
          {
            // The session ID is passed with the device read.
            _parameters = CommandManager.Instance.ReadParameters(int.Parse(_network.InterfacePort),
              _instrument.NetworkAddressNumber, _instrument.MicroFamily, _instrument.ModelCode,
              _instrument.FwRelease, Session.SessionID);
          }
          catch (InvalidOperationException invalidOperationException)
          {
            errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
              WebConstants.DictionaryResource, ParameterListMessages.NoCommunicationDevice) +
              " " + _instrument.Name + ": " + invalidOperationException.Message;
            Tracer.Trace(TraceLevel.Error, this, String.Format(".LoadAndBindData() - {0}", errorMessage), invalidOperationException);
            Session["InstrumentsWithoutParameters"] = errorMessage;
            Response.Redirect("/Tools/Parameters01.aspx");
          }
          catch (ParametersException paramsException)
          {
            Tracer.Trace(TraceLevel.Error, this, String.Format(
                ".LoadAndBindData() - Parameter table functionality is not available for {0}. Verify NO LINK state.", 
                    _instrument.Name), paramsException);

            Session["InstrumentsWithoutParameters"] = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
              WebConstants.DictionaryResource, ParameterListMessages.NoCommunicationDevice) +
              " " + _instrument.Name + ". " +
              DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
              WebConstants.DictionaryResource, ParameterListMessages.NO_PARAMETERS) + "! ";
            Response.Redirect("/Tools/Parameters01.aspx");
          }
          catch (PlantException plantException)
          {
            Tracer.Trace(TraceLevel.Error, this, String.Format(
                ".LoadAndBindData() - Parameter table functionality is not available for {0}.",
                    _instrument.Name), plantException);
            Session["InstrumentsWithoutParameters"] = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
              WebConstants.DictionaryResource, ParameterListMessages.NoCommunicationDevice) +
              " " + _instrument.Name;
            Response.Redirect("/Tools/Parameters01.aspx");
          }
          catch (Exception ex)
          {
            Tracer.Trace(TraceLevel.Error, this, String.Format(
                ".LoadAndBindData() - Parameter table functionality is not available for {0}.",
                    _instrument.Name), ex);
            Session["InstrumentsWithoutParameters"] = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
              WebConstants.DictionaryResource, ParameterListMessages.NoCommunicationDevice) +
              " " + _instrument.Name;
            Response.Redirect("/Tools/Parameters01.aspx");
          }
          // An instrument without parameters is handled like a communication failure, so the grid
          // is never bound to an empty table.
          if (_parameters.Count == 0)
          {
            Tracer.Trace(TraceLevel.Info, this, String.Format(
                ".LoadAndBindData() - Parameter table functionality is not available for {0}.",
                    _instrument.Name));
            Session["InstrumentsWithoutParameters"] = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
              WebConstants.DictionaryResource, ParameterListMessages.NoCommunicationDevice) +
              " " + _instrument.Name;
            Response.Redirect("/Tools/Parameters01.aspx");
          }
          Session["ParametersReport"] = _parameters;
        }

        // The special and config ID lists must be built before DataBind, because RowDataBound
        // checks them for each row.
        GetParameterProfile();

        grdParameters.DataSource = _parameters;
        grdParameters.DataBind();
      }

      private void GetParameterProfile()
      {
        #region Special Param Configuration

        // Labels are matched as whole strings in the form "id - name", so a parameter is special
        // only if its label is exactly one of these entries.
        Collection<string> _paramSpecialGradArea = new Collection<string>();
        _paramSpecialGradArea.Add("131 - LSE");
        _paramSpecialGradArea.Add("132 - HSE");
        _paramSpecialGradArea.Add("133 - SEt");
        _paramSpecialGradArea.Add("134 - Pbd");
        _paramSpecialGradArea.Add("135 - PbdE");
        _paramSpecialGradArea.Add("136 - dSPo1");
        _paramSpecialGradArea.Add("137 - dSPo2");
        _paramSpecialGradArea.Add("138 - dLAL");
        _paramSpecialGradArea.Add("139 - LAL");
        _paramSpecialGradArea.Add("140 - dHAL");
        _paramSpecialGradArea.Add("141 - HAL");
        _paramSpecialGradArea.Add("142 - Cod1");
        _paramSpecialGradArea.Add("143 - Cod2");
        _paramSpecialGradArea.Add("144 - InLPt");
        _paramSpecialGradArea.Add("145 - AtdS");
        _paramSpecialGradArea.Add("146 - dAtdS");
        _paramSpecialGradArea.Add("231 - LSE");
        _paramSpecialGradArea.Add("232 - HSE");
        _paramSpecialGradArea.Add("233 - SEt");
        _paramSpecialGradArea.Add("234 - Pbd");
        _paramSpecialGradArea.Add("235 - PbdE");
        _paramSpecialGradArea.Add("236 - dSPo1");
        _paramSpecialGradArea.Add("237 - dSPo2");
        _paramSpecialGradArea.Add("238 - dLAL");
        _paramSpecialGradArea.Add("239 - LAL");
        _paramSpecialGradArea.Add("240 - dHAL");
        _paramSpecialGradArea.Add("241 - HAL");
        _paramSpecialGradArea.Add("242 - Cod1");
        _paramSpecialGradArea.Add("243 - Cod2");
        _paramSpecialGradArea.Add("244 - InLPt");
        _paramSpecialGradArea.Add("245 - AtdS");
        _paramSpecialGradArea.Add("246 - dAtdS");
        _paramSpecialGradArea.Add("331 - LSE");
        _paramSpecialGradArea.Add("332 - HSE");
        _paramSpecialGradArea.Add("333 - SEt");
        _paramSpecialGradArea.Add("334 - Pbd");
        _paramSpecialGradArea.Add("335 - Cod1");
        _paramSpecialGradArea.Add("336 - Cod2");
        _paramSpecialGradArea.Add("337 - dHAL");
        _paramSpecialGradArea.Add("338 - HAL");
        _paramSpecialGradArea.Add("339 - dSFo");
        _paramSpecialGradArea.Add("340 - HPP1");
        _paramSpecialGradArea.Add("341 - HPP2");
        _paramSpecialGradArea.Add("342 - HPPb");
        _paramSpecialGradArea.Add("343 - dLAL");
        _paramSpecialGradArea.Add("344 - LAL");
        _paramSpecialGradArea.Add("345 - InLPt");
        _paramSpecialGradArea.Add("346 - dSdo");
        _paramSpecialGradArea.Add("347 - dSLdo");
        _paramSpecialGradArea.Add("348 - dSMEt");
        _paramSpecialGradArea.Add("349 - LdSP");
        _paramSpecialGradArea.Add("350 - SCt1");
        _paramSpecialGradArea.Add("351 - SCt2");
        _paramSpecialGradArea.Add("352 - SCd1");
        _paramSpecialGradArea.Add("353 - SCoF1");
        _paramSpecialGradArea.Add("354 - SCd2");
        _paramSpecialGradArea.Add("355 - SCoF2");
        _paramSpecialGradArea.Add("356 - EtPr");

        Collection<string> _paramSpecialConfigArea = new Collection<string>();
        _paramSpecialConfigArea.Add("501 - tyPE");
        _paramSpecialConfigArea.Add("502 - PC1");
        _paramSpecialConfigArea.Add("503 - PC2");
        _paramSpecialConfigArea.Add("504 - PC3");
        _paramSpecialConfigArea.Add("505 - PC4");
        _paramSpecialConfigArea.Add("506 - PC5");
        _paramSpecialConfigArea.Add("507 - PC6");
        _paramSpecialConfigArea.Add("508 - PC7");
        _paramSpecialConfigArea.Add("509 - PC8");
        _paramSpecialConfigArea.Add("510 - PC9");
        _paramSpecialConfigArea.Add("511 - PC10");
        _paramSpecialConfigArea.Add("512 - PC11");
        _paramSpecialConfigArea.Add("513 - PC12");
        _paramSpecialConfigArea.Add("514 - EAAL");
        _paramSpecialConfigArea.Add("515 - EACI");
        _paramSpecialConfigArea.Add("516 - EAFI");
        _paramSpecialConfigArea.Add("517 - EACIE");
        _paramSpecialConfigArea.Add("518 - EAFIE");
        _paramSpecialConfigArea.Add("519 - EAgA");
        _paramSpecialConfigArea.Add("520 - Fnty");
        _paramSpecialConfigArea.Add("521 - nFn");
        _paramSpecialConfigArea.Add("522 - CtyP");
        _paramSpecialConfigArea.Add("523 - CPnU");
        _paramSpecialConfigArea.Add("524 - CtyP2");
        _paramSpecialConfigArea.Add("525 - CPnU2");
        _paramSpecialConfigArea.Add("639 - tAb");
        _paramSpecialConfigArea.Add("641 - FtyP");
        #endregion

        // Each parameter whose label is in one of the lists adds its ID to the matching field
        // collection.
        foreach (Parameters dto in _parameters)
        {
          // Write resource ids to the collections.
          if (_paramSpecialGradArea.Contains(dto.ParamLabel)) _paramSpecial.Add(dto.ParamID);
          if (_paramSpecialConfigArea.Contains(dto.ParamLabel)) _paramConfigMode.Add(dto.ParamID);
        }
      }

      /// <summary>
      /// Reads one parameter through the command service, which uses the instrument's connection
      /// data and returns the value already formatted.
      /// </summary>
      private string ReadParameterValue(Parameters dto)
      {
        String parameterValue = CommandManager.Instance.ReadParameterValueFormatted(int.Parse(_network.InterfacePort),
                _instrument.NetworkAddressNumber, _instrument.MicroFamily, _instrument.ModelCode,
                _instrument.FwRelease, dto);
        return parameterValue;
      }

      /// <summary>
      /// Reads the value of resource resId from the device and enables the auto-conversion
      /// checkbox. It returns the value of the first entry whose ID matches, or 0 when none does.
      /// If the service call throws, the empty list created above is kept, so the checkbox is still
      /// enabled and 0 is returned; only a null result disables it.
      /// </summary>
      private int VerifyAndReadDisableAutoConversionChkStatus(int resId)
      {
        List<DamResourceValue> currentValue = new List<DamResourceValue>();

        try
        {
          currentValue = CommandManager.Instance.ReadResourceValue(int.Parse(_network.InterfacePort),
                _instrument.NetworkAddressNumber, _instrument.MicroFamily, _instrument.ModelCode,
                _instrument.FwRelease, resId);
        }
        catch (Exception ex)
        {
         Tracer.Trace(TraceLevel.Error, this, "Failed call to service: " +  ex.Message);
        }

        if (currentValue == null)
        {
          this.cbkDisableAutoConversionRelatedParams.Enabled = false;
          return 0;
        }
        
        this.cbkDisableAutoConversionRelatedParams.Enabled = true;

        foreach (DamResourceValue drv in currentValue)
        {
          if (drv.ResourceId.Equals(resId))
          {
            return Convert.ToInt32(drv.ResourceValue);
          }
        }
        return 0;
      }

      /// <summary>
      /// Sends one write with the session language and session ID; paramDecPos must be an integer
      /// string, or int.Parse throws. The returned flag is the service's success result.
      /// </summary>
      private bool WriteParameterValue(int paramId, string paramValue, string paramType, string paramDecPos)
      {
        int langID = SessionHelper.LanguageID.Value;

        Tracer.Trace(TraceLevel.Verbose, string.Format("paramId={0}, paramValue={1}, paramType={2}, paramDecPos={3}",
          paramId, paramValue, paramType, paramDecPos));

        bool result = CommandManager.Instance.WriteParameterValueFormatted(int.Parse(_network.InterfacePort),
              _instrument.NetworkAddressNumber, _instrument.MicroFamily, _instrument.ModelCode,
              _instrument.FwRelease, paramId, paramValue, paramType, int.Parse(paramDecPos), langID, Session.SessionID);
        Tracer.Trace(TraceLevel.Verbose, string.Format("result={0}",
          result));

        return result;
      }

      /// <summary>
      /// Returns the part of the posted file name after the last backslash; for example,
      /// "C:\dir\a.ini" gives "a.ini".
      /// </summary>
      private string GetFileName(HttpPostedFile file)
      {
        int curPos = 0;
        int startPos = 0;
        string retVal = file.FileName;
        do
        {
          curPos = retVal.IndexOf("\\", startPos + 1);
          if (curPos >= 0) startPos = curPos;
        }
        while (curPos >= 0);
        retVal = retVal.Substring(startPos + 1, (retVal.Length - startPos - 1));
        return retVal;
      }

      /// <summary>
      /// Writes the log to electronic log book
      /// </summary>
      private void WriteLog()
      {
        // Saves one parameter-modification entry with an empty detail text.
        ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, 
            Ixvoto.BusinessObjects.ActivityFunctionalityEnumeratedAction.ParameterModificationFromHMI, 
            string.Empty);
      }


      /// <summary>
      /// True only for the three EWCM family numbers.
      /// </summary>
      private bool IsFamilyEWCM(short familyNumber)
      {
        if (
            familyNumber == MicroFamilyEwcm1 ||
            familyNumber == MicroFamilyEwcm2 ||
            familyNumber == MicroFamilyEwcm3)
        {
          return true;
        }
        return false;
      }

      /// <summary>
      /// Extract the Id used in DAM address communication for the auto conversion resource code
      /// </summary>
      /// <returns>
      /// ID
      /// </returns>
      private int ExtractIdFromCode()
      {
        // Scans every resource of every device in every current network and returns the ID of the
        // first resource that has the auto-conversion code, or 0 when none is found.
        IList<PhysicalNetwork> currentNetworks = CommandManager.Instance.GetCurrentNetworks();

        foreach (PhysicalNetwork network in currentNetworks)
        {
          foreach (PhysicalDevice device in network.Devices)
          {
            foreach (PhysicalResource deviceResource in device.Resources)
            {
              if (deviceResource.ResourceCode == _disableAutoParamConversion_ResourceCodeInDB)
              {
                return deviceResource.Id;
              }
            }
          }
        }
        return 0;
      }

      #endregion
    }
  }
