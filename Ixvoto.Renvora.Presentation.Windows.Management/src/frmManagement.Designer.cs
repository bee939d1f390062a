namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    public partial class frmManagement : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Metodi generati dalla finestra di progettazione

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManagement));
            this.lblSoftwareVersion = new System.Windows.Forms.Label();
            this.trmServiceStatus = new System.Windows.Forms.Timer(this.components);
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.gbstatus = new System.Windows.Forms.GroupBox();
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
            this.trmAnimation = new System.Windows.Forms.Timer(this.components);
            this.trmAlarm = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDemoMode = new System.Windows.Forms.Label();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.tbcManagement = new System.Windows.Forms.TabControl();
            this.tbpApplicationServer = new System.Windows.Forms.TabPage();
            this.gbEvents = new System.Windows.Forms.GroupBox();
            this.tsServiceTrace = new System.Windows.Forms.ToolStrip();
            this.btnRefreshEvent = new System.Windows.Forms.ToolStripButton();
            this.btnClearEvent = new System.Windows.Forms.ToolStripButton();
            this.btnFilterEvent = new System.Windows.Forms.ToolStripButton();
            this.btnClearFilterEvent = new System.Windows.Forms.ToolStripButton();
            this.btnExportEvent = new System.Windows.Forms.ToolStripButton();
            this.lvTrace = new System.Windows.Forms.ListView();
            this.chSeverity = new System.Windows.Forms.ColumnHeader();
            this.chTimestamp = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.gbAction = new System.Windows.Forms.GroupBox();
            this.lblStartStopStep5 = new System.Windows.Forms.Label();
            this.pbStartStopStep5 = new System.Windows.Forms.PictureBox();
            this.pbStartStopStep4 = new System.Windows.Forms.PictureBox();
            this.pbStartStopStep3 = new System.Windows.Forms.PictureBox();
            this.pbStartStopStep2 = new System.Windows.Forms.PictureBox();
            this.pbStartStopStep1 = new System.Windows.Forms.PictureBox();
            this.lblStartStopStep4 = new System.Windows.Forms.Label();
            this.lblStartStopStep3 = new System.Windows.Forms.Label();
            this.lblStartStopStep2 = new System.Windows.Forms.Label();
            this.lblStartStopStep1 = new System.Windows.Forms.Label();
            this.btnStartStopService = new System.Windows.Forms.Button();
            this.tbpGeneral = new System.Windows.Forms.TabPage();
            this.tsGeneral = new System.Windows.Forms.ToolStrip();
            this.btnSaveGeneral = new System.Windows.Forms.ToolStripButton();
            this.btnRestoreGeneral = new System.Windows.Forms.ToolStripButton();
            this.btnUndoGeneral = new System.Windows.Forms.ToolStripButton();
            this.gbSchedulerSettings = new System.Windows.Forms.GroupBox();
            this.btnChooseReportDirectory = new System.Windows.Forms.Button();
            this.txtReportDirectory = new System.Windows.Forms.TextBox();
            this.lblReportDirectory = new System.Windows.Forms.Label();
            this.gbDatabaseSchedulerSettings = new System.Windows.Forms.GroupBox();
            this.lblTemp3 = new System.Windows.Forms.Label();
            this.lblAcquisition = new System.Windows.Forms.Label();
            this.lblConfiguration = new System.Windows.Forms.Label();
            this.lblTemp1 = new System.Windows.Forms.Label();
            this.lblTemp2 = new System.Windows.Forms.Label();
            this.lblAllowed = new System.Windows.Forms.Label();
            this.btnChooseBackupDirectory = new System.Windows.Forms.Button();
            this.ckEnablePeriodicDatabaseBackup = new System.Windows.Forms.CheckBox();
            this.txtBackupDirectory = new System.Windows.Forms.TextBox();
            this.lblBackupDirectory = new System.Windows.Forms.Label();
            this.txtDatabaseSizeAcquisition = new System.Windows.Forms.TextBox();
            this.txtDatabaseSizeConfiguration = new System.Windows.Forms.TextBox();
            this.lblDatabaseSize = new System.Windows.Forms.Label();
            this.gbPlantIdentification = new System.Windows.Forms.GroupBox();
            this.lblPlantNameComment = new System.Windows.Forms.Label();
            this.txtPlantDescription = new System.Windows.Forms.TextBox();
            this.lblPlantDescription = new System.Windows.Forms.Label();
            this.txtPlantName = new System.Windows.Forms.TextBox();
            this.lblPlantName = new System.Windows.Forms.Label();
            this.gbApplicationSettings = new System.Windows.Forms.GroupBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.txtTempDataStorage = new System.Windows.Forms.TextBox();
            this.lblTempDataStorage = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblSystemLanguage = new System.Windows.Forms.Label();
            this.txtServiceStartupTimeout = new System.Windows.Forms.TextBox();
            this.lblServiceStartupTimeoutDesc = new System.Windows.Forms.Label();
            this.cbLanguages = new System.Windows.Forms.ComboBox();
            this.tbpNetworks = new System.Windows.Forms.TabPage();
            this.gbAlarmDelay = new System.Windows.Forms.GroupBox();
            this.lblHour = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAlarmDelayAllowed = new System.Windows.Forms.Label();
            this.txtAlarmDelay = new System.Windows.Forms.TextBox();
            this.lblAlarmDelay = new System.Windows.Forms.Label();
            this.gbUDPPorts = new System.Windows.Forms.GroupBox();
            this.txtModbusUdpPort = new System.Windows.Forms.TextBox();
            this.lblModbusUdpPort = new System.Windows.Forms.Label();
            this.txtMicronetUdpPort = new System.Windows.Forms.TextBox();
            this.lblMicronetUdpPort = new System.Windows.Forms.Label();
            this.gbDataAcquisitionIntervals = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpFlush = new System.Windows.Forms.DateTimePicker();
            this.lblFlushData = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpHistorical = new System.Windows.Forms.DateTimePicker();
            this.dtpTemporary = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIntervalsAllowed = new System.Windows.Forms.Label();
            this.lblHistorical = new System.Windows.Forms.Label();
            this.lblTemporary = new System.Windows.Forms.Label();
            this.gbPollingCycle = new System.Windows.Forms.GroupBox();
            this.lblSec4 = new System.Windows.Forms.Label();
            this.lblSec3 = new System.Windows.Forms.Label();
            this.lblSec2 = new System.Windows.Forms.Label();
            this.lblSec = new System.Windows.Forms.Label();
            this.txtAlarms = new System.Windows.Forms.TextBox();
            this.lblAlarms = new System.Windows.Forms.Label();
            this.txtStates = new System.Windows.Forms.TextBox();
            this.lblStates = new System.Windows.Forms.Label();
            this.txtDigitalInputs = new System.Windows.Forms.TextBox();
            this.lblDigitalInputs = new System.Windows.Forms.Label();
            this.txtAnalogInputs = new System.Windows.Forms.TextBox();
            this.lblAnalogInputs = new System.Windows.Forms.Label();
            this.gbLanAdapterIPSettings = new System.Windows.Forms.GroupBox();
            this.btnRemoveIPAddress = new System.Windows.Forms.Button();
            this.lbIPAddress = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddIPAddress = new System.Windows.Forms.Button();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.pnIP = new System.Windows.Forms.Panel();
            this.lblTemp5 = new System.Windows.Forms.Label();
            this.lblTemp6 = new System.Windows.Forms.Label();
            this.lblTemp7 = new System.Windows.Forms.Label();
            this.txtIPPart4 = new System.Windows.Forms.TextBox();
            this.txtIPPart3 = new System.Windows.Forms.TextBox();
            this.txtIPPart2 = new System.Windows.Forms.TextBox();
            this.txtIPPart1 = new System.Windows.Forms.TextBox();
            this.gbComPortsScan = new System.Windows.Forms.GroupBox();
            this.lblTemp4 = new System.Windows.Forms.Label();
            this.lblComAllowed = new System.Windows.Forms.Label();
            this.lblPortEnd = new System.Windows.Forms.Label();
            this.txtComEndTo = new System.Windows.Forms.TextBox();
            this.lblComEndTo = new System.Windows.Forms.Label();
            this.lblPortStart = new System.Windows.Forms.Label();
            this.txtComStartFrom = new System.Windows.Forms.TextBox();
            this.lblComStartFrom = new System.Windows.Forms.Label();
            this.tsNetwoks = new System.Windows.Forms.ToolStrip();
            this.btnSaveNetworks = new System.Windows.Forms.ToolStripButton();
            this.btnRestoreNetworks = new System.Windows.Forms.ToolStripButton();
            this.btnUndoNetworks = new System.Windows.Forms.ToolStripButton();
            this.button8 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.tbpFieldBus = new System.Windows.Forms.TabPage();
            this.tsFieldBus = new System.Windows.Forms.ToolStrip();
            this.btnSaveFieldBus = new System.Windows.Forms.ToolStripButton();
            this.btnRestoreFieldBus = new System.Windows.Forms.ToolStripButton();
            this.btnUndoFieldBus = new System.Windows.Forms.ToolStripButton();
            this.gbAdapterProfiles = new System.Windows.Forms.GroupBox();
            this.txtFactor5LanRadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor4LanRadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor3LanRadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor2LanRadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor1LanRadioAdapter = new System.Windows.Forms.TextBox();
            this.txtRetryLanRadioAdapter = new System.Windows.Forms.TextBox();
            this.lblLanRadioAdapter = new System.Windows.Forms.Label();
            this.txtFactor5LanWiFiAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor4LanWiFiAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor3LanWiFiAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor2LanWiFiAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor1LanWiFiAdapter = new System.Windows.Forms.TextBox();
            this.txtRetryLanWiFiAdapter = new System.Windows.Forms.TextBox();
            this.lblLanWiFiAdapter = new System.Windows.Forms.Label();
            this.txtFactor5LanAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor4LanAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor3LanAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor2LanAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor1LanAdapter = new System.Windows.Forms.TextBox();
            this.txtRetryLanAdapter = new System.Windows.Forms.TextBox();
            this.lblLanAdapter = new System.Windows.Forms.Label();
            this.txtFactor5SmartAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor4SmartAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor3SmartAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor2SmartAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor1SmartAdapter = new System.Windows.Forms.TextBox();
            this.txtRetrySmartAdapter = new System.Windows.Forms.TextBox();
            this.lblSmartAdapter = new System.Windows.Forms.Label();
            this.txtFactor5RadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor4RadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor3RadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor2RadioAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor1RadioAdapter = new System.Windows.Forms.TextBox();
            this.txtRetryRadioAdapter = new System.Windows.Forms.TextBox();
            this.lblRadioAdapter = new System.Windows.Forms.Label();
            this.txtFactor5BusAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor4BusAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor3BusAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor2BusAdapter = new System.Windows.Forms.TextBox();
            this.txtFactor1BusAdapter = new System.Windows.Forms.TextBox();
            this.lblFactors = new System.Windows.Forms.Label();
            this.lblRetryNumber = new System.Windows.Forms.Label();
            this.txtRetryBusAdapter = new System.Windows.Forms.TextBox();
            this.lblBusAdapter = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.tbpDatabase = new System.Windows.Forms.TabPage();
            this.gbImportCustomStateAndAlarm = new System.Windows.Forms.GroupBox();
            this.btnImportCustomStateAndAlarm = new System.Windows.Forms.Button();
            this.gbScriptExecution = new System.Windows.Forms.GroupBox();
            this.btnExecuteScript = new System.Windows.Forms.Button();
            this.btnLoadScript = new System.Windows.Forms.Button();
            this.lblResultScript = new System.Windows.Forms.Label();
            this.txtScript = new System.Windows.Forms.TextBox();
            this.gbDatabaseCleanUp = new System.Windows.Forms.GroupBox();
            this.pbCleanUpStep3 = new System.Windows.Forms.PictureBox();
            this.pbCleanUpStep2 = new System.Windows.Forms.PictureBox();
            this.lblCleanUpStep3 = new System.Windows.Forms.Label();
            this.lblCleanUpStep2 = new System.Windows.Forms.Label();
            this.pbCleanUpStep1 = new System.Windows.Forms.PictureBox();
            this.lblCleanUpStep1 = new System.Windows.Forms.Label();
            this.btnCleanUpStep3 = new System.Windows.Forms.Button();
            this.btnCleanUpStep2 = new System.Windows.Forms.Button();
            this.btnCleanUpStep1 = new System.Windows.Forms.Button();
            this.gbBackupExecution = new System.Windows.Forms.GroupBox();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.tbpSoftwareLicense = new System.Windows.Forms.TabPage();
            this.gbAdministratorPassword = new System.Windows.Forms.GroupBox();
            this.txtConfirmNewPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.btnUpdatePassword = new System.Windows.Forms.Button();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.tsSoftwareLicense = new System.Windows.Forms.ToolStrip();
            this.btnUndoSoftwareLicense = new System.Windows.Forms.ToolStripButton();
            this.gbLicenseConversionTBD = new System.Windows.Forms.GroupBox();
            this.btnConvertLicense = new System.Windows.Forms.Button();
            this.txtNewLicense = new System.Windows.Forms.TextBox();
            this.lblNewLicense = new System.Windows.Forms.Label();
            this.gbLicenseUpgrade = new System.Windows.Forms.GroupBox();
            this.btnLicenseUpgrade = new System.Windows.Forms.Button();
            this.txtNewSerialNumber = new System.Windows.Forms.TextBox();
            this.lblNewBluCard = new System.Windows.Forms.Label();
            this.txtCurrentSerialNumber = new System.Windows.Forms.TextBox();
            this.lblOldBluCard = new System.Windows.Forms.Label();
            this.cbPCInterface = new System.Windows.Forms.ComboBox();
            this.lblPCICard = new System.Windows.Forms.Label();
            this.imglActionStatus = new System.Windows.Forms.ImageList(this.components);
            this.epComStartFrom = new System.Windows.Forms.ErrorProvider(this.components);
            this.epComEndTo = new System.Windows.Forms.ErrorProvider(this.components);
            this.epTemporary = new System.Windows.Forms.ErrorProvider(this.components);
            this.epHistorical = new System.Windows.Forms.ErrorProvider(this.components);
            this.epIP = new System.Windows.Forms.ErrorProvider(this.components);
            this.epPlantName = new System.Windows.Forms.ErrorProvider(this.components);
            this.epServiceStartupTimeout = new System.Windows.Forms.ErrorProvider(this.components);
            this.epTempDataStorage = new System.Windows.Forms.ErrorProvider(this.components);
            this.epDatabaseSizeConfiguration = new System.Windows.Forms.ErrorProvider(this.components);
            this.epDatabaseSizeAcquisition = new System.Windows.Forms.ErrorProvider(this.components);
            this.epBackupDirectory = new System.Windows.Forms.ErrorProvider(this.components);
            this.epReportDirectory = new System.Windows.Forms.ErrorProvider(this.components);
            this.epBusAdapter = new System.Windows.Forms.ErrorProvider(this.components);
            this.epRadioAdapter = new System.Windows.Forms.ErrorProvider(this.components);
            this.epSmartAdapter = new System.Windows.Forms.ErrorProvider(this.components);
            this.epLanAdapter = new System.Windows.Forms.ErrorProvider(this.components);
            this.epLanWiFiAdapter = new System.Windows.Forms.ErrorProvider(this.components);
            this.epLanRadioAdapter = new System.Windows.Forms.ErrorProvider(this.components);
            this.epSoftwareLicense = new System.Windows.Forms.ErrorProvider(this.components);
            this.epOldPassword = new System.Windows.Forms.ErrorProvider(this.components);
            this.epNewPassword = new System.Windows.Forms.ErrorProvider(this.components);
            this.epConfirmNewPassword = new System.Windows.Forms.ErrorProvider(this.components);
            this.epMicronetUdpPort = new System.Windows.Forms.ErrorProvider(this.components);
            this.epModbusUdpPort = new System.Windows.Forms.ErrorProvider(this.components);
            this.epAlarmDelay = new System.Windows.Forms.ErrorProvider(this.components);
            this.epFlush = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.gbstatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlarmStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSiteName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataAcquisitionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceStatus)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.tbcManagement.SuspendLayout();
            this.tbpApplicationServer.SuspendLayout();
            this.gbEvents.SuspendLayout();
            this.tsServiceTrace.SuspendLayout();
            this.gbAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep1)).BeginInit();
            this.tbpGeneral.SuspendLayout();
            this.tsGeneral.SuspendLayout();
            this.gbSchedulerSettings.SuspendLayout();
            this.gbDatabaseSchedulerSettings.SuspendLayout();
            this.gbPlantIdentification.SuspendLayout();
            this.gbApplicationSettings.SuspendLayout();
            this.tbpNetworks.SuspendLayout();
            this.gbAlarmDelay.SuspendLayout();
            this.gbUDPPorts.SuspendLayout();
            this.gbDataAcquisitionIntervals.SuspendLayout();
            this.gbPollingCycle.SuspendLayout();
            this.gbLanAdapterIPSettings.SuspendLayout();
            this.pnIP.SuspendLayout();
            this.gbComPortsScan.SuspendLayout();
            this.tsNetwoks.SuspendLayout();
            this.tbpFieldBus.SuspendLayout();
            this.tsFieldBus.SuspendLayout();
            this.gbAdapterProfiles.SuspendLayout();
            this.tbpDatabase.SuspendLayout();
            this.gbImportCustomStateAndAlarm.SuspendLayout();
            this.gbScriptExecution.SuspendLayout();
            this.gbDatabaseCleanUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCleanUpStep3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCleanUpStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCleanUpStep1)).BeginInit();
            this.gbBackupExecution.SuspendLayout();
            this.tbpSoftwareLicense.SuspendLayout();
            this.gbAdministratorPassword.SuspendLayout();
            this.tsSoftwareLicense.SuspendLayout();
            this.gbLicenseConversionTBD.SuspendLayout();
            this.gbLicenseUpgrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epComStartFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epComEndTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epTemporary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epHistorical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epPlantName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epServiceStartupTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epTempDataStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epDatabaseSizeConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epDatabaseSizeAcquisition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epBackupDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epReportDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epBusAdapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epRadioAdapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epSmartAdapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epLanAdapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epLanWiFiAdapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epLanRadioAdapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epSoftwareLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epOldPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epConfirmNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epMicronetUdpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epModbusUdpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epAlarmDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epFlush)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSoftwareVersion
            // 
            this.lblSoftwareVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSoftwareVersion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoftwareVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lblSoftwareVersion.Location = new System.Drawing.Point(604, 16);
            this.lblSoftwareVersion.Name = "lblSoftwareVersion";
            this.lblSoftwareVersion.Size = new System.Drawing.Size(185, 52);
            this.lblSoftwareVersion.TabIndex = 5;
            this.lblSoftwareVersion.Text = "lblSoftwareVersion";
            this.lblSoftwareVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trmServiceStatus
            // 
            this.trmServiceStatus.Interval = 3000;
            this.trmServiceStatus.Tick += new System.EventHandler(this.trmServiceStatus_Tick);
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbLogo.InitialImage = null;
            this.pbLogo.Location = new System.Drawing.Point(3, 16);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(250, 52);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLogo.TabIndex = 7;
            this.pbLogo.TabStop = false;
            // 
            // gbstatus
            // 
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
            this.gbstatus.Location = new System.Drawing.Point(0, 482);
            this.gbstatus.Name = "gbstatus";
            this.gbstatus.Size = new System.Drawing.Size(792, 84);
            this.gbstatus.TabIndex = 8;
            this.gbstatus.TabStop = false;
            this.gbstatus.Text = "gbStatus";
            // 
            // lblAlarmStatus
            // 
            this.lblAlarmStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmStatus.Location = new System.Drawing.Point(624, 50);
            this.lblAlarmStatus.Name = "lblAlarmStatus";
            this.lblAlarmStatus.Size = new System.Drawing.Size(140, 13);
            this.lblAlarmStatus.TabIndex = 11;
            this.lblAlarmStatus.Text = "lblAlarmStatus";
            // 
            // lblAlarm
            // 
            this.lblAlarm.ForeColor = System.Drawing.Color.DimGray;
            this.lblAlarm.Location = new System.Drawing.Point(624, 37);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(140, 13);
            this.lblAlarm.TabIndex = 10;
            this.lblAlarm.Text = "lblAlarm";
            // 
            // pbAlarmStatus
            // 
            this.pbAlarmStatus.InitialImage = null;
            this.pbAlarmStatus.Location = new System.Drawing.Point(596, 37);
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
            this.lblSiteName.Location = new System.Drawing.Point(42, 50);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(110, 13);
            this.lblSiteName.TabIndex = 8;
            this.lblSiteName.Text = "lblSiteName";
            // 
            // lblSite
            // 
            this.lblSite.ForeColor = System.Drawing.Color.DimGray;
            this.lblSite.Location = new System.Drawing.Point(42, 37);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(110, 13);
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
            this.lblDataAcquisition.Location = new System.Drawing.Point(450, 37);
            this.lblDataAcquisition.Name = "lblDataAcquisition";
            this.lblDataAcquisition.Size = new System.Drawing.Size(140, 13);
            this.lblDataAcquisition.TabIndex = 2;
            this.lblDataAcquisition.Text = "lblDataAcquisition";
            this.lblDataAcquisition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblService
            // 
            this.lblService.ForeColor = System.Drawing.Color.DimGray;
            this.lblService.Location = new System.Drawing.Point(232, 37);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(184, 13);
            this.lblService.TabIndex = 0;
            this.lblService.Text = "lblService";
            this.lblService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbDataAcquisitionStatus
            // 
            this.pbDataAcquisitionStatus.Location = new System.Drawing.Point(422, 37);
            this.pbDataAcquisitionStatus.Name = "pbDataAcquisitionStatus";
            this.pbDataAcquisitionStatus.Size = new System.Drawing.Size(22, 22);
            this.pbDataAcquisitionStatus.TabIndex = 5;
            this.pbDataAcquisitionStatus.TabStop = false;
            this.pbDataAcquisitionStatus.WaitOnLoad = true;
            // 
            // pbServiceStatus
            // 
            this.pbServiceStatus.Location = new System.Drawing.Point(158, 37);
            this.pbServiceStatus.Name = "pbServiceStatus";
            this.pbServiceStatus.Size = new System.Drawing.Size(68, 22);
            this.pbServiceStatus.TabIndex = 4;
            this.pbServiceStatus.TabStop = false;
            this.pbServiceStatus.WaitOnLoad = true;
            // 
            // lblDataAcquisitionStatus
            // 
            this.lblDataAcquisitionStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataAcquisitionStatus.Location = new System.Drawing.Point(450, 50);
            this.lblDataAcquisitionStatus.Name = "lblDataAcquisitionStatus";
            this.lblDataAcquisitionStatus.Size = new System.Drawing.Size(140, 13);
            this.lblDataAcquisitionStatus.TabIndex = 3;
            this.lblDataAcquisitionStatus.Text = "lblDataAcquisitionStatus";
            this.lblDataAcquisitionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceStatus.Location = new System.Drawing.Point(232, 50);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(184, 13);
            this.lblServiceStatus.TabIndex = 1;
            this.lblServiceStatus.Text = "lblServiceStatus";
            this.lblServiceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDemoMode);
            this.groupBox1.Controls.Add(this.pbLogo);
            this.groupBox1.Controls.Add(this.lblSoftwareVersion);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(792, 71);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // lblDemoMode
            // 
            this.lblDemoMode.AutoSize = true;
            this.lblDemoMode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDemoMode.ForeColor = System.Drawing.Color.Red;
            this.lblDemoMode.Location = new System.Drawing.Point(653, 42);
            this.lblDemoMode.Name = "lblDemoMode";
            this.lblDemoMode.Size = new System.Drawing.Size(94, 13);
            this.lblDemoMode.TabIndex = 8;
            this.lblDemoMode.Text = "lblDemoMode";
            this.lblDemoMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDemoMode.Visible = false;
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.tbcManagement);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 71);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(792, 411);
            this.pnlBody.TabIndex = 10;
            // 
            // tbcManagement
            // 
            this.tbcManagement.Controls.Add(this.tbpApplicationServer);
            this.tbcManagement.Controls.Add(this.tbpGeneral);
            this.tbcManagement.Controls.Add(this.tbpNetworks);
            this.tbcManagement.Controls.Add(this.tbpFieldBus);
            this.tbcManagement.Controls.Add(this.tbpDatabase);
            this.tbcManagement.Controls.Add(this.tbpSoftwareLicense);
            this.tbcManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcManagement.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.tbcManagement.Location = new System.Drawing.Point(0, 0);
            this.tbcManagement.Name = "tbcManagement";
            this.tbcManagement.SelectedIndex = 0;
            this.tbcManagement.Size = new System.Drawing.Size(792, 411);
            this.tbcManagement.TabIndex = 6;
            this.tbcManagement.SelectedIndexChanged += new System.EventHandler(this.tbcManagement_SelectedIndexChanged);
            // 
            // tbpApplicationServer
            // 
            this.tbpApplicationServer.Controls.Add(this.gbEvents);
            this.tbpApplicationServer.Controls.Add(this.gbAction);
            this.tbpApplicationServer.Location = new System.Drawing.Point(4, 22);
            this.tbpApplicationServer.Name = "tbpApplicationServer";
            this.tbpApplicationServer.Padding = new System.Windows.Forms.Padding(3);
            this.tbpApplicationServer.Size = new System.Drawing.Size(784, 385);
            this.tbpApplicationServer.TabIndex = 4;
            this.tbpApplicationServer.Text = "tbpApplicationServer";
            this.tbpApplicationServer.UseVisualStyleBackColor = true;
            // 
            // gbEvents
            // 
            this.gbEvents.Controls.Add(this.tsServiceTrace);
            this.gbEvents.Controls.Add(this.lvTrace);
            this.gbEvents.Location = new System.Drawing.Point(231, 6);
            this.gbEvents.Name = "gbEvents";
            this.gbEvents.Size = new System.Drawing.Size(547, 373);
            this.gbEvents.TabIndex = 7;
            this.gbEvents.TabStop = false;
            this.gbEvents.Text = "gbEvents";
            // 
            // tsServiceTrace
            // 
            this.tsServiceTrace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshEvent,
            this.btnClearEvent,
            this.btnFilterEvent,
            this.btnClearFilterEvent,
            this.btnExportEvent});
            this.tsServiceTrace.Location = new System.Drawing.Point(3, 17);
            this.tsServiceTrace.Name = "tsServiceTrace";
            this.tsServiceTrace.Size = new System.Drawing.Size(541, 25);
            this.tsServiceTrace.TabIndex = 2;
            this.tsServiceTrace.Text = "tsServiceTrace";
            // 
            // btnRefreshEvent
            // 
            this.btnRefreshEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshEvent.Image")));
            this.btnRefreshEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshEvent.Name = "btnRefreshEvent";
            this.btnRefreshEvent.Size = new System.Drawing.Size(109, 22);
            this.btnRefreshEvent.Text = "btnRefreshEvent";
            this.btnRefreshEvent.Click += new System.EventHandler(this.btnRefreshEvent_Click);
            // 
            // btnClearEvent
            // 
            this.btnClearEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnClearEvent.Image")));
            this.btnClearEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearEvent.Name = "btnClearEvent";
            this.btnClearEvent.Size = new System.Drawing.Size(96, 22);
            this.btnClearEvent.Text = "btnClearEvent";
            this.btnClearEvent.Click += new System.EventHandler(this.btnClearEvent_Click);
            // 
            // btnFilterEvent
            // 
            this.btnFilterEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterEvent.Image")));
            this.btnFilterEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilterEvent.Name = "btnFilterEvent";
            this.btnFilterEvent.Size = new System.Drawing.Size(95, 22);
            this.btnFilterEvent.Text = "btnFilterEvent";
            this.btnFilterEvent.Click += new System.EventHandler(this.btnFilterEvent_Click);
            // 
            // btnClearFilterEvent
            // 
            this.btnClearFilterEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFilterEvent.Image")));
            this.btnClearFilterEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearFilterEvent.Name = "btnClearFilterEvent";
            this.btnClearFilterEvent.Size = new System.Drawing.Size(120, 22);
            this.btnClearFilterEvent.Text = "btnClearFilterEvent";
            this.btnClearFilterEvent.Click += new System.EventHandler(this.btnClearFilterEvent_Click);
            // 
            // btnExportEvent
            // 
            this.btnExportEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnExportEvent.Image")));
            this.btnExportEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportEvent.Name = "btnExportEvent";
            this.btnExportEvent.Size = new System.Drawing.Size(103, 22);
            this.btnExportEvent.Text = "btnExportEvent";
            this.btnExportEvent.Click += new System.EventHandler(this.btnExportEvent_Click);
            // 
            // lvTrace
            // 
            this.lvTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSeverity,
            this.chTimestamp,
            this.chDescription});
            this.lvTrace.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvTrace.FullRowSelect = true;
            this.lvTrace.Location = new System.Drawing.Point(3, 45);
            this.lvTrace.Name = "lvTrace";
            this.lvTrace.ShowItemToolTips = true;
            this.lvTrace.Size = new System.Drawing.Size(541, 325);
            this.lvTrace.TabIndex = 2;
            this.lvTrace.UseCompatibleStateImageBehavior = false;
            this.lvTrace.View = System.Windows.Forms.View.Details;
            this.lvTrace.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvTrace_ColumnClick);
            // 
            // chSeverity
            // 
            this.chSeverity.Text = "chSeverity";
            this.chSeverity.Width = 120;
            // 
            // chTimestamp
            // 
            this.chTimestamp.Text = "chTimestamp";
            this.chTimestamp.Width = 140;
            // 
            // chDescription
            // 
            this.chDescription.Text = "chDescription";
            this.chDescription.Width = 480;
            // 
            // gbAction
            // 
            this.gbAction.Controls.Add(this.lblStartStopStep5);
            this.gbAction.Controls.Add(this.pbStartStopStep5);
            this.gbAction.Controls.Add(this.pbStartStopStep4);
            this.gbAction.Controls.Add(this.pbStartStopStep3);
            this.gbAction.Controls.Add(this.pbStartStopStep2);
            this.gbAction.Controls.Add(this.pbStartStopStep1);
            this.gbAction.Controls.Add(this.lblStartStopStep4);
            this.gbAction.Controls.Add(this.lblStartStopStep3);
            this.gbAction.Controls.Add(this.lblStartStopStep2);
            this.gbAction.Controls.Add(this.lblStartStopStep1);
            this.gbAction.Controls.Add(this.btnStartStopService);
            this.gbAction.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAction.Location = new System.Drawing.Point(3, 6);
            this.gbAction.Name = "gbAction";
            this.gbAction.Size = new System.Drawing.Size(219, 373);
            this.gbAction.TabIndex = 6;
            this.gbAction.TabStop = false;
            this.gbAction.Text = "gbActions";
            // 
            // lblStartStopStep5
            // 
            this.lblStartStopStep5.Location = new System.Drawing.Point(45, 317);
            this.lblStartStopStep5.Name = "lblStartStopStep5";
            this.lblStartStopStep5.Size = new System.Drawing.Size(168, 40);
            this.lblStartStopStep5.TabIndex = 14;
            this.lblStartStopStep5.Text = "lStartStopStep5";
            // 
            // pbStartStopStep5
            // 
            this.pbStartStopStep5.Image = ((System.Drawing.Image)(resources.GetObject("pbStartStopStep5.Image")));
            this.pbStartStopStep5.Location = new System.Drawing.Point(17, 317);
            this.pbStartStopStep5.Name = "pbStartStopStep5";
            this.pbStartStopStep5.Size = new System.Drawing.Size(22, 22);
            this.pbStartStopStep5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbStartStopStep5.TabIndex = 13;
            this.pbStartStopStep5.TabStop = false;
            // 
            // pbStartStopStep4
            // 
            this.pbStartStopStep4.Image = ((System.Drawing.Image)(resources.GetObject("pbStartStopStep4.Image")));
            this.pbStartStopStep4.Location = new System.Drawing.Point(17, 267);
            this.pbStartStopStep4.Name = "pbStartStopStep4";
            this.pbStartStopStep4.Size = new System.Drawing.Size(22, 22);
            this.pbStartStopStep4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbStartStopStep4.TabIndex = 12;
            this.pbStartStopStep4.TabStop = false;
            // 
            // pbStartStopStep3
            // 
            this.pbStartStopStep3.Image = ((System.Drawing.Image)(resources.GetObject("pbStartStopStep3.Image")));
            this.pbStartStopStep3.Location = new System.Drawing.Point(17, 217);
            this.pbStartStopStep3.Name = "pbStartStopStep3";
            this.pbStartStopStep3.Size = new System.Drawing.Size(22, 22);
            this.pbStartStopStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbStartStopStep3.TabIndex = 11;
            this.pbStartStopStep3.TabStop = false;
            // 
            // pbStartStopStep2
            // 
            this.pbStartStopStep2.Image = ((System.Drawing.Image)(resources.GetObject("pbStartStopStep2.Image")));
            this.pbStartStopStep2.Location = new System.Drawing.Point(17, 167);
            this.pbStartStopStep2.Name = "pbStartStopStep2";
            this.pbStartStopStep2.Size = new System.Drawing.Size(22, 22);
            this.pbStartStopStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbStartStopStep2.TabIndex = 10;
            this.pbStartStopStep2.TabStop = false;
            // 
            // pbStartStopStep1
            // 
            this.pbStartStopStep1.Image = ((System.Drawing.Image)(resources.GetObject("pbStartStopStep1.Image")));
            this.pbStartStopStep1.Location = new System.Drawing.Point(17, 117);
            this.pbStartStopStep1.Name = "pbStartStopStep1";
            this.pbStartStopStep1.Size = new System.Drawing.Size(22, 22);
            this.pbStartStopStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbStartStopStep1.TabIndex = 9;
            this.pbStartStopStep1.TabStop = false;
            // 
            // lblStartStopStep4
            // 
            this.lblStartStopStep4.Location = new System.Drawing.Point(43, 267);
            this.lblStartStopStep4.Name = "lblStartStopStep4";
            this.lblStartStopStep4.Size = new System.Drawing.Size(170, 40);
            this.lblStartStopStep4.TabIndex = 8;
            this.lblStartStopStep4.Text = "lStartStopStep4";
            // 
            // lblStartStopStep3
            // 
            this.lblStartStopStep3.Location = new System.Drawing.Point(43, 217);
            this.lblStartStopStep3.Name = "lblStartStopStep3";
            this.lblStartStopStep3.Size = new System.Drawing.Size(170, 40);
            this.lblStartStopStep3.TabIndex = 7;
            this.lblStartStopStep3.Text = "lStartStopStep3";
            // 
            // lblStartStopStep2
            // 
            this.lblStartStopStep2.Location = new System.Drawing.Point(43, 167);
            this.lblStartStopStep2.Name = "lblStartStopStep2";
            this.lblStartStopStep2.Size = new System.Drawing.Size(170, 40);
            this.lblStartStopStep2.TabIndex = 6;
            this.lblStartStopStep2.Text = "lStartStopStep2";
            // 
            // lblStartStopStep1
            // 
            this.lblStartStopStep1.Location = new System.Drawing.Point(43, 117);
            this.lblStartStopStep1.Name = "lblStartStopStep1";
            this.lblStartStopStep1.Size = new System.Drawing.Size(170, 40);
            this.lblStartStopStep1.TabIndex = 5;
            this.lblStartStopStep1.Text = "lStartStopStep1";
            // 
            // btnStartStopService
            // 
            this.btnStartStopService.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartStopService.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartStopService.Location = new System.Drawing.Point(17, 20);
            this.btnStartStopService.Name = "btnStartStopService";
            this.btnStartStopService.Size = new System.Drawing.Size(179, 76);
            this.btnStartStopService.TabIndex = 1;
            this.btnStartStopService.Text = "btnStartStopService";
            this.btnStartStopService.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartStopService.UseVisualStyleBackColor = true;
            this.btnStartStopService.Click += new System.EventHandler(this.btnStartStopService_Click);
            // 
            // tbpGeneral
            // 
            this.tbpGeneral.Controls.Add(this.tsGeneral);
            this.tbpGeneral.Controls.Add(this.gbSchedulerSettings);
            this.tbpGeneral.Controls.Add(this.gbDatabaseSchedulerSettings);
            this.tbpGeneral.Controls.Add(this.gbPlantIdentification);
            this.tbpGeneral.Controls.Add(this.gbApplicationSettings);
            this.tbpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tbpGeneral.Name = "tbpGeneral";
            this.tbpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tbpGeneral.Size = new System.Drawing.Size(784, 385);
            this.tbpGeneral.TabIndex = 1;
            this.tbpGeneral.Text = "tbpGeneral";
            this.tbpGeneral.UseVisualStyleBackColor = true;
            // 
            // tsGeneral
            // 
            this.tsGeneral.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveGeneral,
            this.btnRestoreGeneral,
            this.btnUndoGeneral});
            this.tsGeneral.Location = new System.Drawing.Point(3, 3);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.Size = new System.Drawing.Size(778, 25);
            this.tsGeneral.TabIndex = 15;
            this.tsGeneral.Text = "tsGeneral";
            // 
            // btnSaveGeneral
            // 
            this.btnSaveGeneral.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveGeneral.Image")));
            this.btnSaveGeneral.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveGeneral.Name = "btnSaveGeneral";
            this.btnSaveGeneral.Size = new System.Drawing.Size(104, 22);
            this.btnSaveGeneral.Text = "btnSaveGeneral";
            this.btnSaveGeneral.Click += new System.EventHandler(this.btnSaveGeneral_Click);
            // 
            // btnRestoreGeneral
            // 
            this.btnRestoreGeneral.Image = ((System.Drawing.Image)(resources.GetObject("btnRestoreGeneral.Image")));
            this.btnRestoreGeneral.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRestoreGeneral.Name = "btnRestoreGeneral";
            this.btnRestoreGeneral.Size = new System.Drawing.Size(118, 22);
            this.btnRestoreGeneral.Text = "btnRestoreGeneral";
            this.btnRestoreGeneral.Click += new System.EventHandler(this.btnRestoreGeneral_Click);
            // 
            // btnUndoGeneral
            // 
            this.btnUndoGeneral.Image = ((System.Drawing.Image)(resources.GetObject("btnUndoGeneral.Image")));
            this.btnUndoGeneral.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndoGeneral.Name = "btnUndoGeneral";
            this.btnUndoGeneral.Size = new System.Drawing.Size(105, 22);
            this.btnUndoGeneral.Text = "btnUndoGeneral";
            this.btnUndoGeneral.Click += new System.EventHandler(this.btnUndoGeneral_Click);
            // 
            // gbSchedulerSettings
            // 
            this.gbSchedulerSettings.Controls.Add(this.btnChooseReportDirectory);
            this.gbSchedulerSettings.Controls.Add(this.txtReportDirectory);
            this.gbSchedulerSettings.Controls.Add(this.lblReportDirectory);
            this.gbSchedulerSettings.Location = new System.Drawing.Point(4, 294);
            this.gbSchedulerSettings.Name = "gbSchedulerSettings";
            this.gbSchedulerSettings.Size = new System.Drawing.Size(774, 85);
            this.gbSchedulerSettings.TabIndex = 18;
            this.gbSchedulerSettings.TabStop = false;
            this.gbSchedulerSettings.Text = "gbSchedulerSettings";
            // 
            // btnChooseReportDirectory
            // 
            this.btnChooseReportDirectory.Location = new System.Drawing.Point(697, 19);
            this.btnChooseReportDirectory.Name = "btnChooseReportDirectory";
            this.btnChooseReportDirectory.Size = new System.Drawing.Size(68, 23);
            this.btnChooseReportDirectory.TabIndex = 12;
            this.btnChooseReportDirectory.Text = "btnChooseReportDirectory";
            this.btnChooseReportDirectory.UseVisualStyleBackColor = true;
            this.btnChooseReportDirectory.Click += new System.EventHandler(this.btnChooseReportDirectory_Click);
            // 
            // txtReportDirectory
            // 
            this.txtReportDirectory.Location = new System.Drawing.Point(140, 21);
            this.txtReportDirectory.Name = "txtReportDirectory";
            this.txtReportDirectory.Size = new System.Drawing.Size(534, 21);
            this.txtReportDirectory.TabIndex = 11;
            this.txtReportDirectory.Validating += new System.ComponentModel.CancelEventHandler(this.txtReportDirectory_Validating);
            // 
            // lblReportDirectory
            // 
            this.lblReportDirectory.Location = new System.Drawing.Point(7, 24);
            this.lblReportDirectory.Name = "lblReportDirectory";
            this.lblReportDirectory.Size = new System.Drawing.Size(127, 13);
            this.lblReportDirectory.TabIndex = 21;
            this.lblReportDirectory.Text = "lblReportDirectory";
            // 
            // gbDatabaseSchedulerSettings
            // 
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblTemp3);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblAcquisition);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblConfiguration);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblTemp1);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblTemp2);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblAllowed);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.btnChooseBackupDirectory);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.ckEnablePeriodicDatabaseBackup);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.txtBackupDirectory);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblBackupDirectory);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.txtDatabaseSizeAcquisition);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.txtDatabaseSizeConfiguration);
            this.gbDatabaseSchedulerSettings.Controls.Add(this.lblDatabaseSize);
            this.gbDatabaseSchedulerSettings.Location = new System.Drawing.Point(4, 158);
            this.gbDatabaseSchedulerSettings.Name = "gbDatabaseSchedulerSettings";
            this.gbDatabaseSchedulerSettings.Size = new System.Drawing.Size(774, 130);
            this.gbDatabaseSchedulerSettings.TabIndex = 17;
            this.gbDatabaseSchedulerSettings.TabStop = false;
            this.gbDatabaseSchedulerSettings.Text = "gbDatabaseSchedulerSettings";
            // 
            // lblTemp3
            // 
            this.lblTemp3.AutoSize = true;
            this.lblTemp3.Location = new System.Drawing.Point(592, 38);
            this.lblTemp3.Name = "lblTemp3";
            this.lblTemp3.Size = new System.Drawing.Size(82, 13);
            this.lblTemp3.TabIndex = 26;
            this.lblTemp3.Text = "500-1500 MB";
            // 
            // lblAcquisition
            // 
            this.lblAcquisition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAcquisition.Location = new System.Drawing.Point(291, 20);
            this.lblAcquisition.Name = "lblAcquisition";
            this.lblAcquisition.Size = new System.Drawing.Size(115, 13);
            this.lblAcquisition.TabIndex = 25;
            this.lblAcquisition.Text = "lblAcquisition";
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConfiguration.Location = new System.Drawing.Point(139, 21);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(115, 13);
            this.lblConfiguration.TabIndex = 24;
            this.lblConfiguration.Text = "lblConfiguration";
            // 
            // lblTemp1
            // 
            this.lblTemp1.AutoSize = true;
            this.lblTemp1.Location = new System.Drawing.Point(376, 38);
            this.lblTemp1.Name = "lblTemp1";
            this.lblTemp1.Size = new System.Drawing.Size(24, 13);
            this.lblTemp1.TabIndex = 23;
            this.lblTemp1.Text = "MB";
            // 
            // lblTemp2
            // 
            this.lblTemp2.AutoSize = true;
            this.lblTemp2.Location = new System.Drawing.Point(224, 38);
            this.lblTemp2.Name = "lblTemp2";
            this.lblTemp2.Size = new System.Drawing.Size(24, 13);
            this.lblTemp2.TabIndex = 22;
            this.lblTemp2.Text = "MB";
            // 
            // lblAllowed
            // 
            this.lblAllowed.Location = new System.Drawing.Point(471, 38);
            this.lblAllowed.Name = "lblAllowed";
            this.lblAllowed.Size = new System.Drawing.Size(121, 13);
            this.lblAllowed.TabIndex = 21;
            this.lblAllowed.Text = "lblAllowed";
            this.lblAllowed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnChooseBackupDirectory
            // 
            this.btnChooseBackupDirectory.Location = new System.Drawing.Point(697, 64);
            this.btnChooseBackupDirectory.Name = "btnChooseBackupDirectory";
            this.btnChooseBackupDirectory.Size = new System.Drawing.Size(68, 23);
            this.btnChooseBackupDirectory.TabIndex = 9;
            this.btnChooseBackupDirectory.Text = "btnChooseBackupDirectory";
            this.btnChooseBackupDirectory.UseVisualStyleBackColor = true;
            this.btnChooseBackupDirectory.Click += new System.EventHandler(this.btnChooseBackupDirectory_Click);
            // 
            // ckEnablePeriodicDatabaseBackup
            // 
            this.ckEnablePeriodicDatabaseBackup.AutoSize = true;
            this.ckEnablePeriodicDatabaseBackup.Location = new System.Drawing.Point(139, 94);
            this.ckEnablePeriodicDatabaseBackup.Name = "ckEnablePeriodicDatabaseBackup";
            this.ckEnablePeriodicDatabaseBackup.Size = new System.Drawing.Size(218, 17);
            this.ckEnablePeriodicDatabaseBackup.TabIndex = 10;
            this.ckEnablePeriodicDatabaseBackup.Text = "ckEnablePeriodicDatabaseBackup";
            this.ckEnablePeriodicDatabaseBackup.UseVisualStyleBackColor = true;
            // 
            // txtBackupDirectory
            // 
            this.txtBackupDirectory.Location = new System.Drawing.Point(139, 66);
            this.txtBackupDirectory.Name = "txtBackupDirectory";
            this.txtBackupDirectory.Size = new System.Drawing.Size(534, 21);
            this.txtBackupDirectory.TabIndex = 8;
            this.txtBackupDirectory.Validating += new System.ComponentModel.CancelEventHandler(this.txtBackupDirectory_Validating);
            // 
            // lblBackupDirectory
            // 
            this.lblBackupDirectory.Location = new System.Drawing.Point(6, 69);
            this.lblBackupDirectory.Name = "lblBackupDirectory";
            this.lblBackupDirectory.Size = new System.Drawing.Size(127, 13);
            this.lblBackupDirectory.TabIndex = 17;
            this.lblBackupDirectory.Text = "lblBackupDirectory";
            // 
            // txtDatabaseSizeAcquisition
            // 
            this.txtDatabaseSizeAcquisition.Location = new System.Drawing.Point(291, 35);
            this.txtDatabaseSizeAcquisition.MaxLength = 4;
            this.txtDatabaseSizeAcquisition.Name = "txtDatabaseSizeAcquisition";
            this.txtDatabaseSizeAcquisition.Size = new System.Drawing.Size(67, 21);
            this.txtDatabaseSizeAcquisition.TabIndex = 7;
            this.txtDatabaseSizeAcquisition.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDatabaseSizeAcquisition.Validating += new System.ComponentModel.CancelEventHandler(this.txtDatabaseSizeAcquisition_Validating);
            // 
            // txtDatabaseSizeConfiguration
            // 
            this.txtDatabaseSizeConfiguration.Location = new System.Drawing.Point(139, 35);
            this.txtDatabaseSizeConfiguration.MaxLength = 4;
            this.txtDatabaseSizeConfiguration.Name = "txtDatabaseSizeConfiguration";
            this.txtDatabaseSizeConfiguration.Size = new System.Drawing.Size(67, 21);
            this.txtDatabaseSizeConfiguration.TabIndex = 6;
            this.txtDatabaseSizeConfiguration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDatabaseSizeConfiguration.Validating += new System.ComponentModel.CancelEventHandler(this.txtDatabaseSizeConfiguration_Validating);
            // 
            // lblDatabaseSize
            // 
            this.lblDatabaseSize.Location = new System.Drawing.Point(6, 38);
            this.lblDatabaseSize.Name = "lblDatabaseSize";
            this.lblDatabaseSize.Size = new System.Drawing.Size(127, 13);
            this.lblDatabaseSize.TabIndex = 14;
            this.lblDatabaseSize.Text = "lblDatabaseSize";
            // 
            // gbPlantIdentification
            // 
            this.gbPlantIdentification.Controls.Add(this.lblPlantNameComment);
            this.gbPlantIdentification.Controls.Add(this.txtPlantDescription);
            this.gbPlantIdentification.Controls.Add(this.lblPlantDescription);
            this.gbPlantIdentification.Controls.Add(this.txtPlantName);
            this.gbPlantIdentification.Controls.Add(this.lblPlantName);
            this.gbPlantIdentification.Location = new System.Drawing.Point(3, 32);
            this.gbPlantIdentification.Name = "gbPlantIdentification";
            this.gbPlantIdentification.Size = new System.Drawing.Size(382, 120);
            this.gbPlantIdentification.TabIndex = 16;
            this.gbPlantIdentification.TabStop = false;
            this.gbPlantIdentification.Text = "gbPlantIdentification";
            // 
            // lblPlantNameComment
            // 
            this.lblPlantNameComment.Location = new System.Drawing.Point(7, 53);
            this.lblPlantNameComment.Name = "lblPlantNameComment";
            this.lblPlantNameComment.Size = new System.Drawing.Size(369, 26);
            this.lblPlantNameComment.TabIndex = 15;
            this.lblPlantNameComment.Text = "lblPlantNameComment";
            // 
            // txtPlantDescription
            // 
            this.txtPlantDescription.Location = new System.Drawing.Point(140, 86);
            this.txtPlantDescription.Multiline = true;
            this.txtPlantDescription.Name = "txtPlantDescription";
            this.txtPlantDescription.Size = new System.Drawing.Size(236, 30);
            this.txtPlantDescription.TabIndex = 2;
            // 
            // lblPlantDescription
            // 
            this.lblPlantDescription.Location = new System.Drawing.Point(7, 86);
            this.lblPlantDescription.Name = "lblPlantDescription";
            this.lblPlantDescription.Size = new System.Drawing.Size(127, 13);
            this.lblPlantDescription.TabIndex = 14;
            this.lblPlantDescription.Text = "lblPlantDescription";
            // 
            // txtPlantName
            // 
            this.txtPlantName.Location = new System.Drawing.Point(140, 23);
            this.txtPlantName.Name = "txtPlantName";
            this.txtPlantName.Size = new System.Drawing.Size(215, 21);
            this.txtPlantName.TabIndex = 1;
            this.txtPlantName.Validating += new System.ComponentModel.CancelEventHandler(this.txtPlantName_Validating);
            // 
            // lblPlantName
            // 
            this.lblPlantName.Location = new System.Drawing.Point(7, 26);
            this.lblPlantName.Name = "lblPlantName";
            this.lblPlantName.Size = new System.Drawing.Size(127, 13);
            this.lblPlantName.TabIndex = 12;
            this.lblPlantName.Text = "lblPlantName";
            // 
            // gbApplicationSettings
            // 
            this.gbApplicationSettings.Controls.Add(this.lblDays);
            this.gbApplicationSettings.Controls.Add(this.txtTempDataStorage);
            this.gbApplicationSettings.Controls.Add(this.lblTempDataStorage);
            this.gbApplicationSettings.Controls.Add(this.lblMinutes);
            this.gbApplicationSettings.Controls.Add(this.lblSystemLanguage);
            this.gbApplicationSettings.Controls.Add(this.txtServiceStartupTimeout);
            this.gbApplicationSettings.Controls.Add(this.lblServiceStartupTimeoutDesc);
            this.gbApplicationSettings.Controls.Add(this.cbLanguages);
            this.gbApplicationSettings.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbApplicationSettings.Location = new System.Drawing.Point(396, 32);
            this.gbApplicationSettings.Name = "gbApplicationSettings";
            this.gbApplicationSettings.Size = new System.Drawing.Size(382, 120);
            this.gbApplicationSettings.TabIndex = 14;
            this.gbApplicationSettings.TabStop = false;
            this.gbApplicationSettings.Text = "gbApplicationSettings";
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(283, 89);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(90, 13);
            this.lblDays.TabIndex = 15;
            this.lblDays.Text = "lblDays";
            this.lblDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTempDataStorage
            // 
            this.txtTempDataStorage.Location = new System.Drawing.Point(196, 86);
            this.txtTempDataStorage.MaxLength = 5;
            this.txtTempDataStorage.Name = "txtTempDataStorage";
            this.txtTempDataStorage.Size = new System.Drawing.Size(67, 21);
            this.txtTempDataStorage.TabIndex = 5;
            this.txtTempDataStorage.Text = "2";
            this.txtTempDataStorage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTempDataStorage.Validating += new System.ComponentModel.CancelEventHandler(this.txtTempDataStorage_Validating);
            // 
            // lblTempDataStorage
            // 
            this.lblTempDataStorage.Location = new System.Drawing.Point(6, 89);
            this.lblTempDataStorage.Name = "lblTempDataStorage";
            this.lblTempDataStorage.Size = new System.Drawing.Size(179, 13);
            this.lblTempDataStorage.TabIndex = 13;
            this.lblTempDataStorage.Text = "lblTempDataStorage";
            this.lblTempDataStorage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinutes
            // 
            this.lblMinutes.Location = new System.Drawing.Point(283, 56);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(90, 13);
            this.lblMinutes.TabIndex = 12;
            this.lblMinutes.Text = "lblMinutes";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSystemLanguage
            // 
            this.lblSystemLanguage.Location = new System.Drawing.Point(6, 26);
            this.lblSystemLanguage.Name = "lblSystemLanguage";
            this.lblSystemLanguage.Size = new System.Drawing.Size(118, 13);
            this.lblSystemLanguage.TabIndex = 11;
            this.lblSystemLanguage.Text = "lblSystemLanguage";
            // 
            // txtServiceStartupTimeout
            // 
            this.txtServiceStartupTimeout.Location = new System.Drawing.Point(196, 50);
            this.txtServiceStartupTimeout.MaxLength = 2;
            this.txtServiceStartupTimeout.Name = "txtServiceStartupTimeout";
            this.txtServiceStartupTimeout.Size = new System.Drawing.Size(67, 21);
            this.txtServiceStartupTimeout.TabIndex = 4;
            this.txtServiceStartupTimeout.Text = "4";
            this.txtServiceStartupTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtServiceStartupTimeout.Validating += new System.ComponentModel.CancelEventHandler(this.txtServiceStartupTimeout_Validating);
            // 
            // lblServiceStartupTimeoutDesc
            // 
            this.lblServiceStartupTimeoutDesc.Location = new System.Drawing.Point(6, 56);
            this.lblServiceStartupTimeoutDesc.Name = "lblServiceStartupTimeoutDesc";
            this.lblServiceStartupTimeoutDesc.Size = new System.Drawing.Size(179, 13);
            this.lblServiceStartupTimeoutDesc.TabIndex = 8;
            this.lblServiceStartupTimeoutDesc.Text = "lblServiceStartupTimeoutDesc1";
            this.lblServiceStartupTimeoutDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbLanguages
            // 
            this.cbLanguages.FormattingEnabled = true;
            this.cbLanguages.Items.AddRange(new object[] {
            "English",
            "Italian"});
            this.cbLanguages.Location = new System.Drawing.Point(196, 23);
            this.cbLanguages.Name = "cbLanguages";
            this.cbLanguages.Size = new System.Drawing.Size(177, 21);
            this.cbLanguages.TabIndex = 3;
            // 
            // tbpNetworks
            // 
            this.tbpNetworks.Controls.Add(this.gbAlarmDelay);
            this.tbpNetworks.Controls.Add(this.gbUDPPorts);
            this.tbpNetworks.Controls.Add(this.gbDataAcquisitionIntervals);
            this.tbpNetworks.Controls.Add(this.gbPollingCycle);
            this.tbpNetworks.Controls.Add(this.gbLanAdapterIPSettings);
            this.tbpNetworks.Controls.Add(this.gbComPortsScan);
            this.tbpNetworks.Controls.Add(this.tsNetwoks);
            this.tbpNetworks.Controls.Add(this.button8);
            this.tbpNetworks.Controls.Add(this.button10);
            this.tbpNetworks.Location = new System.Drawing.Point(4, 22);
            this.tbpNetworks.Name = "tbpNetworks";
            this.tbpNetworks.Padding = new System.Windows.Forms.Padding(3);
            this.tbpNetworks.Size = new System.Drawing.Size(784, 385);
            this.tbpNetworks.TabIndex = 2;
            this.tbpNetworks.Text = "tbpNetworks";
            this.tbpNetworks.UseVisualStyleBackColor = true;
            // 
            // gbAlarmDelay
            // 
            this.gbAlarmDelay.Controls.Add(this.lblHour);
            this.gbAlarmDelay.Controls.Add(this.label3);
            this.gbAlarmDelay.Controls.Add(this.lblAlarmDelayAllowed);
            this.gbAlarmDelay.Controls.Add(this.txtAlarmDelay);
            this.gbAlarmDelay.Controls.Add(this.lblAlarmDelay);
            this.gbAlarmDelay.Location = new System.Drawing.Point(3, 305);
            this.gbAlarmDelay.Name = "gbAlarmDelay";
            this.gbAlarmDelay.Size = new System.Drawing.Size(382, 74);
            this.gbAlarmDelay.TabIndex = 24;
            this.gbAlarmDelay.TabStop = false;
            this.gbAlarmDelay.Text = "gbAlarmsHiding";
            // 
            // lblHour
            // 
            this.lblHour.Location = new System.Drawing.Point(243, 22);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(130, 13);
            this.lblHour.TabIndex = 22;
            this.lblHour.Text = "lblHours";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(137, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "0-24";
            // 
            // lblAlarmDelayAllowed
            // 
            this.lblAlarmDelayAllowed.Location = new System.Drawing.Point(7, 49);
            this.lblAlarmDelayAllowed.Name = "lblAlarmDelayAllowed";
            this.lblAlarmDelayAllowed.Size = new System.Drawing.Size(127, 13);
            this.lblAlarmDelayAllowed.TabIndex = 18;
            this.lblAlarmDelayAllowed.Text = "lblAlarmAllowedInputs";
            // 
            // txtAlarmDelay
            // 
            this.txtAlarmDelay.Location = new System.Drawing.Point(140, 19);
            this.txtAlarmDelay.Name = "txtAlarmDelay";
            this.txtAlarmDelay.Size = new System.Drawing.Size(79, 21);
            this.txtAlarmDelay.TabIndex = 9;
            this.txtAlarmDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlarmDelay.Validating += new System.ComponentModel.CancelEventHandler(this.txtAlarmDelay_Validating);
            // 
            // lblAlarmDelay
            // 
            this.lblAlarmDelay.Location = new System.Drawing.Point(7, 22);
            this.lblAlarmDelay.Name = "lblAlarmDelay";
            this.lblAlarmDelay.Size = new System.Drawing.Size(127, 13);
            this.lblAlarmDelay.TabIndex = 16;
            this.lblAlarmDelay.Text = "lblMaximumTimeFrame";
            // 
            // gbUDPPorts
            // 
            this.gbUDPPorts.Controls.Add(this.txtModbusUdpPort);
            this.gbUDPPorts.Controls.Add(this.lblModbusUdpPort);
            this.gbUDPPorts.Controls.Add(this.txtMicronetUdpPort);
            this.gbUDPPorts.Controls.Add(this.lblMicronetUdpPort);
            this.gbUDPPorts.Location = new System.Drawing.Point(396, 305);
            this.gbUDPPorts.Name = "gbUDPPorts";
            this.gbUDPPorts.Size = new System.Drawing.Size(382, 74);
            this.gbUDPPorts.TabIndex = 23;
            this.gbUDPPorts.TabStop = false;
            this.gbUDPPorts.Text = "gbUDPPorts";
            // 
            // txtModbusUdpPort
            // 
            this.txtModbusUdpPort.Location = new System.Drawing.Point(140, 46);
            this.txtModbusUdpPort.Name = "txtModbusUdpPort";
            this.txtModbusUdpPort.Size = new System.Drawing.Size(79, 21);
            this.txtModbusUdpPort.TabIndex = 17;
            this.txtModbusUdpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtModbusUdpPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtModbusUdpPort_Validating);
            // 
            // lblModbusUdpPort
            // 
            this.lblModbusUdpPort.Location = new System.Drawing.Point(7, 49);
            this.lblModbusUdpPort.Name = "lblModbusUdpPort";
            this.lblModbusUdpPort.Size = new System.Drawing.Size(127, 13);
            this.lblModbusUdpPort.TabIndex = 18;
            this.lblModbusUdpPort.Text = "lblModbusUdpPort";
            // 
            // txtMicronetUdpPort
            // 
            this.txtMicronetUdpPort.Location = new System.Drawing.Point(140, 19);
            this.txtMicronetUdpPort.Name = "txtMicronetUdpPort";
            this.txtMicronetUdpPort.Size = new System.Drawing.Size(79, 21);
            this.txtMicronetUdpPort.TabIndex = 16;
            this.txtMicronetUdpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMicronetUdpPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtMicronetUdpPort_Validating);
            // 
            // lblMicronetUdpPort
            // 
            this.lblMicronetUdpPort.Location = new System.Drawing.Point(7, 22);
            this.lblMicronetUdpPort.Name = "lblMicronetUdpPort";
            this.lblMicronetUdpPort.Size = new System.Drawing.Size(127, 13);
            this.lblMicronetUdpPort.TabIndex = 16;
            this.lblMicronetUdpPort.Text = "lblMicronetUdpPort";
            // 
            // gbDataAcquisitionIntervals
            // 
            this.gbDataAcquisitionIntervals.Controls.Add(this.label4);
            this.gbDataAcquisitionIntervals.Controls.Add(this.dtpFlush);
            this.gbDataAcquisitionIntervals.Controls.Add(this.lblFlushData);
            this.gbDataAcquisitionIntervals.Controls.Add(this.label2);
            this.gbDataAcquisitionIntervals.Controls.Add(this.dtpHistorical);
            this.gbDataAcquisitionIntervals.Controls.Add(this.dtpTemporary);
            this.gbDataAcquisitionIntervals.Controls.Add(this.label1);
            this.gbDataAcquisitionIntervals.Controls.Add(this.lblIntervalsAllowed);
            this.gbDataAcquisitionIntervals.Controls.Add(this.lblHistorical);
            this.gbDataAcquisitionIntervals.Controls.Add(this.lblTemporary);
            this.gbDataAcquisitionIntervals.Location = new System.Drawing.Point(396, 32);
            this.gbDataAcquisitionIntervals.Name = "gbDataAcquisitionIntervals";
            this.gbDataAcquisitionIntervals.Size = new System.Drawing.Size(382, 120);
            this.gbDataAcquisitionIntervals.TabIndex = 22;
            this.gbDataAcquisitionIntervals.TabStop = false;
            this.gbDataAcquisitionIntervals.Text = "gbDataAcquisitionIntervals";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(234, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "0-30";
            // 
            // dtpFlush
            // 
            this.dtpFlush.CustomFormat = "mm.ss";
            this.dtpFlush.Enabled = false;
            this.dtpFlush.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpFlush.Location = new System.Drawing.Point(140, 80);
            this.dtpFlush.MaxDate = new System.DateTime(2001, 1, 1, 0, 30, 0, 0);
            this.dtpFlush.MinDate = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            this.dtpFlush.Name = "dtpFlush";
            this.dtpFlush.ShowUpDown = true;
            this.dtpFlush.Size = new System.Drawing.Size(79, 21);
            this.dtpFlush.TabIndex = 24;
            this.dtpFlush.Value = new System.DateTime(2001, 1, 1, 0, 0, 50, 0);
            this.dtpFlush.Validating += new System.ComponentModel.CancelEventHandler(this.dtpFlush_Validating);
            // 
            // lblFlushData
            // 
            this.lblFlushData.Location = new System.Drawing.Point(7, 83);
            this.lblFlushData.Name = "lblFlushData";
            this.lblFlushData.Size = new System.Drawing.Size(127, 13);
            this.lblFlushData.TabIndex = 25;
            this.lblFlushData.Text = "lbFlushData";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(234, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "10-30";
            // 
            // dtpHistorical
            // 
            this.dtpHistorical.CustomFormat = "mm.ss";
            this.dtpHistorical.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpHistorical.Location = new System.Drawing.Point(140, 54);
            this.dtpHistorical.MaxDate = new System.DateTime(2001, 1, 1, 0, 30, 0, 0);
            this.dtpHistorical.MinDate = new System.DateTime(2001, 1, 1, 0, 10, 0, 0);
            this.dtpHistorical.Name = "dtpHistorical";
            this.dtpHistorical.ShowUpDown = true;
            this.dtpHistorical.Size = new System.Drawing.Size(79, 21);
            this.dtpHistorical.TabIndex = 11;
            this.dtpHistorical.Value = new System.DateTime(2001, 1, 1, 0, 14, 0, 0);
            this.dtpHistorical.Validating += new System.ComponentModel.CancelEventHandler(this.dtpHistorical_Validating);
            // 
            // dtpTemporary
            // 
            this.dtpTemporary.CustomFormat = "mm.ss";
            this.dtpTemporary.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTemporary.Location = new System.Drawing.Point(140, 26);
            this.dtpTemporary.MaxDate = new System.DateTime(2001, 1, 1, 0, 5, 0, 0);
            this.dtpTemporary.MinDate = new System.DateTime(2001, 1, 1, 0, 1, 0, 0);
            this.dtpTemporary.Name = "dtpTemporary";
            this.dtpTemporary.ShowUpDown = true;
            this.dtpTemporary.Size = new System.Drawing.Size(79, 21);
            this.dtpTemporary.TabIndex = 10;
            this.dtpTemporary.Value = new System.DateTime(2001, 1, 1, 0, 3, 30, 0);
            this.dtpTemporary.Validating += new System.ComponentModel.CancelEventHandler(this.dtpTemporary_Validating);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(234, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "1-5";
            // 
            // lblIntervalsAllowed
            // 
            this.lblIntervalsAllowed.Location = new System.Drawing.Point(234, 13);
            this.lblIntervalsAllowed.Name = "lblIntervalsAllowed";
            this.lblIntervalsAllowed.Size = new System.Drawing.Size(127, 13);
            this.lblIntervalsAllowed.TabIndex = 18;
            this.lblIntervalsAllowed.Text = "lblIntervalsAllowed";
            // 
            // lblHistorical
            // 
            this.lblHistorical.Location = new System.Drawing.Point(7, 57);
            this.lblHistorical.Name = "lblHistorical";
            this.lblHistorical.Size = new System.Drawing.Size(127, 13);
            this.lblHistorical.TabIndex = 15;
            this.lblHistorical.Text = "lblHistorical";
            // 
            // lblTemporary
            // 
            this.lblTemporary.Location = new System.Drawing.Point(7, 29);
            this.lblTemporary.Name = "lblTemporary";
            this.lblTemporary.Size = new System.Drawing.Size(127, 13);
            this.lblTemporary.TabIndex = 12;
            this.lblTemporary.Text = "lblTemporary";
            // 
            // gbPollingCycle
            // 
            this.gbPollingCycle.Controls.Add(this.lblSec4);
            this.gbPollingCycle.Controls.Add(this.lblSec3);
            this.gbPollingCycle.Controls.Add(this.lblSec2);
            this.gbPollingCycle.Controls.Add(this.lblSec);
            this.gbPollingCycle.Controls.Add(this.txtAlarms);
            this.gbPollingCycle.Controls.Add(this.lblAlarms);
            this.gbPollingCycle.Controls.Add(this.txtStates);
            this.gbPollingCycle.Controls.Add(this.lblStates);
            this.gbPollingCycle.Controls.Add(this.txtDigitalInputs);
            this.gbPollingCycle.Controls.Add(this.lblDigitalInputs);
            this.gbPollingCycle.Controls.Add(this.txtAnalogInputs);
            this.gbPollingCycle.Controls.Add(this.lblAnalogInputs);
            this.gbPollingCycle.Location = new System.Drawing.Point(396, 158);
            this.gbPollingCycle.Name = "gbPollingCycle";
            this.gbPollingCycle.Size = new System.Drawing.Size(382, 141);
            this.gbPollingCycle.TabIndex = 21;
            this.gbPollingCycle.TabStop = false;
            this.gbPollingCycle.Text = "gbPollingCycle";
            // 
            // lblSec4
            // 
            this.lblSec4.Location = new System.Drawing.Point(234, 110);
            this.lblSec4.Name = "lblSec4";
            this.lblSec4.Size = new System.Drawing.Size(130, 13);
            this.lblSec4.TabIndex = 24;
            this.lblSec4.Text = "lblSec4";
            // 
            // lblSec3
            // 
            this.lblSec3.Location = new System.Drawing.Point(234, 83);
            this.lblSec3.Name = "lblSec3";
            this.lblSec3.Size = new System.Drawing.Size(130, 13);
            this.lblSec3.TabIndex = 23;
            this.lblSec3.Text = "lblSec3";
            // 
            // lblSec2
            // 
            this.lblSec2.Location = new System.Drawing.Point(234, 56);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Size = new System.Drawing.Size(130, 13);
            this.lblSec2.TabIndex = 22;
            this.lblSec2.Text = "lblSec2";
            // 
            // lblSec
            // 
            this.lblSec.Location = new System.Drawing.Point(234, 28);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(130, 13);
            this.lblSec.TabIndex = 21;
            this.lblSec.Text = "lblSec";
            // 
            // txtAlarms
            // 
            this.txtAlarms.Enabled = false;
            this.txtAlarms.Location = new System.Drawing.Point(140, 107);
            this.txtAlarms.Name = "txtAlarms";
            this.txtAlarms.Size = new System.Drawing.Size(79, 21);
            this.txtAlarms.TabIndex = 15;
            this.txtAlarms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAlarms
            // 
            this.lblAlarms.Location = new System.Drawing.Point(7, 110);
            this.lblAlarms.Name = "lblAlarms";
            this.lblAlarms.Size = new System.Drawing.Size(127, 13);
            this.lblAlarms.TabIndex = 20;
            this.lblAlarms.Text = "lblAlarms";
            // 
            // txtStates
            // 
            this.txtStates.Enabled = false;
            this.txtStates.Location = new System.Drawing.Point(140, 80);
            this.txtStates.Name = "txtStates";
            this.txtStates.Size = new System.Drawing.Size(79, 21);
            this.txtStates.TabIndex = 14;
            this.txtStates.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStates
            // 
            this.lblStates.Location = new System.Drawing.Point(7, 83);
            this.lblStates.Name = "lblStates";
            this.lblStates.Size = new System.Drawing.Size(127, 13);
            this.lblStates.TabIndex = 18;
            this.lblStates.Text = "lblStates";
            // 
            // txtDigitalInputs
            // 
            this.txtDigitalInputs.Enabled = false;
            this.txtDigitalInputs.Location = new System.Drawing.Point(140, 53);
            this.txtDigitalInputs.Name = "txtDigitalInputs";
            this.txtDigitalInputs.Size = new System.Drawing.Size(79, 21);
            this.txtDigitalInputs.TabIndex = 13;
            this.txtDigitalInputs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDigitalInputs
            // 
            this.lblDigitalInputs.Location = new System.Drawing.Point(7, 56);
            this.lblDigitalInputs.Name = "lblDigitalInputs";
            this.lblDigitalInputs.Size = new System.Drawing.Size(127, 13);
            this.lblDigitalInputs.TabIndex = 16;
            this.lblDigitalInputs.Text = "lblDigitalInputs";
            // 
            // txtAnalogInputs
            // 
            this.txtAnalogInputs.Enabled = false;
            this.txtAnalogInputs.Location = new System.Drawing.Point(140, 26);
            this.txtAnalogInputs.Name = "txtAnalogInputs";
            this.txtAnalogInputs.Size = new System.Drawing.Size(79, 21);
            this.txtAnalogInputs.TabIndex = 12;
            this.txtAnalogInputs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAnalogInputs
            // 
            this.lblAnalogInputs.Location = new System.Drawing.Point(7, 29);
            this.lblAnalogInputs.Name = "lblAnalogInputs";
            this.lblAnalogInputs.Size = new System.Drawing.Size(127, 13);
            this.lblAnalogInputs.TabIndex = 14;
            this.lblAnalogInputs.Text = "lblAnalogInputs";
            // 
            // gbLanAdapterIPSettings
            // 
            this.gbLanAdapterIPSettings.Controls.Add(this.btnRemoveIPAddress);
            this.gbLanAdapterIPSettings.Controls.Add(this.lbIPAddress);
            this.gbLanAdapterIPSettings.Controls.Add(this.panel1);
            this.gbLanAdapterIPSettings.Controls.Add(this.btnAddIPAddress);
            this.gbLanAdapterIPSettings.Controls.Add(this.lblIPAddress);
            this.gbLanAdapterIPSettings.Controls.Add(this.pnIP);
            this.gbLanAdapterIPSettings.Location = new System.Drawing.Point(3, 157);
            this.gbLanAdapterIPSettings.Name = "gbLanAdapterIPSettings";
            this.gbLanAdapterIPSettings.Size = new System.Drawing.Size(382, 142);
            this.gbLanAdapterIPSettings.TabIndex = 19;
            this.gbLanAdapterIPSettings.TabStop = false;
            this.gbLanAdapterIPSettings.Text = "gbLanAdapterIPSettings";
            // 
            // btnRemoveIPAddress
            // 
            this.btnRemoveIPAddress.Location = new System.Drawing.Point(298, 70);
            this.btnRemoveIPAddress.Name = "btnRemoveIPAddress";
            this.btnRemoveIPAddress.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveIPAddress.TabIndex = 9;
            this.btnRemoveIPAddress.Text = "btnRemoveIPAddress";
            this.btnRemoveIPAddress.UseVisualStyleBackColor = true;
            this.btnRemoveIPAddress.Click += new System.EventHandler(this.btnRemoveIPAddress_Click);
            // 
            // lbIPAddress
            // 
            this.lbIPAddress.FormattingEnabled = true;
            this.lbIPAddress.Location = new System.Drawing.Point(140, 70);
            this.lbIPAddress.Name = "lbIPAddress";
            this.lbIPAddress.Size = new System.Drawing.Size(152, 43);
            this.lbIPAddress.TabIndex = 8;
            this.lbIPAddress.SelectedIndexChanged += new System.EventHandler(this.lbIPAddress_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Location = new System.Drawing.Point(140, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 1);
            this.panel1.TabIndex = 24;
            // 
            // btnAddIPAddress
            // 
            this.btnAddIPAddress.Location = new System.Drawing.Point(298, 24);
            this.btnAddIPAddress.Name = "btnAddIPAddress";
            this.btnAddIPAddress.Size = new System.Drawing.Size(75, 23);
            this.btnAddIPAddress.TabIndex = 7;
            this.btnAddIPAddress.Text = "btnAddIPAddress";
            this.btnAddIPAddress.UseVisualStyleBackColor = true;
            this.btnAddIPAddress.Click += new System.EventHandler(this.btnAddIPAddress_Click);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(7, 31);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(127, 13);
            this.lblIPAddress.TabIndex = 22;
            this.lblIPAddress.Text = "lblIPAddress";
            // 
            // pnIP
            // 
            this.pnIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnIP.Controls.Add(this.lblTemp5);
            this.pnIP.Controls.Add(this.lblTemp6);
            this.pnIP.Controls.Add(this.lblTemp7);
            this.pnIP.Controls.Add(this.txtIPPart4);
            this.pnIP.Controls.Add(this.txtIPPart3);
            this.pnIP.Controls.Add(this.txtIPPart2);
            this.pnIP.Controls.Add(this.txtIPPart1);
            this.pnIP.Location = new System.Drawing.Point(140, 24);
            this.pnIP.Name = "pnIP";
            this.pnIP.Size = new System.Drawing.Size(152, 24);
            this.pnIP.TabIndex = 21;
            // 
            // lblTemp5
            // 
            this.lblTemp5.Location = new System.Drawing.Point(106, 4);
            this.lblTemp5.Name = "lblTemp5";
            this.lblTemp5.Size = new System.Drawing.Size(8, 14);
            this.lblTemp5.TabIndex = 6;
            this.lblTemp5.Text = ".";
            this.lblTemp5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTemp6
            // 
            this.lblTemp6.Location = new System.Drawing.Point(69, 4);
            this.lblTemp6.Name = "lblTemp6";
            this.lblTemp6.Size = new System.Drawing.Size(8, 14);
            this.lblTemp6.TabIndex = 5;
            this.lblTemp6.Text = ".";
            this.lblTemp6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTemp7
            // 
            this.lblTemp7.Location = new System.Drawing.Point(32, 4);
            this.lblTemp7.Name = "lblTemp7";
            this.lblTemp7.Size = new System.Drawing.Size(8, 14);
            this.lblTemp7.TabIndex = 4;
            this.lblTemp7.Text = ".";
            this.lblTemp7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtIPPart4
            // 
            this.txtIPPart4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIPPart4.CausesValidation = false;
            this.txtIPPart4.Location = new System.Drawing.Point(115, 4);
            this.txtIPPart4.MaxLength = 3;
            this.txtIPPart4.Name = "txtIPPart4";
            this.txtIPPart4.Size = new System.Drawing.Size(27, 14);
            this.txtIPPart4.TabIndex = 6;
            this.txtIPPart4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPPart4.TextChanged += new System.EventHandler(this.txtIPPart4_TextChanged);
            this.txtIPPart4.GotFocus += new System.EventHandler(this.txtIPPart_GotFocus);
            this.txtIPPart4.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPPart4_Validating);
            // 
            // txtIPPart3
            // 
            this.txtIPPart3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIPPart3.CausesValidation = false;
            this.txtIPPart3.Location = new System.Drawing.Point(78, 4);
            this.txtIPPart3.MaxLength = 3;
            this.txtIPPart3.Name = "txtIPPart3";
            this.txtIPPart3.Size = new System.Drawing.Size(27, 14);
            this.txtIPPart3.TabIndex = 5;
            this.txtIPPart3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPPart3.TextChanged += new System.EventHandler(this.txtIPPart3_TextChanged);
            this.txtIPPart3.GotFocus += new System.EventHandler(this.txtIPPart_GotFocus);
            this.txtIPPart3.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPPart3_Validating);
            // 
            // txtIPPart2
            // 
            this.txtIPPart2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIPPart2.CausesValidation = false;
            this.txtIPPart2.Location = new System.Drawing.Point(41, 4);
            this.txtIPPart2.MaxLength = 3;
            this.txtIPPart2.Name = "txtIPPart2";
            this.txtIPPart2.Size = new System.Drawing.Size(27, 14);
            this.txtIPPart2.TabIndex = 4;
            this.txtIPPart2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPPart2.TextChanged += new System.EventHandler(this.txtIPPart2_TextChanged);
            this.txtIPPart2.GotFocus += new System.EventHandler(this.txtIPPart_GotFocus);
            this.txtIPPart2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPPart2_Validating);
            // 
            // txtIPPart1
            // 
            this.txtIPPart1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIPPart1.CausesValidation = false;
            this.txtIPPart1.Location = new System.Drawing.Point(4, 4);
            this.txtIPPart1.MaxLength = 3;
            this.txtIPPart1.Name = "txtIPPart1";
            this.txtIPPart1.Size = new System.Drawing.Size(27, 14);
            this.txtIPPart1.TabIndex = 3;
            this.txtIPPart1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPPart1.TextChanged += new System.EventHandler(this.txtIPPart1_TextChanged);
            this.txtIPPart1.GotFocus += new System.EventHandler(this.txtIPPart_GotFocus);
            this.txtIPPart1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPPart1_Validating);
            // 
            // gbComPortsScan
            // 
            this.gbComPortsScan.Controls.Add(this.lblTemp4);
            this.gbComPortsScan.Controls.Add(this.lblComAllowed);
            this.gbComPortsScan.Controls.Add(this.lblPortEnd);
            this.gbComPortsScan.Controls.Add(this.txtComEndTo);
            this.gbComPortsScan.Controls.Add(this.lblComEndTo);
            this.gbComPortsScan.Controls.Add(this.lblPortStart);
            this.gbComPortsScan.Controls.Add(this.txtComStartFrom);
            this.gbComPortsScan.Controls.Add(this.lblComStartFrom);
            this.gbComPortsScan.Location = new System.Drawing.Point(3, 31);
            this.gbComPortsScan.Name = "gbComPortsScan";
            this.gbComPortsScan.Size = new System.Drawing.Size(382, 120);
            this.gbComPortsScan.TabIndex = 18;
            this.gbComPortsScan.TabStop = false;
            this.gbComPortsScan.Text = "gbComPortsScan";
            // 
            // lblTemp4
            // 
            this.lblTemp4.Location = new System.Drawing.Point(171, 84);
            this.lblTemp4.Name = "lblTemp4";
            this.lblTemp4.Size = new System.Drawing.Size(79, 13);
            this.lblTemp4.TabIndex = 19;
            this.lblTemp4.Text = "1-64";
            // 
            // lblComAllowed
            // 
            this.lblComAllowed.Location = new System.Drawing.Point(7, 84);
            this.lblComAllowed.Name = "lblComAllowed";
            this.lblComAllowed.Size = new System.Drawing.Size(127, 13);
            this.lblComAllowed.TabIndex = 18;
            this.lblComAllowed.Text = "lblComAllowed";
            // 
            // lblPortEnd
            // 
            this.lblPortEnd.Location = new System.Drawing.Point(99, 57);
            this.lblPortEnd.Name = "lblPortEnd";
            this.lblPortEnd.Size = new System.Drawing.Size(69, 16);
            this.lblPortEnd.TabIndex = 17;
            this.lblPortEnd.Text = "lblPortEnd";
            this.lblPortEnd.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtComEndTo
            // 
            this.txtComEndTo.Location = new System.Drawing.Point(174, 54);
            this.txtComEndTo.MaxLength = 2;
            this.txtComEndTo.Name = "txtComEndTo";
            this.txtComEndTo.Size = new System.Drawing.Size(36, 21);
            this.txtComEndTo.TabIndex = 2;
            this.txtComEndTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComEndTo.Validating += new System.ComponentModel.CancelEventHandler(this.txtComEndTo_Validating);
            // 
            // lblComEndTo
            // 
            this.lblComEndTo.Location = new System.Drawing.Point(6, 57);
            this.lblComEndTo.Name = "lblComEndTo";
            this.lblComEndTo.Size = new System.Drawing.Size(88, 14);
            this.lblComEndTo.TabIndex = 15;
            this.lblComEndTo.Text = "lblComEndTo";
            // 
            // lblPortStart
            // 
            this.lblPortStart.Location = new System.Drawing.Point(97, 29);
            this.lblPortStart.Name = "lblPortStart";
            this.lblPortStart.Size = new System.Drawing.Size(71, 13);
            this.lblPortStart.TabIndex = 14;
            this.lblPortStart.Text = "lblPortStart";
            this.lblPortStart.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtComStartFrom
            // 
            this.txtComStartFrom.Location = new System.Drawing.Point(174, 26);
            this.txtComStartFrom.MaxLength = 2;
            this.txtComStartFrom.Name = "txtComStartFrom";
            this.txtComStartFrom.Size = new System.Drawing.Size(36, 21);
            this.txtComStartFrom.TabIndex = 1;
            this.txtComStartFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComStartFrom.Validating += new System.ComponentModel.CancelEventHandler(this.txtComStartFrom_Validating);
            // 
            // lblComStartFrom
            // 
            this.lblComStartFrom.Location = new System.Drawing.Point(7, 29);
            this.lblComStartFrom.Name = "lblComStartFrom";
            this.lblComStartFrom.Size = new System.Drawing.Size(101, 16);
            this.lblComStartFrom.TabIndex = 12;
            this.lblComStartFrom.Text = "lblComStartFrom";
            // 
            // tsNetwoks
            // 
            this.tsNetwoks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveNetworks,
            this.btnRestoreNetworks,
            this.btnUndoNetworks});
            this.tsNetwoks.Location = new System.Drawing.Point(3, 3);
            this.tsNetwoks.Name = "tsNetwoks";
            this.tsNetwoks.Size = new System.Drawing.Size(778, 25);
            this.tsNetwoks.TabIndex = 17;
            this.tsNetwoks.Text = "toolStrip1";
            // 
            // btnSaveNetworks
            // 
            this.btnSaveNetworks.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveNetworks.Image")));
            this.btnSaveNetworks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveNetworks.Name = "btnSaveNetworks";
            this.btnSaveNetworks.Size = new System.Drawing.Size(112, 22);
            this.btnSaveNetworks.Text = "btnSaveNetworks";
            this.btnSaveNetworks.Click += new System.EventHandler(this.btnSaveNetworks_Click);
            // 
            // btnRestoreNetworks
            // 
            this.btnRestoreNetworks.Image = ((System.Drawing.Image)(resources.GetObject("btnRestoreNetworks.Image")));
            this.btnRestoreNetworks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRestoreNetworks.Name = "btnRestoreNetworks";
            this.btnRestoreNetworks.Size = new System.Drawing.Size(126, 22);
            this.btnRestoreNetworks.Text = "btnRestoreNetworks";
            this.btnRestoreNetworks.Click += new System.EventHandler(this.btnRestoreNetworks_Click);
            // 
            // btnUndoNetworks
            // 
            this.btnUndoNetworks.Image = ((System.Drawing.Image)(resources.GetObject("btnUndoNetworks.Image")));
            this.btnUndoNetworks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndoNetworks.Name = "btnUndoNetworks";
            this.btnUndoNetworks.Size = new System.Drawing.Size(105, 22);
            this.btnUndoNetworks.Text = "btnUndoGeneral";
            this.btnUndoNetworks.Click += new System.EventHandler(this.btnUndoNetworks_Click);
            // 
            // button8
            // 
            this.button8.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.button8.Location = new System.Drawing.Point(446, 439);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(150, 23);
            this.button8.TabIndex = 16;
            this.button8.Text = "&Discard Changes";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.button10.Location = new System.Drawing.Point(602, 439);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(150, 23);
            this.button10.TabIndex = 14;
            this.button10.Text = "&Apply";
            this.button10.UseVisualStyleBackColor = true;
            // 
            // tbpFieldBus
            // 
            this.tbpFieldBus.Controls.Add(this.tsFieldBus);
            this.tbpFieldBus.Controls.Add(this.gbAdapterProfiles);
            this.tbpFieldBus.Controls.Add(this.button9);
            this.tbpFieldBus.Controls.Add(this.button11);
            this.tbpFieldBus.Controls.Add(this.button12);
            this.tbpFieldBus.Location = new System.Drawing.Point(4, 22);
            this.tbpFieldBus.Name = "tbpFieldBus";
            this.tbpFieldBus.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFieldBus.Size = new System.Drawing.Size(784, 385);
            this.tbpFieldBus.TabIndex = 3;
            this.tbpFieldBus.Text = "tbpFieldBus";
            this.tbpFieldBus.UseVisualStyleBackColor = true;
            // 
            // tsFieldBus
            // 
            this.tsFieldBus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveFieldBus,
            this.btnRestoreFieldBus,
            this.btnUndoFieldBus});
            this.tsFieldBus.Location = new System.Drawing.Point(3, 3);
            this.tsFieldBus.Name = "tsFieldBus";
            this.tsFieldBus.Size = new System.Drawing.Size(778, 25);
            this.tsFieldBus.TabIndex = 18;
            this.tsFieldBus.Text = "tsFieldBus";
            // 
            // btnSaveFieldBus
            // 
            this.btnSaveFieldBus.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveFieldBus.Image")));
            this.btnSaveFieldBus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveFieldBus.Name = "btnSaveFieldBus";
            this.btnSaveFieldBus.Size = new System.Drawing.Size(106, 22);
            this.btnSaveFieldBus.Text = "btnSaveFieldBus";
            this.btnSaveFieldBus.Click += new System.EventHandler(this.btnSaveFieldBus_Click);
            // 
            // btnRestoreFieldBus
            // 
            this.btnRestoreFieldBus.Image = ((System.Drawing.Image)(resources.GetObject("btnRestoreFieldBus.Image")));
            this.btnRestoreFieldBus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRestoreFieldBus.Name = "btnRestoreFieldBus";
            this.btnRestoreFieldBus.Size = new System.Drawing.Size(120, 22);
            this.btnRestoreFieldBus.Text = "btnRestoreFieldBus";
            this.btnRestoreFieldBus.Click += new System.EventHandler(this.btnRestoreFieldBus_Click);
            // 
            // btnUndoFieldBus
            // 
            this.btnUndoFieldBus.Image = ((System.Drawing.Image)(resources.GetObject("btnUndoFieldBus.Image")));
            this.btnUndoFieldBus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndoFieldBus.Name = "btnUndoFieldBus";
            this.btnUndoFieldBus.Size = new System.Drawing.Size(107, 22);
            this.btnUndoFieldBus.Text = "btnUndoFieldBus";
            this.btnUndoFieldBus.Click += new System.EventHandler(this.btnUndoFieldBus_Click);
            // 
            // gbAdapterProfiles
            // 
            this.gbAdapterProfiles.Controls.Add(this.txtFactor5LanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor4LanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor3LanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor2LanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor1LanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtRetryLanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblLanRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor5LanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor4LanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor3LanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor2LanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor1LanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtRetryLanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblLanWiFiAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor5LanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor4LanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor3LanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor2LanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor1LanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtRetryLanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblLanAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor5SmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor4SmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor3SmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor2SmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor1SmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtRetrySmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblSmartAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor5RadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor4RadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor3RadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor2RadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor1RadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtRetryRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblRadioAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor5BusAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor4BusAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor3BusAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor2BusAdapter);
            this.gbAdapterProfiles.Controls.Add(this.txtFactor1BusAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblFactors);
            this.gbAdapterProfiles.Controls.Add(this.lblRetryNumber);
            this.gbAdapterProfiles.Controls.Add(this.txtRetryBusAdapter);
            this.gbAdapterProfiles.Controls.Add(this.lblBusAdapter);
            this.gbAdapterProfiles.Location = new System.Drawing.Point(4, 31);
            this.gbAdapterProfiles.Name = "gbAdapterProfiles";
            this.gbAdapterProfiles.Size = new System.Drawing.Size(777, 348);
            this.gbAdapterProfiles.TabIndex = 16;
            this.gbAdapterProfiles.TabStop = false;
            this.gbAdapterProfiles.Text = "gbAdapterProfiles";
            // 
            // txtFactor5LanRadioAdapter
            // 
            this.txtFactor5LanRadioAdapter.Location = new System.Drawing.Point(548, 193);
            this.txtFactor5LanRadioAdapter.MaxLength = 1;
            this.txtFactor5LanRadioAdapter.Name = "txtFactor5LanRadioAdapter";
            this.txtFactor5LanRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor5LanRadioAdapter.TabIndex = 36;
            this.txtFactor5LanRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor5LanRadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor5LanRadioAdapter_Validating);
            // 
            // txtFactor4LanRadioAdapter
            // 
            this.txtFactor4LanRadioAdapter.Location = new System.Drawing.Point(508, 193);
            this.txtFactor4LanRadioAdapter.MaxLength = 1;
            this.txtFactor4LanRadioAdapter.Name = "txtFactor4LanRadioAdapter";
            this.txtFactor4LanRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor4LanRadioAdapter.TabIndex = 35;
            this.txtFactor4LanRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor4LanRadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor4LanRadioAdapter_Validating);
            // 
            // txtFactor3LanRadioAdapter
            // 
            this.txtFactor3LanRadioAdapter.Location = new System.Drawing.Point(468, 193);
            this.txtFactor3LanRadioAdapter.MaxLength = 1;
            this.txtFactor3LanRadioAdapter.Name = "txtFactor3LanRadioAdapter";
            this.txtFactor3LanRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor3LanRadioAdapter.TabIndex = 34;
            this.txtFactor3LanRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor3LanRadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor3LanRadioAdapter_Validating);
            // 
            // txtFactor2LanRadioAdapter
            // 
            this.txtFactor2LanRadioAdapter.Location = new System.Drawing.Point(428, 193);
            this.txtFactor2LanRadioAdapter.MaxLength = 1;
            this.txtFactor2LanRadioAdapter.Name = "txtFactor2LanRadioAdapter";
            this.txtFactor2LanRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor2LanRadioAdapter.TabIndex = 33;
            this.txtFactor2LanRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor2LanRadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor2LanRadioAdapter_Validating);
            // 
            // txtFactor1LanRadioAdapter
            // 
            this.txtFactor1LanRadioAdapter.Location = new System.Drawing.Point(388, 193);
            this.txtFactor1LanRadioAdapter.MaxLength = 1;
            this.txtFactor1LanRadioAdapter.Name = "txtFactor1LanRadioAdapter";
            this.txtFactor1LanRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor1LanRadioAdapter.TabIndex = 32;
            this.txtFactor1LanRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor1LanRadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor1LanRadioAdapter_Validating);
            // 
            // txtRetryLanRadioAdapter
            // 
            this.txtRetryLanRadioAdapter.Enabled = false;
            this.txtRetryLanRadioAdapter.Location = new System.Drawing.Point(251, 193);
            this.txtRetryLanRadioAdapter.MaxLength = 1;
            this.txtRetryLanRadioAdapter.Name = "txtRetryLanRadioAdapter";
            this.txtRetryLanRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtRetryLanRadioAdapter.TabIndex = 31;
            this.txtRetryLanRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLanRadioAdapter
            // 
            this.lblLanRadioAdapter.Location = new System.Drawing.Point(7, 196);
            this.lblLanRadioAdapter.Name = "lblLanRadioAdapter";
            this.lblLanRadioAdapter.Size = new System.Drawing.Size(197, 18);
            this.lblLanRadioAdapter.TabIndex = 37;
            this.lblLanRadioAdapter.Text = "lblLanRadioAdapter";
            this.lblLanRadioAdapter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFactor5LanWiFiAdapter
            // 
            this.txtFactor5LanWiFiAdapter.Location = new System.Drawing.Point(548, 162);
            this.txtFactor5LanWiFiAdapter.MaxLength = 1;
            this.txtFactor5LanWiFiAdapter.Name = "txtFactor5LanWiFiAdapter";
            this.txtFactor5LanWiFiAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor5LanWiFiAdapter.TabIndex = 30;
            this.txtFactor5LanWiFiAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor5LanWiFiAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor5LanWiFiAdapter_Validating);
            // 
            // txtFactor4LanWiFiAdapter
            // 
            this.txtFactor4LanWiFiAdapter.Location = new System.Drawing.Point(508, 162);
            this.txtFactor4LanWiFiAdapter.MaxLength = 1;
            this.txtFactor4LanWiFiAdapter.Name = "txtFactor4LanWiFiAdapter";
            this.txtFactor4LanWiFiAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor4LanWiFiAdapter.TabIndex = 29;
            this.txtFactor4LanWiFiAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor4LanWiFiAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor4LanWiFiAdapter_Validating);
            // 
            // txtFactor3LanWiFiAdapter
            // 
            this.txtFactor3LanWiFiAdapter.Location = new System.Drawing.Point(468, 162);
            this.txtFactor3LanWiFiAdapter.MaxLength = 1;
            this.txtFactor3LanWiFiAdapter.Name = "txtFactor3LanWiFiAdapter";
            this.txtFactor3LanWiFiAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor3LanWiFiAdapter.TabIndex = 28;
            this.txtFactor3LanWiFiAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor3LanWiFiAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor3LanWiFiAdapter_Validating);
            // 
            // txtFactor2LanWiFiAdapter
            // 
            this.txtFactor2LanWiFiAdapter.Location = new System.Drawing.Point(428, 162);
            this.txtFactor2LanWiFiAdapter.MaxLength = 1;
            this.txtFactor2LanWiFiAdapter.Name = "txtFactor2LanWiFiAdapter";
            this.txtFactor2LanWiFiAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor2LanWiFiAdapter.TabIndex = 27;
            this.txtFactor2LanWiFiAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor2LanWiFiAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor2LanWiFiAdapter_Validating);
            // 
            // txtFactor1LanWiFiAdapter
            // 
            this.txtFactor1LanWiFiAdapter.Location = new System.Drawing.Point(388, 162);
            this.txtFactor1LanWiFiAdapter.MaxLength = 1;
            this.txtFactor1LanWiFiAdapter.Name = "txtFactor1LanWiFiAdapter";
            this.txtFactor1LanWiFiAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor1LanWiFiAdapter.TabIndex = 26;
            this.txtFactor1LanWiFiAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor1LanWiFiAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor1LanWiFiAdapter_Validating);
            // 
            // txtRetryLanWiFiAdapter
            // 
            this.txtRetryLanWiFiAdapter.Enabled = false;
            this.txtRetryLanWiFiAdapter.Location = new System.Drawing.Point(251, 162);
            this.txtRetryLanWiFiAdapter.MaxLength = 1;
            this.txtRetryLanWiFiAdapter.Name = "txtRetryLanWiFiAdapter";
            this.txtRetryLanWiFiAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtRetryLanWiFiAdapter.TabIndex = 25;
            this.txtRetryLanWiFiAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLanWiFiAdapter
            // 
            this.lblLanWiFiAdapter.Location = new System.Drawing.Point(7, 165);
            this.lblLanWiFiAdapter.Name = "lblLanWiFiAdapter";
            this.lblLanWiFiAdapter.Size = new System.Drawing.Size(197, 18);
            this.lblLanWiFiAdapter.TabIndex = 30;
            this.lblLanWiFiAdapter.Text = "lblLanWiFiAdapter";
            this.lblLanWiFiAdapter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFactor5LanAdapter
            // 
            this.txtFactor5LanAdapter.Location = new System.Drawing.Point(548, 131);
            this.txtFactor5LanAdapter.MaxLength = 1;
            this.txtFactor5LanAdapter.Name = "txtFactor5LanAdapter";
            this.txtFactor5LanAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor5LanAdapter.TabIndex = 24;
            this.txtFactor5LanAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor5LanAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor5LanAdapter_Validating);
            // 
            // txtFactor4LanAdapter
            // 
            this.txtFactor4LanAdapter.Location = new System.Drawing.Point(508, 131);
            this.txtFactor4LanAdapter.MaxLength = 1;
            this.txtFactor4LanAdapter.Name = "txtFactor4LanAdapter";
            this.txtFactor4LanAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor4LanAdapter.TabIndex = 23;
            this.txtFactor4LanAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor4LanAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor4LanAdapter_Validating);
            // 
            // txtFactor3LanAdapter
            // 
            this.txtFactor3LanAdapter.Location = new System.Drawing.Point(468, 131);
            this.txtFactor3LanAdapter.MaxLength = 1;
            this.txtFactor3LanAdapter.Name = "txtFactor3LanAdapter";
            this.txtFactor3LanAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor3LanAdapter.TabIndex = 22;
            this.txtFactor3LanAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor3LanAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor3LanAdapter_Validating);
            // 
            // txtFactor2LanAdapter
            // 
            this.txtFactor2LanAdapter.Location = new System.Drawing.Point(428, 131);
            this.txtFactor2LanAdapter.MaxLength = 1;
            this.txtFactor2LanAdapter.Name = "txtFactor2LanAdapter";
            this.txtFactor2LanAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor2LanAdapter.TabIndex = 21;
            this.txtFactor2LanAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor2LanAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor2LanAdapter_Validating);
            // 
            // txtFactor1LanAdapter
            // 
            this.txtFactor1LanAdapter.Location = new System.Drawing.Point(388, 131);
            this.txtFactor1LanAdapter.MaxLength = 1;
            this.txtFactor1LanAdapter.Name = "txtFactor1LanAdapter";
            this.txtFactor1LanAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor1LanAdapter.TabIndex = 20;
            this.txtFactor1LanAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor1LanAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor1LanAdapter_Validating);
            // 
            // txtRetryLanAdapter
            // 
            this.txtRetryLanAdapter.Enabled = false;
            this.txtRetryLanAdapter.Location = new System.Drawing.Point(251, 131);
            this.txtRetryLanAdapter.MaxLength = 1;
            this.txtRetryLanAdapter.Name = "txtRetryLanAdapter";
            this.txtRetryLanAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtRetryLanAdapter.TabIndex = 19;
            this.txtRetryLanAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLanAdapter
            // 
            this.lblLanAdapter.Location = new System.Drawing.Point(7, 134);
            this.lblLanAdapter.Name = "lblLanAdapter";
            this.lblLanAdapter.Size = new System.Drawing.Size(211, 18);
            this.lblLanAdapter.TabIndex = 23;
            this.lblLanAdapter.Text = "lblLanAdapter";
            this.lblLanAdapter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFactor5SmartAdapter
            // 
            this.txtFactor5SmartAdapter.Location = new System.Drawing.Point(548, 101);
            this.txtFactor5SmartAdapter.MaxLength = 1;
            this.txtFactor5SmartAdapter.Name = "txtFactor5SmartAdapter";
            this.txtFactor5SmartAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor5SmartAdapter.TabIndex = 18;
            this.txtFactor5SmartAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor5SmartAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor5SmartAdapter_Validating);
            // 
            // txtFactor4SmartAdapter
            // 
            this.txtFactor4SmartAdapter.Location = new System.Drawing.Point(508, 101);
            this.txtFactor4SmartAdapter.MaxLength = 1;
            this.txtFactor4SmartAdapter.Name = "txtFactor4SmartAdapter";
            this.txtFactor4SmartAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor4SmartAdapter.TabIndex = 17;
            this.txtFactor4SmartAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor4SmartAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor4SmartAdapter_Validating);
            // 
            // txtFactor3SmartAdapter
            // 
            this.txtFactor3SmartAdapter.Location = new System.Drawing.Point(468, 101);
            this.txtFactor3SmartAdapter.MaxLength = 1;
            this.txtFactor3SmartAdapter.Name = "txtFactor3SmartAdapter";
            this.txtFactor3SmartAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor3SmartAdapter.TabIndex = 16;
            this.txtFactor3SmartAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor3SmartAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor3SmartAdapter_Validating);
            // 
            // txtFactor2SmartAdapter
            // 
            this.txtFactor2SmartAdapter.Location = new System.Drawing.Point(428, 101);
            this.txtFactor2SmartAdapter.MaxLength = 1;
            this.txtFactor2SmartAdapter.Name = "txtFactor2SmartAdapter";
            this.txtFactor2SmartAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor2SmartAdapter.TabIndex = 15;
            this.txtFactor2SmartAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor2SmartAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor2SmartAdapter_Validating);
            // 
            // txtFactor1SmartAdapter
            // 
            this.txtFactor1SmartAdapter.Location = new System.Drawing.Point(388, 101);
            this.txtFactor1SmartAdapter.MaxLength = 1;
            this.txtFactor1SmartAdapter.Name = "txtFactor1SmartAdapter";
            this.txtFactor1SmartAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor1SmartAdapter.TabIndex = 14;
            this.txtFactor1SmartAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor1SmartAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor1SmartAdapter_Validating);
            // 
            // txtRetrySmartAdapter
            // 
            this.txtRetrySmartAdapter.Enabled = false;
            this.txtRetrySmartAdapter.Location = new System.Drawing.Point(251, 101);
            this.txtRetrySmartAdapter.MaxLength = 1;
            this.txtRetrySmartAdapter.Name = "txtRetrySmartAdapter";
            this.txtRetrySmartAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtRetrySmartAdapter.TabIndex = 13;
            this.txtRetrySmartAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSmartAdapter
            // 
            this.lblSmartAdapter.Location = new System.Drawing.Point(7, 104);
            this.lblSmartAdapter.Name = "lblSmartAdapter";
            this.lblSmartAdapter.Size = new System.Drawing.Size(197, 18);
            this.lblSmartAdapter.TabIndex = 16;
            this.lblSmartAdapter.Text = "lblSmartAdapter";
            this.lblSmartAdapter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFactor5RadioAdapter
            // 
            this.txtFactor5RadioAdapter.Location = new System.Drawing.Point(548, 73);
            this.txtFactor5RadioAdapter.MaxLength = 1;
            this.txtFactor5RadioAdapter.Name = "txtFactor5RadioAdapter";
            this.txtFactor5RadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor5RadioAdapter.TabIndex = 12;
            this.txtFactor5RadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor5RadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor5RadioAdapter_Validating);
            // 
            // txtFactor4RadioAdapter
            // 
            this.txtFactor4RadioAdapter.Location = new System.Drawing.Point(508, 73);
            this.txtFactor4RadioAdapter.MaxLength = 1;
            this.txtFactor4RadioAdapter.Name = "txtFactor4RadioAdapter";
            this.txtFactor4RadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor4RadioAdapter.TabIndex = 11;
            this.txtFactor4RadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor4RadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor4RadioAdapter_Validating);
            // 
            // txtFactor3RadioAdapter
            // 
            this.txtFactor3RadioAdapter.Location = new System.Drawing.Point(468, 73);
            this.txtFactor3RadioAdapter.MaxLength = 1;
            this.txtFactor3RadioAdapter.Name = "txtFactor3RadioAdapter";
            this.txtFactor3RadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor3RadioAdapter.TabIndex = 10;
            this.txtFactor3RadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor3RadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor3RadioAdapter_Validating);
            // 
            // txtFactor2RadioAdapter
            // 
            this.txtFactor2RadioAdapter.Location = new System.Drawing.Point(428, 73);
            this.txtFactor2RadioAdapter.MaxLength = 1;
            this.txtFactor2RadioAdapter.Name = "txtFactor2RadioAdapter";
            this.txtFactor2RadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor2RadioAdapter.TabIndex = 9;
            this.txtFactor2RadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor2RadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor2RadioAdapter_Validating);
            // 
            // txtFactor1RadioAdapter
            // 
            this.txtFactor1RadioAdapter.Location = new System.Drawing.Point(388, 73);
            this.txtFactor1RadioAdapter.MaxLength = 1;
            this.txtFactor1RadioAdapter.Name = "txtFactor1RadioAdapter";
            this.txtFactor1RadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor1RadioAdapter.TabIndex = 8;
            this.txtFactor1RadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor1RadioAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor1RadioAdapter_Validating);
            // 
            // txtRetryRadioAdapter
            // 
            this.txtRetryRadioAdapter.Enabled = false;
            this.txtRetryRadioAdapter.Location = new System.Drawing.Point(251, 73);
            this.txtRetryRadioAdapter.MaxLength = 1;
            this.txtRetryRadioAdapter.Name = "txtRetryRadioAdapter";
            this.txtRetryRadioAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtRetryRadioAdapter.TabIndex = 7;
            this.txtRetryRadioAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRadioAdapter
            // 
            this.lblRadioAdapter.Location = new System.Drawing.Point(7, 76);
            this.lblRadioAdapter.Name = "lblRadioAdapter";
            this.lblRadioAdapter.Size = new System.Drawing.Size(176, 18);
            this.lblRadioAdapter.TabIndex = 9;
            this.lblRadioAdapter.Text = "lblRadioAdapter";
            this.lblRadioAdapter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFactor5BusAdapter
            // 
            this.txtFactor5BusAdapter.Location = new System.Drawing.Point(548, 45);
            this.txtFactor5BusAdapter.MaxLength = 1;
            this.txtFactor5BusAdapter.Name = "txtFactor5BusAdapter";
            this.txtFactor5BusAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor5BusAdapter.TabIndex = 6;
            this.txtFactor5BusAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor5BusAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor5BusAdapter_Validating);
            // 
            // txtFactor4BusAdapter
            // 
            this.txtFactor4BusAdapter.Location = new System.Drawing.Point(508, 45);
            this.txtFactor4BusAdapter.MaxLength = 1;
            this.txtFactor4BusAdapter.Name = "txtFactor4BusAdapter";
            this.txtFactor4BusAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor4BusAdapter.TabIndex = 5;
            this.txtFactor4BusAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor4BusAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor4BusAdapter_Validating);
            // 
            // txtFactor3BusAdapter
            // 
            this.txtFactor3BusAdapter.Location = new System.Drawing.Point(468, 45);
            this.txtFactor3BusAdapter.MaxLength = 1;
            this.txtFactor3BusAdapter.Name = "txtFactor3BusAdapter";
            this.txtFactor3BusAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor3BusAdapter.TabIndex = 4;
            this.txtFactor3BusAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor3BusAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor3BusAdapter_Validating);
            // 
            // txtFactor2BusAdapter
            // 
            this.txtFactor2BusAdapter.Location = new System.Drawing.Point(428, 45);
            this.txtFactor2BusAdapter.MaxLength = 1;
            this.txtFactor2BusAdapter.Name = "txtFactor2BusAdapter";
            this.txtFactor2BusAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor2BusAdapter.TabIndex = 3;
            this.txtFactor2BusAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor2BusAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor2BusAdapter_Validating);
            // 
            // txtFactor1BusAdapter
            // 
            this.txtFactor1BusAdapter.Location = new System.Drawing.Point(388, 45);
            this.txtFactor1BusAdapter.MaxLength = 1;
            this.txtFactor1BusAdapter.Name = "txtFactor1BusAdapter";
            this.txtFactor1BusAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtFactor1BusAdapter.TabIndex = 2;
            this.txtFactor1BusAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFactor1BusAdapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactor1BusAdapter_Validating);
            // 
            // lblFactors
            // 
            this.lblFactors.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFactors.Location = new System.Drawing.Point(385, 26);
            this.lblFactors.Name = "lblFactors";
            this.lblFactors.Size = new System.Drawing.Size(100, 13);
            this.lblFactors.TabIndex = 3;
            this.lblFactors.Text = "lblFactors";
            // 
            // lblRetryNumber
            // 
            this.lblRetryNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRetryNumber.Location = new System.Drawing.Point(247, 26);
            this.lblRetryNumber.Name = "lblRetryNumber";
            this.lblRetryNumber.Size = new System.Drawing.Size(100, 13);
            this.lblRetryNumber.TabIndex = 2;
            this.lblRetryNumber.Text = "lblRetryNumber";
            // 
            // txtRetryBusAdapter
            // 
            this.txtRetryBusAdapter.Enabled = false;
            this.txtRetryBusAdapter.Location = new System.Drawing.Point(251, 45);
            this.txtRetryBusAdapter.MaxLength = 1;
            this.txtRetryBusAdapter.Name = "txtRetryBusAdapter";
            this.txtRetryBusAdapter.Size = new System.Drawing.Size(34, 21);
            this.txtRetryBusAdapter.TabIndex = 1;
            this.txtRetryBusAdapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBusAdapter
            // 
            this.lblBusAdapter.Location = new System.Drawing.Point(7, 48);
            this.lblBusAdapter.Name = "lblBusAdapter";
            this.lblBusAdapter.Size = new System.Drawing.Size(185, 18);
            this.lblBusAdapter.TabIndex = 0;
            this.lblBusAdapter.Text = "lblBusAdapter";
            this.lblBusAdapter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button9
            // 
            this.button9.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.button9.Location = new System.Drawing.Point(290, 439);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(150, 23);
            this.button9.TabIndex = 15;
            this.button9.Text = "&Discard Changes";
            this.button9.UseVisualStyleBackColor = true;
            // 
            // button11
            // 
            this.button11.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.button11.Location = new System.Drawing.Point(446, 439);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(150, 23);
            this.button11.TabIndex = 14;
            this.button11.Text = "&Restore Defaults";
            this.button11.UseVisualStyleBackColor = true;
            // 
            // button12
            // 
            this.button12.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.button12.Location = new System.Drawing.Point(602, 439);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(150, 23);
            this.button12.TabIndex = 13;
            this.button12.Text = "&Apply";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // tbpDatabase
            // 
            this.tbpDatabase.Controls.Add(this.gbImportCustomStateAndAlarm);
            this.tbpDatabase.Controls.Add(this.gbScriptExecution);
            this.tbpDatabase.Controls.Add(this.gbDatabaseCleanUp);
            this.tbpDatabase.Controls.Add(this.gbBackupExecution);
            this.tbpDatabase.Location = new System.Drawing.Point(4, 22);
            this.tbpDatabase.Name = "tbpDatabase";
            this.tbpDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDatabase.Size = new System.Drawing.Size(784, 385);
            this.tbpDatabase.TabIndex = 5;
            this.tbpDatabase.Text = "tbpDatabase";
            this.tbpDatabase.UseVisualStyleBackColor = true;
            // 
            // gbImportCustomStateAndAlarm
            // 
            this.gbImportCustomStateAndAlarm.Controls.Add(this.btnImportCustomStateAndAlarm);
            this.gbImportCustomStateAndAlarm.Location = new System.Drawing.Point(396, 299);
            this.gbImportCustomStateAndAlarm.Name = "gbImportCustomStateAndAlarm";
            this.gbImportCustomStateAndAlarm.Size = new System.Drawing.Size(382, 80);
            this.gbImportCustomStateAndAlarm.TabIndex = 3;
            this.gbImportCustomStateAndAlarm.TabStop = false;
            this.gbImportCustomStateAndAlarm.Text = "gbImportCustomStateAndAlarm";
            // 
            // btnImportCustomStateAndAlarm
            // 
            this.btnImportCustomStateAndAlarm.Location = new System.Drawing.Point(9, 21);
            this.btnImportCustomStateAndAlarm.Name = "btnImportCustomStateAndAlarm";
            this.btnImportCustomStateAndAlarm.Size = new System.Drawing.Size(367, 47);
            this.btnImportCustomStateAndAlarm.TabIndex = 1;
            this.btnImportCustomStateAndAlarm.Text = "btnImportCustomStateAndAlarm";
            this.btnImportCustomStateAndAlarm.UseVisualStyleBackColor = true;
            this.btnImportCustomStateAndAlarm.Click += new System.EventHandler(this.btnImportCustomStateAndAlarm_Click);
            // 
            // gbScriptExecution
            // 
            this.gbScriptExecution.Controls.Add(this.btnExecuteScript);
            this.gbScriptExecution.Controls.Add(this.btnLoadScript);
            this.gbScriptExecution.Controls.Add(this.lblResultScript);
            this.gbScriptExecution.Controls.Add(this.txtScript);
            this.gbScriptExecution.Location = new System.Drawing.Point(396, 8);
            this.gbScriptExecution.Name = "gbScriptExecution";
            this.gbScriptExecution.Size = new System.Drawing.Size(382, 285);
            this.gbScriptExecution.TabIndex = 2;
            this.gbScriptExecution.TabStop = false;
            this.gbScriptExecution.Text = "gbScriptExecution";
            // 
            // btnExecuteScript
            // 
            this.btnExecuteScript.Enabled = false;
            this.btnExecuteScript.Location = new System.Drawing.Point(214, 20);
            this.btnExecuteScript.Name = "btnExecuteScript";
            this.btnExecuteScript.Size = new System.Drawing.Size(162, 32);
            this.btnExecuteScript.TabIndex = 8;
            this.btnExecuteScript.Text = "btnExecuteScript";
            this.btnExecuteScript.UseVisualStyleBackColor = true;
            this.btnExecuteScript.Click += new System.EventHandler(this.btnExecuteScript_Click);
            // 
            // btnLoadScript
            // 
            this.btnLoadScript.Location = new System.Drawing.Point(6, 20);
            this.btnLoadScript.Name = "btnLoadScript";
            this.btnLoadScript.Size = new System.Drawing.Size(180, 32);
            this.btnLoadScript.TabIndex = 7;
            this.btnLoadScript.Text = "btnLoadScript";
            this.btnLoadScript.UseVisualStyleBackColor = true;
            this.btnLoadScript.Click += new System.EventHandler(this.btnLoadScript_Click);
            // 
            // lblResultScript
            // 
            this.lblResultScript.Location = new System.Drawing.Point(6, 269);
            this.lblResultScript.Name = "lblResultScript";
            this.lblResultScript.Size = new System.Drawing.Size(370, 13);
            this.lblResultScript.TabIndex = 1;
            this.lblResultScript.Text = "lblResultScript";
            // 
            // txtScript
            // 
            this.txtScript.Location = new System.Drawing.Point(6, 58);
            this.txtScript.Multiline = true;
            this.txtScript.Name = "txtScript";
            this.txtScript.ReadOnly = true;
            this.txtScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtScript.Size = new System.Drawing.Size(370, 208);
            this.txtScript.TabIndex = 6;
            this.txtScript.WordWrap = false;
            // 
            // gbDatabaseCleanUp
            // 
            this.gbDatabaseCleanUp.Controls.Add(this.pbCleanUpStep3);
            this.gbDatabaseCleanUp.Controls.Add(this.pbCleanUpStep2);
            this.gbDatabaseCleanUp.Controls.Add(this.lblCleanUpStep3);
            this.gbDatabaseCleanUp.Controls.Add(this.lblCleanUpStep2);
            this.gbDatabaseCleanUp.Controls.Add(this.pbCleanUpStep1);
            this.gbDatabaseCleanUp.Controls.Add(this.lblCleanUpStep1);
            this.gbDatabaseCleanUp.Controls.Add(this.btnCleanUpStep3);
            this.gbDatabaseCleanUp.Controls.Add(this.btnCleanUpStep2);
            this.gbDatabaseCleanUp.Controls.Add(this.btnCleanUpStep1);
            this.gbDatabaseCleanUp.Location = new System.Drawing.Point(3, 172);
            this.gbDatabaseCleanUp.Name = "gbDatabaseCleanUp";
            this.gbDatabaseCleanUp.Size = new System.Drawing.Size(382, 207);
            this.gbDatabaseCleanUp.TabIndex = 1;
            this.gbDatabaseCleanUp.TabStop = false;
            this.gbDatabaseCleanUp.Text = "gbDatabaseCleanUp";
            // 
            // pbCleanUpStep3
            // 
            this.pbCleanUpStep3.Image = ((System.Drawing.Image)(resources.GetObject("pbCleanUpStep3.Image")));
            this.pbCleanUpStep3.Location = new System.Drawing.Point(343, 164);
            this.pbCleanUpStep3.Name = "pbCleanUpStep3";
            this.pbCleanUpStep3.Size = new System.Drawing.Size(22, 22);
            this.pbCleanUpStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbCleanUpStep3.TabIndex = 8;
            this.pbCleanUpStep3.TabStop = false;
            this.pbCleanUpStep3.WaitOnLoad = true;
            // 
            // pbCleanUpStep2
            // 
            this.pbCleanUpStep2.Image = ((System.Drawing.Image)(resources.GetObject("pbCleanUpStep2.Image")));
            this.pbCleanUpStep2.Location = new System.Drawing.Point(343, 108);
            this.pbCleanUpStep2.Name = "pbCleanUpStep2";
            this.pbCleanUpStep2.Size = new System.Drawing.Size(22, 22);
            this.pbCleanUpStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbCleanUpStep2.TabIndex = 7;
            this.pbCleanUpStep2.TabStop = false;
            this.pbCleanUpStep2.WaitOnLoad = true;
            // 
            // lblCleanUpStep3
            // 
            this.lblCleanUpStep3.Location = new System.Drawing.Point(16, 164);
            this.lblCleanUpStep3.Name = "lblCleanUpStep3";
            this.lblCleanUpStep3.Size = new System.Drawing.Size(145, 13);
            this.lblCleanUpStep3.TabIndex = 6;
            this.lblCleanUpStep3.Text = "lblCleanUpStep3";
            this.lblCleanUpStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCleanUpStep2
            // 
            this.lblCleanUpStep2.Location = new System.Drawing.Point(16, 108);
            this.lblCleanUpStep2.Name = "lblCleanUpStep2";
            this.lblCleanUpStep2.Size = new System.Drawing.Size(145, 12);
            this.lblCleanUpStep2.TabIndex = 5;
            this.lblCleanUpStep2.Text = "lblCleanUpStep2";
            this.lblCleanUpStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbCleanUpStep1
            // 
            this.pbCleanUpStep1.Image = ((System.Drawing.Image)(resources.GetObject("pbCleanUpStep1.Image")));
            this.pbCleanUpStep1.Location = new System.Drawing.Point(343, 52);
            this.pbCleanUpStep1.Name = "pbCleanUpStep1";
            this.pbCleanUpStep1.Size = new System.Drawing.Size(22, 22);
            this.pbCleanUpStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbCleanUpStep1.TabIndex = 4;
            this.pbCleanUpStep1.TabStop = false;
            this.pbCleanUpStep1.WaitOnLoad = true;
            // 
            // lblCleanUpStep1
            // 
            this.lblCleanUpStep1.Location = new System.Drawing.Point(16, 52);
            this.lblCleanUpStep1.Name = "lblCleanUpStep1";
            this.lblCleanUpStep1.Size = new System.Drawing.Size(145, 13);
            this.lblCleanUpStep1.TabIndex = 3;
            this.lblCleanUpStep1.Text = "lblCleanUpStep1";
            this.lblCleanUpStep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCleanUpStep3
            // 
            this.btnCleanUpStep3.Location = new System.Drawing.Point(167, 145);
            this.btnCleanUpStep3.Name = "btnCleanUpStep3";
            this.btnCleanUpStep3.Size = new System.Drawing.Size(160, 50);
            this.btnCleanUpStep3.TabIndex = 5;
            this.btnCleanUpStep3.Text = "btnCleanUpStep3";
            this.btnCleanUpStep3.UseVisualStyleBackColor = true;
            this.btnCleanUpStep3.Click += new System.EventHandler(this.btnCleanUpStep3_Click);
            // 
            // btnCleanUpStep2
            // 
            this.btnCleanUpStep2.Location = new System.Drawing.Point(167, 89);
            this.btnCleanUpStep2.Name = "btnCleanUpStep2";
            this.btnCleanUpStep2.Size = new System.Drawing.Size(160, 50);
            this.btnCleanUpStep2.TabIndex = 4;
            this.btnCleanUpStep2.Text = "btnCleanUpStep2";
            this.btnCleanUpStep2.UseVisualStyleBackColor = true;
            this.btnCleanUpStep2.Click += new System.EventHandler(this.btnCleanUpStep2_Click);
            // 
            // btnCleanUpStep1
            // 
            this.btnCleanUpStep1.Location = new System.Drawing.Point(167, 33);
            this.btnCleanUpStep1.Name = "btnCleanUpStep1";
            this.btnCleanUpStep1.Size = new System.Drawing.Size(160, 50);
            this.btnCleanUpStep1.TabIndex = 3;
            this.btnCleanUpStep1.Text = "btnCleanUpStep1";
            this.btnCleanUpStep1.UseVisualStyleBackColor = true;
            this.btnCleanUpStep1.Click += new System.EventHandler(this.btnCleanUpStep1_Click);
            // 
            // gbBackupExecution
            // 
            this.gbBackupExecution.Controls.Add(this.btnRestore);
            this.gbBackupExecution.Controls.Add(this.btnBackup);
            this.gbBackupExecution.Location = new System.Drawing.Point(3, 8);
            this.gbBackupExecution.Name = "gbBackupExecution";
            this.gbBackupExecution.Size = new System.Drawing.Size(382, 158);
            this.gbBackupExecution.TabIndex = 0;
            this.gbBackupExecution.TabStop = false;
            this.gbBackupExecution.Text = "gbBackupExecution";
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(19, 95);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(346, 47);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "btnRestore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(19, 31);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(346, 47);
            this.btnBackup.TabIndex = 1;
            this.btnBackup.Text = "btnBackup";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // tbpSoftwareLicense
            // 
            this.tbpSoftwareLicense.Controls.Add(this.gbAdministratorPassword);
            this.tbpSoftwareLicense.Controls.Add(this.tsSoftwareLicense);
            this.tbpSoftwareLicense.Controls.Add(this.gbLicenseConversionTBD);
            this.tbpSoftwareLicense.Controls.Add(this.gbLicenseUpgrade);
            this.tbpSoftwareLicense.Location = new System.Drawing.Point(4, 22);
            this.tbpSoftwareLicense.Name = "tbpSoftwareLicense";
            this.tbpSoftwareLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tbpSoftwareLicense.Size = new System.Drawing.Size(784, 385);
            this.tbpSoftwareLicense.TabIndex = 7;
            this.tbpSoftwareLicense.Text = "tbpSoftwareLicense";
            this.tbpSoftwareLicense.UseVisualStyleBackColor = true;
            // 
            // gbAdministratorPassword
            // 
            this.gbAdministratorPassword.Controls.Add(this.txtConfirmNewPassword);
            this.gbAdministratorPassword.Controls.Add(this.lblConfirmNewPassword);
            this.gbAdministratorPassword.Controls.Add(this.btnUpdatePassword);
            this.gbAdministratorPassword.Controls.Add(this.txtNewPassword);
            this.gbAdministratorPassword.Controls.Add(this.lblNewPassword);
            this.gbAdministratorPassword.Controls.Add(this.txtOldPassword);
            this.gbAdministratorPassword.Controls.Add(this.lblOldPassword);
            this.gbAdministratorPassword.Location = new System.Drawing.Point(396, 31);
            this.gbAdministratorPassword.Name = "gbAdministratorPassword";
            this.gbAdministratorPassword.Size = new System.Drawing.Size(382, 186);
            this.gbAdministratorPassword.TabIndex = 20;
            this.gbAdministratorPassword.TabStop = false;
            this.gbAdministratorPassword.Text = "gbAdministratorPassword";
            // 
            // txtConfirmNewPassword
            // 
            this.txtConfirmNewPassword.Location = new System.Drawing.Point(175, 86);
            this.txtConfirmNewPassword.Name = "txtConfirmNewPassword";
            this.txtConfirmNewPassword.Size = new System.Drawing.Size(184, 21);
            this.txtConfirmNewPassword.TabIndex = 7;
            this.txtConfirmNewPassword.UseSystemPasswordChar = true;
            this.txtConfirmNewPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtConfirmNewPassword_Validating);
            // 
            // lblConfirmNewPassword
            // 
            this.lblConfirmNewPassword.Location = new System.Drawing.Point(7, 86);
            this.lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            this.lblConfirmNewPassword.Size = new System.Drawing.Size(162, 18);
            this.lblConfirmNewPassword.TabIndex = 6;
            this.lblConfirmNewPassword.Text = "lblConfirmNewPassword";
            this.lblConfirmNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnUpdatePassword
            // 
            this.btnUpdatePassword.Enabled = false;
            this.btnUpdatePassword.Location = new System.Drawing.Point(175, 126);
            this.btnUpdatePassword.Name = "btnUpdatePassword";
            this.btnUpdatePassword.Size = new System.Drawing.Size(184, 40);
            this.btnUpdatePassword.TabIndex = 8;
            this.btnUpdatePassword.Text = "btnUpdatePassword";
            this.btnUpdatePassword.UseVisualStyleBackColor = true;
            this.btnUpdatePassword.Click += new System.EventHandler(this.btnUpdatePassword_Click);
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(175, 56);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new System.Drawing.Size(184, 21);
            this.txtNewPassword.TabIndex = 6;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtNewPassword_Validating);
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(7, 56);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(162, 18);
            this.lblNewPassword.TabIndex = 4;
            this.lblNewPassword.Text = "lblNewPassword";
            this.lblNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(175, 20);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Size = new System.Drawing.Size(184, 21);
            this.txtOldPassword.TabIndex = 5;
            this.txtOldPassword.UseSystemPasswordChar = true;
            this.txtOldPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtOldPassword_Validating);
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.Location = new System.Drawing.Point(7, 23);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new System.Drawing.Size(162, 18);
            this.lblOldPassword.TabIndex = 2;
            this.lblOldPassword.Text = "lblOldPassword";
            this.lblOldPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsSoftwareLicense
            // 
            this.tsSoftwareLicense.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUndoSoftwareLicense});
            this.tsSoftwareLicense.Location = new System.Drawing.Point(3, 3);
            this.tsSoftwareLicense.Name = "tsSoftwareLicense";
            this.tsSoftwareLicense.Size = new System.Drawing.Size(778, 25);
            this.tsSoftwareLicense.TabIndex = 19;
            this.tsSoftwareLicense.Text = "toolStrip1";
            // 
            // btnUndoSoftwareLicense
            // 
            this.btnUndoSoftwareLicense.Image = ((System.Drawing.Image)(resources.GetObject("btnUndoSoftwareLicense.Image")));
            this.btnUndoSoftwareLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndoSoftwareLicense.Name = "btnUndoSoftwareLicense";
            this.btnUndoSoftwareLicense.Size = new System.Drawing.Size(147, 22);
            this.btnUndoSoftwareLicense.Text = "btnUndoSoftwareLicense";
            this.btnUndoSoftwareLicense.Click += new System.EventHandler(this.btnUndoSoftwareLicense_Click);
            // 
            // gbLicenseConversionTBD
            // 
            this.gbLicenseConversionTBD.Controls.Add(this.btnConvertLicense);
            this.gbLicenseConversionTBD.Controls.Add(this.txtNewLicense);
            this.gbLicenseConversionTBD.Controls.Add(this.lblNewLicense);
            this.gbLicenseConversionTBD.Location = new System.Drawing.Point(3, 238);
            this.gbLicenseConversionTBD.Name = "gbLicenseConversionTBD";
            this.gbLicenseConversionTBD.Size = new System.Drawing.Size(382, 119);
            this.gbLicenseConversionTBD.TabIndex = 1;
            this.gbLicenseConversionTBD.TabStop = false;
            this.gbLicenseConversionTBD.Text = "gbLicenseConversionTBD";
            this.gbLicenseConversionTBD.Visible = false;
            // 
            // btnConvertLicense
            // 
            this.btnConvertLicense.Location = new System.Drawing.Point(153, 64);
            this.btnConvertLicense.Name = "btnConvertLicense";
            this.btnConvertLicense.Size = new System.Drawing.Size(214, 40);
            this.btnConvertLicense.TabIndex = 6;
            this.btnConvertLicense.Text = "btnConvertLicense";
            this.btnConvertLicense.UseVisualStyleBackColor = true;
            // 
            // txtNewLicense
            // 
            this.txtNewLicense.Location = new System.Drawing.Point(153, 23);
            this.txtNewLicense.Name = "txtNewLicense";
            this.txtNewLicense.Size = new System.Drawing.Size(214, 21);
            this.txtNewLicense.TabIndex = 5;
            // 
            // lblNewLicense
            // 
            this.lblNewLicense.Location = new System.Drawing.Point(9, 26);
            this.lblNewLicense.Name = "lblNewLicense";
            this.lblNewLicense.Size = new System.Drawing.Size(100, 13);
            this.lblNewLicense.TabIndex = 6;
            this.lblNewLicense.Text = "lblNewLicense";
            this.lblNewLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbLicenseUpgrade
            // 
            this.gbLicenseUpgrade.Controls.Add(this.btnLicenseUpgrade);
            this.gbLicenseUpgrade.Controls.Add(this.txtNewSerialNumber);
            this.gbLicenseUpgrade.Controls.Add(this.lblNewBluCard);
            this.gbLicenseUpgrade.Controls.Add(this.txtCurrentSerialNumber);
            this.gbLicenseUpgrade.Controls.Add(this.lblOldBluCard);
            this.gbLicenseUpgrade.Controls.Add(this.cbPCInterface);
            this.gbLicenseUpgrade.Controls.Add(this.lblPCICard);
            this.gbLicenseUpgrade.Location = new System.Drawing.Point(3, 31);
            this.gbLicenseUpgrade.Name = "gbLicenseUpgrade";
            this.gbLicenseUpgrade.Size = new System.Drawing.Size(382, 186);
            this.gbLicenseUpgrade.TabIndex = 0;
            this.gbLicenseUpgrade.TabStop = false;
            this.gbLicenseUpgrade.Text = "gbLicenseUpgrade";
            // 
            // btnLicenseUpgrade
            // 
            this.btnLicenseUpgrade.Enabled = false;
            this.btnLicenseUpgrade.Location = new System.Drawing.Point(175, 126);
            this.btnLicenseUpgrade.Name = "btnLicenseUpgrade";
            this.btnLicenseUpgrade.Size = new System.Drawing.Size(184, 40);
            this.btnLicenseUpgrade.TabIndex = 4;
            this.btnLicenseUpgrade.Text = "btnLicenseUpgrade";
            this.btnLicenseUpgrade.UseVisualStyleBackColor = true;
            this.btnLicenseUpgrade.Click += new System.EventHandler(this.btnLicenseUpgrade_Click);
            // 
            // txtNewSerialNumber
            // 
            this.txtNewSerialNumber.Location = new System.Drawing.Point(175, 83);
            this.txtNewSerialNumber.Name = "txtNewSerialNumber";
            this.txtNewSerialNumber.Size = new System.Drawing.Size(184, 21);
            this.txtNewSerialNumber.TabIndex = 3;
            this.txtNewSerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNewSerialNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtNewBluCard_Validating);
            // 
            // lblNewBluCard
            // 
            this.lblNewBluCard.Location = new System.Drawing.Point(7, 86);
            this.lblNewBluCard.Name = "lblNewBluCard";
            this.lblNewBluCard.Size = new System.Drawing.Size(162, 18);
            this.lblNewBluCard.TabIndex = 4;
            this.lblNewBluCard.Text = "lblNewSerialNumber";
            this.lblNewBluCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCurrentSerialNumber
            // 
            this.txtCurrentSerialNumber.Enabled = false;
            this.txtCurrentSerialNumber.Location = new System.Drawing.Point(175, 53);
            this.txtCurrentSerialNumber.Name = "txtCurrentSerialNumber";
            this.txtCurrentSerialNumber.Size = new System.Drawing.Size(184, 21);
            this.txtCurrentSerialNumber.TabIndex = 2;
            this.txtCurrentSerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOldBluCard
            // 
            this.lblOldBluCard.Location = new System.Drawing.Point(7, 56);
            this.lblOldBluCard.Name = "lblOldBluCard";
            this.lblOldBluCard.Size = new System.Drawing.Size(162, 18);
            this.lblOldBluCard.TabIndex = 2;
            this.lblOldBluCard.Text = "lblCurrentSerialNumber";
            this.lblOldBluCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPCInterface
            // 
            this.cbPCInterface.FormattingEnabled = true;
            this.cbPCInterface.Location = new System.Drawing.Point(175, 20);
            this.cbPCInterface.Name = "cbPCInterface";
            this.cbPCInterface.Size = new System.Drawing.Size(87, 21);
            this.cbPCInterface.TabIndex = 1;
            this.cbPCInterface.SelectedIndexChanged += new System.EventHandler(this.cbPCICards_SelectedIndexChanged);
            // 
            // lblPCICard
            // 
            this.lblPCICard.Location = new System.Drawing.Point(7, 26);
            this.lblPCICard.Name = "lblPCICard";
            this.lblPCICard.Size = new System.Drawing.Size(162, 13);
            this.lblPCICard.TabIndex = 0;
            this.lblPCICard.Text = "lblPCInterface";
            this.lblPCICard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imglActionStatus
            // 
            this.imglActionStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imglActionStatus.ImageSize = new System.Drawing.Size(22, 22);
            this.imglActionStatus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // epComStartFrom
            // 
            this.epComStartFrom.ContainerControl = this;
            // 
            // epComEndTo
            // 
            this.epComEndTo.ContainerControl = this;
            // 
            // epTemporary
            // 
            this.epTemporary.ContainerControl = this;
            // 
            // epHistorical
            // 
            this.epHistorical.ContainerControl = this;
            // 
            // epIP
            // 
            this.epIP.ContainerControl = this;
            // 
            // epPlantName
            // 
            this.epPlantName.ContainerControl = this;
            // 
            // epServiceStartupTimeout
            // 
            this.epServiceStartupTimeout.ContainerControl = this;
            // 
            // epTempDataStorage
            // 
            this.epTempDataStorage.ContainerControl = this;
            // 
            // epDatabaseSizeConfiguration
            // 
            this.epDatabaseSizeConfiguration.ContainerControl = this;
            // 
            // epDatabaseSizeAcquisition
            // 
            this.epDatabaseSizeAcquisition.ContainerControl = this;
            // 
            // epBackupDirectory
            // 
            this.epBackupDirectory.ContainerControl = this;
            // 
            // epReportDirectory
            // 
            this.epReportDirectory.ContainerControl = this;
            // 
            // epBusAdapter
            // 
            this.epBusAdapter.ContainerControl = this;
            // 
            // epRadioAdapter
            // 
            this.epRadioAdapter.ContainerControl = this;
            // 
            // epSmartAdapter
            // 
            this.epSmartAdapter.ContainerControl = this;
            // 
            // epLanAdapter
            // 
            this.epLanAdapter.ContainerControl = this;
            // 
            // epLanWiFiAdapter
            // 
            this.epLanWiFiAdapter.ContainerControl = this;
            // 
            // epLanRadioAdapter
            // 
            this.epLanRadioAdapter.ContainerControl = this;
            // 
            // epSoftwareLicense
            // 
            this.epSoftwareLicense.ContainerControl = this;
            // 
            // epOldPassword
            // 
            this.epOldPassword.ContainerControl = this;
            // 
            // epNewPassword
            // 
            this.epNewPassword.ContainerControl = this;
            // 
            // epConfirmNewPassword
            // 
            this.epConfirmNewPassword.ContainerControl = this;
            // 
            // epMicronetUdpPort
            // 
            this.epMicronetUdpPort.ContainerControl = this;
            // 
            // epModbusUdpPort
            // 
            this.epModbusUdpPort.ContainerControl = this;
            // 
            // epAlarmDelay
            // 
            this.epAlarmDelay.ContainerControl = this;
            // 
            // epFlush
            // 
            this.epFlush.ContainerControl = this;
            // 
            // frmManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManagement";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Renvora Management";
            this.Load += new System.EventHandler(this.frmManagement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.gbstatus.ResumeLayout(false);
            this.gbstatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlarmStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSiteName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataAcquisitionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceStatus)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.tbcManagement.ResumeLayout(false);
            this.tbpApplicationServer.ResumeLayout(false);
            this.gbEvents.ResumeLayout(false);
            this.gbEvents.PerformLayout();
            this.tsServiceTrace.ResumeLayout(false);
            this.tsServiceTrace.PerformLayout();
            this.gbAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartStopStep1)).EndInit();
            this.tbpGeneral.ResumeLayout(false);
            this.tbpGeneral.PerformLayout();
            this.tsGeneral.ResumeLayout(false);
            this.tsGeneral.PerformLayout();
            this.gbSchedulerSettings.ResumeLayout(false);
            this.gbSchedulerSettings.PerformLayout();
            this.gbDatabaseSchedulerSettings.ResumeLayout(false);
            this.gbDatabaseSchedulerSettings.PerformLayout();
            this.gbPlantIdentification.ResumeLayout(false);
            this.gbPlantIdentification.PerformLayout();
            this.gbApplicationSettings.ResumeLayout(false);
            this.gbApplicationSettings.PerformLayout();
            this.tbpNetworks.ResumeLayout(false);
            this.tbpNetworks.PerformLayout();
            this.gbAlarmDelay.ResumeLayout(false);
            this.gbAlarmDelay.PerformLayout();
            this.gbUDPPorts.ResumeLayout(false);
            this.gbUDPPorts.PerformLayout();
            this.gbDataAcquisitionIntervals.ResumeLayout(false);
            this.gbPollingCycle.ResumeLayout(false);
            this.gbPollingCycle.PerformLayout();
            this.gbLanAdapterIPSettings.ResumeLayout(false);
            this.pnIP.ResumeLayout(false);
            this.pnIP.PerformLayout();
            this.gbComPortsScan.ResumeLayout(false);
            this.gbComPortsScan.PerformLayout();
            this.tsNetwoks.ResumeLayout(false);
            this.tsNetwoks.PerformLayout();
            this.tbpFieldBus.ResumeLayout(false);
            this.tbpFieldBus.PerformLayout();
            this.tsFieldBus.ResumeLayout(false);
            this.tsFieldBus.PerformLayout();
            this.gbAdapterProfiles.ResumeLayout(false);
            this.gbAdapterProfiles.PerformLayout();
            this.tbpDatabase.ResumeLayout(false);
            this.gbImportCustomStateAndAlarm.ResumeLayout(false);
            this.gbScriptExecution.ResumeLayout(false);
            this.gbScriptExecution.PerformLayout();
            this.gbDatabaseCleanUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCleanUpStep3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCleanUpStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCleanUpStep1)).EndInit();
            this.gbBackupExecution.ResumeLayout(false);
            this.tbpSoftwareLicense.ResumeLayout(false);
            this.tbpSoftwareLicense.PerformLayout();
            this.gbAdministratorPassword.ResumeLayout(false);
            this.gbAdministratorPassword.PerformLayout();
            this.tsSoftwareLicense.ResumeLayout(false);
            this.tsSoftwareLicense.PerformLayout();
            this.gbLicenseConversionTBD.ResumeLayout(false);
            this.gbLicenseConversionTBD.PerformLayout();
            this.gbLicenseUpgrade.ResumeLayout(false);
            this.gbLicenseUpgrade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epComStartFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epComEndTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epTemporary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epHistorical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epPlantName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epServiceStartupTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epTempDataStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epDatabaseSizeConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epDatabaseSizeAcquisition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epBackupDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epReportDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epBusAdapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epRadioAdapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epSmartAdapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epLanAdapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epLanWiFiAdapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epLanRadioAdapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epSoftwareLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epOldPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epConfirmNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epMicronetUdpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epModbusUdpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epAlarmDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epFlush)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSoftwareVersion;
        private System.Windows.Forms.Timer trmServiceStatus;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.GroupBox gbstatus;
        private System.Windows.Forms.Label lblDataAcquisitionStatus;
        private System.Windows.Forms.Label lblServiceStatus;
        private System.Windows.Forms.Timer trmAnimation;
        private System.Windows.Forms.Timer trmAlarm;
        private System.Windows.Forms.Label lblDataAcquisition;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.PictureBox pbDataAcquisitionStatus;
        private System.Windows.Forms.PictureBox pbServiceStatus;
        private System.Windows.Forms.Label lblAlarmStatus;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.PictureBox pbAlarmStatus;
        private System.Windows.Forms.Label lblSiteName;
        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.PictureBox pbSiteName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.TabControl tbcManagement;
        private System.Windows.Forms.TabPage tbpApplicationServer;
        private System.Windows.Forms.GroupBox gbEvents;
        private System.Windows.Forms.ToolStrip tsServiceTrace;
        private System.Windows.Forms.ToolStripButton btnRefreshEvent;
        private System.Windows.Forms.ToolStripButton btnClearEvent;
        private System.Windows.Forms.ToolStripButton btnFilterEvent;
        private System.Windows.Forms.ToolStripButton btnClearFilterEvent;
        private System.Windows.Forms.ToolStripButton btnExportEvent;
        private System.Windows.Forms.ListView lvTrace;
        private System.Windows.Forms.ColumnHeader chSeverity;
        private System.Windows.Forms.ColumnHeader chTimestamp;
        private System.Windows.Forms.ColumnHeader chDescription;
        private System.Windows.Forms.GroupBox gbAction;
        private System.Windows.Forms.Label lblStartStopStep5;
        private System.Windows.Forms.PictureBox pbStartStopStep5;
        private System.Windows.Forms.PictureBox pbStartStopStep4;
        private System.Windows.Forms.PictureBox pbStartStopStep3;
        private System.Windows.Forms.PictureBox pbStartStopStep2;
        private System.Windows.Forms.PictureBox pbStartStopStep1;
        private System.Windows.Forms.Label lblStartStopStep4;
        private System.Windows.Forms.Label lblStartStopStep3;
        private System.Windows.Forms.Label lblStartStopStep2;
        private System.Windows.Forms.Label lblStartStopStep1;
        private System.Windows.Forms.Button btnStartStopService;
        private System.Windows.Forms.TabPage tbpGeneral;
        private System.Windows.Forms.ToolStrip tsGeneral;
        private System.Windows.Forms.ToolStripButton btnSaveGeneral;
        private System.Windows.Forms.ToolStripButton btnRestoreGeneral;
        private System.Windows.Forms.ToolStripButton btnUndoGeneral;
        private System.Windows.Forms.GroupBox gbSchedulerSettings;
        private System.Windows.Forms.Button btnChooseReportDirectory;
        private System.Windows.Forms.TextBox txtReportDirectory;
        private System.Windows.Forms.Label lblReportDirectory;
        private System.Windows.Forms.GroupBox gbDatabaseSchedulerSettings;
        private System.Windows.Forms.Label lblTemp3;
        private System.Windows.Forms.Label lblAcquisition;
        private System.Windows.Forms.Label lblConfiguration;
        private System.Windows.Forms.Label lblTemp1;
        private System.Windows.Forms.Label lblTemp2;
        private System.Windows.Forms.Label lblAllowed;
        private System.Windows.Forms.Button btnChooseBackupDirectory;
        private System.Windows.Forms.CheckBox ckEnablePeriodicDatabaseBackup;
        private System.Windows.Forms.TextBox txtBackupDirectory;
        private System.Windows.Forms.Label lblBackupDirectory;
        private System.Windows.Forms.TextBox txtDatabaseSizeAcquisition;
        private System.Windows.Forms.TextBox txtDatabaseSizeConfiguration;
        private System.Windows.Forms.Label lblDatabaseSize;
        private System.Windows.Forms.GroupBox gbPlantIdentification;
        private System.Windows.Forms.Label lblPlantNameComment;
        private System.Windows.Forms.TextBox txtPlantDescription;
        private System.Windows.Forms.Label lblPlantDescription;
        private System.Windows.Forms.TextBox txtPlantName;
        private System.Windows.Forms.Label lblPlantName;
        private System.Windows.Forms.GroupBox gbApplicationSettings;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.TextBox txtTempDataStorage;
        private System.Windows.Forms.Label lblTempDataStorage;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblSystemLanguage;
        private System.Windows.Forms.TextBox txtServiceStartupTimeout;
        private System.Windows.Forms.Label lblServiceStartupTimeoutDesc;
        private System.Windows.Forms.ComboBox cbLanguages;
        private System.Windows.Forms.TabPage tbpNetworks;
        private System.Windows.Forms.GroupBox gbAlarmDelay;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAlarmDelayAllowed;
        private System.Windows.Forms.TextBox txtAlarmDelay;
        private System.Windows.Forms.Label lblAlarmDelay;
        private System.Windows.Forms.GroupBox gbUDPPorts;
        private System.Windows.Forms.TextBox txtModbusUdpPort;
        private System.Windows.Forms.Label lblModbusUdpPort;
        private System.Windows.Forms.TextBox txtMicronetUdpPort;
        private System.Windows.Forms.Label lblMicronetUdpPort;
        private System.Windows.Forms.GroupBox gbDataAcquisitionIntervals;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpFlush;
        private System.Windows.Forms.Label lblFlushData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpHistorical;
        private System.Windows.Forms.DateTimePicker dtpTemporary;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblIntervalsAllowed;
        private System.Windows.Forms.Label lblHistorical;
        private System.Windows.Forms.Label lblTemporary;
        private System.Windows.Forms.GroupBox gbPollingCycle;
        private System.Windows.Forms.Label lblSec4;
        private System.Windows.Forms.Label lblSec3;
        private System.Windows.Forms.Label lblSec2;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.TextBox txtAlarms;
        private System.Windows.Forms.Label lblAlarms;
        private System.Windows.Forms.TextBox txtStates;
        private System.Windows.Forms.Label lblStates;
        private System.Windows.Forms.TextBox txtDigitalInputs;
        private System.Windows.Forms.Label lblDigitalInputs;
        private System.Windows.Forms.TextBox txtAnalogInputs;
        private System.Windows.Forms.Label lblAnalogInputs;
        private System.Windows.Forms.GroupBox gbLanAdapterIPSettings;
        private System.Windows.Forms.Button btnRemoveIPAddress;
        private System.Windows.Forms.ListBox lbIPAddress;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAddIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Panel pnIP;
        private System.Windows.Forms.Label lblTemp5;
        private System.Windows.Forms.Label lblTemp6;
        private System.Windows.Forms.Label lblTemp7;
        private System.Windows.Forms.TextBox txtIPPart4;
        private System.Windows.Forms.TextBox txtIPPart3;
        private System.Windows.Forms.TextBox txtIPPart2;
        private System.Windows.Forms.TextBox txtIPPart1;
        private System.Windows.Forms.GroupBox gbComPortsScan;
        private System.Windows.Forms.Label lblTemp4;
        private System.Windows.Forms.Label lblComAllowed;
        private System.Windows.Forms.Label lblPortEnd;
        private System.Windows.Forms.TextBox txtComEndTo;
        private System.Windows.Forms.Label lblComEndTo;
        private System.Windows.Forms.Label lblPortStart;
        private System.Windows.Forms.TextBox txtComStartFrom;
        private System.Windows.Forms.Label lblComStartFrom;
        private System.Windows.Forms.ToolStrip tsNetwoks;
        private System.Windows.Forms.ToolStripButton btnSaveNetworks;
        private System.Windows.Forms.ToolStripButton btnRestoreNetworks;
        private System.Windows.Forms.ToolStripButton btnUndoNetworks;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.TabPage tbpFieldBus;
        private System.Windows.Forms.ToolStrip tsFieldBus;
        private System.Windows.Forms.ToolStripButton btnSaveFieldBus;
        private System.Windows.Forms.ToolStripButton btnRestoreFieldBus;
        private System.Windows.Forms.ToolStripButton btnUndoFieldBus;
        private System.Windows.Forms.GroupBox gbAdapterProfiles;
        private System.Windows.Forms.TextBox txtFactor5LanRadioAdapter;
        private System.Windows.Forms.TextBox txtFactor4LanRadioAdapter;
        private System.Windows.Forms.TextBox txtFactor3LanRadioAdapter;
        private System.Windows.Forms.TextBox txtFactor2LanRadioAdapter;
        private System.Windows.Forms.TextBox txtFactor1LanRadioAdapter;
        private System.Windows.Forms.TextBox txtRetryLanRadioAdapter;
        private System.Windows.Forms.Label lblLanRadioAdapter;
        private System.Windows.Forms.TextBox txtFactor5LanWiFiAdapter;
        private System.Windows.Forms.TextBox txtFactor4LanWiFiAdapter;
        private System.Windows.Forms.TextBox txtFactor3LanWiFiAdapter;
        private System.Windows.Forms.TextBox txtFactor2LanWiFiAdapter;
        private System.Windows.Forms.TextBox txtFactor1LanWiFiAdapter;
        private System.Windows.Forms.TextBox txtRetryLanWiFiAdapter;
        private System.Windows.Forms.Label lblLanWiFiAdapter;
        private System.Windows.Forms.TextBox txtFactor5LanAdapter;
        private System.Windows.Forms.TextBox txtFactor4LanAdapter;
        private System.Windows.Forms.TextBox txtFactor3LanAdapter;
        private System.Windows.Forms.TextBox txtFactor2LanAdapter;
        private System.Windows.Forms.TextBox txtFactor1LanAdapter;
        private System.Windows.Forms.TextBox txtRetryLanAdapter;
        private System.Windows.Forms.Label lblLanAdapter;
        private System.Windows.Forms.TextBox txtFactor5SmartAdapter;
        private System.Windows.Forms.TextBox txtFactor4SmartAdapter;
        private System.Windows.Forms.TextBox txtFactor3SmartAdapter;
        private System.Windows.Forms.TextBox txtFactor2SmartAdapter;
        private System.Windows.Forms.TextBox txtFactor1SmartAdapter;
        private System.Windows.Forms.TextBox txtRetrySmartAdapter;
        private System.Windows.Forms.Label lblSmartAdapter;
        private System.Windows.Forms.TextBox txtFactor5RadioAdapter;
        private System.Windows.Forms.TextBox txtFactor4RadioAdapter;
        private System.Windows.Forms.TextBox txtFactor3RadioAdapter;
        private System.Windows.Forms.TextBox txtFactor2RadioAdapter;
        private System.Windows.Forms.TextBox txtFactor1RadioAdapter;
        private System.Windows.Forms.TextBox txtRetryRadioAdapter;
        private System.Windows.Forms.Label lblRadioAdapter;
        private System.Windows.Forms.TextBox txtFactor5BusAdapter;
        private System.Windows.Forms.TextBox txtFactor4BusAdapter;
        private System.Windows.Forms.TextBox txtFactor3BusAdapter;
        private System.Windows.Forms.TextBox txtFactor2BusAdapter;
        private System.Windows.Forms.TextBox txtFactor1BusAdapter;
        private System.Windows.Forms.Label lblFactors;
        private System.Windows.Forms.Label lblRetryNumber;
        private System.Windows.Forms.TextBox txtRetryBusAdapter;
        private System.Windows.Forms.Label lblBusAdapter;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.TabPage tbpDatabase;
        private System.Windows.Forms.GroupBox gbImportCustomStateAndAlarm;
        private System.Windows.Forms.Button btnImportCustomStateAndAlarm;
        private System.Windows.Forms.GroupBox gbScriptExecution;
        private System.Windows.Forms.Button btnExecuteScript;
        private System.Windows.Forms.Button btnLoadScript;
        private System.Windows.Forms.Label lblResultScript;
        private System.Windows.Forms.TextBox txtScript;
        private System.Windows.Forms.GroupBox gbDatabaseCleanUp;
        private System.Windows.Forms.PictureBox pbCleanUpStep3;
        private System.Windows.Forms.PictureBox pbCleanUpStep2;
        private System.Windows.Forms.Label lblCleanUpStep3;
        private System.Windows.Forms.Label lblCleanUpStep2;
        private System.Windows.Forms.PictureBox pbCleanUpStep1;
        private System.Windows.Forms.Label lblCleanUpStep1;
        private System.Windows.Forms.Button btnCleanUpStep3;
        private System.Windows.Forms.Button btnCleanUpStep2;
        private System.Windows.Forms.Button btnCleanUpStep1;
        private System.Windows.Forms.GroupBox gbBackupExecution;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.TabPage tbpSoftwareLicense;
        private System.Windows.Forms.GroupBox gbAdministratorPassword;
        private System.Windows.Forms.TextBox txtConfirmNewPassword;
        private System.Windows.Forms.Label lblConfirmNewPassword;
        private System.Windows.Forms.Button btnUpdatePassword;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtOldPassword;
        private System.Windows.Forms.Label lblOldPassword;
        private System.Windows.Forms.ToolStrip tsSoftwareLicense;
        private System.Windows.Forms.ToolStripButton btnUndoSoftwareLicense;
        private System.Windows.Forms.GroupBox gbLicenseConversionTBD;
        private System.Windows.Forms.Button btnConvertLicense;
        private System.Windows.Forms.TextBox txtNewLicense;
        private System.Windows.Forms.Label lblNewLicense;
        private System.Windows.Forms.GroupBox gbLicenseUpgrade;
        private System.Windows.Forms.Button btnLicenseUpgrade;
        private System.Windows.Forms.TextBox txtNewSerialNumber;
        private System.Windows.Forms.Label lblNewBluCard;
        private System.Windows.Forms.TextBox txtCurrentSerialNumber;
        private System.Windows.Forms.Label lblOldBluCard;
        private System.Windows.Forms.ComboBox cbPCInterface;
        private System.Windows.Forms.Label lblPCICard;
        private System.Windows.Forms.Label lblDemoMode;
        private System.Windows.Forms.ImageList imglActionStatus;
