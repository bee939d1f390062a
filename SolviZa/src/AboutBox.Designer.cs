using System.Windows.Forms;
using System;

namespace SolviZa
{
    partial class AboutBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.tabControlAboutBox = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.webBrowserCopyrightExt = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelZallanexElectric = new System.Windows.Forms.LinkLabel();
            this.labelCopyrightPortions = new System.Windows.Forms.Label();
            this.pictureBoxGeneral = new System.Windows.Forms.PictureBox();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.tabPageLicense = new System.Windows.Forms.TabPage();
            this.buttonRegisterProduct = new System.Windows.Forms.Button();
            this.labelLicenseTypeValue = new System.Windows.Forms.Label();
            this.labelLicenseType = new System.Windows.Forms.Label();
            this.labelLicenseStateValue = new System.Windows.Forms.Label();
            this.labelLicenseState = new System.Windows.Forms.Label();
            this.listBoxOptionsInstalledValue = new System.Windows.Forms.ListBox();
            this.labelOptionsInstalled = new System.Windows.Forms.Label();
            this.labelPartNumberValue = new System.Windows.Forms.Label();
            this.labelPartNumber = new System.Windows.Forms.Label();
            this.labelSerialNumberValue = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelCompanyValue = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.labelUserValue = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.tabPageLicenseV2 = new System.Windows.Forms.TabPage();
            this.tabControlLicenseManager = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.LocalLicAdminButton = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.FloatingLicAdminButton = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.LicenseAdminButton = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tabPageLicenseAgreement = new System.Windows.Forms.TabPage();
            this.tabControlEula = new System.Windows.Forms.TabControl();
            this.tabPageEulaGeneral = new System.Windows.Forms.TabPage();
            this.labelLanguageEula = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.webBrowserLicenseAgreementNew = new System.Windows.Forms.WebBrowser();
            this.comboBoxLicenseAgreementNew = new System.Windows.Forms.ComboBox();
            this.tabPageEulaPartner = new System.Windows.Forms.TabPage();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.webBrowserPartnersSpecific = new System.Windows.Forms.WebBrowser();
            this.partners = new System.Windows.Forms.Label();
            this.comboBoxPartners = new System.Windows.Forms.ComboBox();
            this.tabPageTechnicalInfo = new System.Windows.Forms.TabPage();
            this.labelTechnicalInfoVersion = new System.Windows.Forms.Label();
            this.listViewTechnicalInfo = new System.Windows.Forms.ListView();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.labelTechnicalInfo = new System.Windows.Forms.Label();
            this.buttonSystemInfo = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControlAboutBox.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGeneral)).BeginInit();
            this.tabPageLicense.SuspendLayout();
            this.tabPageLicenseV2.SuspendLayout();
            this.tabControlLicenseManager.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPageLicenseAgreement.SuspendLayout();
            this.tabControlEula.SuspendLayout();
            this.tabPageEulaGeneral.SuspendLayout();
            this.tabPageEulaPartner.SuspendLayout();
            this.tabPageTechnicalInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAboutBox
            // 
            resources.ApplyResources(this.tabControlAboutBox, "tabControlAboutBox");
            this.tabControlAboutBox.Controls.Add(this.tabPageGeneral);
            this.tabControlAboutBox.Controls.Add(this.tabPageLicense);
            this.tabControlAboutBox.Controls.Add(this.tabPageLicenseV2);
            this.tabControlAboutBox.Controls.Add(this.tabPageLicenseAgreement);
            this.tabControlAboutBox.Controls.Add(this.tabPageTechnicalInfo);
            this.tabControlAboutBox.Name = "tabControlAboutBox";
            this.tabControlAboutBox.SelectedIndex = 0;
            this.tabControlAboutBox.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPageGeneral
            // 
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Controls.Add(this.webBrowserCopyrightExt);
            this.tabPageGeneral.Controls.Add(this.label1);
            this.tabPageGeneral.Controls.Add(this.linkLabelZallanexElectric);
            this.tabPageGeneral.Controls.Add(this.labelCopyrightPortions);
            this.tabPageGeneral.Controls.Add(this.pictureBoxGeneral);
            this.tabPageGeneral.Controls.Add(this.labelCopyright);
            this.tabPageGeneral.Controls.Add(this.labelVersion);
            this.tabPageGeneral.Controls.Add(this.labelName);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // webBrowserCopyrightExt
            // 
            resources.ApplyResources(this.webBrowserCopyrightExt, "webBrowserCopyrightExt");
            this.webBrowserCopyrightExt.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserCopyrightExt.Name = "webBrowserCopyrightExt";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // linkLabelZallanexElectric
            // 
            resources.ApplyResources(this.linkLabelZallanexElectric, "linkLabelZallanexElectric");
            this.linkLabelZallanexElectric.Name = "linkLabelZallanexElectric";
            this.linkLabelZallanexElectric.TabStop = true;
            this.linkLabelZallanexElectric.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelZallanexElectric_LinkClicked);
            // 
            // labelCopyrightPortions
            // 
            resources.ApplyResources(this.labelCopyrightPortions, "labelCopyrightPortions");
            this.labelCopyrightPortions.Name = "labelCopyrightPortions";
            // 
            // pictureBoxGeneral
            // 
            resources.ApplyResources(this.pictureBoxGeneral, "pictureBoxGeneral");
            this.pictureBoxGeneral.Image = global::AboutBox.Properties.Resources.icon;
            this.pictureBoxGeneral.Name = "pictureBoxGeneral";
            this.pictureBoxGeneral.TabStop = false;
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Click += new System.EventHandler(this.labelCopyright_Click);
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // tabPageLicense
            // 
            resources.ApplyResources(this.tabPageLicense, "tabPageLicense");
            this.tabPageLicense.Controls.Add(this.buttonRegisterProduct);
            this.tabPageLicense.Controls.Add(this.labelLicenseTypeValue);
            this.tabPageLicense.Controls.Add(this.labelLicenseType);
            this.tabPageLicense.Controls.Add(this.labelLicenseStateValue);
            this.tabPageLicense.Controls.Add(this.labelLicenseState);
            this.tabPageLicense.Controls.Add(this.listBoxOptionsInstalledValue);
            this.tabPageLicense.Controls.Add(this.labelOptionsInstalled);
            this.tabPageLicense.Controls.Add(this.labelPartNumberValue);
            this.tabPageLicense.Controls.Add(this.labelPartNumber);
            this.tabPageLicense.Controls.Add(this.labelSerialNumberValue);
            this.tabPageLicense.Controls.Add(this.labelSerialNumber);
            this.tabPageLicense.Controls.Add(this.labelCompanyValue);
            this.tabPageLicense.Controls.Add(this.labelCompany);
            this.tabPageLicense.Controls.Add(this.labelUserValue);
            this.tabPageLicense.Controls.Add(this.labelUser);
            this.tabPageLicense.Name = "tabPageLicense";
            this.tabPageLicense.UseVisualStyleBackColor = true;
            this.tabPageLicense.Click += new System.EventHandler(this.tabPageLicense_Click);
            // 
            // buttonRegisterProduct
            // 
            resources.ApplyResources(this.buttonRegisterProduct, "buttonRegisterProduct");
            this.buttonRegisterProduct.Name = "buttonRegisterProduct";
            this.buttonRegisterProduct.UseVisualStyleBackColor = true;
            this.buttonRegisterProduct.Click += new System.EventHandler(this.buttonRegisterProduct_Click);
            // 
            // labelLicenseTypeValue
            // 
            resources.ApplyResources(this.labelLicenseTypeValue, "labelLicenseTypeValue");
            this.labelLicenseTypeValue.Name = "labelLicenseTypeValue";
            // 
            // labelLicenseType
            // 
            resources.ApplyResources(this.labelLicenseType, "labelLicenseType");
            this.labelLicenseType.Name = "labelLicenseType";
            // 
            // labelLicenseStateValue
            // 
            resources.ApplyResources(this.labelLicenseStateValue, "labelLicenseStateValue");
            this.labelLicenseStateValue.Name = "labelLicenseStateValue";
            // 
            // labelLicenseState
            // 
            resources.ApplyResources(this.labelLicenseState, "labelLicenseState");
            this.labelLicenseState.Name = "labelLicenseState";
            // 
            // listBoxOptionsInstalledValue
            // 
            resources.ApplyResources(this.listBoxOptionsInstalledValue, "listBoxOptionsInstalledValue");
            this.listBoxOptionsInstalledValue.BackColor = System.Drawing.SystemColors.Control;
            this.listBoxOptionsInstalledValue.FormattingEnabled = true;
            this.listBoxOptionsInstalledValue.Name = "listBoxOptionsInstalledValue";
            // 
            // labelOptionsInstalled
            // 
            resources.ApplyResources(this.labelOptionsInstalled, "labelOptionsInstalled");
            this.labelOptionsInstalled.Name = "labelOptionsInstalled";
            // 
            // labelPartNumberValue
            // 
            resources.ApplyResources(this.labelPartNumberValue, "labelPartNumberValue");
            this.labelPartNumberValue.Name = "labelPartNumberValue";
            // 
            // labelPartNumber
            // 
            resources.ApplyResources(this.labelPartNumber, "labelPartNumber");
            this.labelPartNumber.Name = "labelPartNumber";
            this.labelPartNumber.Click += new System.EventHandler(this.labelPartNumber_Click);
            // 
            // labelSerialNumberValue
            // 
            resources.ApplyResources(this.labelSerialNumberValue, "labelSerialNumberValue");
            this.labelSerialNumberValue.Name = "labelSerialNumberValue";
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // labelCompanyValue
            // 
            resources.ApplyResources(this.labelCompanyValue, "labelCompanyValue");
            this.labelCompanyValue.Name = "labelCompanyValue";
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.labelCompany.Name = "labelCompany";
            // 
            // labelUserValue
            // 
            resources.ApplyResources(this.labelUserValue, "labelUserValue");
            this.labelUserValue.Name = "labelUserValue";
            // 
            // labelUser
            // 
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.Name = "labelUser";
            // 
            // tabPageLicenseV2
            // 
            resources.ApplyResources(this.tabPageLicenseV2, "tabPageLicenseV2");
            this.tabPageLicenseV2.Controls.Add(this.tabControlLicenseManager);
            this.tabPageLicenseV2.Controls.Add(this.LicenseAdminButton);
            this.tabPageLicenseV2.Controls.Add(this.textBox1);
            this.tabPageLicenseV2.Name = "tabPageLicenseV2";
            this.tabPageLicenseV2.UseVisualStyleBackColor = true;
            // 
            // tabControlLicenseManager
            // 
            resources.ApplyResources(this.tabControlLicenseManager, "tabControlLicenseManager");
            this.tabControlLicenseManager.Controls.Add(this.tabPage1);
            this.tabControlLicenseManager.Controls.Add(this.tabPage2);
            this.tabControlLicenseManager.Name = "tabControlLicenseManager";
            this.tabControlLicenseManager.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.textBox2);
            this.tabPage1.Controls.Add(this.LocalLicAdminButton);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // LocalLicAdminButton
            // 
            resources.ApplyResources(this.LocalLicAdminButton, "LocalLicAdminButton");
            this.LocalLicAdminButton.Name = "LocalLicAdminButton";
            this.LocalLicAdminButton.UseVisualStyleBackColor = true;
            this.LocalLicAdminButton.Click += new System.EventHandler(this.buttonAdministerLicense_click);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.FloatingLicAdminButton);
            this.tabPage2.Controls.Add(this.textBox3);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // FloatingLicAdminButton
            // 
            resources.ApplyResources(this.FloatingLicAdminButton, "FloatingLicAdminButton");
            this.FloatingLicAdminButton.Name = "FloatingLicAdminButton";
            this.FloatingLicAdminButton.UseVisualStyleBackColor = true;
            this.FloatingLicAdminButton.Click += new System.EventHandler(this.FloatingLicAdminButton_Click);
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // LicenseAdminButton
            // 
            resources.ApplyResources(this.LicenseAdminButton, "LicenseAdminButton");
            this.LicenseAdminButton.Name = "LicenseAdminButton";
            this.LicenseAdminButton.UseVisualStyleBackColor = true;
            this.LicenseAdminButton.Click += new System.EventHandler(this.buttonAdministerLicense_click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // tabPageLicenseAgreement
            // 
            resources.ApplyResources(this.tabPageLicenseAgreement, "tabPageLicenseAgreement");
            this.tabPageLicenseAgreement.Controls.Add(this.tabControlEula);
            this.tabPageLicenseAgreement.Name = "tabPageLicenseAgreement";
            this.tabPageLicenseAgreement.UseVisualStyleBackColor = true;
            // 
            // tabControlEula
            // 
            resources.ApplyResources(this.tabControlEula, "tabControlEula");
            this.tabControlEula.Controls.Add(this.tabPageEulaGeneral);
            this.tabControlEula.Controls.Add(this.tabPageEulaPartner);
            this.tabControlEula.Name = "tabControlEula";
            this.tabControlEula.SelectedIndex = 0;
            // 
            // tabPageEulaGeneral
            // 
            resources.ApplyResources(this.tabPageEulaGeneral, "tabPageEulaGeneral");
            this.tabPageEulaGeneral.Controls.Add(this.labelLanguageEula);
            this.tabPageEulaGeneral.Controls.Add(this.button9);
            this.tabPageEulaGeneral.Controls.Add(this.button10);
            this.tabPageEulaGeneral.Controls.Add(this.button11);
            this.tabPageEulaGeneral.Controls.Add(this.webBrowserLicenseAgreementNew);
            this.tabPageEulaGeneral.Controls.Add(this.comboBoxLicenseAgreementNew);
            this.tabPageEulaGeneral.Name = "tabPageEulaGeneral";
            this.tabPageEulaGeneral.UseVisualStyleBackColor = true;
            this.tabPageEulaGeneral.Click += new System.EventHandler(this.tabPageEulaGeneral_Click);
            // 
            // labelLanguageEula
            // 
            resources.ApplyResources(this.labelLanguageEula, "labelLanguageEula");
            this.labelLanguageEula.Name = "labelLanguageEula";
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.buttonPageSetupLicenseAgreement_Click);
            // 
            // button10
            // 
            resources.ApplyResources(this.button10, "button10");
            this.button10.Name = "button10";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.buttonPrintPreviewLicenseAgreement_Click);
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.buttonPrintLicenseAgreement_Click);
            // 
            // webBrowserLicenseAgreementNew
            // 
            resources.ApplyResources(this.webBrowserLicenseAgreementNew, "webBrowserLicenseAgreementNew");
            this.webBrowserLicenseAgreementNew.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserLicenseAgreementNew.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserLicenseAgreementNew.Name = "webBrowserLicenseAgreementNew";
            // 
            // comboBoxLicenseAgreementNew
            // 
            resources.ApplyResources(this.comboBoxLicenseAgreementNew, "comboBoxLicenseAgreementNew");
            this.comboBoxLicenseAgreementNew.FormattingEnabled = true;
            this.comboBoxLicenseAgreementNew.Name = "comboBoxLicenseAgreementNew";
            this.comboBoxLicenseAgreementNew.SelectedIndexChanged += new System.EventHandler(this.comboBoxLicenseAgreement_SelectedIndexChanged);
            // 
            // tabPageEulaPartner
            // 
            resources.ApplyResources(this.tabPageEulaPartner, "tabPageEulaPartner");
            this.tabPageEulaPartner.Controls.Add(this.button12);
            this.tabPageEulaPartner.Controls.Add(this.button13);
            this.tabPageEulaPartner.Controls.Add(this.button14);
            this.tabPageEulaPartner.Controls.Add(this.webBrowserPartnersSpecific);
            this.tabPageEulaPartner.Controls.Add(this.partners);
            this.tabPageEulaPartner.Controls.Add(this.comboBoxPartners);
            this.tabPageEulaPartner.Name = "tabPageEulaPartner";
            this.tabPageEulaPartner.UseVisualStyleBackColor = true;
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.buttonPageSetupPartnerSpecific_Click);
            // 
            // button13
            // 
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.buttonPrintPreviewPartnerSpecific_Click);
            // 
            // button14
            // 
            resources.ApplyResources(this.button14, "button14");
            this.button14.Name = "button14";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.buttonPrintPartnerSpecific_Click);
            // 
            // webBrowserPartnersSpecific
            // 
            resources.ApplyResources(this.webBrowserPartnersSpecific, "webBrowserPartnersSpecific");
            this.webBrowserPartnersSpecific.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserPartnersSpecific.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPartnersSpecific.Name = "webBrowserPartnersSpecific";
            // 
            // partners
            // 
            resources.ApplyResources(this.partners, "partners");
            this.partners.Name = "partners";
            // 
            // comboBoxPartners
            // 
            resources.ApplyResources(this.comboBoxPartners, "comboBoxPartners");
            this.comboBoxPartners.FormattingEnabled = true;
            this.comboBoxPartners.Name = "comboBoxPartners";
            this.comboBoxPartners.SelectedIndexChanged += new System.EventHandler(this.comboBoxPartners_SelectedIndexChanged);
            // 
            // tabPageTechnicalInfo
            // 
            resources.ApplyResources(this.tabPageTechnicalInfo, "tabPageTechnicalInfo");
            this.tabPageTechnicalInfo.Controls.Add(this.labelTechnicalInfoVersion);
            this.tabPageTechnicalInfo.Controls.Add(this.listViewTechnicalInfo);
            this.tabPageTechnicalInfo.Controls.Add(this.labelTechnicalInfo);
            this.tabPageTechnicalInfo.Controls.Add(this.buttonSystemInfo);
            this.tabPageTechnicalInfo.Name = "tabPageTechnicalInfo";
            this.tabPageTechnicalInfo.UseVisualStyleBackColor = true;
            // 
            // labelTechnicalInfoVersion
            // 
            resources.ApplyResources(this.labelTechnicalInfoVersion, "labelTechnicalInfoVersion");
            this.labelTechnicalInfoVersion.Name = "labelTechnicalInfoVersion";
            // 
            // listViewTechnicalInfo
            // 
            resources.ApplyResources(this.listViewTechnicalInfo, "listViewTechnicalInfo");
            this.listViewTechnicalInfo.BackColor = System.Drawing.Color.White;
            this.listViewTechnicalInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewTechnicalInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewTechnicalInfo.FullRowSelect = true;
            this.listViewTechnicalInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTechnicalInfo.Name = "listViewTechnicalInfo";
            this.listViewTechnicalInfo.UseCompatibleStateImageBehavior = false;
            this.listViewTechnicalInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader
            // 
            this.columnHeader.Name = "columnHeader";
            resources.ApplyResources(this.columnHeader, "columnHeader");
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // labelTechnicalInfo
            // 
            resources.ApplyResources(this.labelTechnicalInfo, "labelTechnicalInfo");
            this.labelTechnicalInfo.Name = "labelTechnicalInfo";
            // 
            // buttonSystemInfo
            // 
            resources.ApplyResources(this.buttonSystemInfo, "buttonSystemInfo");
            this.buttonSystemInfo.Name = "buttonSystemInfo";
            this.buttonSystemInfo.UseVisualStyleBackColor = true;
            this.buttonSystemInfo.Click += new System.EventHandler(this.buttonSystemInfo_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::AboutBox.Properties.Resources.logoaboutbox;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControlAboutBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AboutBox_HelpButtonClicked);
            this.Load += new System.EventHandler(this.AboutBox_Load);
            this.tabControlAboutBox.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGeneral)).EndInit();
            this.tabPageLicense.ResumeLayout(false);
            this.tabPageLicense.PerformLayout();
            this.tabPageLicenseV2.ResumeLayout(false);
            this.tabPageLicenseV2.PerformLayout();
            this.tabControlLicenseManager.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPageLicenseAgreement.ResumeLayout(false);
            this.tabControlEula.ResumeLayout(false);
            this.tabPageEulaGeneral.ResumeLayout(false);
            this.tabPageEulaGeneral.PerformLayout();
            this.tabPageEulaPartner.ResumeLayout(false);
            this.tabPageEulaPartner.PerformLayout();
            this.tabPageTechnicalInfo.ResumeLayout(false);
            this.tabPageTechnicalInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageLicense;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.LinkLabel linkLabelZallanexElectric;
        private System.Windows.Forms.TabPage tabPageTechnicalInfo;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Button buttonSystemInfo;
        private System.Windows.Forms.Label labelTechnicalInfo;
        private System.Windows.Forms.ListView listViewTechnicalInfo;
        
        private ColumnHeader columnHeader;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private System.Windows.Forms.Label labelUserValue;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label labelCompanyValue;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelSerialNumberValue;
        private System.Windows.Forms.Label labelOptionsInstalled;
        private System.Windows.Forms.Label labelPartNumberValue;
        private System.Windows.Forms.Label labelPartNumber;
        private System.Windows.Forms.ListBox listBoxOptionsInstalledValue;
        private System.Windows.Forms.Label labelLicenseType;
        private System.Windows.Forms.Label labelLicenseStateValue;
        private System.Windows.Forms.Label labelLicenseState;
        private System.Windows.Forms.Label labelLicenseTypeValue;
        private System.Windows.Forms.Label labelCopyrightPortions;
        private System.Windows.Forms.PictureBox pictureBoxGeneral;
        private System.Windows.Forms.PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label labelTechnicalInfoVersion;
        private WebBrowser webBrowserCopyrightExt;
        public TabControl tabControlAboutBox;
        private Button buttonRegisterProduct;
        private TabPage tabPageLicenseV2;
        private TextBox textBox1;
        private Button LicenseAdminButton;
        private TabPage tabPageLicenseAgreement;
        private TabControl tabControlEula;
        private TabPage tabPageEulaGeneral;
        private TabPage tabPageEulaPartner;
        private Button button9;
        private Button button10;
        private Button button11;
        private WebBrowser webBrowserLicenseAgreementNew;
        private ComboBox comboBoxLicenseAgreementNew;
        private Label labelLanguageEula;
        private WebBrowser webBrowserPartnersSpecific;
        private Label partners;
        private ComboBox comboBoxPartners;
        private Button button12;
        private Button button13;
        private Button button14;
        private TabControl tabControlLicenseManager;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button LocalLicAdminButton;
        private Button FloatingLicAdminButton;
    }
}
