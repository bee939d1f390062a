/*
 * Sets localized captions, images and error icons on the field bus, database and license tab
 * pages, and starts or stops the service named in the code while showing its progress as a column
 * of step icons. It also sorts, refreshes, filters and exports the event list, reloads a tab's
 * data when that tab is selected, and checks typed values against fixed ranges. A start or stop
 * runs in this order: btnStartStopService_Click picks a direction from _serviceStatus,
 * InitStartStopActions resets and shows the step rows, and StartService or StopService then moves
 * each step forward through SetStartStopAction. While it waits, it polls the service controller
 * until the target status is reached or a configured number of seconds has passed. The event list
 * handlers all share the _sortColumn and _sortType fields and the two filter dates, so a refresh,
 * clear or filter keeps the sort that was last chosen in the column header.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.ServiceProcess;
using ServiceController = ServiceControllerStandIn.ServiceController;
using System.Windows.Forms;
using System.Threading;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Trace;
using Ixvoto.Enums;
using Ixvoto.Business;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    public partial class frmManagement : Form
    {
        #region Page Field Bus

        /// <summary>
        /// Fills the field bus page. Each button's tooltip is copied from its text, so the
        /// dictionary lookup must come before the copy. The adapter row labels are fixed strings
        /// and are not looked up in the dictionary. An error icon is attached to the factor-5 box
        /// of each adapter row.
        /// </summary>
        private void InitPageFieldBus()
        {
            btnSaveFieldBus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 4);
            btnSaveFieldBus.ToolTipText = btnSaveFieldBus.Text;
            btnRestoreFieldBus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1112);
            btnRestoreFieldBus.ToolTipText = btnRestoreFieldBus.Text;
            btnUndoFieldBus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 1);
            btnUndoFieldBus.ToolTipText = btnUndoFieldBus.Text;
            gbAdapterProfiles.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1128);
            lblBusAdapter.Text = "BusAdapter";
            lblRadioAdapter.Text = "RadioAdapter";
            lblSmartAdapter.Text = "SmartAdapter";
            lblLanAdapter.Text = "LanAdapter";
            lblLanWiFiAdapter.Text = "LanAdapter WiFi";
            lblLanRadioAdapter.Text = "LanAdapter (RadioAdapter)";
            lblRetryNumber.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1129);
            lblFactors.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1130);
            // The two-argument overload puts each icon to the right of its text box.
            SetErrorProvider(epBusAdapter, txtFactor5BusAdapter);
            SetErrorProvider(epRadioAdapter, txtFactor5RadioAdapter);
            SetErrorProvider(epSmartAdapter, txtFactor5SmartAdapter);
            SetErrorProvider(epLanAdapter, txtFactor5LanAdapter);
            SetErrorProvider(epLanWiFiAdapter, txtFactor5LanWiFiAdapter);
            SetErrorProvider(epLanRadioAdapter, txtFactor5LanRadioAdapter);
            // The path is built with backslashes and then turned into forward slashes. Windows
            // also accepts forward slashes, so the result works there too. The Bitmap constructor
            // throws if the file is missing, and nothing here catches it, so the exception reaches
            // whoever called this method.
            btnSaveFieldBus.Image = new Bitmap((Application.StartupPath + "\\Resources\\Save.png").Replace('\\', '/'));
            btnRestoreFieldBus.Image = new Bitmap((Application.StartupPath + "\\Resources\\RestoreDefaults.png").Replace('\\', '/'));
            btnUndoFieldBus.Image = new Bitmap((Application.StartupPath + "\\Resources\\Cancel.png").Replace('\\', '/'));
        }

        #endregion Page Field Bus

        #region Page Database

        /// <summary>
        /// Fills the database page's captions. The backup group box joins two dictionary entries
        /// with a "/" between them. Each of the three clean-up steps starts with the idle step
        /// picture.
        /// </summary>
        private void InitPageDatabase()
        {
            gbBackupExecution.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 857) + "/" + DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1131);
            btnBackup.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1132);
            btnRestore.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1133);
            gbScriptExecution.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1138);
            btnLoadScript.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 530);
            btnExecuteScript.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 305);
            lblResultScript.Text = "...";
            gbDatabaseCleanUp.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1134);
            lblCleanUpStep1.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 742);
            btnCleanUpStep1.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1135);
            lblCleanUpStep2.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1065);
            btnCleanUpStep2.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1136);
            lblCleanUpStep3.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 155);
            btnCleanUpStep3.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1137);
            gbImportCustomStateAndAlarm.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1261);
            // The import button uses the same dictionary entry as its group box, so the two always
            // show the same text.
            btnImportCustomStateAndAlarm.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1261);
            // ImageLocation only records the path, and the PictureBox loads the file from it. A
            // missing file does not stop this method the way a failed Bitmap construction does.
            pbCleanUpStep1.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbCleanUpStep2.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbCleanUpStep3.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
        }

        #endregion Page Database

        #region Page Software license

        /// <summary>
        /// Fills the license page. The PC interface label is a fixed string. Error icons go on the
        /// serial number box and on the three password boxes, all aligned to the right.
        /// </summary>
        private void InitPageSoftwareLicense()
        {
            btnUndoSoftwareLicense.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 1);
            btnUndoSoftwareLicense.ToolTipText = btnUndoSoftwareLicense.Text;
            gbLicenseUpgrade.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1141);
            lblPCICard.Text = "PC INTERFACE";
            lblOldBluCard.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1142);
            lblNewBluCard.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1143);
            btnLicenseUpgrade.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1144);
            gbAdministratorPassword.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1523);
            lblOldPassword.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 2);
            lblNewPassword.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1524);
            lblConfirmNewPassword.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1525);
            btnUpdatePassword.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 516);
            SetErrorProvider(epSoftwareLicense, txtNewSerialNumber);
            SetErrorProvider(epOldPassword, txtOldPassword);
            SetErrorProvider(epNewPassword, txtNewPassword);
            SetErrorProvider(epConfirmNewPassword, txtConfirmNewPassword);
            btnUndoSoftwareLicense.Image = new Bitmap((Application.StartupPath + "\\Resources\\Cancel.png").Replace('\\', '/'));
        }

        #endregion Page Software license

        #region Events

        /// <summary>
        /// Toggles the direction when the clicked column is already the sort column and starts at
        /// ascending for any other column. Example: clicking Date once sorts ascending, clicking
        /// Date again sorts descending, and then clicking Type sorts ascending again.
        /// </summary>
        private void lvTrace_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            EventLogItemSortColumn elisc;
            if (e.Column == (int)_sortColumn)
            {
                _sortType = (_sortType == EventLogItemSortType.Ascending ?
                    EventLogItemSortType.Descending : EventLogItemSortType.Ascending);
            }
            else
            {
                // New column, sort ascending
                _sortType = EventLogItemSortType.Ascending;
            }
            // The raw column index is stored before the switch. The switch only decides which sort
            // key goes to LoadEventViewItems, and any column outside Type, Date and Description
            // maps to None.
            _sortColumn = (EventLogItemSortColumn)e.Column;
            switch (e.Column)
            {
                case (int)EventLogItemSortColumn.Type:
                    elisc = EventLogItemSortColumn.Type;
                    break;
                case (int)EventLogItemSortColumn.Date:
                    elisc = EventLogItemSortColumn.Date;
                    break;
                case (int)EventLogItemSortColumn.Description:
                    elisc = EventLogItemSortColumn.Description;
                    break;
                default:
                    elisc = EventLogItemSortColumn.None;
                    break;
            }
            // Cleans icons
            foreach (ColumnHeader clmHeader in lvTrace.Columns)
            {
                // Each header's image is cleared first, so after the next line only the sorted
                // column shows one.
                clmHeader.ImageKey = null;
            }
            // The index points into the list view's image list: 4 marks ascending and 3 marks
            // descending. It uses the stored column index, so it relies on that value being a
            // valid column position.
            lvTrace.Columns[(int)_sortColumn].ImageIndex = (_sortType == EventLogItemSortType.Ascending) ? 4 : 3;
            // Sorts items
            this.LoadEventViewItems(elisc, _sortType);            
        }

        #endregion Events

        #region Service

        /// <summary>
        /// Starts the service only when it is fully stopped. It first disables the start/stop
        /// button and the status timer, so a timer tick cannot run during the polling below. It
        /// then calls StopCassiniService followed by StartCassiniService, and that pair runs even
        /// when the service is not in the Stopped state. Any exception, including a missing or
        /// non-numeric configuration value, is traced at fatal level and shown in a message box.
        /// </summary>
        private void StartService()
        {
            try
            {
                // GetValues returns null when the key is absent. That makes GetValue throw, and
                // the catch block handles it. The timeout is in seconds because the loop compares
                // it with TotalSeconds. The sleep value is passed unchanged to Program.WaitTime.
                Int32 timeout = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SqlServiceStatusTimeout").GetValue(0));
                Int32 sleep = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SleepTimeSqlServiceStatus").GetValue(0));
                btnStartStopService.Enabled = false;
                trmServiceStatus.Enabled = false;
                this.StopCassiniService();
                this.StartCassiniService();
                using (ServiceController svrCtrl = new ServiceController("Ixvoto.Renvora.Service"))
                {
                    if (svrCtrl != null)
                    {
                        if(svrCtrl.Status == ServiceControllerStatus.Stopped)
                        {
                            // The four step rows get their captions and are set to idle before
                            // step 1 is marked as running. This way an earlier run's success or
                            // failure icons do not stay on screen.
                            SetStartStopAction(ActionIndex.Action1, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1067));
                            SetStartStopAction(ActionIndex.Action2, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1050));
                            SetStartStopAction(ActionIndex.Action3, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 958));
                            SetStartStopAction(ActionIndex.Action4, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1069));
                            SetStartStopAction(ActionIndex.Action1, ActionStatus.Running, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1067));
                            btnStartStopService.Enabled = false;
                            // Lets the form repaint the new captions before the blocking work
                            // starts, because everything below runs on the UI thread.
                            Application.DoEvents();
                            // The stopwatch starts before Start is called, so the timeout covers
                            // the whole wait for the service. Example: with a timeout of 30, the
                            // first check after more than 30 elapsed seconds fails step 2, even if
                            // the service comes up a moment later.
                            Stopwatch sw = Stopwatch.StartNew();
                            // Initializing service
                            SetStartStopAction(ActionIndex.Action1, ActionStatus.Succeeded);
                            SetStartStopAction(ActionIndex.Action2, ActionStatus.Running, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1050));
                            svrCtrl.Start();
                            // Because this is a do-while, the loop always waits and refreshes at
                            // least once before it tests the status for the first time.
                            do
                            {
                                Program.WaitTime(sleep);
                                // Refresh is called on every pass so that Status reflects the
                                // service's current state when the loop condition is checked.
                                svrCtrl.Refresh();
                                // If the timeout passes first, step 2 is marked as failed and the
                                // button and status timer are enabled again before returning.
                                if (sw.Elapsed.TotalSeconds > timeout)
                                {
                                    SetStartStopAction(ActionIndex.Action2, ActionStatus.Failed);
                                    btnStartStopService.Enabled = true;
                                    // The tick handler is called directly with a null EventArgs so
                                    // the status display updates at once, before the timer is
                                    // switched back on.
                                    trmServiceStatus_Tick(this, null);
                                    trmServiceStatus.Enabled = true;
                                    return;
                                }
                            } while (svrCtrl.Status != ServiceControllerStatus.Running);
                            SetStartStopAction(ActionIndex.Action2, ActionStatus.Succeeded);
                            // _serviceReady is set only after the service reports Running. A
                            // timeout returns earlier and leaves the flag unchanged.
                            _serviceReady = true;
                            // Refreshes status
                            trmServiceStatus_Tick(this, null);
                            trmServiceStatus.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.FATAL, this, MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Stops the service only when it is running and reports that it can be stopped.
        /// StopCassiniService is called before that check, so it runs in every case. Step 1 is
        /// marked done at once. Step 2 resets the supervisor instance and asks the service to stop.
        /// Step 3 polls until the service reports Stopped or the timeout has passed.
        /// </summary>
        private void StopService()
        {
            try
            {
                // Uses the same two configuration keys as StartService, so one setting controls
                // the timeout for both directions.
                Int32 timeout = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SqlServiceStatusTimeout").GetValue(0));
                Int32 sleep = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues("SleepTimeSqlServiceStatus").GetValue(0));
                btnStartStopService.Enabled = false;
                trmServiceStatus.Enabled = false;
                this.StopCassiniService();
                using (ServiceController svrCtrl = new ServiceController("Ixvoto.Renvora.Service"))
                {
                    if (svrCtrl != null)
                    {
                        if (svrCtrl.Status == ServiceControllerStatus.Running && svrCtrl.CanStop)
                        {
                            SetStartStopAction(ActionIndex.Action1, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1068));
                            SetStartStopAction(ActionIndex.Action2, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1051));
                            SetStartStopAction(ActionIndex.Action3, ActionStatus.None, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1109));
                            // Canceling
                            SetStartStopAction(ActionIndex.Action1, ActionStatus.Running, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1068));
                            // The stopwatch starts before the reset, the 100 ms pause and the Stop
                            // call, so all of them count against the timeout.
                            Stopwatch sw = Stopwatch.StartNew();
                            // Resetting
                            trmServiceStatus.Enabled = false;
                            // _serviceReady is cleared before the service is stopped, so any code
                            // that checks the flag sees the service as unavailable while it shuts
                            // down.
                            _serviceReady = false;
                            btnStartStopService.Enabled = false;
                            SetStartStopAction(ActionIndex.Action1, ActionStatus.Succeeded);
                            SetStartStopAction(ActionIndex.Action2, ActionStatus.Running, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1051));
                            Application.DoEvents();
                            // Canceling
                            SupervisorManager.ResetInstance();
                            Thread.Sleep(100);
                            // Stoping
                            svrCtrl.Stop();
                            // Step 2 succeeds as soon as Stop returns. Reaching the Stopped state
                            // is what step 3 waits for.
                            SetStartStopAction(ActionIndex.Action2, ActionStatus.Succeeded);
                            SetStartStopAction(ActionIndex.Action3, ActionStatus.Running, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1109));
                            Application.DoEvents();
                            // Same polling pattern as StartService: wait, refresh, check the
                            // timeout, then test whether the status is Stopped.
                            do
                            {
                                Program.WaitTime(sleep);
                                svrCtrl.Refresh();
                                // As in StartService, a timeout marks step 3 as failed, refreshes
                                // the status and enables the button and timer again.
                                if (sw.Elapsed.TotalSeconds > timeout)
                                {
                                    SetStartStopAction(ActionIndex.Action3, ActionStatus.Failed);
                                    btnStartStopService.Enabled = true;
                                    trmServiceStatus_Tick(this, null);
                                    trmServiceStatus.Enabled = true;
                                    return;
                                }
                            } while (svrCtrl.Status != ServiceControllerStatus.Stopped);
                            SetStartStopAction(ActionIndex.Action3, ActionStatus.Succeeded);
                            // Updates status variables
                            _dataAcquisitionStatus = DataAcquisitionStatus.None;
                            _serviceStatus = ServiceStatus.Stopped;
                            _serviceReady = false;
                            SetImagesStatus();
                            // Refreshes status
                            trmServiceStatus_Tick(this, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.FATAL, this, MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK);
            }
        }
           
        #endregion Service

        #region Buttons

        /// <summary>
        /// Reloads a tab's data each time that tab is selected, so returning to a tab shows fresh
        /// values and drops any unsaved edits. An index that matches no case does nothing.
        /// </summary>
        private void tbcManagement_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((PageIndex)tbcManagement.SelectedIndex)
            {
                case PageIndex.Service:
                    // Nothing to do here, since service tab doesn't load data from db
                    break;
                case PageIndex.General:
                    this.LoadDataPageGeneral();
                    break;
                case PageIndex.Networks:
                    this.LoadDataPageNetworks();
                    break;
                case PageIndex.FieldBus:
                    this.LoadDataPageFieldBus();
                    break;
                case PageIndex.DataBase:
                    // Nothing to do here
                    break;
                case PageIndex.SoftwareLicense:
                    this.LoadDataPageSoftwareLicense();
                    break;
            }
        }

        #region Page Service

        /// <summary>
        /// Only the Stopped state leads to a start. Every other state takes the stop path, and
        /// StopService itself does nothing unless the service is Running and can be stopped.
        /// </summary>
        private void btnStartStopService_Click(object sender, EventArgs e)
        {
            if (_serviceStatus == ServiceStatus.Stopped)
            {
                // The start path shows four step rows and the stop path shows three, matching the
                // number of steps each method reports.
                this.InitStartStopActions(InitAction.EnableStart);
                this.StartService();
            }
            else
            {
                this.InitStartStopActions(InitAction.EnableStop);
                this.StopService();
            }
        }
        
        #endregion Page Service

        #region Page General

        private void btnRefreshEvent_Click(object sender, EventArgs e)
        {
            // Reloads the list with the current column and direction, so the user's chosen sort is
            // kept.
            this.LoadEventViewItems(_sortColumn, _sortType);
        }

        private void btnClearEvent_Click(object sender, EventArgs e)
        {
            // The entries are read back through _eventLog.Entries, which suggests the event log
            // itself is emptied and not just the list view. The list is then rebuilt from what is
            // left.
            _eventLog.Clear();
            this.LoadEventViewItems(_sortColumn, _sortType);
        }

        private void btnFilterEvent_Click(object sender, System.EventArgs e)
        {
            // EventFilterForm returns true only when the dialog changed the filter, so a cancelled
            // dialog does not trigger a reload.
            if (this.EventFilterForm())
            {
                this.LoadEventViewItems(_sortColumn, _sortType);
            }
        }

        private void btnClearFilterEvent_Click(object sender, System.EventArgs e)
        {
            // DateTime.MinValue marks "no filter". The export applies the date range only when
            // neither date is MinValue, so resetting both turns the filter off.
            _startDateTimeEventFilter = DateTime.MinValue;
            _endDateTimeEventFilter = DateTime.MinValue;
            this.LoadEventViewItems(_sortColumn, _sortType);
        }

        /// <summary>
        /// Copies every event log entry into a table with type, date and description columns. It
        /// then applies the date filter, copies the matching rows into an empty clone of the table
        /// and writes that clone as XML to the chosen file. The wait cursor is restored in the
        /// finally block even when the export throws.
        /// </summary>
        private void btnExportEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveFileDialog sfdFile = new SaveFileDialog();
                sfdFile.Filter = "xml files (*.xml)|*.xml";
                sfdFile.RestoreDirectory = true;
                if (sfdFile.ShowDialog() == DialogResult.OK)
                {
                    System.IO.Stream stmFile;
                    // OpenFile returns the stream of the file the user chose. Nothing is written
                    // unless a stream is returned.
                    if ((stmFile = sfdFile.OpenFile()) != null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Application.DoEvents();
                        // Creates a new DataTable of all the elements
                        DataTable dtbEventLog = new DataTable("EventLogItems");
                        dtbEventLog.Columns.Add(new DataColumn("Type", typeof(Int32)));
                        dtbEventLog.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dtbEventLog.Columns.Add(new DataColumn("Description", typeof(String)));
                        foreach (EventLogEntry evlSrc in _eventLog.Entries)
                        {
                            DataRow drNewRow = dtbEventLog.NewRow();
                            // EntryType is an enum, and it is stored in an Int32 column, so the
                            // XML holds its numeric value.
                            drNewRow["Type"] = evlSrc.EntryType;
                            drNewRow["Date"] = evlSrc.TimeGenerated;
                            drNewRow["Description"] = evlSrc.Message;
                            dtbEventLog.Rows.Add(drNewRow);
                        }
                        // Applies filter
                        String strFilter = String.Empty;
                        // The filter is used only when both dates are set. Example: if only the
                        // start date is set, strFilter stays empty, Select returns every row, and
                        // the whole log is exported.
                        if (_startDateTimeEventFilter != DateTime.MinValue && _endDateTimeEventFilter != DateTime.MinValue)
                        {
                            // DataTable expressions read dates between # signs. The invariant
                            // culture keeps the text the same whatever the user's regional
                            // settings are. Both bounds are inclusive.
                            strFilter += "     Date >= #" + _startDateTimeEventFilter.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#";
                            strFilter += " AND Date <= #" + _endDateTimeEventFilter.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#";
                        }
                        DataRow[] drwFilter = dtbEventLog.Select(strFilter, String.Empty);
                        // Creates a new DataTable with the filtered elements only
                        DataTable dtbFiltered = dtbEventLog.Clone();
                        foreach (DataRow filter in drwFilter)
                        {
                            dtbFiltered.ImportRow(filter);
                        }
                        // writes XML file
                        dtbFiltered.WriteXml(stmFile);
                        stmFile.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.FATAL, this, MethodBase.GetCurrentMethod().Name, ex);
                this.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
        }

        #endregion Page General

        #endregion Buttons

        #region Utils

        #region Page Service

        /// <summary>
        /// Sets all five step pictures back to idle and refreshes each one so the change is painted
        /// at once. It then shows no rows for DisableAll, four rows for EnableStart and three for
        /// EnableStop. Any other value changes the pictures but leaves the visibility as it was.
        /// </summary>
        private void InitStartStopActions(InitAction type)
        {
            //Images
            pbStartStopStep1.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbStartStopStep2.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbStartStopStep3.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbStartStopStep4.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbStartStopStep5.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
            pbStartStopStep1.Refresh();
            pbStartStopStep2.Refresh();
            pbStartStopStep3.Refresh();
            pbStartStopStep4.Refresh();
            pbStartStopStep5.Refresh();
            //Visible
            switch (type)
            {
                case InitAction.DisableAll:
                    lblStartStopStep1.Visible = false;
                    lblStartStopStep2.Visible = false;
                    lblStartStopStep3.Visible = false;
                    lblStartStopStep4.Visible = false;
                    lblStartStopStep5.Visible = false;
                    pbStartStopStep1.Visible = false;
                    pbStartStopStep2.Visible = false;
                    pbStartStopStep3.Visible = false;
                    pbStartStopStep4.Visible = false;
                    pbStartStopStep5.Visible = false;
                    break;
                case InitAction.EnableStart:
                    lblStartStopStep1.Visible = true;
                    lblStartStopStep2.Visible = true;
                    lblStartStopStep3.Visible = true;
                    lblStartStopStep4.Visible = true;
                    lblStartStopStep5.Visible = false;
                    pbStartStopStep1.Visible = true;
                    pbStartStopStep2.Visible = true;
                    pbStartStopStep3.Visible = true;
                    pbStartStopStep4.Visible = true;
                    pbStartStopStep5.Visible = false;
                    break;
                case InitAction.EnableStop:
                    lblStartStopStep1.Visible = true;
                    lblStartStopStep2.Visible = true;
                    lblStartStopStep3.Visible = true;
                    lblStartStopStep4.Visible = false;
                    lblStartStopStep5.Visible = false;
                    pbStartStopStep1.Visible = true;
                    pbStartStopStep2.Visible = true;
                    pbStartStopStep3.Visible = true;
                    pbStartStopStep4.Visible = false;
                    pbStartStopStep5.Visible = false;
                    break;
            }
            Application.DoEvents();
        }

        private void SetStartStopAction(ActionIndex index, ActionStatus status)
        {
            // A null message keeps the label's current text and changes only its color and icon.
            SetStartStopAction(index, status, null);
        }

        /// <summary>
        /// Maps the step index to its label and picture pair. An index with no match leaves both
        /// null, so nothing changes apart from the final DoEvents. None and Skipped look the same
        /// (gray text, idle icon). Running, Succeeded and Failed use black text with their own
        /// icons.
        /// </summary>
        private void SetStartStopAction(ActionIndex index, ActionStatus status, String msg)
        {
            PictureBox pbxImage = null;
            Label lblText = null;
            switch (index)
            {
                case ActionIndex.Action1:
                    lblText = lblStartStopStep1;
                    pbxImage = pbStartStopStep1; 
                    break;
                case ActionIndex.Action2:
                    lblText = lblStartStopStep2;
                    pbxImage = pbStartStopStep2; 
                    break;
                case ActionIndex.Action3:
                    lblText = lblStartStopStep3;
                    pbxImage = pbStartStopStep3; 
                    break;
                case ActionIndex.Action4:
                    lblText = lblStartStopStep4;
                    pbxImage = pbStartStopStep4; 
                    break;
                case ActionIndex.Action5:
                    lblText = lblStartStopStep5;
                    pbxImage = pbStartStopStep5; 
                    break;
            }
            if (pbxImage != null)
            {
                // Mono's PictureBox refuses a new picture while the last one still loads in the
                // background, and the steps change faster than that: each picture loads at once.
                pbxImage.WaitOnLoad = true;
                switch (status)
                {
                    case ActionStatus.None:
                        lblText.ForeColor = Color.DarkGray;
                        pbxImage.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
                        break;
                    case ActionStatus.Running:
                        lblText.ForeColor = Color.Black;
                        pbxImage.ImageLocation = (Application.StartupPath + "\\Resources\\StepBusy.png").Replace('\\', '/');
                        break;
                    case ActionStatus.Succeeded:
                        lblText.ForeColor = Color.Black;
                        pbxImage.ImageLocation = (Application.StartupPath + "\\Resources\\StepSuccess.png").Replace('\\', '/');
                        break;
                    case ActionStatus.Failed:
                        lblText.ForeColor = Color.Black;
                        pbxImage.ImageLocation = (Application.StartupPath + "\\Resources\\StepFailed.png").Replace('\\', '/');
                        break;
                    case ActionStatus.Skipped:
                        lblText.ForeColor = Color.DarkGray;
                        pbxImage.ImageLocation = (Application.StartupPath + "\\Resources\\StepIdle.png").Replace('\\', '/');
                        break;
                }
                if (msg != null)
                {
                    lblText.Text = msg;
                }
                // The label and picture are refreshed immediately because the caller keeps the UI
                // thread busy in its polling loop. Without this, the new step state might not
                // appear until the loop ends.
                lblText.Refresh();
                pbxImage.Refresh();
            }
            // DoEvents runs even when no control matched, so every call gives pending window
            // messages a chance to be processed.
            Application.DoEvents();
        }

        #endregion Page Service

        #region All pages

        /// <summary>
        /// Sets same ErrProv parameter to allign icon to the right of control
        /// </summary>
        /// <param name="errProv">Control errorprovider</param>
        /// <param name="control">Control</param>
        private void SetErrorProvider(ErrorProvider errProv, Control control)
        {
            // Passing false puts the icon to the right of the control.
            SetErrorProvider(errProv, control, false);
        }

        /// <summary>
        /// Sets same ErrProv parameter to allign icon to the left or right of control
        /// </summary>
        /// <param name="errProv">Control errorprovider</param>
        /// <param name="control">Control</param>
        /// <param name="leftAllign">Allign icon to the left</param>
        private void SetErrorProvider(ErrorProvider errProv, Control control, Boolean leftAllign)
        {
            // A new Icon is loaded from disk on every call and set on the whole provider, so it
            // applies to every control that provider serves. It throws if the file is missing.
            errProv.Icon = new Icon(Application.StartupPath + "\\Resources\\ErrorsProvider.ico");
            errProv.SetIconAlignment(control, leftAllign ? ErrorIconAlignment.MiddleLeft : ErrorIconAlignment.MiddleRight);
            // Leaves a 2-pixel gap between the control and its error icon.
            errProv.SetIconPadding(control, 2);
        }

        #endregion All pages

        #region Validations

        private void txtComStartFrom_Validating(object sender, CancelEventArgs e)
        {
            // ValidateNumberValue returns false when the text is outside 1 to 64. Setting Cancel
            // to true then keeps the focus in the box until the value is corrected.
            e.Cancel = !ValidateField.ValidateNumberValue(txtComStartFrom, 1, 64, epComStartFrom);
        }

        private void txtComEndTo_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !ValidateField.ValidateNumberValue(txtComEndTo, 1, 64, epComEndTo);
        }

        private void txtMicronetUdpPort_Validating(object sender, CancelEventArgs e)
        {
            // Port numbers are accepted from 1 to 65535, so 0 is rejected.
            e.Cancel = !ValidateField.ValidateNumberValue(txtMicronetUdpPort, 1, 65535, epMicronetUdpPort);
        }

        private void txtModbusUdpPort_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !ValidateField.ValidateNumberValue(txtModbusUdpPort, 1, 65535, epModbusUdpPort);
        }

        private void txtAlarmDelay_Validating(object sender, CancelEventArgs e)
        {
            // Unlike the other ranges, this one allows 0, so the delay may be 0 to 24.
            e.Cancel = !ValidateField.ValidateNumberValue(txtAlarmDelay, 0, 24, epAlarmDelay);
        }

        private void dtpTemporary_Validating(object sender, CancelEventArgs e)
        {
            // Both bounds fall on the same fixed day and differ only in time: from 0:01 to 0:05.
            e.Cancel = !ValidateField.ValidateDateTimeValue(dtpTemporary, new DateTime(2001, 1, 1, 0, 1, 0),
                new DateTime(2001, 1, 1, 0, 5, 0), epTemporary);
        }

        private void dtpHistorical_Validating(object sender, CancelEventArgs e)
        {
            // Allowed range is 0:10 to 0:30 on the same fixed day used as a reference.
            e.Cancel = !ValidateField.ValidateDateTimeValue(dtpHistorical, new DateTime(2001, 1, 1, 0, 10, 0),
                new DateTime(2001, 1, 1, 0, 30, 0), epHistorical);
        }

        private void dtpFlush_Validating(object sender, CancelEventArgs e)
        {
            // This range starts at 0:00, so zero is accepted, and goes up to 0:30.
            e.Cancel = !ValidateField.ValidateDateTimeValue(dtpFlush, new DateTime(2001, 1, 1, 0, 0, 0),
                new DateTime(2001, 1, 1, 0, 30, 0), epFlush);
        }

        private void txtIPPart1_Validating(object sender, CancelEventArgs e)
        {
            // Errors for all four octet boxes are reported on the panel pnIP, not on each box. The
            // first octet must be 1 to 255; the others allow 0. The add button is enabled only
            // when all four boxes hold text and the panel has no error. Example: "10", "0", "0"
            // and an empty fourth box leave the button disabled.
            e.Cancel = !ValidateField.ValidateNumberValue(txtIPPart1, pnIP, true, 1, 255, epIP);
            btnAddIPAddress.Enabled = (txtIPPart1.Text.Length > 0 && txtIPPart2.Text.Length > 0 && txtIPPart3.Text.Length > 0 &&
                txtIPPart4.Text.Length > 0 && epIP.GetError(pnIP).Length==0);
        }

        private void txtIPPart2_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !ValidateField.ValidateNumberValue(txtIPPart2, pnIP, true, 0, 255, epIP);
            btnAddIPAddress.Enabled = (txtIPPart1.Text.Length > 0 && txtIPPart2.Text.Length > 0 && txtIPPart3.Text.Length > 0 &&
                txtIPPart4.Text.Length > 0 && epIP.GetError(pnIP).Length == 0);
        }

        private void txtIPPart3_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !ValidateField.ValidateNumberValue(txtIPPart3, pnIP, true, 0, 255, epIP);
            btnAddIPAddress.Enabled = (txtIPPart1.Text.Length > 0 && txtIPPart2.Text.Length > 0 && txtIPPart3.Text.Length > 0 &&
                txtIPPart4.Text.Length > 0 && epIP.GetError(pnIP).Length == 0);
        }

        private void txtIPPart4_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !ValidateField.ValidateNumberValue(txtIPPart4, pnIP, true, 0, 255, epIP);
            btnAddIPAddress.Enabled = (txtIPPart1.Text.Length > 0 && txtIPPart2.Text.Length > 0 && txtIPPart3.Text.Length > 0 &&
                txtIPPart4.Text.Length > 0 && epIP.GetError(pnIP).Length == 0);
            // After the last octet passes validation, the focus moves to the add button so the
            // address can be added right away.
            this.btnAddIPAddress.Focus();
        }

        #endregion Validations

        #endregion Utils
    }
}