private System.Windows.Forms.ErrorProvider epComStartFrom;
        private System.Windows.Forms.ErrorProvider epComEndTo;
        private System.Windows.Forms.ErrorProvider epTemporary;
        private System.Windows.Forms.ErrorProvider epHistorical;
        private System.Windows.Forms.ErrorProvider epIP;
        private System.Windows.Forms.ErrorProvider epPlantName;
        private System.Windows.Forms.ErrorProvider epServiceStartupTimeout;
        private System.Windows.Forms.ErrorProvider epTempDataStorage;
        private System.Windows.Forms.ErrorProvider epDatabaseSizeConfiguration;
        private System.Windows.Forms.ErrorProvider epDatabaseSizeAcquisition;
        private System.Windows.Forms.ErrorProvider epBackupDirectory;
        private System.Windows.Forms.ErrorProvider epReportDirectory;
        private System.Windows.Forms.ErrorProvider epBusAdapter;
        private System.Windows.Forms.ErrorProvider epRadioAdapter;
        private System.Windows.Forms.ErrorProvider epSmartAdapter;
        private System.Windows.Forms.ErrorProvider epLanAdapter;
        private System.Windows.Forms.ErrorProvider epLanWiFiAdapter;
        private System.Windows.Forms.ErrorProvider epLanRadioAdapter;
        private System.Windows.Forms.ErrorProvider epSoftwareLicense;
        private System.Windows.Forms.ErrorProvider epOldPassword;
        private System.Windows.Forms.ErrorProvider epNewPassword;
        private System.Windows.Forms.ErrorProvider epConfirmNewPassword;
        private System.Windows.Forms.ErrorProvider epMicronetUdpPort;
        private System.Windows.Forms.ErrorProvider epModbusUdpPort;
        private System.Windows.Forms.ErrorProvider epAlarmDelay;
        private System.Windows.Forms.ErrorProvider epFlush;


    }
}
