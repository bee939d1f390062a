/*
 * Loads, restores and saves the General, Networks and Field Bus pages of the management form, and
 * runs the Database page's backup, restore, clean-up and script actions. The load methods fill the
 * boxes from defaults first and then from the stored generic settings. The Restore buttons only
 * reload the defaults into the boxes, and nothing is stored until the matching Save is pressed.
 * Each save or database action asks for confirmation through AskYesNo where it has one, then sets
 * the wait cursor and calls DoEvents so the cursor shows before the work. Errors are traced and
 * shown by ShowError. The methods share _cultureCode for messages, _temporaryValue and
 * _historicalValue for the last stored intervals, and _scriptFile between loading and executing a
 * script.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Ixvoto.Constants;
using Ixvoto.Dictionary;
using DictionaryConstants = Ixvoto.Constants.DictionaryConstants;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Constants;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Trace;

using TraceLevel = Ixvoto.Trace.TraceLevel;
using GenericSettingsManager = Ixvoto.Renvora.Business.GenericSettingsManager;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    public partial class frmManagement : System.Windows.Forms.Form
    {
        #region Page General

        /// <summary>
        /// Load display data for General: the defaults first, then every setting that exists
        /// overwrites its box, and the database sizes come from the database server.
        /// </summary>
        private void LoadDataPageGeneral()
        {
            // A single try covers the whole load, so the first failing setting or database call
            // stops it, and the boxes after that point keep their earlier values. Unlike the other
            // handlers, the failure is shown with the full exception text in a message box.
            try
            {
                // The defaults come first so that a key missing from the settings leaves its
                // default in place. They also bind the language list, which the SERVER_LANGUAGE
                // step needs in order to select an item.
                LoadDefaultDataPageGeneral();

                // All settings are read once; each key is checked with ContainsKey, so a missing
                // key is skipped instead of throwing KeyNotFoundException.
                Dictionary<string, string> _dictSettings = new GenericSettingsManager().GetDictionary();

                if (_dictSettings.ContainsKey(GenericSettingsConstants.PLANT_NAME))
                {
                    txtPlantName.Text = _dictSettings[GenericSettingsConstants.PLANT_NAME];
                }

                if (_dictSettings.ContainsKey(GenericSettingsConstants.NOTES))
                {
                    txtPlantDescription.Text = _dictSettings[GenericSettingsConstants.NOTES];
                }

                if (_dictSettings.ContainsKey(GenericSettingsConstants.BACKUP_DIR))
                {
                    txtBackupDirectory.Text = _dictSettings[GenericSettingsConstants.BACKUP_DIR];
                }

                if (_dictSettings.ContainsKey(GenericSettingsConstants.ENABLE_ALWAYS_DATABASE_BACKUP))
                {
                    // The box is ticked only when the stored text equals GEN_SETTINGS_YES exactly;
                    // any other stored text clears it.
                    ckEnablePeriodicDatabaseBackup.Checked = _dictSettings[GenericSettingsConstants.ENABLE_ALWAYS_DATABASE_BACKUP] == GenericSettingsConstants.GEN_SETTINGS_YES;
                }

                if (_dictSettings.ContainsKey(GenericSettingsConstants.REPORT_DIR))
                {
                    txtReportDirectory.Text = _dictSettings[GenericSettingsConstants.REPORT_DIR];
                }

                if (_dictSettings.ContainsKey(GenericSettingsConstants.SERVICE_STATUP_TIMEOUT))
                {
                    txtServiceStartupTimeout.Text = _dictSettings[GenericSettingsConstants.SERVICE_STATUP_TIMEOUT];
                }

                if (_dictSettings.ContainsKey(GenericSettingsConstants.SERVER_LANGUAGE))
                {
                    // A stored language that is not a number makes Convert.ToInt32 throw, and that
                    // ends the load in the catch below.
                    cbLanguages.SelectedValue = Convert.ToInt32(_dictSettings[GenericSettingsConstants.SERVER_LANGUAGE]);
                }

                // The period is stored in minutes and shown in days, the reverse of the save.
                if (_dictSettings.ContainsKey(GenericSettingsConstants.TEMP_DATA_PERIOD))
                {
                    // Integer division drops part days: 10080 minutes gives 7, and 2000 minutes
                    // gives 1.
                    txtTempDataStorage.Text = (Convert.ToInt32(_dictSettings[GenericSettingsConstants.TEMP_DATA_PERIOD]) / (24 * 60)).ToString();
                }

                // The database sizes are asked from the database server on every load; they are
                // not stored settings.
                txtDatabaseSizeConfiguration.Text = DBMWrapper.GetInstance().LoadDBSizeFromDB(DBMWrapper.DBRenvoraType.Configuration).ToString();
                txtDatabaseSizeAcquisition.Text = DBMWrapper.GetInstance().LoadDBSizeFromDB(DBMWrapper.DBRenvoraType.Acquisition).ToString();
            }
            catch (Exception _exception)
            {
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, _exception);
                MessageBox.Show(_exception.ToString());
            }
        }

        /// <summary>
        /// Default display data for General: the language list with the default language, and the
        /// default temporary data period in days.
        /// </summary>
        private void LoadDefaultDataPageGeneral()
        {
            cbLanguages.DisplayMember = "Name";
            cbLanguages.ValueMember = "LanguageID";
            // SelectedValue is set after DataSource, because it can only select among items that
            // are already bound.
            cbLanguages.DataSource = DictionaryFacade.GetLanguages();
            cbLanguages.SelectedValue = DictionaryFacade.GetDefaultLanguage().LanguageID;

            // The default period gets the same minutes-to-days integer division as a stored one.
            txtTempDataStorage.Text = (Convert.ToInt32(RenvoraConstants.DEFAULT_TEMPORARY_DATA_PERIOD) / (24 * 60)).ToString();
        }

        #endregion

        #region Page Networks

        /// <summary>
        /// Default display data for Networks: COM scan range, acquisition intervals, flush period
        /// and alarm delay. The intervals are seconds shown as mm:ss, as in LoadDataPageNetworks.
        /// </summary>
        private void LoadDefaultDataPageNetworks()
        {
            // The flush period is a number of seconds, split below into minutes and seconds like
            // the two intervals.
            int _flush = Convert.ToInt32(RenvoraConstants.DEFAULT_FLUSH_DATA_PERIOD);

            txtComStartFrom.Text = RenvoraConstants.DEFAULT_COM_SCAN_BEGIN.ToString();
            txtComEndTo.Text = RenvoraConstants.DEFAULT_COM_SCAN_END.ToString();
            // Only the minute and second of these values are used, so the date is fixed. For
            // example, 90 seconds becomes 0:01:30. A value of 3600 seconds or more would give
            // minute 60, which the DateTime constructor rejects with an exception.
            dtpTemporary.Value = new DateTime(2001, 1, 1, 0, RenvoraConstants.DEFAULT_TEMPORARY_TIME / 60, RenvoraConstants.DEFAULT_TEMPORARY_TIME % 60);
            dtpHistorical.Value = new DateTime(2001, 1, 1, 0, RenvoraConstants.DEFAULT_HISTORICAL_TIME / 60, RenvoraConstants.DEFAULT_HISTORICAL_TIME % 60);
            dtpFlush.Value = new DateTime(2001, 1, 1, 0, _flush / 60, _flush % 60);
            // The alarm delay box restarts at the minimum delay constant.
            txtAlarmDelay.Text = RenvoraConstants.MIN_HOUR_ALARM_DELAY.ToString();
        }

        private void btnRestoreNetworks_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the boxes are reset; the stored settings and the ini file stay as they are
                // until Save is pressed.
                LoadDefaultDataPageNetworks();
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Saves the Networks page: the acquisition intervals (only when changed, since they are
        /// written on every virtual instrument), the settings, and the IPINFO section of
        /// DtmCfg.ini, which LoadDataPageNetworks reads back. The LAN adapter addresses also go to
        /// the LanAdapterAddress01..30 settings the service scans.
        /// </summary>
        private void btnSaveNetworks_Click(object sender, EventArgs e)
        {
            try
            {
                // The question is asked before the wait cursor is set. Answering no returns with
                // nothing written.
                if (!AskYesNo(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)DictionaryCategory.SystemMessages, SystemMessages.SAVE_DATA)))
                    return;

                Cursor.Current = Cursors.WaitCursor;
                // DoEvents lets the wait cursor paint before the long writes start.
                Application.DoEvents();

                // The pickers are compared with the values of the last load or save. Only when
                // either one differs are both written, as seconds: 0:01:30 and 0:15:00 give 90 and
                // 900. The fields are then updated, so saving again with no change skips this
                // step.
                if (dtpTemporary.Value != _temporaryValue || dtpHistorical.Value != _historicalValue)
                {
                    DBMWrapper.GetInstance().SetDataAcquisitionIntervals(dtpTemporary.Value.Minute * 60 + dtpTemporary.Value.Second,
                        dtpHistorical.Value.Minute * 60 + dtpHistorical.Value.Second);
                    _temporaryValue = dtpTemporary.Value;
                    _historicalValue = dtpHistorical.Value;
                }

                GenericSettingsManager settingsManager = new GenericSettingsManager();
                // The flush period is stored in seconds, for example 2:05 as 125.
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.FLUSH_DATA_PERIOD, (dtpFlush.Value.Minute * 60 + dtpFlush.Value.Second).ToString()));
                // The COM range and the alarm delay are stored as typed; nothing here checks that
                // they are numbers.
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.COMPORT_BEGIN_SCAN, txtComStartFrom.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.COMPORT_END_SCAN, txtComEndTo.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.ALARM_DELAY, txtAlarmDelay.Text));

                // The ini file lives in the Windows system directory.
                string _iniFilePath = System.IO.Path.Combine(Environment.SystemDirectory, RenvoraConstants.DTMCFG_INI_FILENAME);

                // The address and protocol entries always get fixed constant values; only the two
                // ports come from the boxes.
                IniHelper.WritePrivateProfileString(RenvoraConstants.DTMCFG_INI_IPINFO, RenvoraConstants.DTMCFG_INI_IPINFO_ADDR, RenvoraConstants.DTMCFG_INI_IPINFO_ADDR_VALUE, _iniFilePath);
                IniHelper.WritePrivateProfileString(RenvoraConstants.DTMCFG_INI_IPINFO, RenvoraConstants.DTMCFG_INI_IPINFO_PROT, RenvoraConstants.DTMCFG_INI_IPINFO_PROT_VALUE, _iniFilePath);
                IniHelper.WritePrivateProfileString(RenvoraConstants.DTMCFG_INI_IPINFO, RenvoraConstants.DTMCFG_INI_IPINFO_PORT, txtMicronetUdpPort.Text, _iniFilePath);
                IniHelper.WritePrivateProfileString(RenvoraConstants.DTMCFG_INI_IPINFO, RenvoraConstants.DTMCFG_INI_IPINFO_MODBUSPORT, txtModbusUdpPort.Text, _iniFilePath);

                // Addresses take keys 1001.. in list order; the keys left over are removed, and
                // their settings emptied.
                for (int iCount = 1; iCount <= RenvoraConstants.MAX_LAN_ADAPTER_COUNT; iCount++)
                {
                    // Slot iCount takes list item iCount - 1, and slots past the end of the list
                    // get null. With two addresses, slots 1 and 2 get them and every later slot
                    // gets null.
                    string _address = iCount <= lbIPAddress.Items.Count ? lbIPAddress.Items[iCount - 1].ToString() : null;

                    IniHelper.WritePrivateProfileString(RenvoraConstants.DTMCFG_INI_IPINFO, (RenvoraConstants.LAN_ADAPTER_FAMILY + iCount).ToString(), _address, _iniFilePath);
                    // The setting name ends in a two-digit slot number, so slot 1 becomes "01" and
                    // slot 30 becomes "30". A null address is stored as an empty string.
                    settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_ADDRESS + iCount.ToString("00"), _address ?? string.Empty));
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error box, so the box is not shown under the wait
                // cursor.
                Cursor.Current = Cursors.Default;
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Page Field Bus

        /// <summary>
        /// Default display data for Field Bus: the retries and factors of each adapter kind.
        /// </summary>
        private void LoadDefaultDataPageFieldBus()
        {
            // Each adapter kind gets its default retry count and five factor boxes filled from its
            // ';'-separated default string.
            txtRetryBusAdapter.Text = RenvoraConstants.DEFAULT_BUSADAPTERRETRY.ToString();
            ShowFactors(RenvoraConstants.DEFAULT_BUSADAPTERFACTORS, txtFactor1BusAdapter, txtFactor2BusAdapter, txtFactor3BusAdapter, txtFactor4BusAdapter, txtFactor5BusAdapter);
            txtRetryRadioAdapter.Text = RenvoraConstants.DEFAULT_RADIOADAPTERRETRY.ToString();
            ShowFactors(RenvoraConstants.DEFAULT_RADIOADAPTERFACTORS, txtFactor1RadioAdapter, txtFactor2RadioAdapter, txtFactor3RadioAdapter, txtFactor4RadioAdapter, txtFactor5RadioAdapter);
            txtRetrySmartAdapter.Text = RenvoraConstants.DEFAULT_SMARTADAPTERRETRY.ToString();
            ShowFactors(RenvoraConstants.DEFAULT_SMARTADAPTERFACTORS, txtFactor1SmartAdapter, txtFactor2SmartAdapter, txtFactor3SmartAdapter, txtFactor4SmartAdapter, txtFactor5SmartAdapter);
            txtRetryLanAdapter.Text = RenvoraConstants.DEFAULT_LANADAPTERRETRY.ToString();
            ShowFactors(RenvoraConstants.DEFAULT_LANADAPTERFACTORS, txtFactor1LanAdapter, txtFactor2LanAdapter, txtFactor3LanAdapter, txtFactor4LanAdapter, txtFactor5LanAdapter);
            txtRetryLanWiFiAdapter.Text = RenvoraConstants.DEFAULT_LANADAPTERWIFIRETRY.ToString();
            ShowFactors(RenvoraConstants.DEFAULT_LANADAPTERWIFIFACTORS, txtFactor1LanWiFiAdapter, txtFactor2LanWiFiAdapter, txtFactor3LanWiFiAdapter, txtFactor4LanWiFiAdapter, txtFactor5LanWiFiAdapter);
            txtRetryLanRadioAdapter.Text = RenvoraConstants.DEFAULT_LANADAPTERWITHRADIORETRY.ToString();
            ShowFactors(RenvoraConstants.DEFAULT_LANADAPTERWITHRADIOFACTORS, txtFactor1LanRadioAdapter, txtFactor2LanRadioAdapter, txtFactor3LanRadioAdapter, txtFactor4LanRadioAdapter, txtFactor5LanRadioAdapter);
        }

        /// <summary>
        /// Shows up to five ';'-separated factors, one a box, the rest blank (as LoadDataPageFieldBus).
        /// </summary>
        private void ShowFactors(string factors, params TextBox[] boxes)
        {
            // Split keeps empty entries, so "1;;3" fills the boxes with "1", "", "3". With
            // "2;4;8", boxes 4 and 5 are left blank. Any factors beyond the number of boxes are
            // ignored.
            string[] _factors = factors.Split(';');

            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Text = i < _factors.Length ? _factors[i] : string.Empty;
            }
        }

        /// <summary>
        /// The filled factor boxes as the ';'-separated setting value.
        /// </summary>
        private string JoinFactors(params TextBox[] boxes)
        {
            // Blank boxes are skipped, so a gap moves the later factors down: boxes "2", "", "8"
            // are saved as "2;8" and read back into boxes 1 and 2. If every box is blank, the
            // saved value is an empty string.
            List<string> _factors = new List<string>();

            foreach (TextBox box in boxes)
            {
                if (box.Text.Length > 0)
                    _factors.Add(box.Text);
            }

            return string.Join(";", _factors.ToArray());
        }

        private void btnRestoreFieldBus_Click(object sender, EventArgs e)
        {
            try
            {
                LoadDefaultDataPageFieldBus();
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Saves the retries and factors of each adapter kind, under the keys LoadDataPageFieldBus
        /// reads.
        /// </summary>
        private void btnSaveFieldBus_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AskYesNo(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)DictionaryCategory.SystemMessages, SystemMessages.SAVE_DATA)))
                    return;

                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                // The retry counts are stored as typed, without a check.
                GenericSettingsManager settingsManager = new GenericSettingsManager();
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.BUS_ADAPTER_RETRY, txtRetryBusAdapter.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.BUS_ADAPTER_FACTORS, JoinFactors(txtFactor1BusAdapter, txtFactor2BusAdapter, txtFactor3BusAdapter, txtFactor4BusAdapter, txtFactor5BusAdapter)));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.RADIO_ADAPTER_RETRY, txtRetryRadioAdapter.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.RADIO_ADAPTER_FACTORS, JoinFactors(txtFactor1RadioAdapter, txtFactor2RadioAdapter, txtFactor3RadioAdapter, txtFactor4RadioAdapter, txtFactor5RadioAdapter)));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.SMART_ADAPTER_RETRY, txtRetrySmartAdapter.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.SMART_ADAPTER_FACTORS, JoinFactors(txtFactor1SmartAdapter, txtFactor2SmartAdapter, txtFactor3SmartAdapter, txtFactor4SmartAdapter, txtFactor5SmartAdapter)));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_RETRY, txtRetryLanAdapter.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_FACTORS, JoinFactors(txtFactor1LanAdapter, txtFactor2LanAdapter, txtFactor3LanAdapter, txtFactor4LanAdapter, txtFactor5LanAdapter)));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_WIFI_RETRY, txtRetryLanWiFiAdapter.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_WIFI_FACTORS, JoinFactors(txtFactor1LanWiFiAdapter, txtFactor2LanWiFiAdapter, txtFactor3LanWiFiAdapter, txtFactor4LanWiFiAdapter, txtFactor5LanWiFiAdapter)));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_WITH_RADIO_RETRY, txtRetryLanRadioAdapter.Text));
                settingsManager.SaveGenericSetting(new GenericSetting(GenericSettingsConstants.LAN_ADAPTER_WITH_RADIO_FACTORS, JoinFactors(txtFactor1LanRadioAdapter, txtFactor2LanRadioAdapter, txtFactor3LanRadioAdapter, txtFactor4LanRadioAdapter, txtFactor5LanRadioAdapter)));
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Page Database

        /// <summary>
        /// Backs up both databases into the backup directory of the General settings.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                // The directory is the stored BACKUP_DIR setting, read at click time, not the text
                // in txtBackupDirectory. A path edited in that box but not saved is therefore not
                // used.
                DBMWrapper.GetInstance().BackupDatabases(GenericSettingsManager.GetGenericSetting(GenericSettingsConstants.BACKUP_DIR).Value);

                // The success text comes from the authentication module's labels.
                ShowWarning(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)ModuleCodes.AUTHENTICATION, DictionaryConstants.EXECUTION_SUCCEEDED_10));
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Restores both databases from the backup directory of the General settings, after the
        /// user confirms.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // The question is the button's own caption with "?" added.
                if (!AskYesNo(btnRestore.Text + "?"))
                    return;

                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                // The backup and the restore both read the directory from the same stored setting.
                DBMWrapper.GetInstance().RestoreDatabases(GenericSettingsManager.GetGenericSetting(GenericSettingsConstants.BACKUP_DIR).Value);

                ShowWarning(DictionaryFacade.GetDictionaryItem(_cultureCode, (int)ModuleCodes.AUTHENTICATION, DictionaryConstants.EXECUTION_SUCCEEDED_10));
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnCleanUpStep1_Click(object sender, EventArgs e)
        {
            // Each step button passes its own button, picture and DBMWrapper delete method to the
            // shared routine. The wrapper instance is fetched when the click happens.
            CleanUp(btnCleanUpStep1, pbCleanUpStep1, DBMWrapper.GetInstance().DeleteAcquisitionTables);
        }

        private void btnCleanUpStep2_Click(object sender, EventArgs e)
        {
            CleanUp(btnCleanUpStep2, pbCleanUpStep2, DBMWrapper.GetInstance().DeleteAlarmHistoryTables);
        }

        private void btnCleanUpStep3_Click(object sender, EventArgs e)
        {
            CleanUp(btnCleanUpStep3, pbCleanUpStep3, DBMWrapper.GetInstance().DeleteNetworkTables);
        }

        /// <summary>
        /// Runs one clean-up step after the user confirms; its picture shows the step busy, then
        /// succeeded or failed, as the start/stop steps do.
        /// </summary>
        private void CleanUp(Button button, PictureBox picture, Func<bool> step)
        {
            try
            {
                // Answering no returns before the picture changes, so it keeps the result of any
                // earlier run.
                if (!AskYesNo(button.Text + "?"))
                    return;

                Cursor.Current = Cursors.WaitCursor;
                // The path is built with backslashes and then turned into forward slashes for
                // ImageLocation. Refresh and DoEvents paint the busy picture before the step
                // blocks the UI thread.
                picture.ImageLocation = (Application.StartupPath + "\\Resources\\StepBusy.png").Replace('\\', '/');
                picture.Refresh();
                Application.DoEvents();

                // The step's true or false result selects the success or the failed picture. If
                // the step throws, the catch shows the failed picture together with the message.
                picture.ImageLocation = (Application.StartupPath + (step() ? "\\Resources\\StepSuccess.png" : "\\Resources\\StepFailed.png")).Replace('\\', '/');
            }
            catch (Exception ex)
            {
                picture.ImageLocation = (Application.StartupPath + "\\Resources\\StepFailed.png").Replace('\\', '/');
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Chooses the script file and shows it; only then can it be executed.
        /// </summary>
        private void btnLoadScript_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // The .sql filter is the first one, so the dialog opens showing .sql files; the
                // second filter shows all files.
                dlg.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _scriptFile = dlg.FileName;
                    // The box only displays the script. What Execute runs is the file at
                    // _scriptFile.
                    txtScript.Text = System.IO.File.ReadAllText(_scriptFile);
                    lblResultScript.Text = _scriptFile;
                    btnExecuteScript.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Executes the loaded script on the database server; the result line tells how it went
        /// and which script ran.
        /// </summary>
        private void btnExecuteScript_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                // The bool result of the run selects the success or the error label below.
                bool _ok = Ixvoto.Business.ExecuteSqlScriptManager.Instance.ExecuteFile(string.Empty, string.Empty, _scriptFile, false);

                // The result line is the translated outcome, then " - ", then the script's full
                // path.
                lblResultScript.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (int)ModuleCodes.AUTHENTICATION,
                    _ok ? DictionaryConstants.EXECUTION_SUCCEEDED_10 : DictionaryConstants.GENERIC_ERROR_10) + " - " + _scriptFile;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region All pages

        /// <summary>
        /// Asks a yes/no question; true for yes.
        /// </summary>
        private bool AskYesNo(string message)
        {
            // The default cursor is set so the question never appears under a wait cursor; callers
            // set the wait cursor only after a yes.
            Cursor.Current = Cursors.Default;
            return MessageBox.Show(message, "Renvora Management", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion
    }
}
