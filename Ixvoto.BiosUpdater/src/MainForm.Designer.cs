namespace Ixvoto.BiosUpdater {
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelReadMaskVersion = new System.Windows.Forms.Label();
            this.buttonReadMaskVersion = new System.Windows.Forms.Button();
            this.labelPortStatus = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownFamily = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownAddress = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelNewMaskVersion = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonBrowseFile = new System.Windows.Forms.Button();
            this.textBoxInputFilename = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.progressBarExecution = new System.Windows.Forms.ProgressBar();
            this.labelProgress = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelBootUpdate = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelActivity = new System.Windows.Forms.Label();
            this.labelErrorMessage = new System.Windows.Forms.Label();
            this.openFileDialogCryptedFile = new System.Windows.Forms.OpenFileDialog();
            this.toolTipError = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFamily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddress)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelReadMaskVersion);
            this.groupBox1.Controls.Add(this.buttonReadMaskVersion);
            this.groupBox1.Controls.Add(this.labelPortStatus);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.numericUpDownFamily);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.numericUpDownAddress);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.comboBoxBaudRate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxPort);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 152);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Communication ports info";
            // 
            // labelReadMaskVersion
            // 
            this.labelReadMaskVersion.AutoSize = true;
            this.labelReadMaskVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReadMaskVersion.Location = new System.Drawing.Point(320, 118);
            this.labelReadMaskVersion.Name = "labelReadMaskVersion";
            this.labelReadMaskVersion.Size = new System.Drawing.Size(54, 13);
            this.labelReadMaskVersion.TabIndex = 17;
            this.labelReadMaskVersion.Text = "???.??--";
            // 
            // buttonReadMaskVersion
            // 
            this.buttonReadMaskVersion.Location = new System.Drawing.Point(323, 92);
            this.buttonReadMaskVersion.Name = "buttonReadMaskVersion";
            this.buttonReadMaskVersion.Size = new System.Drawing.Size(177, 23);
            this.buttonReadMaskVersion.TabIndex = 16;
            this.buttonReadMaskVersion.Text = "Read Application Mask.Version";
            this.buttonReadMaskVersion.UseVisualStyleBackColor = true;
            this.buttonReadMaskVersion.Click += new System.EventHandler(this.buttonReadMaskVersion_Click);
            // 
            // labelPortStatus
            // 
            this.labelPortStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPortStatus.ForeColor = System.Drawing.Color.Red;
            this.labelPortStatus.Location = new System.Drawing.Point(286, 44);
            this.labelPortStatus.Name = "labelPortStatus";
            this.labelPortStatus.Size = new System.Drawing.Size(113, 15);
            this.labelPortStatus.TabIndex = 15;
            this.labelPortStatus.Text = "Open";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(286, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Port status";
            // 
            // numericUpDownFamily
            // 
            this.numericUpDownFamily.Location = new System.Drawing.Point(173, 108);
            this.numericUpDownFamily.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.numericUpDownFamily.Name = "numericUpDownFamily";
            this.numericUpDownFamily.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownFamily.TabIndex = 13;
            this.numericUpDownFamily.ValueChanged += new System.EventHandler(this.numericUpDownFamily_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(170, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(99, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "Device family (FAA)";
            // 
            // numericUpDownAddress
            // 
            this.numericUpDownAddress.Location = new System.Drawing.Point(18, 108);
            this.numericUpDownAddress.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.numericUpDownAddress.Name = "numericUpDownAddress";
            this.numericUpDownAddress.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAddress.TabIndex = 11;
            this.numericUpDownAddress.ValueChanged += new System.EventHandler(this.numericUpDownAddress_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 92);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Device address (dEA)";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Location = new System.Drawing.Point(147, 38);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(82, 21);
            this.comboBoxBaudRate.TabIndex = 2;
            this.comboBoxBaudRate.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxBaudRateSelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(144, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Baud rate";
            this.label2.Click += new System.EventHandler(this.OnLabel2Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Port";
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPort.FormattingEnabled = true;
            this.comboBoxPort.Location = new System.Drawing.Point(18, 38);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(82, 21);
            this.comboBoxPort.Sorted = true;
            this.comboBoxPort.TabIndex = 1;
            this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelNewMaskVersion);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.buttonBrowseFile);
            this.groupBox2.Controls.Add(this.textBoxInputFilename);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(12, 190);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(608, 82);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Bios";
            // 
            // labelNewMaskVersion
            // 
            this.labelNewMaskVersion.AutoSize = true;
            this.labelNewMaskVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewMaskVersion.Location = new System.Drawing.Point(478, 45);
            this.labelNewMaskVersion.Name = "labelNewMaskVersion";
            this.labelNewMaskVersion.Size = new System.Drawing.Size(54, 13);
            this.labelNewMaskVersion.TabIndex = 7;
            this.labelNewMaskVersion.Text = "???.??--";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(478, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Bios Mask.Version";
            // 
            // buttonBrowseFile
            // 
            this.buttonBrowseFile.Location = new System.Drawing.Point(383, 40);
            this.buttonBrowseFile.Name = "buttonBrowseFile";
            this.buttonBrowseFile.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseFile.TabIndex = 4;
            this.buttonBrowseFile.Text = "Browse";
            this.buttonBrowseFile.UseVisualStyleBackColor = true;
            this.buttonBrowseFile.Click += new System.EventHandler(this.buttonBrowseFile_Click);
            // 
            // textBoxInputFilename
            // 
            this.textBoxInputFilename.Location = new System.Drawing.Point(12, 42);
            this.textBoxInputFilename.Name = "textBoxInputFilename";
            this.textBoxInputFilename.Size = new System.Drawing.Size(365, 20);
            this.textBoxInputFilename.TabIndex = 3;
            this.textBoxInputFilename.TextChanged += new System.EventHandler(this.textBoxInputFilename_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "File name";
            // 
            // buttonUpload
            // 
            this.buttonUpload.Location = new System.Drawing.Point(250, 19);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new System.Drawing.Size(109, 35);
            this.buttonUpload.TabIndex = 5;
            this.buttonUpload.Text = "Start upload";
            this.buttonUpload.UseVisualStyleBackColor = true;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // progressBarExecution
            // 
            this.progressBarExecution.Location = new System.Drawing.Point(12, 82);
            this.progressBarExecution.Name = "progressBarExecution";
            this.progressBarExecution.Size = new System.Drawing.Size(571, 23);
            this.progressBarExecution.TabIndex = 4;
            this.progressBarExecution.Value = 30;
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(9, 57);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(523, 22);
            this.labelProgress.TabIndex = 5;
            this.labelProgress.Text = "Upload in progress...";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelBootUpdate);
            this.groupBox3.Controls.Add(this.buttonUpload);
            this.groupBox3.Controls.Add(this.labelProgress);
            this.groupBox3.Controls.Add(this.progressBarExecution);
            this.groupBox3.Location = new System.Drawing.Point(12, 293);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(608, 125);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Upload";
            // 
            // labelBootUpdate
            // 
            this.labelBootUpdate.AutoSize = true;
            this.labelBootUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBootUpdate.ForeColor = System.Drawing.Color.Blue;
            this.labelBootUpdate.Location = new System.Drawing.Point(9, 30);
            this.labelBootUpdate.Name = "labelBootUpdate";
            this.labelBootUpdate.Size = new System.Drawing.Size(174, 13);
            this.labelBootUpdate.TabIndex = 9;
            this.labelBootUpdate.Text = "Boot segment will be updated";
            this.labelBootUpdate.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelActivity);
            this.panel1.Controls.Add(this.labelErrorMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 424);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 29);
            this.panel1.TabIndex = 7;
            // 
            // labelActivity
            // 
            this.labelActivity.Location = new System.Drawing.Point(303, 5);
            this.labelActivity.Name = "labelActivity";
            this.labelActivity.Size = new System.Drawing.Size(302, 14);
            this.labelActivity.TabIndex = 1;
            this.labelActivity.Text = "label3";
            this.labelActivity.Visible = false;
            // 
            // labelErrorMessage
            // 
            this.labelErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.labelErrorMessage.Location = new System.Drawing.Point(12, 7);
            this.labelErrorMessage.Name = "labelErrorMessage";
            this.labelErrorMessage.Size = new System.Drawing.Size(593, 13);
            this.labelErrorMessage.TabIndex = 0;
            this.labelErrorMessage.Text = "ERROR: file format is invalid";
            this.toolTipError.SetToolTip(this.labelErrorMessage, "error\\r\\nnot availbale\\nsee log");
            // 
            // toolTipError
            // 
            this.toolTipError.IsBalloon = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EWCM 8000/9000 Bios Updater";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFamily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddress)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private ComboBox comboBoxPort;
        private GroupBox groupBox2;
        private Label label4;
        private Label labelNewMaskVersion;
        private Label label5;
        private Button buttonBrowseFile;
        private TextBox textBoxInputFilename;
        private Button buttonUpload;
        private ProgressBar progressBarExecution;
        private Label labelProgress;
        private GroupBox groupBox3;
        private ComboBox comboBoxBaudRate;
        private NumericUpDown numericUpDownFamily;
        private Label label12;
        private NumericUpDown numericUpDownAddress;
        private Label label11;
        private Panel panel1;
        private Label labelErrorMessage;
        private Label labelPortStatus;
        private Label label14;
        private Button buttonReadMaskVersion;
        private Label labelReadMaskVersion;
        private OpenFileDialog openFileDialogCryptedFile;
        private Label labelBootUpdate;
        private Label labelActivity;
        private ToolTip toolTipError;
    }
}
