/*
 * Loads and edits the settings behind the form's Networks, Fieldbus and Software License pages,
 * and controls a Windows service. The load methods fill controls from three sources: the
 * DBMWrapper singleton, the GenericSettingsManager dictionary and INI files read through
 * IniHelper. The event handlers keep the IP address list, the license serial numbers and the
 * administrator password in step with those controls and write changes back through DBMWrapper.
 * LoadDataPageSoftwareLicense fills the shared _blueCodes dictionary, which the interface
 * selection handler and the license upgrade handler then index, so it must run before either of
 * them. The two service methods poll the service status until it changes or a configured timeout
 * runs out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using ServiceController = ServiceControllerStandIn.ServiceController;
using System.Configuration;

using Ixvoto.Trace;
using Ixvoto.Dictionary;
using Ixvoto.Common;
using Ixvoto.Enums;

using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Persistence;

using Ixvoto.Renvora.Presentation.Common;

using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    public partial class frmManagement : System.Windows.Forms.Form
    {
            /// <summary>
            /// Load display data for Networks
            /// </summary>
            private void LoadDataPageNetworks()
            {
                // Every step runs inside one try block, so the first exception stops the rest of
                // the page from loading; it is traced and its full text is shown in a message box.
                try
                {
                    Business.GenericSettingsManager _gscMgr;

                    System.IO.FileInfo _iniFileInfo;

                    Dictionary<string, string> _dictSettings;

                    int _iStartTime;
                    int _iEndTime;
                    int _iRefreshTime;

                    string _iniFilePath;
                    string _sKey;
                    string _sValue;

                    int _iDefaultInstrumentsCount;

                    // The defaults are loaded first, so any setting missing below keeps its
                    // default value rather than leaving the control blank.
                    LoadDefaultDataPageNetworks();

                    _iDefaultInstrumentsCount = (int)Ixvoto.Renvora.Persistence.DBMWrapper.GetInstance().GetPhysicalInstrumentsCount();

                    // The capacity grows linearly with the physical instrument count and is
                    // truncated toward zero. For example, 10 instruments give 1.7999999999999998 *
                    // 10 + 1, about 18.9999999999999, which truncates to 18; 0 instruments give 1.
                    int _suiteAdminCapacity = (int)Math.Truncate(1.7999999999999998 * _iDefaultInstrumentsCount + 1);

                    // All four capacity boxes show the same computed value.
                    txtAnalogInputs.Text = _suiteAdminCapacity.ToString();
                    txtDigitalInputs.Text = _suiteAdminCapacity.ToString();
                    txtStates.Text = _suiteAdminCapacity.ToString();
                    txtAlarms.Text = _suiteAdminCapacity.ToString();

                    DBMWrapper.GetInstance().GetDataAcquisitionIntervals(out _iStartTime, out _iEndTime);

                    // A stored value of 0 is treated as unset and is replaced with the fixed
                    // defaults below.
                    if (_iStartTime == 0)
                    {
                        _iStartTime = 210;
                    }

                    if (_iEndTime == 0)
                    {
                        _iEndTime = 840;
                    }

                    // Each interval is a count of seconds, shown as a time of day: the minutes go
                    // into the minute field and the remainder goes into the second field. The date
                    // part is fixed and carries no meaning. For example, 210 becomes 00:03:30 and
                    // 840 becomes 00:14:00. A value of 3600 or more gives a minute above 59, which
                    // makes the DateTime constructor throw and ends the load in the catch block.
                    dtpTemporary.Value = new DateTime(2001, 1, 1, 0, _iStartTime / 60, _iStartTime % 60);
                    dtpHistorical.Value = new DateTime(2001, 1, 1, 0, _iEndTime / 60, _iEndTime % 60);

                    // These copies hold the times as they were loaded.
                    _temporaryValue = dtpTemporary.Value;
                    _historicalValue = dtpHistorical.Value;

                    _gscMgr = new Ixvoto.Renvora.Business.GenericSettingsManager();
                    _dictSettings = _gscMgr.GetDictionary();

                    if (_dictSettings.ContainsKey("FlushDataPeriod"))
                    {
                        // Convert.ToInt32 throws on text that is not numeric, which aborts the
                        // rest of the load. For example, 125 shows as 00:02:05.
                        _iRefreshTime = Convert.ToInt32(_dictSettings["FlushDataPeriod"]);

                        // A zero or negative period is shown as 00:00:00 instead of producing
                        // negative time fields.
                        dtpFlush.Value = new DateTime(2001, 1, 1, 0, _iRefreshTime > 0 ? _iRefreshTime / 60 : 0, _iRefreshTime > 0 ? _iRefreshTime % 60 : 0);
                    }

                    if (_dictSettings.ContainsKey("COMPortBeginScan"))
                    {
                        txtComStartFrom.Text = _dictSettings["COMPortBeginScan"];
                    }

                    if (_dictSettings.ContainsKey("COMPortEndScan"))
                    {
                        txtComEndTo.Text = _dictSettings["COMPortEndScan"];
                    }

                    if (_dictSettings.ContainsKey("AlarmDelay"))
                    {
                        txtAlarmDelay.Text = _dictSettings["AlarmDelay"];
                    }

                    // The network INI file is read from the Windows system directory, not from the
                    // application folder.
                    _iniFilePath = System.IO.Path.Combine(Environment.SystemDirectory, "DtmCfg.ini");

                    _sKey = string.Empty;
                    _sValue = string.Empty;
                    _iniFileInfo = new System.IO.FileInfo(_iniFilePath);

                    // Loading the page clears the read-only attribute on the file on disk, so this
                    // read has a lasting side effect.
                    if (_iniFileInfo.IsReadOnly)
                    {
                        _iniFileInfo.IsReadOnly = false;
                    }

                    // The same buffer _sValue is reused for each read and is copied into its
                    // control right after each call.
                    IniHelper.GetPrivateProfileString("IPINFO", "PORT", string.Empty, ref _sValue, _iniFilePath);
                    txtMicronetUdpPort.Text = _sValue;

                    IniHelper.GetPrivateProfileString("IPINFO", "MODBUSPORT", string.Empty, ref _sValue, _iniFilePath);
                    txtModbusUdpPort.Text = _sValue;

                    lbIPAddress.Items.Clear();
                    // Up to 30 addresses are stored under the keys 1001 to 1030 in the IPINFO
                    // section. An address is added only when the call returns nonzero, meaning a
                    // value was copied. Missing keys are skipped, so the slots do not need to be
                    // contiguous.
                    for (int iCount = 1; iCount <= 30; iCount++)
                    {
                        _sKey = (1000 + iCount).ToString();

                        if (IniHelper.GetPrivateProfileString("IPINFO", _sKey, string.Empty, ref _sValue, _iniFilePath) != 0)
                        {
                            lbIPAddress.Items.Add(_sValue);
                        }
                    }

                    // Add stays disabled until the user enters a new address, and Remove needs at
                    // least one entry.
                    btnAddIPAddress.Enabled = false;
                    btnRemoveIPAddress.Enabled = lbIPAddress.Items.Count > 0;

                    if (lbIPAddress.Items.Count > 0)
                    {
                        // Selecting the first entry gives Remove a valid SelectedIndex.
                        lbIPAddress.SelectedIndex = 0;
                    }
                }
                catch (Exception _exception)
                {
                    Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                    MessageBox.Show(_exception.ToString());
                }
            }

            /// <summary>
            /// Load display data for Fieldbus network
            /// </summary>
            private void LoadDataPageFieldBus()
            {
                // Like the Networks loader, any exception stops the remaining fields from loading
                // and is traced and shown.
                try
                {
                    string[] _factors;
                    string _settingValues;

                    Business.GenericSettingsManager _gscMgr;
                    Dictionary<string, string> _dictSettings;

                    // The defaults are loaded first, so each key absent from the settings
                    // dictionary leaves its default in place.
                    LoadDefaultDataPageFieldBus();

                    _gscMgr = new Ixvoto.Renvora.Business.GenericSettingsManager();
                    _dictSettings = _gscMgr.GetDictionary();

                    // Each retry count is copied as raw text, with no numeric check at load time.
                    if (_dictSettings.ContainsKey("BusAdapterRetry"))
                    {
                        txtRetryBusAdapter.Text = _dictSettings["BusAdapterRetry"];
                    }

                    if (_dictSettings.ContainsKey("RadioAdapterRetry"))
                    {
                        txtRetryRadioAdapter.Text = _dictSettings["RadioAdapterRetry"];
                    }

                    if (_dictSettings.ContainsKey("SmartAdapterRetry"))
                    {
                        txtRetrySmartAdapter.Text = _dictSettings["SmartAdapterRetry"];
                    }

                    if (_dictSettings.ContainsKey("LanAdapterRetry"))
                    {
                        txtRetryLanAdapter.Text = _dictSettings["LanAdapterRetry"];
                    }

                    if (_dictSettings.ContainsKey("LanAdapterWiFiRetry"))
                    {
                        txtRetryLanWiFiAdapter.Text = _dictSettings["LanAdapterWiFiRetry"];
                    }

                    if (_dictSettings.ContainsKey("LanAdapterWithRadioRetry"))
                    {
                        txtRetryLanRadioAdapter.Text = _dictSettings["LanAdapterWithRadioRetry"];
                    }

                    if (_dictSettings.ContainsKey("BusAdapterFactors"))
                    {
                        _settingValues = _dictSettings["BusAdapterFactors"];
                        // A factor setting is a semicolon-separated list spread over five boxes.
                        // Positions the list lacks are blanked, and items after the fifth are
                        // ignored. For example, "2;4" fills boxes 1 and 2 with "2" and "4" and
                        // empties boxes 3 to 5. An empty string splits into one empty item.
                        _factors = _settingValues.Split(';');

                        // The same five-slot pattern is repeated for each adapter kind below.
                        txtFactor1BusAdapter.Text = _factors.Length > 0 ? _factors[0] : string.Empty;
                        txtFactor2BusAdapter.Text = _factors.Length > 1 ? _factors[1] : string.Empty;
                        txtFactor3BusAdapter.Text = _factors.Length > 2 ? _factors[2] : string.Empty;
                        txtFactor4BusAdapter.Text = _factors.Length > 3 ? _factors[3] : string.Empty;
                        txtFactor5BusAdapter.Text = _factors.Length > 4 ? _factors[4] : string.Empty;
                    }

                    if (_dictSettings.ContainsKey("RadioAdapterFactors"))
                    {
                        _settingValues = _dictSettings["RadioAdapterFactors"];
                        _factors = _settingValues.Split(';');

                        txtFactor1RadioAdapter.Text = _factors.Length > 0 ? _factors[0] : string.Empty;
                        txtFactor2RadioAdapter.Text = _factors.Length > 1 ? _factors[1] : string.Empty;
                        txtFactor3RadioAdapter.Text = _factors.Length > 2 ? _factors[2] : string.Empty;
                        txtFactor4RadioAdapter.Text = _factors.Length > 3 ? _factors[3] : string.Empty;
                        txtFactor5RadioAdapter.Text = _factors.Length > 4 ? _factors[4] : string.Empty;
                    }

                    if (_dictSettings.ContainsKey("SmartAdapterFactors"))
                    {
                        _settingValues = _dictSettings["SmartAdapterFactors"];
                        _factors = _settingValues.Split(';');

                        txtFactor1SmartAdapter.Text = _factors.Length > 0 ? _factors[0] : string.Empty;
                        txtFactor2SmartAdapter.Text = _factors.Length > 1 ? _factors[1] : string.Empty;
                        txtFactor3SmartAdapter.Text = _factors.Length > 2 ? _factors[2] : string.Empty;
                        txtFactor4SmartAdapter.Text = _factors.Length > 3 ? _factors[3] : string.Empty;
                        txtFactor5SmartAdapter.Text = _factors.Length > 4 ? _factors[4] : string.Empty;
                    }

                    if (_dictSettings.ContainsKey("LanAdapterFactors"))
                    {
                        _settingValues = _dictSettings["LanAdapterFactors"];
                        _factors = _settingValues.Split(';');

                        txtFactor1LanAdapter.Text = _factors.Length > 0 ? _factors[0] : string.Empty;
                        txtFactor2LanAdapter.Text = _factors.Length > 1 ? _factors[1] : string.Empty;
                        txtFactor3LanAdapter.Text = _factors.Length > 2 ? _factors[2] : string.Empty;
                        txtFactor4LanAdapter.Text = _factors.Length > 3 ? _factors[3] : string.Empty;
                        txtFactor5LanAdapter.Text = _factors.Length > 4 ? _factors[4] : string.Empty;
                    }

                    if (_dictSettings.ContainsKey("LanAdapterWiFiFactors"))
                    {
                        _settingValues = _dictSettings["LanAdapterWiFiFactors"];
                        _factors = _settingValues.Split(';');

                        txtFactor1LanWiFiAdapter.Text = _factors.Length > 0 ? _factors[0] : string.Empty;
                        txtFactor2LanWiFiAdapter.Text = _factors.Length > 1 ? _factors[1] : string.Empty;
                        txtFactor3LanWiFiAdapter.Text = _factors.Length > 2 ? _factors[2] : string.Empty;
                        txtFactor4LanWiFiAdapter.Text = _factors.Length > 3 ? _factors[3] : string.Empty;
                        txtFactor5LanWiFiAdapter.Text = _factors.Length > 4 ? _factors[4] : string.Empty;
                    }                    
                    
                    if (_dictSettings.ContainsKey("LanAdapterWithRadioFactors"))
                    {
                        _settingValues = _dictSettings["LanAdapterWithRadioFactors"];
                        _factors = _settingValues.Split(';');

                        txtFactor1LanRadioAdapter.Text = _factors.Length > 0 ? _factors[0] : string.Empty;
                        txtFactor2LanRadioAdapter.Text = _factors.Length > 1 ? _factors[1] : string.Empty;
                        txtFactor3LanRadioAdapter.Text = _factors.Length > 2 ? _factors[2] : string.Empty;
                        txtFactor4LanRadioAdapter.Text = _factors.Length > 3 ? _factors[3] : string.Empty;
                        txtFactor5LanRadioAdapter.Text = _factors.Length > 4 ? _factors[4] : string.Empty;
                    }                    
                }
                catch (Exception _exception)
                {
                    Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                    MessageBox.Show(_exception.ToString());
                }
            }

            /// <summary>
            /// Load display data for Software license and password manager
            /// </summary>
            private void LoadDataPageSoftwareLicense()
            {
                try
                {
                    // The combo box is cleared before it is refilled, so reloading the page does
                    // not duplicate interfaces.
                    cbPCInterface.Items.Clear();
                    // _blueCodes maps an interface number to its serial code. It is kept in a
                    // field because the selection and upgrade handlers look codes up and update
                    // them by key.
                    _blueCodes = DBMWrapper.GetInstance().LoadBlueCardCodes();

                    foreach (KeyValuePair<int, string> _entry in _blueCodes)
                    {
                        // Only the integer keys go into the combo box. The handlers turn the item
                        // text back into an int to find the code.
                        cbPCInterface.Items.Add(_entry.Key);
                    }

                    if (cbPCInterface.Items.Count > 0)
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged, so the first
                        // interface's code is displayed without user action.
                        cbPCInterface.SelectedIndex = 0;
                    }

                    // Every visit to the page starts with empty password boxes and no error marks.
                    txtOldPassword.Text = string.Empty;
                    txtNewPassword.Text = string.Empty;
                    txtConfirmNewPassword.Text = string.Empty;

                    epOldPassword.SetError(txtOldPassword, string.Empty);
                    epNewPassword.SetError(txtNewPassword, string.Empty);
                    epConfirmNewPassword.SetError(txtConfirmNewPassword, string.Empty);

                    // The Update button stays off until the confirm-password validation enables
                    // it.
                    btnUpdatePassword.Enabled = false;
                    cbPCInterface.Focus();
                }
                catch (Exception _exception)
                {
                    Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                    MessageBox.Show(_exception.ToString());
                }
            }

        #region NETWORKS Event Handlers

            /// <summary>
            /// Execute when Add IP address button is clicked 
            /// </summary>
            private void btnAddIPAddress_Click(object sender, EventArgs e)
            {
                // The address is built from the four part boxes with dots between them. This
                // handler does not check the parts themselves.
                StringBuilder _ip = new StringBuilder();

                _ip.Append(txtIPPart1.Text);
                _ip.Append(".");
                _ip.Append(txtIPPart2.Text);
                _ip.Append(".");
                _ip.Append(txtIPPart3.Text);
                _ip.Append(".");
                _ip.Append(txtIPPart4.Text);

                // An address is added only if the list has no exact match for it and the count is
                // not above MAX_IP_ADDRESS. A duplicate is silently ignored.
                if (lbIPAddress.FindStringExact(_ip.ToString()) == -1 && lbIPAddress.Items.Count <= MAX_IP_ADDRESS)
                {
                    lbIPAddress.Items.Add(_ip.ToString());

                    txtIPPart1.Text = string.Empty;
                    txtIPPart2.Text = string.Empty;
                    txtIPPart3.Text = string.Empty;
                    txtIPPart4.Text = string.Empty;

                    // Turning validation off lets focus move to the list without the now-empty
                    // part boxes failing validation. txtIPPart_GotFocus turns it back on when the
                    // user returns to them.
                    txtIPPart1.CausesValidation = false;
                    txtIPPart2.CausesValidation = false;
                    txtIPPart3.CausesValidation = false;
                    txtIPPart4.CausesValidation = false;
                }

                // Add is disabled after every click, whether or not the address was added.
                btnAddIPAddress.Enabled = false;
                lbIPAddress.Focus();
            }

            /// <summary>
            /// Execute when Remove IP address button is clicked 
            /// </summary>
            private void btnRemoveIPAddress_Click(object sender, EventArgs e)
            {
                lbIPAddress.Focus();

                // RemoveAt needs a valid SelectedIndex. The button is enabled only when
                // lbIPAddress_SelectedIndexChanged sees a selection, and the load method selects
                // the first entry.
                lbIPAddress.Items.RemoveAt(lbIPAddress.SelectedIndex);

                if (lbIPAddress.Items.Count > 0)
                {
                    // After a removal the selection moves to the first remaining entry, so Remove
                    // can be pressed again.
                    lbIPAddress.SelectedIndex = 0;
                }
            }

            /// <summary>
            /// Execute when selected list box index has changed
            /// </summary>
            private void lbIPAddress_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Remove is enabled only while a list entry is selected.
                btnRemoveIPAddress.Enabled = (lbIPAddress.SelectedIndex != -1);
            }

            /// <summary>
            /// Execute when focus is on IP part text boxes
            /// </summary>
            private void txtIPPart_GotFocus(object sender, EventArgs e)
            {
                // Entering any part box turns validation back on for all four, undoing the change
                // made after a successful add.
                txtIPPart1.CausesValidation = true;
                txtIPPart2.CausesValidation = true;
                txtIPPart3.CausesValidation = true;
                txtIPPart4.CausesValidation = true;
            }

        #endregion

        #region SOFTWARE LICENSE Event Handlers

        /// <summary>
        /// Execute when esternal interface selected index has changed
        /// </summary>
        private void cbPCICards_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's text is parsed back to the int key to fetch its code. A key
            // missing from _blueCodes throws KeyNotFoundException, which this handler does not
            // catch.
            txtCurrentSerialNumber.Text = _blueCodes[Convert.ToInt32(cbPCInterface.Items[cbPCInterface.SelectedIndex].ToString())];
            // The new serial number starts as a copy of the current one, so the user edits from
            // the existing value.
            txtNewSerialNumber.Text = txtCurrentSerialNumber.Text;
        }

        /// <summary>
        /// Execute when New Blue card text box text is being validated 
        /// </summary>
        private void txtNewBluCard_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The new serial must be a whole number from 1 to Int32.MaxValue. Setting Cancel keeps
            // focus in the box until it is valid.
            e.Cancel = !ValidateField.ValidateNumberValue(txtNewSerialNumber, 1, Int32.MaxValue, epSoftwareLicense);
            // The upgrade button follows the validation result, so an invalid serial cannot be
            // applied.
            btnLicenseUpgrade.Enabled = !e.Cancel;
        }

        /// <summary>
        /// Execute when Old password text box text is being validated 
        /// </summary>
        private void txtOldPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The old password must pass the general password rules. Its errors show on
            // epOldPassword.
            e.Cancel = !ValidateField.ValidatePasswordString(txtOldPassword, epOldPassword);
        }

        /// <summary>
        /// Execute when New password text box text is being validated 
        /// </summary>
        private void txtNewPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The new password is checked only after an old password is entered. With an empty old
            // box, validation passes without any check.
            if (txtOldPassword.Text.Length != 0)
            {
                e.Cancel = !ValidateField.ValidatePasswordString(txtNewPassword, epNewPassword);

                // Only a new password that passes the format rules is then compared with the old
                // one.
                if (!e.Cancel)
                {
                    //Check if the New password is not same as old password
                    e.Cancel = !(ValidateField.ValidateNewPasswordOldPasswordString(txtNewPassword, txtOldPassword.Text, epNewPassword));                    
                }
            }
        }

        /// <summary>
        /// Execute when Confirm password text box text is being validated 
        /// </summary>
        private void txtConfirmNewPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The confirm box is checked only when both earlier boxes hold text. Otherwise
            // validation passes and the Update button state is left unchanged.
            if ((txtOldPassword.Text.Length != 0) && (txtNewPassword.Text.Length != 0))
            {
                e.Cancel = !ValidateField.ValidatePasswordString(txtConfirmNewPassword, epConfirmNewPassword);

                if (!e.Cancel)
                {
                    // Once the format check passes, the confirmation must match the new password
                    // text.
                    e.Cancel = !ValidateField.ValidateConfirmPasswordString(txtConfirmNewPassword, txtNewPassword.Text, epConfirmNewPassword);
                }

                // The Update button is enabled only when the confirmation passed and all three
                // boxes are non-empty.
                btnUpdatePassword.Enabled = !(e.Cancel) && !(String.IsNullOrEmpty(txtOldPassword.Text)) && !(String.IsNullOrEmpty(txtNewPassword.Text))
                    && !(String.IsNullOrEmpty(txtConfirmNewPassword.Text));
            }
        }

        /// <summary>
        /// Execute when Apply button on software upgrade group box is clicked 
        /// </summary>
        private void btnLicenseUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                // The code is written to the database first. The cached _blueCodes entry and the
                // displayed current serial change only if the write returns true. A false return
                // leaves everything as it was, with no message.
                if (DBMWrapper.GetInstance().SetBlueCardCode(Convert.ToInt32(cbPCInterface.Items[cbPCInterface.SelectedIndex].ToString()),
                        txtNewSerialNumber.Text))
                {
                    // Keeping the cache in step means that reselecting this interface shows the
                    // updated code.
                    _blueCodes[Convert.ToInt32(cbPCInterface.Items[cbPCInterface.SelectedIndex].ToString())] = txtNewSerialNumber.Text;
                    txtCurrentSerialNumber.Text = txtNewSerialNumber.Text;
                }
            }
            catch(Exception _exception)
            {
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                MessageBox.Show(_exception.ToString());
            }
        }

        /// <summary>
        /// Execute when Update password button is clicked 
        /// </summary>
        private void btnUpdatePassword_Click(object sender, EventArgs e)
        {
            try
            {
                // The click checks the fields again and does not rely only on the validation
                // events. Any empty box, or a new password that differs from its confirmation
                // under String.Compare's culture-sensitive, case-sensitive comparison, shows the
                // error message and stops.
                if ((String.IsNullOrEmpty(txtOldPassword.Text)) || (String.IsNullOrEmpty(txtNewPassword.Text))
                     || (String.IsNullOrEmpty(txtConfirmNewPassword.Text)) || (String.Compare(txtNewPassword.Text, txtConfirmNewPassword.Text) != 0))
                {
                    ShowError(DictionaryFacade.GetDictionaryItem(_cultureCode,
                        (int)ModuleCodes.AUTHENTICATION, (int)AuthenticationDictionary.WARNING_PASSWORD_CHANGE_ERROR));

                    return;
                }

                //Update administrator password
                if (DBMWrapper.GetInstance().UpdateAdministratorPassword(txtOldPassword.Text, txtConfirmNewPassword.Text))
                {
                    // The confirm text is passed as the new password. The check above has already
                    // made it equal to the new password text. On success the boxes are cleared and
                    // the button is disabled, so the same change cannot be sent twice.
                    ShowWarning(DictionaryFacade.GetDictionaryItem(_cultureCode, 
                        (int)ModuleCodes.AUTHENTICATION, (int)AuthenticationDictionary.WARNING_PASSWORD_CHANGE_SUCCESS));

                    txtOldPassword.Text = String.Empty;
                    txtNewPassword.Text = String.Empty;
                    txtConfirmNewPassword.Text = String.Empty;

                    btnUpdatePassword.Enabled = false;
                }
                else
                {
                    // A false result from the database shows the same error message as a failed
                    // field check.
                    ShowError(DictionaryFacade.GetDictionaryItem(_cultureCode, 
                        (int)ModuleCodes.AUTHENTICATION, (int)AuthenticationDictionary.WARNING_PASSWORD_CHANGE_ERROR));
                }
            }
            catch(Exception _exception)
            {
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                MessageBox.Show(_exception.ToString());
            }
        }

        /// <summary>
        /// Execute when ImportCustomStateAndAlarm button is clicked 
        /// </summary>
        private void btnImportCustomStateAndAlarm_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The import runs only if the user answers Yes. A No answer still reaches the
                // finally block.
                if (AskYesNo(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)ModuleCodes.RENVORA_SHELL, 
                    (int)Common.PresentationDictionary.CONFIRMATION_IMPORT_STATUS_AND_ALARM)))
                {
                    // The wait cursor is set and the button disabled before any work, and DoEvents
                    // lets the form repaint that state before the blocking calls begin.
                    Cursor.Current = Cursors.WaitCursor;
                    btnImportCustomStateAndAlarm.Enabled = false;
                    Application.DoEvents();


                    // Each imported code set is passed along with the full list of language IDs.
                    List<int> _ids = DBMWrapper.GetInstance().GetLanguagesIDs();

                    String _value = String.Empty;

                    // Both code files are taken from a Database folder beside the application's
                    // startup folder.
                    String _inipath = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, @"..\Database"), 
                        "UserAlarmCodes.ini");

                    System.IO.FileInfo _iniFileInfoAlarm = new System.IO.FileInfo(_inipath);
                    // Exists is checked first because FileInfo.IsReadOnly reports true for a
                    // missing file, and clearing the attribute would then throw.
                    if (_iniFileInfoAlarm.Exists && _iniFileInfoAlarm.IsReadOnly)
                    {
                        _iniFileInfoAlarm.IsReadOnly = false;
                    }

                    // If the file is missing, this import is skipped and the state-code import
                    // still runs.
                    if (System.IO.File.Exists(_inipath))
                    {
                        Dictionary<int, string> _userAlarmCodes = new Dictionary<int, string>();

                        // Alarm codes are read under the keys 501 to 999 in the AlarmCodes
                        // section, and only non-empty values are kept. If the file exists but has
                        // no such keys, an empty dictionary is still passed to the import.
                        for (int i = 501; i < 1000; i++)
                        {
                            IniHelper.GetPrivateProfileString("AlarmCodes", i.ToString(), String.Empty, ref _value, _inipath);
                            
                            if (!string.IsNullOrEmpty(_value))
                                _userAlarmCodes.Add(i, _value);
                        }

                        DBMWrapper.GetInstance().ImportUserAlarmCodes(_ids, _userAlarmCodes);

                    }

                    // The shared read buffer is reset before the state-code file reuses it.
                    _value = String.Empty;

                    _inipath = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, @"..\Database"), 
                        "UserStateCodes.ini");

                    System.IO.FileInfo _iniFileInfoState = new System.IO.FileInfo(_inipath);

                    if (_iniFileInfoState.Exists && _iniFileInfoState.IsReadOnly)
                    {
                        _iniFileInfoState.IsReadOnly = false;
                    }

                    if (System.IO.File.Exists(_inipath))
                    {
                        Dictionary<int, string> _userStatusCodes = new Dictionary<int, string>();

                        // State codes use the keys 1501 to 1999 in the StateCodes section, with
                        // the same rule of keeping only non-empty values.
                        for (int i = 1501; i < 2000; i++)
                        {
                            IniHelper.GetPrivateProfileString("StateCodes", i.ToString(), String.Empty, ref _value, _inipath);
                            if (!string.IsNullOrEmpty(_value))
                                _userStatusCodes.Add(i, _value);
                        }

                        DBMWrapper.GetInstance().ImportUserStatusCodes(_ids, _userStatusCodes);

                    }
                }
            }
            catch (Exception _exception)
            {
                // The cursor is reset before the message box, so the error is not shown under a
                // wait cursor.
                Cursor.Current = Cursors.Default;
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                MessageBox.Show(_exception.ToString());
            }
            finally
            {
                // The finally block restores the cursor and re-enables the button on every path:
                // success, error or a No answer.
                Cursor.Current = Cursors.Default;
                btnImportCustomStateAndAlarm.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Starts SITE HOSTING web server service.
        /// </summary>
        private void StartCassiniService()
        {
            // Both values come from appSettings and each key must be present. GetValues returns
            // null for a missing key, which makes the call throw, and this method does not catch
            // it. The timeout is compared in seconds.
            int timeOutSec = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SqlServiceStatusTimeout").GetValue(0));
            int sleepTime = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SleepTimeSqlServiceStatus").GetValue(0));

            // The controller is disposed when the block ends.
            using (ServiceController service = new ServiceController("UltiDev Cassini Web Server for ASP.NET 2.0"))
            {
                if (service != null)
                {
                    // If service is not running then start it.                
                    if (service.Status == ServiceControllerStatus.Stopped)
                    {
                        // Only a fully stopped service is started. A service in any other state,
                        // including a pending one, is left alone.
                        Stopwatch timer = Stopwatch.StartNew();

                        // DoEvents around the start call keeps the form responsive while the
                        // request is sent.
                        Application.DoEvents();
                        service.Start();
                        Application.DoEvents();

                        // The loop waits before each status check, so it always waits at least
                        // once. Refresh is needed because Status keeps its cached value until
                        // then. The loop ends when the service reports Running or when elapsed
                        // time passes the timeout. Either way the method returns without reporting
                        // which happened.
                        do
                        {
                            Program.WaitTime(sleepTime);
                            service.Refresh();

                            // For example, with a timeout of 30 the loop stops at the first check
                            // after more than 30 seconds, even if the service is still starting.
                            if (timer.Elapsed.TotalSeconds > timeOutSec)
                                break;

                        } while (service.Status != ServiceControllerStatus.Running);
                    }
                }
            }
        }

        /// <summary>
        /// Stop service CASSINI.
        /// </summary>
        private void StopCassiniService()
        {
            // This method reads the same two settings as StartCassiniService and has the same need
            // for both keys to be present.
            int timeOutSec = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SqlServiceStatusTimeout").GetValue(0));
            int sleepTime = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SleepTimeSqlServiceStatus").GetValue(0));

            using (ServiceController service = new ServiceController("UltiDev Cassini Web Server for ASP.NET 2.0"))
            {
                if (service != null)
                {
                    // If service is running then stop it. 
                    if ((service.Status == ServiceControllerStatus.Running) && (service.CanStop))
                    {
                        // A stop is requested only when the service is Running and reports
                        // CanStop. Paused or pending services are not touched.
                        Stopwatch timer = Stopwatch.StartNew();

                        Application.DoEvents();
                        service.Stop();
                        Application.DoEvents();

                        // Polling mirrors the start method: wait, refresh, then end on Stopped or
                        // after the timeout, with no result reported.
                        do
                        {
                            Program.WaitTime(sleepTime);
                            service.Refresh();

                            if (timer.Elapsed.TotalSeconds > timeOutSec)
                                break;

                        } while (service.Status != ServiceControllerStatus.Stopped);
                    }
                }
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose and only
            // when it was created. The base form's disposal always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion
    }
}
