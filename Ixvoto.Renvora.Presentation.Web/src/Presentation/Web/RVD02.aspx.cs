/*
 * Builds the second RVD page for the device stored in session under "RVDDeviceInfo". On every
 * load, Page_Load fills public string fields with localized dictionary text for the current
 * culture. It then takes the user and group names used for logging from the "WebUser" session
 * object and attaches the toolbar handler. Next it reads the device, fills the labels and writes
 * an activity log entry. ASP.NET raises the toolbar click after Page_Load, so the handler can rely
 * on _rvdDeviceInfo already being set for that request. Back ends RVD mode and returns to RVD01,
 * and DataSheet opens the device's PDF in a new window through a registered client script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business;
using Ixvoto.Trace;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;


namespace Ixvoto.Presentation.Web         
{
    /// <summary>
    /// This page displays the diferent LEDs for RVD02
    /// </summary>
    public class RVD02 : WebPage
    {
        #region Fields

        /// <summary>
        /// Its ButtonClick event is wired in Page_Load on every request, because event
        /// subscriptions are not kept between requests.
        /// </summary>
        protected ToolBar ToolBar1;
        protected Literal litLoadingInProgress;
        /// <summary>
        /// Given text only by SetLabels, and only when a device is in session; otherwise it keeps
        /// whatever the markup gave it.
        /// </summary>
        protected Label deviceSelected;
        protected PageTitle PageTitle1;
        /// <summary>
        /// Reloaded from session on each request and shared by SetLabels, the activity log call and
        /// the toolbar handler.
        /// </summary>
        protected Ixvoto.Presentation.Common.RvdDeviceInfo _rvdDeviceInfo;

        /// <summary>
        /// These start empty so that, when no user is in session, the activity log receives empty
        /// names rather than null.
        /// </summary>
        private string _userNameForLogging = string.Empty;
        private string _groupNameForLogging = string.Empty;
        
        /// <summary>
        /// These public fields are refilled on every Page_Load, postbacks included, so they always
        /// follow the current session culture.
        /// </summary>
        public string init_rvd = string.Empty;
        public string pressed_button = string.Empty;
        public string holded_button = string.Empty;
        /// <summary>
        /// The 28 desc_n fields map to consecutive General dictionary keys, key = 1213 + n: desc_0
        /// is 1213, desc_10 is 1223 and desc_27 is 1240.
        /// </summary>
        public string desc_0 = string.Empty;
        public string desc_1 = string.Empty;
        public string desc_2 = string.Empty;
        public string desc_3 = string.Empty;
        public string desc_4 = string.Empty;
        public string desc_5 = string.Empty;
        public string desc_6 = string.Empty;
        public string desc_7 = string.Empty;
        public string desc_8 = string.Empty;
        public string desc_9 = string.Empty;
        public string desc_10 = string.Empty;
        public string desc_11 = string.Empty;
        public string desc_12 = string.Empty;
        public string desc_13 = string.Empty;
        public string desc_14 = string.Empty;
        public string desc_15 = string.Empty;
        public string desc_16 = string.Empty;
        public string desc_17 = string.Empty;
        public string desc_18 = string.Empty;
        public string desc_19 = string.Empty;
        public string desc_20 = string.Empty;
        public string desc_21 = string.Empty;
        public string desc_22 = string.Empty;
        public string desc_23 = string.Empty;
        public string desc_24 = string.Empty;
        public string desc_25 = string.Empty;
        public string desc_26 = string.Empty;
        public string desc_27 = string.Empty;
        
        #endregion
        
        #region Page events
        
        /// <summary>
        /// The order matters here: strings first, then the user, the handler, the device, the
        /// labels and finally the log entry, which needs the device.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        	// Every lookup in this page uses the session culture and the General dictionary group;
        	// only the item key differs.
        	init_rvd = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1250);
            pressed_button = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1251);
            holded_button = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1252);
            
            desc_0 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1213);
            desc_1 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1214);
            desc_2 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1215);
            desc_3 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1216);
            desc_4 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1217);
            desc_5 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1218);
            desc_6 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1219);
            desc_7 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1220);
            desc_8 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1221);
            desc_9 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1222);
            desc_10 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1223);
            desc_11 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1224);
            desc_12 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1225);
            desc_13 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1226);
            desc_14 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1227);
            desc_15 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1228);
            desc_16 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1229);
            desc_17 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1230);
            desc_18 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1231);
            desc_19 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1232);
            desc_20 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1233);
            desc_21 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1234);
            desc_22 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1235);
            desc_23 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1236);
            desc_24 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1237);
            desc_25 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1238);
            desc_26 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1239);
            desc_27 = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1240);
            
            // If "WebUser" is missing, oUser is null and both logging names stay empty; an object
            // of another type makes the cast throw InvalidCastException.
            IUser oUser = (IUser)Session["WebUser"];
            
            if(oUser != null)
            {
                _userNameForLogging = oUser.Name;
                _groupNameForLogging = oUser.UserGroupName;
            }

            // Subscribing here, before the postback event is raised, is what lets a toolbar click
            // reach PageToolbar1_ButtonClick.
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(this.PageToolbar1_ButtonClick);

            // The device is read from session state and can be null; SetLabels and the Back button
            // check for that, and so does the activity log call below.
            this._rvdDeviceInfo = (Ixvoto.Presentation.Common.RvdDeviceInfo)Session["RVDDeviceInfo"];
            
            // Must follow the session read because SetLabels builds the device text from
            // _rvdDeviceInfo. The log entry below is written on every load with the detail
            // "NetworkId:NetworkAddress:Description".
            this.SetLabels();
            
            //activity log saving
            if (_rvdDeviceInfo != null)
            Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(_userNameForLogging,
                                                                       _groupNameForLogging,
                                                                       ActivityFunctionalityEnumeratedAction.RVDSettingsWorkingMode,
                                                                       _rvdDeviceInfo.NetworkId + ":" +
                                                                       _rvdDeviceInfo.NetworkAddress + ":" +
                                                                       _rvdDeviceInfo.Description);
        }

        #endregion       

        #region Private events

        //Handles the event occurring when a button in the toolbar has been clicked
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            // Dispatches on the clicked button's type; every branch ends the case with break.
            switch (ea.ToolbarButtonType)
            {
                // Maximize and minimize need no server-side work, so they are matched only to keep
                // them out of the warning trace in the default branch.
                case ToolbarButtonType.RvdMaximize: break;
                case ToolbarButtonType.RvdMinimize: break;
                // The device is stopped only when one is in session, but the redirect to RVD01
                // happens in both cases.
                case ToolbarButtonType.Back:
                    if (_rvdDeviceInfo != null)
                    {
                        // The "RVDStarted" flag is cleared before StopRVDMode is called, using the
                        // network handle and numeric address of the same device.
                        Session["RVDStarted"] = false;
                        RVDManager.Instance.StopRVDMode(_rvdDeviceInfo.NetworkHandle, _rvdDeviceInfo.NetworkAddressNumber);
                    }
                    // Response.Redirect(string) ends the response by default, so the break after
                    // it is not reached in that case.
                    Response.Redirect("/Tools/RVD01.aspx"); 
                    break;
                case ToolbarButtonType.DataSheet:
                    // The path stays empty when GetDataSheetPath returns null or empty. The lookup
                    // uses the micro family, PoliCode modulo 1024 (2049 gives "1", 1023 stays
                    // "1023") and the session language ID.
                    string relativePathToDocPDF = string.Empty;

                    // Get the relative path to data sheet PDF.
                    String datasheetPath = Utilities.GetDataSheetPath(_rvdDeviceInfo.MicroFamily.ToString(),
                                                                     (_rvdDeviceInfo.PoliCode % 1024).ToString(),
                                                                     SessionHelper.LanguageID.Value.ToString());            

                    if (!String.IsNullOrEmpty(datasheetPath))
                    {
                        // UrlPathEncode escapes characters such as spaces in the path portion, so
                        // a space becomes "%20" in the URL handed to the new window.
                        relativePathToDocPDF = Server.UrlPathEncode(datasheetPath);
                    }

                    // Open a new page to display the pdf document.
                    string ScriptText = WebHelper.NewReportWindow(relativePathToDocPDF);
                    // The block is keyed by the string type and "Datasheet", so a second
                    // registration with the same key in the same request is ignored.
                    ClientScript.RegisterClientScriptBlock(typeof(string), "Datasheet", ScriptText);
                    break;
                default:
                    // Any other button type has no effect apart from a warning trace naming the
                    // type.
                    Tracer.Trace(TraceLevel.Warning, this,
                                string.Format(".PageToolbar1_ButtonClick(Object, ToolbarEventArgs) - " +
                                              "An unhandled ToolbarButtonType ({0}) was provided.",
                                              ea.ToolbarButtonType.ToString()));
                    break;
            }
        }
        
        /// <summary>
        /// Sets the labels of the page
        /// </summary>
        protected override void SetLabels()
        {
            if (_rvdDeviceInfo != null)
            {
                // Produces "label: NetworkAddress - label: Description - label:
                // DescriptionComplete", with the three labels taken from dictionary keys 176, 307
                // and 480.
                deviceSelected.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 
                                                                         (int)DictionaryGroupEnumeratedType.General, 
                                                                          176) + ": " + _rvdDeviceInfo.NetworkAddress + " - " +
                                      DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 
                                                                         (int)DictionaryGroupEnumeratedType.General,
                                                                          307) + ": " + _rvdDeviceInfo.Description + " - " +
                                      DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 
                                                                         (int)DictionaryGroupEnumeratedType.General,
                                                                         480) +": "+ _rvdDeviceInfo.DescriptionComplete;
            }
        
            // Set whether or not a device is present, so this literal is always localized.
            litLoadingInProgress.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1177);
        }

        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        
        protected override void SetTitle()
        {
            // Adds two title levels and then a step whose text is dictionary item 1147 followed by
            // " 2".
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 71));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 15));
            PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryGroupEnumeratedType.General, 1147) + " 2");
        }
        
        #endregion
    }
}
