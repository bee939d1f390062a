/*
 * Builds and drives an About dialog: the caller creates the form, then calls one InitData overload
 * once to fill the General, License, License Agreement and Technical Info tab pages. InitData
 * stores the licensing-system version first, and later methods branch on it. It then removes the
 * tab pages and controls that do not apply to that version or to the installed license-manager
 * kind. After setup, UpdateLicenseData and UpdateActivationWizardButtonState can be called from
 * any thread; they marshal onto the UI thread and only change controls under the V1 system. Button
 * clicks are passed back to the host through three parameterless events, and the two EULA combo
 * boxes load the chosen file into their browsers from the dictionaries kept at init time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolviZa
{
    /// <summary>
    /// SolviZa AboutBox
    /// </summary>
    public partial class AboutBox : Form
    {
        /// <summary>
        /// Method pointer used for call back 
        /// </summary>
        public delegate void RegisteredHandler();
        /// <summary>
        /// Raised when the register-product button on the V1 License page is clicked; the host
        /// subscribes to run its own registration flow.
        /// </summary>
        public event RegisteredHandler OnClickRegisterButton;
        /// <summary>
        /// Raised by both the top-level and the local-tab license administrator buttons, and by the
        /// top-level button unless the floating case rewires it.
        /// </summary>
        public event RegisteredHandler OnClickLicenseAdministratorButton;
        /// <summary>
        /// Raised by the floating-tab button, and by the top-level administrator button once
        /// InitializeTabPageLicense rewires it for a floating license manager.
        /// </summary>
        public event RegisteredHandler OnClickFloatingLicenseAdministratorButton;

        /// <summary>
        /// Has the same signature as UpdateLicenseData, so that method can pass itself to Invoke
        /// when called off the UI thread.
        /// </summary>
        private delegate void UpdateLicenseDataDelegate(string licenseUserName, string licenseCompanyName, string licenseSerialNumber, string licensePartNumber, string licenseState, string licenseType, ButtonStatus WizardButtonState);

        /// <summary>
        /// Maps partner name to EULA file path; it is set only when partner data is non-empty and
        /// is read by comboBoxPartners_SelectedIndexChanged.
        /// </summary>
        private Dictionary<string, string> EulaSpecificFilePath;
        /// <summary>
        /// Maps language name to EULA file path; it must be assigned before the combo's
        /// SelectedIndex is set, because that selection change reads it at once.
        /// </summary>
        private Dictionary<string, string> EulaGeneralFilePath;

        public String Title;

        /// <summary>
        /// Holds V2 until InitData overwrites it; the update methods and the wizard-button switch
        /// act only when it is V1.
        /// </summary>
        LicensingSystem licensingSystemVersion = LicensingSystem.V2;
        
        /// <summary>
        /// Internal method pointer 
        /// </summary>
        protected void OnRegistered()
        {
            // The null check skips raising the event when no handler is subscribed, so clicks do
            // nothing until the host attaches one.
            if (OnClickRegisterButton != null)
                OnClickRegisterButton();
        }

        /// <summary>
        /// Internal method pointer 
        /// </summary>
        protected void OnLicenseAdministrator()
        {
            // With no subscriber the click is ignored.
            if (OnClickLicenseAdministratorButton != null)
                OnClickLicenseAdministratorButton();
        }

        /// <summary>
        /// Internal method pointer 
        /// </summary>
        protected void OnFloatingLicenseAdministrator()
        {
            // With no subscriber the click is ignored.
            if (OnClickFloatingLicenseAdministratorButton != null)
                OnClickFloatingLicenseAdministratorButton();
        }

        /// <summary>
        /// Only builds the designer controls; no data is shown until InitData is called.
        /// </summary>
        public AboutBox()
        {
            // Creates all tab pages, including both license pages; InitData later removes the ones
            // that do not apply.
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once after object constructor is called to initialize all objects data
        /// </summary>
        /// <param name="GeneralSoftwareName">Name that will be displayed as software name</param>
        /// <param name="GeneralSoftwareVersion">Version of software</param>
        /// <param name="GeneralSoftwareImage">Image that will be displayed next to software name</param>
        /// <param name="GeneralCopyrightValue">Copyright value</param>
        /// <param name="GeneralCopyrightLine2Value">Additional copyright value</param>
        /// <param name="GeneralCopyrightExtFilename">Additional copyright value taken from file (should be specified only if GeneralCopyrightLine2Value = null) </param>
        /// <param name="GeneralUrlLinkValue">General informational web link</param>
        /// <param name="GeneralBrandLabelLogo">Sotware vendor logo</param>
        /// <param name="LicenseUserName">User name taken from license data</param>
        /// <param name="LicenseCompanyName">Company name taken from license data</param>
        /// <param name="LicenseSerialNumber">Serial number taken from license data</param>
        /// <param name="LicensePartNumber">Item number taken from license data</param>
        /// <param name="LicenseOptions">Options part (optional) taken from license data, should be specified as and array list object of string</param>
        /// <param name="LicenseState">License state taken from license data</param>
        /// <param name="LicenseType">License type taken from license data</param>
        /// <param name="EulaGeneralData">General EULA dictionary, Key - language, Value - file path </param>
        /// <param name="EulaSpecificData">Partner specific EULA dictionary Key - partner, Value - file path</param>
        /// <param name="WizardButtonState">State of WIZARD button displayed on UI (disable, enable, visible, invisible) </param>
        /// <param name="LicensingSystemVersion">V2 - New ELPM system, V1 - Old system</param>
        /// <param name="LicensingManagerInstalled"> None - no license manager insatlled, Local - local license manager installed, Floating - floating license manager installed</param>
        public void InitData(string GeneralSoftwareName, string GeneralSoftwareVersion, Image GeneralSoftwareImage,
                             string GeneralCopyrightValue, string GeneralCopyrightLine2Value, string GeneralCopyrightExtFilename, string GeneralUrlLinkValue, Image GeneralBrandLabelLogo,
                             string LicenseUserName, string LicenseCompanyName, string LicenseSerialNumber, string LicensePartNumber, ArrayList LicenseOptions, string LicenseState, string LicenseType,
                             Dictionary<string, string> EulaGeneralData, Dictionary<string, string> EulaSpecificData,
                             ButtonStatus WizardButtonState, LicensingSystem LicensingSystemVersion,LicenseManagerType LicensingManagerInstalled)
        {
            
            // Stored before the tab initializers run because InitializeTabPageLicenseAgreement
            // reads the field rather than a parameter.
            licensingSystemVersion = LicensingSystemVersion;
            
            //General tab page
            InitializeTabPageGeneral(GeneralSoftwareName, "Version " + GeneralSoftwareVersion, GeneralSoftwareImage,
                                     GeneralCopyrightValue, GeneralCopyrightLine2Value, GeneralCopyrightExtFilename, GeneralUrlLinkValue, GeneralBrandLabelLogo);
            
            //License Tab page
            InitializeTabPageLicense(LicenseUserName, LicenseCompanyName, LicenseSerialNumber, LicensePartNumber,
                                     LicenseOptions, LicenseState, LicenseType,LicensingSystemVersion,LicensingManagerInstalled);

            //License agreement tab page
            InitializeTabPageLicenseAgreement(EulaGeneralData, EulaSpecificData,WizardButtonState);

            //Technical system information
            InitializeTabControlAboutBox(GeneralSoftwareName, GeneralSoftwareVersion);
        }

        /// <summary>
        /// Overload for callers of the older licensing system: forwards with LicensingSystem.V1 and
        /// LicenseManagerType.Local, so the V2 page is removed and the V1 License page is kept.
        /// </summary>
        public void InitData(string GeneralSoftwareName, string GeneralSoftwareVersion, Image GeneralSoftwareImage,
                             string GeneralCopyrightValue, string GeneralCopyrightLine2Value, string GeneralCopyrightExtFilename, string GeneralUrlLinkValue, Image GeneralBrandLabelLogo,
                             string LicenseUserName, string LicenseCompanyName, string LicenseSerialNumber, string LicensePartNumber, ArrayList LicenseOptions, string LicenseState, string LicenseType,
                             Dictionary<string, string> EulaGeneralData, Dictionary<string, string> EulaSpecificData,
                             ButtonStatus WizardButtonState)
        {

            // With V1 chosen, the Local manager type is never inspected, because only the V2
            // branch of InitializeTabPageLicense looks at it.
            InitData(GeneralSoftwareName, GeneralSoftwareVersion, GeneralSoftwareImage, GeneralCopyrightValue, GeneralCopyrightLine2Value, GeneralCopyrightExtFilename, GeneralUrlLinkValue, GeneralBrandLabelLogo,
                             LicenseUserName, LicenseCompanyName, LicenseSerialNumber, LicensePartNumber, LicenseOptions, LicenseState, LicenseType,
                             EulaGeneralData, EulaSpecificData, WizardButtonState, LicensingSystem.V1,LicenseManagerType.Local);
        }



        /// <summary>
        /// Must be called if user check-in/checkout license
        /// </summary>
        public void UpdateLicenseData(string licenseUserName, string licenseCompanyName, string licenseSerialNumber, string licensePartNumber, string licenseState, string licenseType, ButtonStatus WizardButtonState)
        {
            // When called from a worker thread the form's handle thread must do the update, so the
            // call is re-issued through Invoke, which blocks until the UI thread has run it.
            if (this.InvokeRequired)
            {
                // Wraps this same method; on the UI thread InvokeRequired is false, so the else
                // branch runs and the call does not loop.
                UpdateLicenseDataDelegate license = new UpdateLicenseDataDelegate(UpdateLicenseData);
                // The argument array order must match the delegate's parameter order exactly.
                this.Invoke(license,
                    new Object[] { licenseUserName, licenseCompanyName, licenseSerialNumber, licensePartNumber, licenseState, licenseType, WizardButtonState });

            }
            else
            {
                // Under V2 the V1 License page has been removed, so the whole update is skipped
                // and the call has no visible effect.
                if (licensingSystemVersion == LicensingSystem.V1)
                {
                    // Unlike InitializeTabPageLicense, a null here leaves the current text and
                    // visibility untouched instead of hiding the row, so a caller can update
                    // single fields.
                    if (licenseUserName != null)
                        labelUserValue.Text = licenseUserName;
                    if (licenseCompanyName != null)
                        labelCompanyValue.Text = licenseCompanyName;
                    if (licenseSerialNumber != null)
                        labelSerialNumberValue.Text = licenseSerialNumber;
                    if (licensePartNumber != null)
                        labelPartNumberValue.Text = licensePartNumber;
                    if (licenseState != null)
                        labelLicenseStateValue.Text = licenseState;
                    if (licenseType != null)
                        labelLicenseTypeValue.Text = licenseType;

                    // ButtonEnable and ButtonVisible have the same effect (enabled and shown);
                    // ButtonInvisible only hides the button and keeps its last Enabled value; any
                    // other value changes nothing.
                    switch (WizardButtonState)
                    {
                        case ButtonStatus.ButtonEnable:
                            buttonRegisterProduct.Enabled = true;
                            buttonRegisterProduct.Visible = true;
                            break;
                        case ButtonStatus.ButtonDisable:
                            buttonRegisterProduct.Enabled = false;
                            buttonRegisterProduct.Visible = true;
                            break;
                        case ButtonStatus.ButtonInvisible:
                            buttonRegisterProduct.Visible = false;
                            break;
                        case ButtonStatus.ButtonVisible:
                            buttonRegisterProduct.Enabled = true;
                            buttonRegisterProduct.Visible = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Must be called if as part of appplication EULA wizard was used to register product
        /// </summary>
        public void UpdateActivationWizardButtonState(ButtonStatus WizardButtonState)
        {
            // Same cross-thread pattern as UpdateLicenseData, using a generic Action instead of a
            // declared delegate type.
            if (this.InvokeRequired)
            {
                Action<ButtonStatus> buttonState = new Action<ButtonStatus>(UpdateActivationWizardButtonState);
                this.Invoke(buttonState,
                    new Object[] { WizardButtonState });

            }
            else
            {
                // The wizard button lives on the V1 License page, so only V1 changes it.
                if (licensingSystemVersion == LicensingSystem.V1)
                {
                    // Same mapping as in UpdateLicenseData and InitializeTabPageLicenseAgreement.
                    switch (WizardButtonState)
                    {
                        case ButtonStatus.ButtonEnable:
                            buttonRegisterProduct.Enabled = true;
                            buttonRegisterProduct.Visible = true;
                            break;
                        case ButtonStatus.ButtonDisable:
                            buttonRegisterProduct.Enabled = false;
                            buttonRegisterProduct.Visible = true;
                            break;
                        case ButtonStatus.ButtonInvisible:
                            buttonRegisterProduct.Visible = false;
                            break;
                        case ButtonStatus.ButtonVisible:
                            buttonRegisterProduct.Enabled = true;
                            buttonRegisterProduct.Visible = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Initialize General tab page
        /// </summary>
        /// <param name="SoftwareName">Name that will be displayed as software name</param>
        /// <param name="SoftwareVersion">Version of software</param>
        /// <param name="SoftwareImage">Image that will be displayed next to software name</param>
        /// <param name="CopyrightValue">Copyright value</param>
        /// <param name="CopyrightLine2Value">Additional copyright value</param>
        /// <param name="GeneralCopyrightExtFilename">Additional copyright value taken from file (should be specified only if CopyrightLine2Value = null) </param>
        /// <param name="UrlLink">General informational web link</param>
        /// <param name="BrandLabelImage">Sotware vendor logo</param>
        private void InitializeTabPageGeneral(string SoftwareName, string SoftwareVersion, Image SoftwareImage,
                                              string CopyrightValue, string CopyrightLine2Value, string GeneralCopyrightExtFilename, string UrlLink, Image BrandLabelImage)
        {
            // Reads the localized resources of this form so the window caption can use its "Title"
            // string.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            // Clears the caption first, so if the resource string is null the caption stays empty
            // instead of keeping the designer text.
            this.Text = "";
            this.Text = resources.GetString("Title");
            
            // Each null argument below keeps the designer's default value instead of clearing it.
            if (UrlLink != null) 
                linkLabelZallanexElectric.Text = UrlLink;


            // The software name goes on the General page and is also appended to the caption, e.g.
            // caption "About" with name "Tool" gives "About Tool".
            if (SoftwareName != null)
            {
                labelName.Text = SoftwareName;
                this.Text = this.Text + " " + SoftwareName;
            }

            // InitData has already prefixed this value, so version "5.1" shows here as "Version
            // 5.1".
            if (SoftwareVersion != null) 
                labelVersion.Text = SoftwareVersion;

            if (SoftwareImage != null) 
                pictureBoxGeneral.Image = SoftwareImage;

            if (CopyrightValue != null) 
                labelCopyright.Text = CopyrightValue;

            if (CopyrightLine2Value != null) 
                label1.Text = CopyrightLine2Value;

            if (BrandLabelImage != null) 
                pictureBox1.Image = BrandLabelImage;

            // When a file name is given, the portions label is shown and the file's whole text
            // becomes the browser's HTML.
            if (GeneralCopyrightExtFilename != null)
            {
                labelCopyrightPortions.Visible = true;
                try
                {
                    // The file is read with the system's default ANSI code page, so the file's
                    // bytes must be in that encoding to show correctly.
                    StreamReader sr = new StreamReader(File.OpenRead(GeneralCopyrightExtFilename), Encoding.Default);
                    webBrowserCopyrightExt.DocumentText = sr.ReadToEnd();
                    sr.Close();
                }
                catch
                {
                    // Any failure to open or read the file hides both the label and the browser
                    // rather than leaving an empty panel.
                    labelCopyrightPortions.Visible = false;
                    webBrowserCopyrightExt.Visible = false;
                }
            }
            else
            {
                // With no file name, both controls are hidden so no empty browser is shown.
                labelCopyrightPortions.Visible = false;
                webBrowserCopyrightExt.Visible = false;
            }
        }


       

        /// <summary>
        /// Initialize License tab page
        /// </summary>
        /// <param name="LicenseUserName">User name taken from license data</param>
        /// <param name="LicenseCompanyName">Company name taken from license data</param>
        /// <param name="LicenseSerialNumber">Serial number taken from license data</param>
        /// <param name="LicensePartNumber">Item number taken from license data</param>
        /// <param name="LicenseOptionsList">Options part (optional) taken from license data, should be specified as and array list object of string</param>
        /// <param name="LicenseState">License state taken from license data</param>
        /// <param name="LicenseType">License type taken from license data</param>
        /// <param name="LincensingSystemVersion">V2 - New ELPM system, V1 - Old system</param>
        /// <param name="LicensingManagerInstalled"> None - no license manager insatlled, Local - local license manager installed, Floating - floating license manager installed</param>
        private void InitializeTabPageLicense(string LicenseUserName, string LicenseCompanyName, string LicenseSerialNumber, string LicensePartNumber,
                                              ArrayList LicenseOptionsList, string LicenseState, string LicenseType, LicensingSystem LincensingSystemVersion, LicenseManagerType LicensingManagerInstalled)
        {
            

            // Keeps exactly one of the two license pages: V1 keeps tabPageLicense, and any other
            // version keeps tabPageLicenseV2. RemoveByKey matches the page Name set by the
            // designer.
            if (LincensingSystemVersion == LicensingSystem.V1)
            {
                 tabControlAboutBox.TabPages.RemoveByKey("tabPageLicenseV2");
            }
            else
            {
                // In the non-V1 branch the V1 page is always removed, and the V2 page may also go
                // if no manager is installed.
                tabControlAboutBox.TabPages.RemoveByKey("tabPageLicense");

                           // With no license manager, the V2 page is removed too, so the dialog
                           // has no license page at all.
                           if (LicensingManagerInstalled == LicenseManagerType.None)
                {

                    tabControlAboutBox.TabPages.RemoveByKey("tabPageLicenseV2");
                    
                }
                           else if (LicensingManagerInstalled == LicenseManagerType.Local)
                           {

                               //hide floating mode controls
                               
                               tabControlLicenseManager.TabPages.Clear();
                               // Removing the inner tab control leaves textBox1 and
                               // LicenseAdminButton on the V2 page, and that button still raises
                               // OnClickLicenseAdministratorButton.
                               tabPageLicenseV2.Controls.Remove(tabControlLicenseManager);
                              
                              
                               
                           }
                           else if (LicensingManagerInstalled == LicenseManagerType.Floating)
                           {

                               //hide local controls

                               tabControlLicenseManager.TabPages.Clear();
                               // The floating case also drops the inner tab control, and then
                               // reuses the top-level text box and button by copying the floating
                               // tab's text onto them.
                               tabPageLicenseV2.Controls.Remove(tabControlLicenseManager);
                               // The floating tab's controls are read after their pages were
                               // cleared; their designer text is still there, because clearing
                               // only detaches the pages.
                               textBox1.Text = textBox3.Text;
                               // Copies only the button label; the click wiring is swapped in the
                               // next two steps.
                               LicenseAdminButton.Text = FloatingLicAdminButton.Text;

                               // replace clickevent
                               LicenseAdminButton.Click -= new EventHandler(buttonAdministerLicense_click);
                               // Removing a new delegate works because delegates compare equal by
                               // target and method; after the swap the button raises
                               // OnClickFloatingLicenseAdministratorButton instead.
                               LicenseAdminButton.Click += new EventHandler(FloatingLicAdminButton_Click);



                           }
                
            }
            
            // These rows are filled for both licensing versions, but they are visible only on
            // tabPageLicense, which exists only under V1.
            if (LicenseUserName != null)
                labelUserValue.Text = LicenseUserName;
            else
            {
                // A null value hides both the caption and the value label, so the page shows only
                // rows that have data.
                labelUser.Visible = false;
                labelUserValue.Visible = false; 
            }
            if (LicenseCompanyName != null)
                labelCompanyValue.Text = LicenseCompanyName;
            else
            {
                labelCompany.Visible = false;
                labelCompanyValue.Visible = false; 
            }
            if (LicenseSerialNumber != null)
            {
                labelSerialNumberValue.Text = LicenseSerialNumber;
            }
            else
            {
                labelSerialNumber.Visible = false;
                labelSerialNumberValue.Visible = false; 
            }

            // If the part number is null or empty, hide the part number row (just like the other fields above), otherwise show its value
            if ((LicensePartNumber != null) && (LicensePartNumber != ""))
                 labelPartNumberValue.Text = LicensePartNumber;
            else
            {
                labelPartNumber.Visible = false;
                labelPartNumberValue.Visible = false;
            }
            // Items are added as plain objects, so the list box shows each item's ToString(); a
            // non-null empty list keeps the box visible but empty.
            if (LicenseOptionsList != null)
            {
                foreach (object item in LicenseOptionsList)
                    listBoxOptionsInstalledValue.Items.Add(item);
            }
            else
            {
                listBoxOptionsInstalledValue.Visible = false;
                labelOptionsInstalled.Visible = false; 
            }
            if (LicenseState != null)
            {
                labelLicenseStateValue.Text = LicenseState;
            }
            else
            {
                labelLicenseStateValue.Visible = false;
                labelLicenseState.Visible = false; 
            }
            if (LicenseType != null)
            {
                labelLicenseTypeValue.Text = LicenseType;
            }
            else
            {
                labelLicenseTypeValue.Visible = false;
                labelLicenseType.Visible = false; 
            }
           
        }

        /// <summary>
        /// Initialize License Agreement tab page
        /// </summary>
        /// <param name="EulaGeneralData">General EULA dictionary, Key - language, Value - file path</param>
        /// <param name="EulaSpecificData">Partner specific EULA dictionary Key - partner, Value - file path</param>
        /// <param name="WizardButtonState">State of WIZARD button displayed on UI (disable, enable, visible, invisible) </param>
        private void InitializeTabPageLicenseAgreement(Dictionary<string, string> EulaGeneralData, Dictionary<string, string> EulaSpecificData, ButtonStatus WizardButtonState)
        {

            // Clearing first means any items from an earlier call are dropped before the lists are
            // refilled.
            comboBoxLicenseAgreementNew.Items.Clear();
            comboBoxPartners.Items.Clear();

            if (EulaGeneralData == null)
            {
                // With no general EULA data the combo stays empty and disabled, and the browser
                // shows nothing.
                comboBoxLicenseAgreementNew.Enabled = false;
            }
            else
            {
                EulaGeneralFilePath = EulaGeneralData;

                // Picks the language to preselect from the thread's current culture.
                CultureInfo cu = Thread.CurrentThread.CurrentCulture;
                int keyIndex = 0;
                int cultureKeyIndex = 0;
                foreach (string key in EulaGeneralData.Keys)
                {
                    comboBoxLicenseAgreementNew.Items.Add(key);
                    // A key is matched when the culture's native name contains it; the last
                    // matching key wins, and with no match index 0 is used. Example: native name
                    // "Deutsch (Deutschland)" with keys "English","Deutsch" gives index 1.
                    if (cu.NativeName.Contains(key))
                        cultureKeyIndex = keyIndex;
                    keyIndex++;
                }
                // Setting SelectedIndex raises SelectedIndexChanged, which loads the matching EULA
                // file into the browser right away.
                comboBoxLicenseAgreementNew.SelectedIndex = cultureKeyIndex;
                
                
            }

            // The partner page exists only when there is at least one partner entry; otherwise it
            // is removed from the EULA tab control.
            if ((EulaSpecificData == null) || (EulaSpecificData.Count == 0))
            {
                tabControlEula.TabPages.RemoveByKey("tabPageEulaPartner");
            }
            else
            {
                EulaSpecificFilePath = EulaSpecificData;
                foreach (string key in EulaSpecificData.Keys)
                    comboBoxPartners.Items.Add(key);
                // Selecting the first partner fires comboBoxPartners_SelectedIndexChanged, which
                // loads that partner's file.
                comboBoxPartners.SelectedIndex = 0;
              
            }

            // The wizard-button state is applied at init only under V1, the same way the update
            // methods apply it later.
            if (licensingSystemVersion == LicensingSystem.V1)
            {
                switch (WizardButtonState)
                {
                    case ButtonStatus.ButtonEnable:
                        buttonRegisterProduct.Enabled = true;
                        buttonRegisterProduct.Visible = true;
                        break;
                    case ButtonStatus.ButtonDisable:
                        buttonRegisterProduct.Enabled = false;
                        buttonRegisterProduct.Visible = true;
                        break;
                    case ButtonStatus.ButtonInvisible:
                        buttonRegisterProduct.Visible = false;
                        break;
                    case ButtonStatus.ButtonVisible:
                        buttonRegisterProduct.Enabled = true;
                        buttonRegisterProduct.Visible = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Initialize Technical Info tab page
        /// </summary>
        /// <param name="SoftwareName">Name that will be displayed as software name</param>
        /// <param name="SoftwareVersion">Version of software</param>
        private void InitializeTabControlAboutBox(string SoftwareName, string SoftwareVersion)
        {
            
            // The Technical Info header uses the raw name and version, e.g. "5.1" shows as "V
            // 5.1", unlike the "Version " prefix on the General page.
            if (SoftwareName != null)
                labelTechnicalInfo.Text = SoftwareName;

            if (SoftwareVersion != null)
                labelTechnicalInfoVersion.Text = "V " + SoftwareVersion;

            //Technical information
            listViewTechnicalInfo.BeginUpdate();          
            // The list is cleared in its own update batch before it is refilled.
            listViewTechnicalInfo.Items.Clear();
            listViewTechnicalInfo.EndUpdate();

            listViewTechnicalInfo.BeginUpdate();
            
            //Get process dll file names, version and path
            Process p = Process.GetCurrentProcess();
            // Lists every module (EXE and DLLs) loaded in this process at the moment the dialog is
            // initialized; modules loaded later are not shown.
            ProcessModuleCollection pmc = p.Modules;
            
            //Insert data
            for (int i = 0; i < pmc.Count; i++)
            {
                // Each row has three columns: module name, file version and full path, matching
                // the three designer column headers.
                ListViewItem lvi = new ListViewItem(pmc[i].ModuleName);
                try
                {
                    // FileVersion can be null for modules without version data, and calling
                    // ToString on it then throws, so "###" is shown instead.
                    lvi.SubItems.Add(pmc[i].FileVersionInfo.FileVersion.ToString());
                }
                catch (Exception)
                {
                    lvi.SubItems.Add("###");
                }
                try
                {
                    // If the module's file path cannot be read, the path column shows "dynamic".
                    lvi.SubItems.Add(pmc[i].FileName.ToString());
                }
                catch (Exception)
                {
                    lvi.SubItems.Add("dynamic");
                } 
                // Alternating row colors: even indexes (0, 2, …) get a light blue-gray, odd ones
                // white.
                if (i % 2 == 0) lvi.BackColor = Color.FromArgb(255,228,228,249);
                else lvi.BackColor = Color.White;
                listViewTechnicalInfo.Items.Add(lvi);
            }
            listViewTechnicalInfo.EndUpdate();
        }

        #region UIevents
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Closes the dialog; the form does not set a DialogResult.
            Close();
        }

        private void linkLabelZallanexElectric_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://" + linkLabelZallanexElectric.Text);
        }

        private void buttonSystemInfo_Click(object sender, EventArgs e)
        {
            // Starts the Windows System Information tool as a separate process.
            Process.Start("msinfo32.exe");
        }

        private void buttonRegisterProduct_Click(object sender, EventArgs e)
        {
            // Forwards the click to the host through OnClickRegisterButton.
            OnRegistered();
        }

        private void buttonAdministerLicense_click(object sender, EventArgs e)
        {
            // Shared by LocalLicAdminButton and by LicenseAdminButton, unless LicenseAdminButton
            // has been rewired for floating mode.
            OnLicenseAdministrator();
        }

        private void AboutBox_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the form's default help-cursor mode; instead a web page is opened
            // in the default handler.
            e.Cancel = true;
            Process.Start("http://msdn2.microsoft.com");
        }

        private void buttonPageSetupLicenseAgreement_Click(object sender, EventArgs e)
        {
            // The three buttons on the general EULA tab show the browser's own page setup, print
            // and print preview dialogs for the loaded document.
            webBrowserLicenseAgreementNew.ShowPageSetupDialog();
        }

        private void buttonPrintLicenseAgreement_Click(object sender, EventArgs e)
        {
            webBrowserLicenseAgreementNew.ShowPrintDialog();
        }

        private void buttonPrintPreviewLicenseAgreement_Click(object sender, EventArgs e)
        {
            webBrowserLicenseAgreementNew.ShowPrintPreviewDialog();
        }

        private void buttonPageSetupPartnerSpecific_Click(object sender, EventArgs e)
        {
            // The partner EULA tab has the same three print actions, applied to the partner
            // browser.
            webBrowserPartnersSpecific.ShowPageSetupDialog();
        }

        private void buttonPrintPartnerSpecific_Click(object sender, EventArgs e)
        {
            webBrowserPartnersSpecific.ShowPrintDialog();
        }

        private void buttonPrintPreviewPartnerSpecific_Click(object sender, EventArgs e)
        {
            webBrowserPartnersSpecific.ShowPrintPreviewDialog();
        }

        private void comboBoxLicenseAgreement_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Looks up the file path by the selected language key; a null selection, a missing
                // key or an unreadable file all land in the catch block.
                string eulaFilepath = EulaGeneralFilePath[comboBoxLicenseAgreementNew.SelectedItem.ToString()].ToString();
                StreamReader sr = new StreamReader(File.OpenRead(eulaFilepath), Encoding.Default);
                webBrowserLicenseAgreementNew.DocumentText = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                // On any failure the browser is blanked rather than showing the previous document.
                webBrowserLicenseAgreementNew.DocumentText = "";
            }
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {

        }

        private void labelCopyright_Click(object sender, EventArgs e)
        {

        }

        private void tabPageLicense_Click(object sender, EventArgs e)
        {

        }

        private void labelPartNumber_Click(object sender, EventArgs e)
        {

        }

        private void webBrowserCountrySpecific_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void tabPageEulaGeneral_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxPartners_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The same lookup and load as for the general EULA, but using the partner
                // dictionary and browser.
                string eulaFilepath = EulaSpecificFilePath[comboBoxPartners.SelectedItem.ToString()];
                StreamReader sr = new StreamReader(File.OpenRead(eulaFilepath), Encoding.Default);
                webBrowserPartnersSpecific.DocumentText = sr.ReadToEnd();
                sr.Close();
            }
            catch 
            {
                // On any failure the partner browser is blanked.
                webBrowserPartnersSpecific.DocumentText = "";
            }
        }

        private void FloatingLicAdminButton_Click(object sender, EventArgs e)
        {
            // Raised by FloatingLicAdminButton, and by LicenseAdminButton after the floating-mode
            // rewiring.
            OnFloatingLicenseAdministrator();
        }

        #endregion



        
    }
}
