/*
 * Shows a small always-on-top window and a system tray icon reporting on the Windows service
 * "Ixvoto.Renvora.Service" and on the supervisor, data acquisition, alarm and scheduler statuses.
 * The constructor reads server settings and creates the tray icon, and Load fills in the localized
 * captions. A one-shot timer then hides the window, checks the service once and starts a poll
 * every 3000 ms. Each poll updates the shared status fields and calls SetImagesStatus, which
 * pushes them into SupervisorStatus and redraws the labels, pictures and tray icon. Two 300 ms
 * timers cycle frame images while the service is in transition or an alarm is active.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ServiceProcess;
using ServiceController = ServiceControllerStandIn.ServiceController;
using System.Drawing;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.Common;
using Ixvoto.Trace;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.Renvora.Business;

namespace Ixvoto.Renvora.Presentation.Windows.Monitor
{
    /// <summary>
    /// The Renvora Monitor Class.
    /// </summary>
    public class frmMonitor : System.Windows.Forms.Form
    {
        #region Private attributes

        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.GroupBox gbstatus;
        private System.Windows.Forms.Label lblServiceStatus;
        private System.Windows.Forms.Label lblService;
        /// <summary>
        /// One-shot timer enabled in Load with a 10 ms interval. Its single tick hides the window
        /// and starts the service polling, then it disposes itself.
        /// </summary>
        private System.Windows.Forms.Timer trmHide;
        private System.Windows.Forms.Label lblDataAcquisitionStatus;
        private System.Windows.Forms.Label lblDataAcquisition;
        private System.Windows.Forms.Label lblSoftwareVersion;
        /// <summary>
        /// Polling timer with a 3000 ms interval. It is started only by trmHide_Tick, whether or
        /// not the service could be queried.
        /// </summary>
        private System.Windows.Forms.Timer trmServiceStatus;
        
        private System.Windows.Forms.PictureBox pbDataAcquisitionStatus;
        private System.Windows.Forms.PictureBox pbServiceStatus;

        private System.Windows.Forms.Label lblSiteName;
        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.PictureBox pbSiteName;

        private System.Windows.Forms.PictureBox pbAlarmStatus;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.Label lblAlarmStatus;
        /// <summary>
        /// Cycles the service frames every 300 ms while _serviceStatus is Stopping. While it is
        /// enabled, SetImagesStatus leaves the tray icon and the service picture to
        /// trmAnimation_Tick.
        /// </summary>
        private System.Windows.Forms.Timer trmAnimation;
        /// <summary>
        /// Cycles the alarm frames every 300 ms while an alarm is running. While it is enabled,
        /// SetImagesStatus does not overwrite the alarm picture.
        /// </summary>
        private System.Windows.Forms.Timer trmAlarm;
        
        private System.Windows.Forms.Panel pnlSoftwareVersion;
        /// <summary>
        /// Stays hidden until a poll reads the licence permissions while the service is running.
        /// </summary>
        private System.Windows.Forms.Label lblDemoMode;
        /// <summary>
        /// Starts checked, matching the initial true value of _repeatAlarm, and its CheckedChanged
        /// handler keeps the two in step.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRepeatAlarmNotification;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in the constructor. It is disposed only by the Exit tray menu item.
        /// </summary>
        private SystemTrayNotifyIcon _systemTrayNotifyIcon = null;

        /// <summary>
        /// While this is false, FormClosing hides the window and cancels the close. It is set to
        /// true by the Exit menu item, by a Windows shutdown or by a failure in Load.
        /// </summary>
        private bool _exitFlag = false;

        /// <summary>
        /// The last known statuses are written by trmServiceStatus_Tick. SetImagesStatus and the
        /// two animation timers read them to decide what to draw and when to stop.
        /// </summary>
        private ServiceStatus _serviceStatus = ServiceStatus.Unknown;
        private DataAcquisitionStatus _dataAcquisitionStatus = DataAcquisitionStatus.Stopped;
        private AlarmsStatus _alarmStatus = AlarmsStatus.Unknown;
        private SchedulerStatus _schedulerStatus = SchedulerStatus.Stopped;

        /// <summary>
        /// True when the service control manager reports the service as Running. Only then does a
        /// poll query SupervisorManager for the detailed statuses.
        /// </summary>
        private bool _serviceReady = false;
        /// <summary>
        /// Frame counters for the animations: the service frames run 1 to 4 and the alarm frames
        /// run 1 to 6 before wrapping to 1.
        /// </summary>
        private int _serviceAnimationStep = 1;
        private int _alarmsAnimationStep = 1;

        /// <summary>
        /// Default culture used for dictionary lookups. The constructor replaces it with the
        /// culture mapped from the ServerLanguage setting.
        /// </summary>
        private string _cultureCode = "en-GB";
        /// <summary>
        /// Path of the tray icon file last loaded, so the icon is rebuilt only when the status maps
        /// to a different file.
        /// </summary>
        private string _lastTrayIcon;
        /// <summary>
        /// Set when the constructor or Load catches an exception and calls Application.Exit.
        /// </summary>
        private bool _mustExit4Error = false;
        /// <summary>
        /// When true, the next poll that finds the service Running reads the demo flag from the
        /// licence and then clears this flag. Stopping or pausing the service sets it again so the
        /// licence is re-read on the next run.
        /// </summary>
        private bool _readDemoMode = true;
        /// <summary>
        /// When true, a running alarm shows the hidden window again on every poll.
        /// </summary>
        private bool _repeatAlarm = true;
        /// <summary>
        /// Value of the DB_VERSION setting. It stays null when the setting is missing, and
        /// concatenating null adds nothing to the version caption.
        /// </summary>
        private string _dbVersion;

        #endregion

        #region Public properties

        /// <summary>
        /// Lets the creator of the form find out that start-up failed. Application.Exit does not
        /// stop the constructor from returning an instance.
        /// </summary>
        public bool MustExit4Error
        {
            get { return _mustExit4Error; }
        }

        #endregion Public properties

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the four timers created in InitializeComponent, so disposing it
            // releases them with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMonitor));
            this.gbstatus = new System.Windows.Forms.GroupBox();
            this.chkRepeatAlarmNotification = new System.Windows.Forms.CheckBox();
            this.lblAlarmStatus = new System.Windows.Forms.Label();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.pbAlarmStatus = new System.Windows.Forms.PictureBox();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.lblSite = new System.Windows.Forms.Label();
            this.pbSiteName = new System.Windows.Forms.PictureBox();
            this.lblDataAcquisition = new System.Windows.Forms.Label();
            this.lblService = new System.Windows.Forms.Label();
            this.pbDataAcquisitionStatus = new System.Windows.Forms.PictureBox();
            this.pbServiceStatus = new System.Windows.Forms.PictureBox();
            this.lblDataAcquisitionStatus = new System.Windows.Forms.Label();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.trmHide = new System.Windows.Forms.Timer(this.components);
            this.lblSoftwareVersion = new System.Windows.Forms.Label();
            this.trmServiceStatus = new System.Windows.Forms.Timer(this.components);
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.trmAnimation = new System.Windows.Forms.Timer(this.components);
            this.trmAlarm = new System.Windows.Forms.Timer(this.components);
            this.pnlSoftwareVersion = new System.Windows.Forms.Panel();
            this.lblDemoMode = new System.Windows.Forms.Label();
            this.gbstatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlarmStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSiteName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataAcquisitionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pnlSoftwareVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbstatus
            // 
            this.gbstatus.Controls.Add(this.chkRepeatAlarmNotification);
            this.gbstatus.Controls.Add(this.lblAlarmStatus);
            this.gbstatus.Controls.Add(this.lblAlarm);
            this.gbstatus.Controls.Add(this.pbAlarmStatus);
            this.gbstatus.Controls.Add(this.lblSiteName);
            this.gbstatus.Controls.Add(this.lblSite);
            this.gbstatus.Controls.Add(this.pbSiteName);
            this.gbstatus.Controls.Add(this.lblDataAcquisition);
            this.gbstatus.Controls.Add(this.lblService);
            this.gbstatus.Controls.Add(this.pbDataAcquisitionStatus);
            this.gbstatus.Controls.Add(this.pbServiceStatus);
            this.gbstatus.Controls.Add(this.lblDataAcquisitionStatus);
            this.gbstatus.Controls.Add(this.lblServiceStatus);
            this.gbstatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbstatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbstatus.Location = new System.Drawing.Point(0, 87);
            this.gbstatus.Name = "gbstatus";
            this.gbstatus.Size = new System.Drawing.Size(294, 291);
            this.gbstatus.TabIndex = 3;
            this.gbstatus.TabStop = false;
            this.gbstatus.Text = "gbStatus";
            // 
            // chkRepeatAlarmNotification
            // 
            this.chkRepeatAlarmNotification.Checked = true;
            this.chkRepeatAlarmNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRepeatAlarmNotification.Location = new System.Drawing.Point(14, 270);
            this.chkRepeatAlarmNotification.Name = "chkRepeatAlarmNotification";
            this.chkRepeatAlarmNotification.Size = new System.Drawing.Size(268, 17);
            this.chkRepeatAlarmNotification.TabIndex = 12;
            this.chkRepeatAlarmNotification.Text = "chkRepeatAlarmNotification";
            this.chkRepeatAlarmNotification.UseVisualStyleBackColor = true;
            this.chkRepeatAlarmNotification.CheckedChanged += new System.EventHandler(this.chkRepeatAlarmNotification_CheckedChanged);
            // 
            // lblAlarmStatus
            // 
            this.lblAlarmStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmStatus.Location = new System.Drawing.Point(91, 235);
            this.lblAlarmStatus.Name = "lblAlarmStatus";
            this.lblAlarmStatus.Size = new System.Drawing.Size(172, 13);
            this.lblAlarmStatus.TabIndex = 11;
            this.lblAlarmStatus.Text = "lblAlarmStatus";
            // 
            // lblAlarm
            // 
            this.lblAlarm.ForeColor = System.Drawing.Color.DimGray;
            this.lblAlarm.Location = new System.Drawing.Point(91, 220);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(172, 13);
            this.lblAlarm.TabIndex = 10;
            this.lblAlarm.Text = "lblAlarm";
            // 
            // pbAlarmStatus
            // 
            this.pbAlarmStatus.InitialImage = null;
            this.pbAlarmStatus.Location = new System.Drawing.Point(14, 220);
            this.pbAlarmStatus.Name = "pbAlarmStatus";
            this.pbAlarmStatus.Size = new System.Drawing.Size(22, 22);
            this.pbAlarmStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbAlarmStatus.TabIndex = 9;
            this.pbAlarmStatus.TabStop = false;
            this.pbAlarmStatus.WaitOnLoad = true;
            // 
            // lblSiteName
            // 
            this.lblSiteName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSiteName.Location = new System.Drawing.Point(91, 52);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(172, 13);
            this.lblSiteName.TabIndex = 8;
            this.lblSiteName.Text = "lblSiteName";
            // 
            // lblSite
            // 
            this.lblSite.ForeColor = System.Drawing.Color.DimGray;
            this.lblSite.Location = new System.Drawing.Point(91, 37);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(172, 13);
            this.lblSite.TabIndex = 7;
            this.lblSite.Text = "lblSite";
            // 
            // pbSiteName
            // 
            this.pbSiteName.Location = new System.Drawing.Point(14, 37);
            this.pbSiteName.Name = "pbSiteName";
            this.pbSiteName.Size = new System.Drawing.Size(22, 22);
            this.pbSiteName.TabIndex = 6;
            this.pbSiteName.TabStop = false;
            // 
            // lblDataAcquisition
            // 
            this.lblDataAcquisition.ForeColor = System.Drawing.Color.DimGray;
            this.lblDataAcquisition.Location = new System.Drawing.Point(91, 158);
            this.lblDataAcquisition.Name = "lblDataAcquisition";
            this.lblDataAcquisition.Size = new System.Drawing.Size(172, 13);
            this.lblDataAcquisition.TabIndex = 2;
            this.lblDataAcquisition.Text = "lblDataAcquisition";
            this.lblDataAcquisition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblService
            // 
            this.lblService.ForeColor = System.Drawing.Color.DimGray;
            this.lblService.Location = new System.Drawing.Point(91, 102);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(172, 13);
            this.lblService.TabIndex = 0;
            this.lblService.Text = "lblService";
            this.lblService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbDataAcquisitionStatus
            // 
            this.pbDataAcquisitionStatus.Location = new System.Drawing.Point(14, 158);
            this.pbDataAcquisitionStatus.Name = "pbDataAcquisitionStatus";
            this.pbDataAcquisitionStatus.Size = new System.Drawing.Size(22, 22);
            this.pbDataAcquisitionStatus.TabIndex = 5;
            this.pbDataAcquisitionStatus.TabStop = false;
            this.pbDataAcquisitionStatus.WaitOnLoad = true;
            // 
            // pbServiceStatus
            // 
            this.pbServiceStatus.Location = new System.Drawing.Point(14, 102);
            this.pbServiceStatus.Name = "pbServiceStatus";
            this.pbServiceStatus.Size = new System.Drawing.Size(68, 22);
            this.pbServiceStatus.TabIndex = 4;
            this.pbServiceStatus.TabStop = false;
            this.pbServiceStatus.WaitOnLoad = true;
            // 
            // lblDataAcquisitionStatus
            // 
            this.lblDataAcquisitionStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataAcquisitionStatus.Location = new System.Drawing.Point(91, 173);
            this.lblDataAcquisitionStatus.Name = "lblDataAcquisitionStatus";
            this.lblDataAcquisitionStatus.Size = new System.Drawing.Size(172, 13);
            this.lblDataAcquisitionStatus.TabIndex = 3;
            this.lblDataAcquisitionStatus.Text = "lblDataAcquisitionStatus";
            this.lblDataAcquisitionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceStatus.Location = new System.Drawing.Point(91, 117);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(172, 13);
            this.lblServiceStatus.TabIndex = 1;
            this.lblServiceStatus.Text = "lblServiceStatus";
            this.lblServiceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trmHide
            // 
            this.trmHide.Interval = 10;
            this.trmHide.Tick += new System.EventHandler(this.trmHide_Tick);
            // 
            // lblSoftwareVersion
            // 
            this.lblSoftwareVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSoftwareVersion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoftwareVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSoftwareVersion.Location = new System.Drawing.Point(0, 0);
            this.lblSoftwareVersion.Name = "lblSoftwareVersion";
            this.lblSoftwareVersion.Size = new System.Drawing.Size(294, 23);
            this.lblSoftwareVersion.TabIndex = 5;
            this.lblSoftwareVersion.Text = "lblSoftwareVersion";
            this.lblSoftwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trmServiceStatus
            // 
            this.trmServiceStatus.Interval = 3000;
            this.trmServiceStatus.Tick += new System.EventHandler(this.trmServiceStatus_Tick);
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLogo.Location = new System.Drawing.Point(0, 0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(294, 48);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLogo.TabIndex = 1;
            this.pbLogo.TabStop = false;
            // 
            // trmAnimation
            // 
            this.trmAnimation.Interval = 300;
            this.trmAnimation.Tick += new System.EventHandler(this.trmAnimation_Tick);
            // 
            // trmAlarm
            // 
            this.trmAlarm.Interval = 300;
            this.trmAlarm.Tick += new System.EventHandler(this.trmAlarm_Tick);
            // 
            // pnlSoftwareVersion
            // 
            this.pnlSoftwareVersion.Controls.Add(this.lblDemoMode);
            this.pnlSoftwareVersion.Controls.Add(this.lblSoftwareVersion);
            this.pnlSoftwareVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSoftwareVersion.Location = new System.Drawing.Point(0, 48);
            this.pnlSoftwareVersion.Name = "pnlSoftwareVersion";
            this.pnlSoftwareVersion.Size = new System.Drawing.Size(294, 39);
            this.pnlSoftwareVersion.TabIndex = 6;
            // 
            // lblDemoMode
            // 
            this.lblDemoMode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDemoMode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDemoMode.ForeColor = System.Drawing.Color.Red;
            this.lblDemoMode.Location = new System.Drawing.Point(0, 26);
            this.lblDemoMode.Name = "lblDemoMode";
            this.lblDemoMode.Size = new System.Drawing.Size(294, 13);
            this.lblDemoMode.TabIndex = 6;
            this.lblDemoMode.Text = "lblDemoMode";
            this.lblDemoMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDemoMode.Visible = false;
            // 
            // frmMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(294, 378);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.pnlSoftwareVersion);
            this.Controls.Add(this.gbstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMonitor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Renvora Monitor";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMonitor_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMonitor_FormClosing);
            this.gbstatus.ResumeLayout(false);
            this.gbstatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlarmStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSiteName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataAcquisitionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pnlSoftwareVersion.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructors
        public frmMonitor()
        {
            
            // Any exception during start-up is shown in a message box, recorded in
            // _mustExit4Error, and ends the application through Application.Exit.
            try
            {
                // Required for Windows Form Designer support
                this.InitializeComponent();

                // Establezco el tipo de Business Managers (Supervisor y/o Scheduler)
                SupervisorManager.Type = ManagerType.BusinessObject;
                // The manager types are set here, before any poll reads
                // SupervisorManager.Instance, SchedulerManager.Instance or
                // LicenceManager.Instance.
                SchedulerManager.Type = ManagerType.BusinessObject;

                LicenceManager.Type = ManagerType.BusinessObject;
                
                GenericSetting genericSetting = GenericSettingsManager.GetGenericSetting("ServerLanguage");
                // 44 is used when the ServerLanguage setting is absent. A value that is not
                // numeric makes Convert.ToInt32 throw, which lands in the catch below.
                int languageID = 44;
                if (genericSetting != null)
                    languageID = Convert.ToInt32(genericSetting.Value);
                // Leo el idioma configurado en el servidor
                _cultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(languageID);

                // Leo la versión de la base de datos
                genericSetting = GenericSettingsManager.GetGenericSetting("DB_VERSION");
                // DB_VERSION is optional; _dbVersion is left null when it is absent.
                if (genericSetting != null)
                    _dbVersion = genericSetting.Value;

                // Notify executing in System Tray
                this._systemTrayNotifyIcon = new SystemTrayNotifyIcon(null, true,
                                                         this.Text,
                                                         new System.Drawing.Icon(Application.StartupPath + "\\" + "Resources\\ServiceNone.ico"),
                                                         _cultureCode);
                // The tray balloon is shown for 2000 ms with a localized message.
                _systemTrayNotifyIcon.ShowBalloonTipInfo(2000, this.Text, DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.IsExecutingInSystemTray));
                // Tray menu choices are routed to TrayIcon_OnMenuItemChanged.
                _systemTrayNotifyIcon.OnMenuItemChanged += new SystemTrayNotifyIcon.MenuItemChanged(TrayIcon_OnMenuItemChanged);
            }
            catch (Exception exc)
            {
                // Reached for any start-up failure, including a missing ServiceNone.ico under the
                // Resources folder.
                MessageBox.Show(exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _mustExit4Error = true;
                Application.Exit();
            }
        }
        #endregion

        /// <summary>
        /// The tray menu reports item 1 for Restore and item 2 for Exit; any other value is
        /// ignored.
        /// </summary>
        private void TrayIcon_OnMenuItemChanged(object sender, SystemTrayNotificationEventArgs e)
        {
            try
            {
                switch (e.MenuItem)
                {
                    case 1: // Restore
                        // The window is restored, shown and brought to the foreground. DoEvents
                        // then processes pending messages so the window repaints at once.
                        this.WindowState = FormWindowState.Normal;
                        this.Show();
                        SingleProgramInstance.SetForegroundWindow(this.Handle);
                        Application.DoEvents();
                        break;
                    case 2: // Exit
                        // _exitFlag must be set before Close, otherwise FormClosing would cancel
                        // the close and only hide the window. The tray icon is then hidden and
                        // disposed so it does not remain in the tray.
                        _serviceReady = false;
                        _exitFlag = true;
                        this.Close();
                        _systemTrayNotifyIcon.Visibility = false;
                        _systemTrayNotifyIcon.Dispose();
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A Windows shutdown always lets the window close, so the session end is not held up.
            if (e.CloseReason == CloseReason.WindowsShutDown) _exitFlag = true;
            // For any other close reason without _exitFlag, the window only hides and keeps
            // running in the tray.
            if (_exitFlag == false)
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        private void frmMonitor_Load(object sender, EventArgs e)
        {
            try
            {
                // The first trmHide tick follows about 10 ms after the message loop starts.
                trmHide.Enabled = true;
                this.Text = "Renvora Monitor";
                // The shared SupervisorStatus is reset to the initial statuses. This makes the
                // dictionary constants and image paths read below describe the starting state.
                SupervisorStatus.Update(ServiceStatus.Unknown, DataAcquisitionStatus.Stopped, AlarmsStatus.Unknown, SchedulerStatus.Stopped);

                // Versión del Software
                lblSoftwareVersion.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.SoftwareVersion) + " " + _dbVersion + " " + " SP2";
                // The caption is set now, but the label remains invisible until the licence
                // reports demo mode.
                lblDemoMode.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.DemoMode);

                // Image to display in the frame. The image filename
                // is configured in the Dictionary section for
                // the current Supervisor Status.
                pbLogo.ImageLocation = Application.StartupPath + SupervisorStatus.RenvoraLogoWindowsImagePath;

                // Status of the Supervisor
                gbstatus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.Status);

                // The site name itself stays empty until a poll reads it from the supervisor.
                lblSite.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.Site);

                // The name of the computer (empty uwhile the
                // Renvora Service is not running and controlled).
                lblSiteName.Text = string.Empty;

                // Image to display the status of the computer.
                // The image filename is configured in the Dictionary section for
                // the current Supervisor Status.
                pbSiteName.ImageLocation = Application.StartupPath + SupervisorStatus.ComputerNameWindowsImagePath;

                // Service in execution section
                lblService.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.Service);

                // Text and image describing the status of the service.
                // The image filename is configured in the Dictionary section for
                // the current Supervisor Status.
                lblServiceStatus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, SupervisorStatus.ServiceStatusDictionaryConst);
                // Backslashes in the built path are turned into forward slashes before the path is
                // used as an ImageLocation. The other status pictures follow the same pattern.
                pbServiceStatus.ImageLocation = (Application.StartupPath + SupervisorStatus.ServiceStatusWindowsImagePath).Replace('\\', '/');

                // Data acquisition in execution section
                lblDataAcquisition.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.DataAcquisition);

                // Test and image describing the status of data acquisition.
                // The image filename is configured in the Dictionary section for
                // the current Supervisor Status.
                lblDataAcquisitionStatus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, SupervisorStatus.DataAcquisitionStatusDictionaryConst);
                pbDataAcquisitionStatus.ImageLocation = (Application.StartupPath + SupervisorStatus.DataAcquisitionStatusWindowsImagePath).Replace('\\', '/');

                // Alarm section
                lblAlarm.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.Alarm);

                // Text and image describing the status of the alarm.
                // The image filename is configured in the Dictionary section for
                // the current Supervisor Status.
                lblAlarmStatus.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, SupervisorStatus.AlarmStatusDictionaryConst);
                pbAlarmStatus.ImageLocation = (Application.StartupPath + SupervisorStatus.AlarmStatusWindowsImagePath).Replace('\\', '/');

                // Repeat Alarm Notification
                chkRepeatAlarmNotification.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.RepeatAlarmNotification);
            }
            catch (Exception exc)
            {
                // A failure in Load also sets _exitFlag, so the close caused by Application.Exit
                // is not cancelled by FormClosing.
                MessageBox.Show(exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _mustExit4Error = true;
                _exitFlag = true;
                Application.Exit();
            }
        }

        private void trmHide_Tick(object sender, EventArgs e)
        {
            // The window shown by the normal start is hidden immediately, so the monitor starts in
            // the tray.
            this.Hide();
            this.Opacity = 1;
            this.WindowState = FormWindowState.Normal;
            // The timer is disabled and disposed so this start-up step runs only once.
            trmHide.Enabled = false;
            trmHide.Dispose();

            // The service control manager is asked for the service state once before periodic
            // polling begins.
            ServiceController service = new ServiceController("Ixvoto.Renvora.Service");
            try
            {
                if (service != null)
                {
                    // If the service is already running, a poll runs at once instead of waiting
                    // 3000 ms. Otherwise only the initial status images are drawn.
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        _serviceReady = true;
                        this.trmServiceStatus_Tick(this, null);
                    }
                    else
                    {
                        this.SetImagesStatus();
                    }
                    // Polling is started whatever state the service was in.
                    trmServiceStatus.Enabled = true;
                }
            }
            catch (InvalidOperationException)
            {
                // Reading Status throws InvalidOperationException when the service cannot be found
                // or opened. The default statuses are then drawn and polling still starts, so a
                // later install is picked up.
                this.SetImagesStatus();
                trmServiceStatus.Enabled = true;
            }
            finally
            {
                if (service != null) service.Dispose();
            }
        }

        /// <summary>
        /// Each poll maps the operating system service state onto the status fields. When the
        /// service is running, it refines those fields with SupervisorManager and SchedulerManager
        /// and then redraws through SetImagesStatus.
        /// </summary>
        private void trmServiceStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                // A fresh controller is created for every poll, so Status reflects the current
                // state, and it is disposed in the finally block.
                ServiceController service = new ServiceController("Ixvoto.Renvora.Service");
                try
                {
                    if (service != null)
                    {
                        switch (service.Status)
                        {
                            // For a stopped or paused service, every status is reset, both
                            // animations stop, and the demo flag is marked to be read again.
                            case ServiceControllerStatus.Stopped:
                            case ServiceControllerStatus.StopPending:
                            case ServiceControllerStatus.PausePending:
                            case ServiceControllerStatus.Paused:
                                _serviceReady = false;
                                _serviceStatus = ServiceStatus.Stopped;
                                _dataAcquisitionStatus = DataAcquisitionStatus.Stopped;
                                _alarmStatus = AlarmsStatus.Unknown;
                                _schedulerStatus = SchedulerStatus.Stopped;
                                trmAnimation.Enabled = false;
                                trmAlarm.Enabled = false;
                                _readDemoMode = true;
                                break;
                            // A service that is starting or continuing is shown as Stopping with
                            // the service animation running, so the tray icon and the service
                            // picture cycle frames.
                            case ServiceControllerStatus.StartPending:
                            case ServiceControllerStatus.ContinuePending:
                                _serviceReady = false;
                                _serviceStatus = ServiceStatus.Stopping;
                                _dataAcquisitionStatus = DataAcquisitionStatus.Stopped;
                                _alarmStatus = AlarmsStatus.Unknown;
                                _schedulerStatus = SchedulerStatus.Stopped;
                                trmAnimation.Enabled = true;
                                trmAlarm.Enabled = false;
                                break;
                            // Stopping here is only a provisional value. The block below replaces
                            // it with the service status reported by the supervisor.
                            case ServiceControllerStatus.Running:
                                _serviceReady = true;
                                _serviceStatus = ServiceStatus.Stopping;
                                _dataAcquisitionStatus = DataAcquisitionStatus.Stopped;
                                _alarmStatus = AlarmsStatus.Unknown;
                                _schedulerStatus = SchedulerStatus.Stopped;
                                break;
                            default:
                                // Any other service state is treated as unknown, with both
                                // animations off.
                                _serviceReady = false;
                                _serviceStatus = ServiceStatus.Unknown;
                                _dataAcquisitionStatus = DataAcquisitionStatus.Stopped;
                                _alarmStatus = AlarmsStatus.Unknown;
                                _schedulerStatus = SchedulerStatus.Stopped;
                                trmAnimation.Enabled = false;
                                trmAlarm.Enabled = false;
                                break;
                        }
                        if (_serviceReady == true)
                        {
                            // The site name is stored in SupervisorStatus and shown in the label.
                            SupervisorStatus.ComputerNameText = SupervisorManager.Instance.GetSiteName();
                            lblSiteName.Text = SupervisorStatus.ComputerNameText;
                            _serviceStatus = SupervisorManager.Instance.GetServiceStatus();
                            if (_serviceStatus == ServiceStatus.Running)
                            {
                                // Data acquisition is read only when the supervisor reports
                                // Running, and alarms only when acquisition is Running. For
                                // example, with service Running and acquisition Stopped, the alarm
                                // becomes Unknown and trmAlarm is switched off.
                                _dataAcquisitionStatus = SupervisorManager.Instance.GetDataAcquisitionStatus();
                                _alarmStatus = (_dataAcquisitionStatus == DataAcquisitionStatus.Running ? SupervisorManager.Instance.GetAlarmsStatus() : AlarmsStatus.Unknown);
                                _schedulerStatus = ((ISchedulerManager4Service)SchedulerManager.Instance).GetSchedulerStatus();
                                // The licence is read once per service run. _readDemoMode is then
                                // cleared, so later polls leave the label unchanged.
                                if (_readDemoMode == true)
                                {
                                    lblDemoMode.Visible = LicenceManager.Instance.GetLicensePermissions().DemoMode;
                                    _readDemoMode = false;
                                }
                            }
                            // A Stopping status from the supervisor starts the service animation.
                            // trmAnimation_Tick stops it again once the status changes.
                            if (_serviceStatus == ServiceStatus.Stopping)
                            {
                                trmAnimation.Enabled = true;
                            }
                            // The alarm animation follows the alarm status. While an alarm runs
                            // and the box is checked, a hidden window reappears on each 3000 ms
                            // poll.
                            trmAlarm.Enabled = (_alarmStatus == AlarmsStatus.Running);
                            if (_alarmStatus == AlarmsStatus.Running && !this.Visible && _repeatAlarm) this.Show();
                        }
                        else
                        {
                            // The supervisor instance is reset whenever the service is not ready,
                            // so the next ready poll starts with a new one.
                            SupervisorManager.ResetInstance();
                        }
                    }
                }
                finally
                {
                    if (service != null) service.Dispose();
                }
                // Images are redrawn after every poll, after the controller has been disposed.
                this.SetImagesStatus();
            }
            catch (Exception)
            {
                // Any failure while querying the managers marks the service not ready and resets
                // the supervisor. It then redraws with the statuses the switch had already set.
                _serviceReady = false;
                SupervisorManager.ResetInstance();
                this.SetImagesStatus();
            }
        }

        /// <summary>
        /// Copies the current status fields into SupervisorStatus and redraws the status texts,
        /// colours and pictures together with the tray icon and tooltip. Parts owned by a running
        /// animation timer are left untouched.
        /// </summary>
        private void SetImagesStatus()
        {
            // SupervisorStatus must be updated first, because every dictionary constant, image
            // path and highlight flag read below is derived from it.
            SupervisorStatus.Update(_serviceStatus, _dataAcquisitionStatus, _alarmStatus, _schedulerStatus);

            string dictionaryStratus;
            string dictionaryDataAcquisitionStatus;
            string dictionaryAlarmStatus;
            string trayIcon = Application.StartupPath + SupervisorStatus.TrayIconImagePath;
            string serviceStatus;
            string dataAcquisitionStatus;
            string alarmStatus;

            dictionaryStratus = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, SupervisorStatus.ServiceStatusDictionaryConst);
            serviceStatus = Application.StartupPath + SupervisorStatus.ServiceStatusWindowsImagePath;
            dictionaryDataAcquisitionStatus = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, SupervisorStatus.DataAcquisitionStatusDictionaryConst);
            dataAcquisitionStatus = Application.StartupPath + SupervisorStatus.DataAcquisitionStatusWindowsImagePath;
            dictionaryAlarmStatus = DictionaryFacade.GetDictionaryItem(_cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, SupervisorStatus.AlarmStatusDictionaryConst);
            alarmStatus = Application.StartupPath + SupervisorStatus.AlarmStatusWindowsImagePath;

            // The icon file is loaded only when its path changes and the service animation is off.
            // During the animation, trmAnimation_Tick sets the tray icon instead.
            if (_lastTrayIcon != trayIcon)
            {
                if (trmAnimation.Enabled == false)
                {
                    _systemTrayNotifyIcon.TrayNotifyIcon = new System.Drawing.Icon(trayIcon);
                    _lastTrayIcon = trayIcon;
                }
            }
            // The tooltip combines the window title with the localized service and data
            // acquisition statuses.
            _systemTrayNotifyIcon.TrayNotifyTooltipText = this.Text + " - "
                                                        + dictionaryStratus + " - "
                                                        + dictionaryDataAcquisitionStatus;

            lblServiceStatus.Text = dictionaryStratus;
            // A highlighted status is drawn in red and any other in black. The same rule applies
            // to the two labels below.
            lblServiceStatus.ForeColor = SupervisorStatus.ServiceStatusIsHighlighted ? Color.Red : Color.Black;
            // The service picture is skipped while the service animation is running.
            if (trmAnimation.Enabled == false)
            {
                pbServiceStatus.ImageLocation = serviceStatus.Replace('\\', '/');
            }

            lblDataAcquisitionStatus.Text = dictionaryDataAcquisitionStatus;
            lblDataAcquisitionStatus.ForeColor = SupervisorStatus.DataAcquistionStatusIsHighlighted ? Color.Red : Color.Black;
            // The data acquisition picture has no animation and is always refreshed.
            pbDataAcquisitionStatus.ImageLocation = dataAcquisitionStatus.Replace('\\', '/');

            lblAlarmStatus.Text = dictionaryAlarmStatus;
            lblAlarmStatus.ForeColor = SupervisorStatus.AlarmStatusIsHighlighted ? Color.Red : Color.Black;
            // The alarm picture is skipped while trmAlarm is animating it.
            if (trmAlarm.Enabled == false)
            {
                pbAlarmStatus.ImageLocation = alarmStatus.Replace('\\', '/');
            }
        }

        private void trmAnimation_Tick(object sender, EventArgs e)
        {
            string serviceAnimationStatus;
            string dataAcquisitionAnimationStatus;

            // Once the status is no longer Stopping, the animation stops itself and
            // SetImagesStatus draws the final images.
            if (_serviceStatus != ServiceStatus.Stopping)
            {
                trmAnimation.Enabled = false;
                this.SetImagesStatus();
                return;
            }
            
            // Both the tray icon frame and the service picture frame are chosen with the same step
            // counter, so they stay in step.
            serviceAnimationStatus = Application.StartupPath + StatusHelper.GetTrayIconAnimationStepImagePath(_serviceAnimationStep);
            dataAcquisitionAnimationStatus = Application.StartupPath + StatusHelper.GetServiceStatusAnimationStepImagePath(_serviceAnimationStep);
            _systemTrayNotifyIcon.TrayNotifyIcon = new System.Drawing.Icon(serviceAnimationStatus);
            pbServiceStatus.ImageLocation = dataAcquisitionAnimationStatus.Replace('\\', '/');
            // The step runs 1, 2, 3, 4 and then back to 1.
            if (++_serviceAnimationStep > 4) _serviceAnimationStep = 1;
        }

        private void trmAlarm_Tick(object sender, EventArgs e)
        {
            string alarmAnimationStatus;

            // The alarm animation stops itself unless both the service and data acquisition are
            // Running, and the static alarm image is then redrawn.
            if (!(_serviceStatus == ServiceStatus.Running && _dataAcquisitionStatus == DataAcquisitionStatus.Running))
            {
                trmAlarm.Enabled = false;
                this.SetImagesStatus();
                return;
            }

            alarmAnimationStatus = Application.StartupPath + StatusHelper.GetAlarmStatusAnimationStepImagePath(_alarmsAnimationStep);
            pbAlarmStatus.ImageLocation = alarmAnimationStatus.Replace('\\', '/');
            // The alarm step runs from 1 to 6 and then wraps to 1.
            if (++_alarmsAnimationStep > 6) _alarmsAnimationStep = 1;
        }

        private void chkRepeatAlarmNotification_CheckedChanged(object sender, EventArgs e)
        {
            // Read by each poll to decide whether a running alarm re-shows the hidden window.
            _repeatAlarm = this.chkRepeatAlarmNotification.Checked;
        }
    }
}
