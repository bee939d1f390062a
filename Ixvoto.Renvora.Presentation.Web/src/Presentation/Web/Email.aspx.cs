/*
 * Edits the dial-up connection (RAS) and outgoing SMTP settings, and sends a test email. On first
 * load, stored generic settings fill the fields, which stay disabled until Edit. Save passes the
 * field values to RoutingManager.SaveEmailSettings, and Cancel reloads the stored values. Each of
 * these also sets whether the test panel is enabled, forcing it on or off or deciding from the
 * stored connection name. The test panel sends through RoutingManager.SendEmail, and errors are
 * shown in lblMessageToUser.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Business;
using Ixvoto.Trace;

namespace Ixvoto.Presentation.Web
{
    public partial class Email : WebPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Event subscriptions are not kept between requests, so the handler is attached on
            // every request.
            this.tlbPage.ButtonClick += new ButtonClickEventHandler(this.tlbPage_ButtonClick);

            if (!this.Page.IsPostBack)
            {
                // Runs only on first load. On postbacks the fields and their disabled state come
                // back from the posted form and view state.
                loadValuesFromDB();
                this.enabledPage(false);
            }

            this.SetLabels();
            this.SetImages();
        }

        #region Private Methods
        /// <summary>
        /// Load all values to the page.
        /// </summary>
        private void loadValuesFromDB()
        {
            // Each field is cleared before its lookup, so a missing setting leaves it empty rather
            // than stale.
            GenericSetting _genericSetting = null;

            // Connection name.
            txtConnName.Value = string.Empty;
            _genericSetting = GenericSettingsManager.GetGenericSetting("RASConnectionName");
            if (_genericSetting != null)
            {
                txtConnName.Value = _genericSetting.Value;
            }
            // Forced on only when the stored connection name is non-blank. A value of "  " trims
            // to length 0, which disables the panel.
            this.manageTestPanelEnableStatus(true, _genericSetting != null && _genericSetting.Value.Trim().Length > 0);

            // Username.
            txtUsername.Value = string.Empty;
            _genericSetting = GenericSettingsManager.GetGenericSetting("RASUserName");
            if (_genericSetting != null)
            {
                txtUsername.Value = _genericSetting.Value;
            }

            // Password
            txtPassword.Value = string.Empty;

            // SMTP Sender email address.
            _genericSetting = GenericSettingsManager.GetGenericSetting("SMTPFromAddress");
            txtSenderEmail.Value = string.Empty;
            if (_genericSetting != null)
            {
                txtSenderEmail.Value = _genericSetting.Value;
            }

            // SMTP server address
            _genericSetting = GenericSettingsManager.GetGenericSetting("SMTPServerName");
            txtSmtpServer.Value = string.Empty;
            if (_genericSetting != null)
            {
                txtSmtpServer.Value = _genericSetting.Value;
            }

            // Server Authentication flag.
            _genericSetting = GenericSettingsManager.GetGenericSetting("SMTPServerAuthentication");
            if (_genericSetting != null)
            {
                // Only "1" checks the box. If the setting is missing, the checkbox keeps whatever
                // state it already had.
                chkSmtpServerAuthentication.Checked = (_genericSetting.Value == "1");
            }

            txtAuthUsername.Value = string.Empty;
            txtAuthPassword.Value = string.Empty;
            // The SMTP user is loaded only when authentication is on; otherwise the field stays
            // empty.
            if (chkSmtpServerAuthentication.Checked == true)
            {
                // Username.
                _genericSetting = GenericSettingsManager.GetGenericSetting("SMTPServerUser");
                if (_genericSetting != null)
                {
                    txtAuthUsername.Value = _genericSetting.Value;
                }
            }
        }

        /// <summary>
        /// Edit the page.
        /// </summary>
        private void editPage()
        {
            // Clears any earlier message and the test inputs before switching to edit mode.
            this.lblMessageToUser.CssClass = string.Empty;
            this.lblMessageToUser.Text = string.Empty;

            this.txtAddress.Value = string.Empty;
            this.txtMessage.Value = string.Empty;

            this.enabledPage(true);
            // The test panel is disabled while editing, so a test cannot run against unsaved
            // settings.
            this.manageTestPanelEnableStatus(true, false);
        }

        /// <summary>
        /// Save the page.
        /// </summary>
        private void savePage()
        {
            try
            {
                string _myFacility = string.Empty;
                // The subject is built here the same way as in btnSendMessage_Click.
                GenericSetting _gs = GenericSettingsManager.GetGenericSetting("PlantName");
                if (_gs != null) _myFacility = _gs.Value;

                // The subject is "RenvoraNet - <item 443>:<plant name>". With a plant named
                // "North" it ends in ":North". With no "PlantName" setting nothing follows the
                // colon.
                string _mySubject = string.Format("{0} - {1}:{2}",
                                                  "RenvoraNet",
                                                  DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 443),
                                                  _myFacility);
                // The sender address is passed for two parameters with the same value. Passwords
                // are never loaded into the page, so a password box left empty keeps the stored
                // password.
                string _rasPassword = this.txtPassword.Value;
                _gs = GenericSettingsManager.GetGenericSetting("RASPassword");
                if (_rasPassword.Length == 0 && _gs != null) _rasPassword = _gs.Value;
                string _smtpPassword = this.txtAuthPassword.Value;
                _gs = GenericSettingsManager.GetGenericSetting("SMTPServerUserPwd");
                if (_smtpPassword.Length == 0 && _gs != null) _smtpPassword = _gs.Value;
                // The constant "RENVORA" is passed as given.
                Ixvoto.Business.RoutingManager.Instance.SaveEmailSettings(_mySubject,
                                                                   "RENVORA",
                                                                   this.txtConnName.Value,
                                                                   this.txtUsername.Value,
                                                                   _rasPassword,
                                                                   this.txtSenderEmail.Value,
                                                                   this.txtSenderEmail.Value,
                                                                   this.txtSmtpServer.Value,
                                                                   this.chkSmtpServerAuthentication.Checked,
                                                                   this.txtAuthUsername.Value,
                                                                   _smtpPassword);

                // Disable the page.
                this.enabledPage(false);
                // After a successful save, the panel is forced on even if the connection name is
                // blank.
                this.manageTestPanelEnableStatus(true, true);
            }
            catch (Exception ex)
            {
                // The fields stay enabled because enabledPage(false) is skipped, so the user can
                // correct the values and save again.
                this.writeErrorMessageToUser(ex.Message);
                // Falls back to deciding from the stored connection name.
                this.manageTestPanelEnableStatus();
            }
        }

        /// <summary>
        /// Cancel edit.
        /// </summary>
        private void cancelPage()
        {
            this.txtMessage.Value = string.Empty;
            this.txtAddress.Value = string.Empty;
            // Reloading discards any unsaved edits and resets the test panel from the stored
            // connection name.
            this.loadValuesFromDB();
            this.enabledPage(false);
        }

        /// <summary>
        /// Enabled all page components for editing.
        /// </summary>
        private void enabledPage(bool enabled)
        {
            // Disabled is the inverse of the editing state for every input.
            this.txtAuthPassword.Disabled = !enabled;
            this.txtAuthUsername.Disabled = !enabled;
            this.txtConnName.Disabled = !enabled;
            this.txtPassword.Disabled = !enabled;
            this.txtSenderEmail.Disabled = !enabled;
            this.txtSmtpServer.Disabled = !enabled;
            this.txtUsername.Disabled = !enabled;
            this.chkSmtpServerAuthentication.Disabled = !enabled;

            // Save and Cancel are enabled only while editing, and Edit only while not editing, so
            // the three are never enabled together.
            this.tlbPage.SetButtonEnabled(ToolbarButtonType.SavePage, enabled);
            this.tlbPage.SetButtonEnabled(ToolbarButtonType.CancelPage, enabled);
            this.tlbPage.SetButtonEnabled(ToolbarButtonType.EditRecord, !enabled);
        }

        private void writeInfoMessageToUser(string theMessage)
        {
            // Set message.
            this.lblMessageToUser.ForeColor = System.Drawing.Color.Black;
            // Clears the error CSS class that writeErrorMessageToUser may have set earlier.
            this.lblMessageToUser.CssClass = string.Empty;
            this.lblMessageToUser.Text = theMessage;
        }
        /// <summary>
        /// Write the input message
        /// </summary>
        private void writeErrorMessageToUser(string theMessage)
        {
            // Set message.
            this.lblMessageToUser.CssClass = "fbackerrors";
            // The text shows in the "fbackerrors" CSS class.
            this.lblMessageToUser.Text = theMessage;
        }
        #endregion

        /// <summary>
        /// Process the butons click.
        /// </summary>
        private void tlbPage_ButtonClick(object sender, ToolbarEventArgs fea)
        {
            switch (fea.ToolbarButtonType)
            {
                case ToolbarButtonType.SavePage:
                    this.savePage();
                    break;

                case ToolbarButtonType.CancelPage:
                    this.cancelPage();
                    break;

                case ToolbarButtonType.EditRecord:
                    this.editPage();
                    break;

                default:
                    // Any other button is only traced as a warning; the page does not change.
                    Tracer.Trace(TraceLevel.Warning, this, 
                        string.Format(".tlbPage_ButtonClick(Object, ToolbarEventArgs) - An unhandled ToolbarButtonType ({0}) was provided.", fea.ToolbarButtonType.ToString()));
                    break;
            }
        }

        #region WebPage Implementation
        /// <summary>
        /// Set all labels
        /// </summary>
        protected override void SetLabels()
        {
            // The culture code is read once and reused for every lookup.
            string _cultCode = base.SessionHelper.CultureCode;

            this.litConnConfiguration.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 1207);
            this.litConnectionName.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 196);
            this.litUsername.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 1);
            // The authentication fields reuse the same dictionary items as the connection fields.
            this.litAuthUsername.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 1);
            this.litPassword.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 2);
            this.litAuthPassword.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 2);
            this.litOutEmailConf.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 910);
            this.litSenderEmailAddr.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 911);
            this.litOutEmailServer.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 912);
            this.litCommTestUtility.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 571);
            this.litAddress.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 1208);
            this.litMessage.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 574);
            this.btnSendMessage.Text = DictionaryFacade.GetDictionaryItem(_cultCode, 1, 575);
        }

        /// <summary>
        /// Set all images
        /// </summary>
        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1040));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 569));
        }
        #endregion

        #region Send Test email

        /// <summary>
        /// Enable the Send button according to the stored connection name setting.
        /// </summary>
        private void manageTestPanelEnableStatus()
        {
            // Unlike the check at load time, this one tests only that the setting exists. A stored
            // blank name enables the panel here but disables it on load.
            this.manageTestPanelEnableStatus(false, false);
        }

        /// <summary>
        /// Enable the Send button, if forceValue is true.
        /// </summary>
        /// <param name="forceValue"></param>
        /// <param name="value"></param>
        private void manageTestPanelEnableStatus(bool forceValue, bool value)
        {
            // When forceValue is true, value sets the send button and both test inputs directly,
            // ignoring the stored settings.
            if (forceValue == true)
            {
                this.btnSendMessage.Enabled = value;
                this.txtMessage.Disabled = !value;
                this.txtAddress.Disabled = !value;
            }
            else
            {
                GenericSetting _genericSetting = null;

                _genericSetting = GenericSettingsManager.GetGenericSetting("RASConnectionName");
                this.btnSendMessage.Enabled = (_genericSetting != null);
                this.txtMessage.Disabled = !this.btnSendMessage.Enabled;
                this.txtAddress.Disabled = !this.btnSendMessage.Enabled;
            }
        }

        protected void btnSendMessage_Click(object sender, EventArgs e)
        {
            EmailMessage _msg = new EmailMessage();
            _msg.Recipient = this.txtAddress.Value;
            _msg.Text = this.txtMessage.Value;

            // When EmailMessage.IsValid returns false, nothing is sent and a fixed dictionary
            // message is shown instead.
            if (_msg.IsValid() == true)
            {
                try
                {
                    string _myFacility = string.Empty;
                    GenericSetting _gs = GenericSettingsManager.GetGenericSetting("PlantName");
                    if (_gs != null) _myFacility = _gs.Value;

                    string _mySubject = string.Format("{0} - {1}:{2}",
                                                      "RenvoraNet",
                                                      DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 443),
                                                      _myFacility);

                    Ixvoto.Business.RoutingManager.Instance.SendEmail(_msg.Recipient, _msg.Text, _mySubject);
                    this.writeInfoMessageToUser(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 841));
                }
                catch (Exception ex)
                {
                    string _msgErr = string.Empty;

                    // The text is compared against the standard .NET messages for a missing
                    // dictionary key and a failed Boolean parse, ignoring case. Only exact matches
                    // count.
                    bool _test = ex.Message.Equals("The given key was not present in the dictionary.", StringComparison.InvariantCultureIgnoreCase)
                                || ex.Message.Equals("String was not recognized as a valid Boolean.", StringComparison.InvariantCultureIgnoreCase);

                    // GetType() == typeof(...) requires exactly ServiceProxyException; a subclass
                    // goes to the generic branch.
                    if (ex.GetType() == typeof(ServiceProxyException) && _test)
                    {
                        _msgErr = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1284);
                    }
                    else
                    {
                        // The generic error shows a dictionary prefix followed by the raw
                        // exception text.
                        _msgErr = string.Format("{0} {1}",
                                                DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1282),
                                                ex.Message);
                    }
                    
                    this.writeErrorMessageToUser(_msgErr);
                }
            }
            else
            {
                this.writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1146));
            }
        }

        #endregion

    }
}
