/*
 * Main window of a serial-port firmware updater. The user picks a port, baud rate, family and
 * address, then reads the device version through Ewcm9000.MicronetGetDeviceVersion. The user also
 * picks an .ehx file, which is checked by name pattern, decrypted and structure-checked.
 * Decryption leaves the clear data in CryptoHelper.ClearBiosData, and the upload later sends that
 * data, so a file must be validated before an upload uses it. Changing any connection setting
 * clears DeviceConnected, so the version has to be read again before the upload counts as ready.
 * Progress arrives through the Ewcm9000.ExecutionStep event.
 */
namespace Ixvoto.BiosUpdater
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Windows.Forms;
    using Configurator;
    using Ixvoto.Trace.Providers;
    using Trace;

    public partial class MainForm : Form {

        private SerialCommunication.PortStatus _portStatus;
        private int _baudRate;
        /// <summary>
        /// True only after the file now in the text box passed ValidateInputFile. Together with
        /// DeviceConnected it decides IsUploadEnabled.
        /// </summary>
        private bool inputFileChecked;
        /// <summary>
        /// Used until a port is selected in comboBoxPort.
        /// </summary>
        private string _portName = "COM1";
        /// <summary>
        /// True only after a version read succeeded with the current port, baud rate, family and
        /// address.
        /// </summary>
        private bool _deviceConnected;
        private bool _updateBootSector;
        private string _deviceMask;
        private string _sourceFileMask;
        private int _family;
        private int _address;
        /// <summary>
        /// Filled in InitUIControls. The PortStatus setter indexes this dictionary and StatusLabel
        /// directly, so a status missing from them throws KeyNotFoundException.
        /// </summary>
        public Dictionary<SerialCommunication.PortStatus, Color> StatusColor = new Dictionary<SerialCommunication.PortStatus, Color>();
        public Dictionary<SerialCommunication.PortStatus, string> StatusLabel = new Dictionary<SerialCommunication.PortStatus, string>();
        /// <summary>
        /// Counts execution steps so the form is repainted every refreshRate steps instead of on
        /// every step.
        /// </summary>
        private int _progressRefresh;
        /// <summary>
        /// False while an upload runs. While it is false, shortcut keys are ignored and the form
        /// refuses to close.
        /// </summary>
        private bool controlsEnabled = true;
        private int refreshRate = 5;

        public MainForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Turned on or off by the Ctrl+Alt+B prompt and passed to UploadFirmware. The blue label
        /// shows whether the boot segment is included.
        /// </summary>
        protected bool UpdateBootSector {
            get { return _updateBootSector; }
            set {
                _updateBootSector = value;
                labelBootUpdate.Visible = value;
            }
        }

        public SerialCommunication.PortStatus PortStatus {
            get{ return _portStatus;}
            set{ 
                _portStatus = value;
                labelPortStatus.ForeColor = StatusColor[value];
                labelPortStatus.Text = StatusLabel[value];
                // Repaints at once instead of waiting for the message loop, so the status shows
                // even during the upload, which runs on the UI thread.
                labelPortStatus.Refresh();
            }
        }

        public string DeviceMask {
            get { return _deviceMask; }
            set {
                // Null is stored as an empty string, so the label logic only has to test for
                // empty.
                _deviceMask = value ?? string.Empty;
                labelReadMaskVersion.Text = !_deviceMask.Equals(string.Empty) ? _deviceMask : "???.??";
            }
        }

        public string SourceFileMask {
            get { return _sourceFileMask; }
            set {
                _sourceFileMask = value;
                // Unlike DeviceMask, null is kept as null. ValidateInputFile tests it with
                // IsNullOrEmpty.
                labelNewMaskVersion.Text = string.IsNullOrEmpty(_sourceFileMask) ? "???.??" : _sourceFileMask;
            }
        }

        /// <summary>
        /// With refreshRate 5, increments give 1, 2, 3 and 4 without repainting. At 5, 5 % 5 == 0,
        /// so the counter resets to 0 and the form repaints. Assigning 0 directly also repaints.
        /// </summary>
        private int ProgressRefresh {
            get { return _progressRefresh; }

            set {
                _progressRefresh = value;
                if (_progressRefresh % refreshRate == 0) {
                    _progressRefresh = 0;
                    Refresh();
                }
            }
        }

        private int Family {
            get { return _family; }
            set {
                _family = value;
                // A new family may mean another device, so the version read earlier no longer
                // applies.
                DeviceConnected = false;
            }
        }

        private int Address {
            get { return _address; }
            set {
                _address = value;
                DeviceConnected = false;
            }
        }

        private string PortName {
            get { return _portName; }
            set {
                _portName = value;
                // The name is pushed to the shared port object right away, not only when
                // GetDeviceMaskVersion reconfigures it.
                SerialCommunication.ComPort.PortName = value;
                DeviceConnected = false;
            }
        }

        private int BaudRate {
            get { return _baudRate; }
            set {
                _baudRate = value;
                // 0 stands for no baud rate selected. It is not sent to the port, but it still
                // invalidates the connection.
                if (_baudRate != 0) {
                    SerialCommunication.ComPort.BaudRate = _baudRate;
                }
                DeviceConnected = false;
            }
        }

        private bool DeviceConnected {
            get { return _deviceConnected; }
            set {
                _deviceConnected = value;
                if (!_deviceConnected) {
                    // Resets the shown device version to "???.??".
                    DeviceMask = null;
                }
            }
        }

        private void OnLabel2Click(object sender, EventArgs e){}

        /// <summary>
        /// KeyPreview is set on the form, so these shortcuts work whichever control has focus.
        /// Ctrl+Alt+E opens the encryption dialog. For Ctrl+Alt+B, answering No also turns off a
        /// boot update chosen earlier.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e) {
            if (!controlsEnabled) {
                return;
            }
            if (e.Alt && e.Control) {
                switch (e.KeyCode) {
                    case Keys.E:
                        e.Handled = true;
                        var frm = new EncryptFileForm();
                        frm.ShowDialog(this);
                        break;

                    case Keys.B:{
                        e.Handled = true;
                        string message = "Device boot segment will be erased and updated.\n\nProceed?";
                        var dr = MessageBox.Show(message, "Boot segment update", MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question);
                        UpdateBootSector = dr.Equals(DialogResult.Yes);
                        break;
                    }
                }
            }
        }

        private void buttonBrowseFile_Click(object sender, EventArgs e) {
            openFileDialogCryptedFile.Filter = "Bios update files (*.ehx)|*.ehx";
            var dr = openFileDialogCryptedFile.ShowDialog(this);
            if (dr.Equals(DialogResult.OK)) {
                // Choosing the same file again leaves Text unchanged, so TextChanged would not
                // fire. Validation is therefore run here by hand. A different name is validated
                // through textBoxInputFilename_TextChanged.
                if (textBoxInputFilename.Text == openFileDialogCryptedFile.FileName) {
                    inputFileChecked = false;
                    buttonUpload.Enabled = false;
                    if (ValidateInputFile(textBoxInputFilename.Text)) {
                        inputFileChecked = true;
                        buttonUpload.Enabled = true;
                    }
                }
                else {
                    textBoxInputFilename.Text = openFileDialogCryptedFile.FileName;
                }
            }
        }


        /// <summary>
        /// On input file name change the ui information are updated to reflect the selected file characteristics
        /// </summary>
        /// <param name="filePath">path of the selected file</param>
        private bool ValidateInputFile(string filePath) {
            // Clearing SourceFileMask first means a failed check leaves no version from an earlier
            // file. The result is true only when the name check, decryption and structure check
            // all pass and a version was extracted.
            bool result = false;
            ClearMessages();
            SourceFileMask = null;
            if (CheckFilename(filePath)) {
                result = GetInputfileInformation(filePath);
                if (!result) {
                    var message = "Invalid or corrupted file content";
                    var tooltip = string.Empty;
                    ShowError(message, tooltip);
                    MultiTracer.Trace(TraceLevel.Error, message + " " + filePath);
                }
                else if (string.IsNullOrEmpty(SourceFileMask)) {
                    var message = "Bios mask and version are not available";
                    var tooltip = string.Empty;
                    ShowError(message, tooltip);
                    MultiTracer.Trace(TraceLevel.Error, message + " " + filePath);
                    result = false;
                }
            }
            else {
                var message = "Invalid file name";
                string tooltip =
                    "File name must meet the following pattern:" +
                    "\n\n" +
                    "EWCM" + "xxxx" + "_MSK" + "yyy.zz" +
                    "\n" +
                    "\n" +
                    "where <xxxx> can be one of the following:" +
                    "\n" +
                    "8400,8600,8900,9100,9900" +
                    "\n" +
                    "and yyy and zz are digits.";
                ShowError(message, tooltip);
                MultiTracer.Trace(TraceLevel.Error, message + "Bad filename pattern: " + filePath);
            }
            return result;
        }

        private void ClearMessages() {
            labelErrorMessage.Visible = false;
            labelErrorMessage.Text = string.Empty;
            toolTipError.SetToolTip(labelErrorMessage, string.Empty);
        }

        /// <summary>
        /// Also writes the message to the trace, so callers that trace as well log the error twice,
        /// once with the path.
        /// </summary>
        private void ShowError(string message, string tooltip) {
            labelErrorMessage.Text = message;
            toolTipError.SetToolTip(labelErrorMessage, tooltip);
            labelErrorMessage.ForeColor = UIElements.STATUS_ERROR_COLOR;
            labelErrorMessage.Visible = true;
            MultiTracer.Trace(TraceLevel.Error, message);
        }

        /// <summary>
        /// Uses the same label as ShowError, but in the message colour and without tracing.
        /// </summary>
        private void ShowMessage(string message, string tooltip) {
            labelErrorMessage.Text = message;
            toolTipError.SetToolTip(labelErrorMessage, tooltip);
            labelErrorMessage.ForeColor = UIElements.STATUS_MESSAGE_COLOR;
            labelErrorMessage.Visible = true;
        }



        /// <summary>
        /// The extension test ignores case through ToLower, and the file must exist before its base
        /// name is checked. For "C:\bios\EWCM9100_MSK123.45.ehx", the name passed on is
        /// "EWCM9100_MSK123.45".
        /// </summary>
        private  bool CheckFilename(string filePath) {
            if (!(filePath.ToLower().EndsWith(".ehx"))) {
                return false; 
            }
            if (!(File.Exists(filePath))) {
                return false; 
            }
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            return BiosFileHelper.CheckFilename(fileName);
        }

        /// <summary>
        /// SourceFileMask is set only when both decryption and the structure check succeed. The
        /// decrypted bytes stay in CryptoHelper.ClearBiosData for the upload.
        /// </summary>
        private  bool GetInputfileInformation(string filePath)
        {
            bool result = false;
            if (CryptoHelper.DecryptFile(filePath)) {
                if (BiosFileHelper.CheckStructure(CryptoHelper.ClearBiosData)) {
                    result = true;
                    SourceFileMask = BiosFileHelper.GetVersion(CryptoHelper.ClearBiosData);
                }
                else {
                    MultiTracer.Trace(TraceLevel.Error, "CheckStructure failed. File name: " + filePath);
                }
            }
            else {
                MultiTracer.Trace(TraceLevel.Error, "DecryptFile failed. File name: " + filePath);
            }
            return result;
        }


        private void textBoxInputFilename_TextChanged(object sender, EventArgs e) {
            // The upload state is reset before validation, so a file edited after a good check
            // cannot be uploaded unchecked.
            inputFileChecked = false;
            buttonUpload.Enabled = false;
            // Paths of four characters or fewer, such as ".ehx" alone, are not validated, and the
            // upload stays disabled.
            if (textBoxInputFilename.Text.Length > 4) {
                if (ValidateInputFile(textBoxInputFilename.Text)) {
                    inputFileChecked = true;
                    buttonUpload.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Called from MainForm_Load. The dictionaries are filled with Add, so a second call would
        /// throw on duplicate keys. They must be filled before PortStatus is set below.
        /// </summary>
        private void InitUIControls() {
            comboBoxPort.Items.Clear();
            foreach (var port in SerialPort.GetPortNames()) {
                comboBoxPort.Items.Add(port);
            }
            // The port named by the PortName setting is offered even when the system does not list it.
            string portSetting = System.Configuration.ConfigurationManager.AppSettings["PortName"];
            if (portSetting != null && !comboBoxPort.Items.Contains(portSetting)) {
                comboBoxPort.Items.Add(portSetting);
            }
            comboBoxBaudRate.Items.Clear();
            comboBoxBaudRate.Items.Add(9600);
            comboBoxBaudRate.Items.Add(19200);
            comboBoxBaudRate.Items.Add(38400);
            StatusColor.Add(SerialCommunication.PortStatus.Open, UIElements.PORT_COLOR_OPEN);
            StatusColor.Add(SerialCommunication.PortStatus.Closed, UIElements.PORT_COLOR_CLOSED);
            StatusColor.Add(SerialCommunication.PortStatus.Unavailable, UIElements.PORT_COLOR_UNAVAILABLE);
            StatusLabel.Add(SerialCommunication.PortStatus.Open, "Open");
            StatusLabel.Add(SerialCommunication.PortStatus.Closed, "Closed");
            StatusLabel.Add(SerialCommunication.PortStatus.Unavailable, "Unavailable");
            numericUpDownAddress.Minimum = 0;
            numericUpDownAddress.Maximum = 14;
            numericUpDownFamily.Minimum = 0;
            numericUpDownFamily.Maximum = 14;
            // Raises OnComboBoxBaudRateSelectedIndexChanged, which sends 9600 to the port.
            comboBoxBaudRate.SelectedItem = 9600;
            // Prefers the PortName setting (COM1 without it) and otherwise takes the first name in
            // the sorted list. With no ports found, nothing is selected.
            if (comboBoxPort.Items.Count > 0) {
                if (comboBoxPort.Items.Contains(portSetting ?? "COM1")) {
                    // Raises comboBoxPort_SelectedIndexChanged, which sends the name to the port.
                    comboBoxPort.SelectedItem = portSetting ?? "COM1";
                }
                else {
                    comboBoxPort.SelectedIndex = 0;
                }
            }
            PortStatus = SerialCommunication.PortStatus.Closed;
            // When the value is already 0, ValueChanged does not fire, and Family and Address keep
            // their default of 0.
            numericUpDownAddress.Value = 0;
            numericUpDownFamily.Value = 0;
            SourceFileMask = null;
            DeviceConnected = false;
            labelProgress.Visible = false;
            progressBarExecution.Visible = false;
            buttonReadMaskVersion.Text = "Read Application Family.Release";
            Text = "EWCM 8000/9000 Bios updater " + Application.ProductVersion;
            buttonUpload.Enabled = false;
            ClearMessages();
        }

        private void EnableControls(bool enable) {
        }

        /// <summary>
        /// Both a valid file and a successful version read with the current settings are needed.
        /// </summary>
        private bool IsUploadEnabled() {
            return inputFileChecked && DeviceConnected; 
        }

        private void MainForm_Load(object sender, EventArgs e) {
            InitUIControls();
            MultiTracer.Trace(TraceLevel.Info, "Application has started.");
            // Subscribed after InitUIControls, because the handlers use controls and dictionaries
            // that it sets up.
            Ewcm9000.ExecutionStep += OnExecutionStep;
            SerialCommunication.PortStatusChanged += OnPortStatusChanged;

        }

        private void OnExecutionStep(object o, ExecutionStepEventArgs e) {
            ProgressRefresh += 1;
            // Step is a set of flags, so one event can carry several updates; each is checked
            // separately. Setting a new maximum also rewinds the bar to its minimum.
            if ((e.Step & StepInfos.SetProgressMax) == StepInfos.SetProgressMax) {
                progressBarExecution.Value = progressBarExecution.Minimum;
                progressBarExecution.Maximum = e.ProgressMax;
                progressBarExecution.Refresh();
            }
            if ((e.Step & StepInfos.UpdateProgress) == StepInfos.UpdateProgress) {
                progressBarExecution.Value = e.ProgressValue;
                progressBarExecution.Refresh();
            }
            if ((e.Step & StepInfos.UpdateActivity) == StepInfos.UpdateActivity) {
                labelActivity.Text = e.Activity;
                labelProgress.Text = e.Activity;
                labelProgress.Refresh();
            }
            if ((e.Step & StepInfos.UpdateDetail) == StepInfos.UpdateDetail) {
                // The detail is appended to the last activity text. For example, activity
                // "Erasing" with detail "3/10" shows "Erasing 3/10".
                labelProgress.Text = labelActivity.Text + " " + e.Detail;
                labelProgress.Refresh();
            }
        }

        private void OnPortStatusChanged(object o, PortChangeStatusEventArgs e) {
            PortStatus = e.Status;
        }

        private void buttonReadMaskVersion_Click(object sender, EventArgs e) {
            GetDeviceMaskVersion();
        }

        private void GetDeviceMaskVersion() {
            // Cleared first, so a failed read leaves the device marked as not connected. The port
            // is reconfigured with odd parity, 8 data bits and one stop bit.
            DeviceConnected = false;
            ClearMessages();
            SerialCommunication.SetComPort(PortName, BaudRate, Parity.Odd, 8, StopBits.One);
            string version;
            if (Ewcm9000.MicronetGetDeviceVersion(Family, Address, out version)) {
                DeviceMask = version;
                DeviceConnected = true;
            }
            else {
                string tooltip = "Please check COM port, baud rate, address and family";
                ShowError("Device is unreachable", tooltip);
            }
        }

        private void buttonUpload_Click(object sender, EventArgs e) {
            UploadNewFirmware();
        }

        /// <summary>
        /// When the upload is not ready, the version is read once. If the device still does not
        /// answer but the file is valid, the upload runs in standalone mode; without a valid file
        /// it returns. The upload runs synchronously on the UI thread.
        /// </summary>
        private void UploadNewFirmware() {
            bool standalone = false;
            if (!IsUploadEnabled()) {
                GetDeviceMaskVersion();
            }
            if (!IsUploadEnabled()) {
                standalone = inputFileChecked;
                if (!standalone) {
                    return;
                }
                MultiTracer.Trace(TraceLevel.Warning, "Device unresponsive to Micronet commands: assuming it already is in boot mode.");
            }

            // Blocks shortcuts and closing until the finally block below runs.
            controlsEnabled = false;
            progressBarExecution.Visible = true;
            labelProgress.Visible = true;

            try {
                if (Ewcm9000.UploadFirmware(Family, Address, CryptoHelper.ClearBiosData, UpdateBootSector, standalone)) {
                    var message = "New firmware successfully uploaded.\n\nDevice will now reboot.";
                    ShowMessage(message, string.Empty);
                    UIElements.ShowInfo(this, message);
                    ClearMessages();
                }
                else {
                    var message = "There where errors in uploading new firmware.\nPlease check application log for further information.";
                    UIElements.ShowError(this, message);
                }
            }
            catch (Exception ex) {
                MultiTracer.Trace(TraceLevel.Error, "Firmware upload failed: " + ex);
                UIElements.ShowError(this, "There where errors in uploading new firmware.\nPlease check application log for further information.");
            }
            finally {
                // Runs on success, failure or exception, so the port and the UI are always
                // restored.
                ResetComPort();
                progressBarExecution.Visible = false;
                labelProgress.Visible = false;
                controlsEnabled = true;
            }
        }

        private void ResetComPort() {
            // Uses the name currently set on the shared port rather than the PortName field.
            SerialCommunication.SetComPort(SerialCommunication.ComPort.PortName, BaudRate, Parity.Odd, 8, StopBits.One);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (!controlsEnabled) {
                // Closing is refused while an upload runs. Otherwise the tracer is stopped after
                // the last log entry.
                e.Cancel = true;
            }
            else {
                MultiTracer.Trace(TraceLevel.Info, "Application has ended.");
                MultiTracer.Stop();
            }
        }

        private void numericUpDownFamily_ValueChanged(object sender, EventArgs e) {
            Family = (int)numericUpDownFamily.Value;
        }

        private void numericUpDownAddress_ValueChanged(object sender, EventArgs e) {
            Address = (int)numericUpDownAddress.Value;
        }

        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e) {
            if (comboBoxPort.SelectedItem != null) {
                PortName = (string)comboBoxPort.SelectedItem;
            }
            else {
                // No selection gives an empty name, which still clears the connection.
                PortName = string.Empty;
            }
        }

        private void OnComboBoxBaudRateSelectedIndexChanged(object sender, EventArgs e) {
            if (comboBoxBaudRate.SelectedIndex >= 0) {
                BaudRate = (int) comboBoxBaudRate.SelectedItem;
            }
            else {
                // Index -1 (no selection) maps to 0, which the BaudRate setter does not send to
                // the port.
                BaudRate = 0;
            }
        }
    }
}
