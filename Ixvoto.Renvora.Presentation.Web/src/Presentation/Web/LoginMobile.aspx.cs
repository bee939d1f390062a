namespace Ixvoto.Presentation.Web
{
	using System;
	using System.Reflection;
	using System.Web;
    using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Authentication;
	using Ixvoto.Enums;
	using Ixvoto.Presentation.Common;
	using Ixvoto.Presentation.Web.Common;
	using Ixvoto.Trace;
    using Ixvoto.Dictionary;
    using Ixvoto.Presentation.Web.UC;
    using Ixvoto.Business;
    using Ixvoto.Business.Interfaces;
    using Ixvoto.Common;

    /// <summary>
	/// Page for doing the login.
	/// </summary>
    public class LoginMobile : WebPage
    {
        #region Controls

        /// <summary>
        /// The form 1
        /// </summary>
		protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// The login header1
        /// </summary>
        protected HeaderMobile LoginHeader1;

        /// <summary>
        /// The LBL username
        /// </summary>
		protected System.Web.UI.WebControls.Label lblUsername;

        /// <summary>
        /// The tb user name
        /// </summary>
		protected System.Web.UI.WebControls.TextBox tbUserName;

        /// <summary>
        /// The LBL password
        /// </summary>
		protected System.Web.UI.WebControls.Label lblPassword;

        /// <summary>
        /// The TB password
        /// </summary>
		protected System.Web.UI.WebControls.TextBox tbPassword;

        /// <summary>
        /// The LBL language
        /// </summary>
		protected System.Web.UI.WebControls.Label lblLanguage;

        /// <summary>
        /// The LST languages
        /// </summary>
		protected System.Web.UI.WebControls.DropDownList lstLanguages;

        /// <summary>
        /// The CHK register
        /// </summary>
		protected System.Web.UI.WebControls.CheckBox chkRegister;

        /// <summary>
        /// The login error
        /// </summary>
		protected System.Web.UI.WebControls.Label loginError;

        /// <summary>
        /// The img login
        /// </summary>
        protected System.Web.UI.WebControls.ImageButton imgLogin;

        /// <summary>
        /// The LNK login
        /// </summary>
        protected LinkButton lnkLogin;

        #endregion

        /// <summary>
        /// Holds some information about the plant, loaded on every page load and kept in the session.
        /// </summary>
        private PlantInformation _plantInformation;

        /// <summary>
        /// Loads the languages list from the database.
        /// </summary>
        /// <param name="languageID">The language ID.</param>
        private void loadLanguagesListAndSelect(int languageID)
        {
            lstLanguages.DataTextField  = "Name";
            lstLanguages.DataValueField = "LanguageID";
            lstLanguages.DataSource     = DictionaryFacade.GetLanguages();
            lstLanguages.DataBind();

            // SelectedValue is set after DataBind so the items exist, and it must match a
            // LanguageID returned by GetLanguages.
            lstLanguages.SelectedValue  = languageID.ToString();
        }

        /// <summary>
        /// Restore the layout from cookie, and load the UI.
        /// </summary>
        private void restoreLayoutFromCookie()
        {
            // A non-empty cookie means the user chose to be remembered. Only the name is restored,
            // and the checkbox is ticked again.
            HttpCookie cookie = Request.Cookies["WebAccess"];
            if (cookie != null && cookie.Value != string.Empty)
            {
                tbUserName.Text         = cookie["UserName"];
                chkRegister.Checked     = true;
            }
        }

        /// <summary>
        /// Disables the login.
        /// </summary>
        /// <param name="text">The text.</param>
        private void DisableLogin(string text)
        {
            // Disabling the link is what blocks sign-in. lstLanguages_SelectedIndexChanged checks
            // Enabled to decide whether to keep this message.
            loginError.Text = "<strong>" + text + "</strong>";
            lnkLogin.Enabled = false;
        }

        /// <summary>
        /// Loads the plant information.
        /// </summary>
        private void LoadPlantInformation()
        {
            _plantInformation = PlantInformationManager.Instance.GetPlantInformation();
            // A session copy lets other pages read the plant information without loading it again.
            Session["PlantInformation"] = _plantInformation;
        }
        #region Event handlers

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			Tracer.Entering(this, "Page_Load");
			
            // Runs only on the first GET, so on postback the typed name and chosen language are
            // not overwritten. SessionHelper.LanguageID must already hold a value.
            if (!IsPostBack)
            {
                restoreLayoutFromCookie();
                loadLanguagesListAndSelect(SessionHelper.LanguageID.Value);
            }

            // The statuses are read on every request, postbacks included, so each click is judged
            // against the current supervisor state.
            ServiceStatus serviceStatus = SupervisorManager.Instance.GetServiceStatus();
            DataAcquisitionStatus dataAcquisitionStatus = SupervisorManager.Instance.GetDataAcquisitionStatus();
            AlarmsStatus alarmsStatus = SupervisorManager.Instance.GetAlarmsStatus();
            SchedulerStatus schedulerStatus = ((ISchedulerManager4Service)SchedulerManager.Instance).GetSchedulerStatus();

            SupervisorStatus.Update(serviceStatus, dataAcquisitionStatus, alarmsStatus, schedulerStatus);

            LoadPlantInformation();

            //Added because of Product Assurance test plan: do not allow user to login if web and supervice version are different
            SetLabels();
            // SetLabels clears loginError, so it must run before DisableLogin writes a message.
            // Otherwise the message would be erased.
            SetImages();
            
			// The page's informational version is compared as an exact string with the database
			// version. If the attribute is absent, the check is skipped.
			Assembly assem = Assembly.GetExecutingAssembly();
			object[] attributes = assem.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
			AssemblyInformationalVersionAttribute attribute;
			if (attributes != null && attributes.Length > 0)
			{
				attribute = attributes[0] as AssemblyInformationalVersionAttribute;
				if (attribute != null)
				{
					if (attribute.InformationalVersion != _plantInformation.DbVersion)
					{
						string text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, DictionaryMessageItems.ERROR_VERSION_DIFFERENT) + " - "+
							DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,DictionaryType.Message,DictionaryMessageItems.ERROR_VERSION_CONFIGURED)
							+ " " + _plantInformation.DbVersion + " - " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,DictionaryType.Message,DictionaryMessageItems.ERROR_VERSION_INSTALLED) + " " + attribute.InformationalVersion;
						Tracer.Trace(TraceLevel.Error, text);
						DisableLogin(text);
						// Returning here skips the acquisition check and the timer start, so the
						// link stays disabled.
						return;
					}
				}
			}

            // Only NotOperating blocks sign-in. Any other status enables the link.
            if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.NotOperating)
            {
                string text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, DictionaryMessageItems.SUPERVISOR_DATA_ACQUISITION_STOPPED);
                DisableLogin(text);
            }
            else
            {
			    lnkLogin.Enabled = true;
            }

			if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Operating)
			{
                try
                {
                    // The timer is started only while acquisition is operating. A failure goes to
                    // the error page instead of the login form.
                    DataAcquisitionManager.Instance.StartStopTimerChartCachedValues(true);
                }
                catch (Exception ex)
                {
                    ApplicationException exWeb = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, DictionaryMessageItems.SUPERVISOR_CALL_FROM_WEB_SERVER_FAILED));
                    Tracer.Trace(TraceLevel.Error, this, "Page_Load", ex);
                    WebHelper.RedirectToErrorPage(exWeb);
                }
			}
			Tracer.Exiting(this, "Page_Load");
        }

        /// <summary>
        /// Handles the Click event of the lblLogin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lblLogin_Click(object sender, EventArgs e)
        {
            IUser user;

            // Only a successful login redirects. On failure, any user left in the session is
            // removed.
            if (ValidateUser(out user))
                    Response.Redirect("/Mobile/IndexMobile.aspx");
            else
            {
                loginError.Text = "<strong>"+DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, DictionaryMessageItems.ERROR_INVALID_LOGIN_PASSWORD) +"</strong>";
                Session.Remove("WebUser");
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lstLanguages control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lstLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            SessionHelper.LanguageID = Int32.Parse(lstLanguages.SelectedValue);
            // The culture code is derived from the new LanguageID, so labels and messages switch
            // to the chosen language.
            SessionHelper.CultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(SessionHelper.LanguageID.Value);

            // SetLabels clears loginError. When login is blocked, the blocking message is
            // restored; otherwise an earlier failed-login text is dropped.
            string oldText = loginError.Text;
            SetLabels();
            if (!lnkLogin.Enabled)
            {
                loginError.Text = oldText;
            }
        }

        #endregion

        /// <summary>
        /// Manages the labels.
        /// </summary>
        private void ManageLabels()
        {
        }


        /// <summary>
        /// Validates the user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
		private bool ValidateUser(out IUser user)
		{
			user = null;
			
			AuthenticationResults authenticationResult;

			try
			{
				authenticationResult = AuthenticationManager.Instance.Login(tbUserName.Text, tbPassword.Text, out user);
			}
			catch(Exception ex)
			{
				// If execution continues after the redirect, UnknownError makes the method return
				// false.
				WebHelper.RedirectToErrorPage(new Exception(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, DictionaryMessageItems.ERROR_VALIDATING_USER), ex));
				authenticationResult = AuthenticationResults.UnknownError;
			}

			if (authenticationResult == AuthenticationResults.Success)
			{
				//if the login was OK then set the authentication cookie
				FormsAuthentication.SetAuthCookie(tbUserName.Text, false);
				Tracer.Trace(TraceLevel.Debug, this, "FormsAuthentication.SetAuthCookie()");

				//save the user
				Session["WebUser"] = user;

				// When ticked, the name, language and culture are kept in the cookie for 365 days.
				if (chkRegister.Checked)
				{
					//save user in the cookie
					int languageID = Int32.Parse(lstLanguages.SelectedValue);

					SetCookie("WebAccess", user, languageID);
				}
				else
				{
					Context.Request.Cookies.Remove("WebAccess");
					Context.Response.Cookies["WebAccess"].Expires = DateTime.Now.AddDays(-1);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// This function is used for registering the user in cookie
		/// </summary>
		/// <param name="strCookieName">The Cookie name</param>
		/// <param name="loggedUser">The logged user</param>
        /// <param name="langID">The language id</param>
		private void SetCookie(string strCookieName, IUser loggedUser, int langID)
		{
			try 
			{
				// Copy the value to a local variable
				HttpCookie cookie = Context.Response.Cookies[strCookieName];

				// Validate the value
				if (cookie == null) 
				{
					cookie = new HttpCookie(strCookieName,"WebAccess");
				}
                
				// The expiry is counted from the server's local time.
				cookie.Expires = System.DateTime.Now.AddDays(365);
				cookie["UserName"] = loggedUser.Name;
                cookie["LangId"] = langID.ToString();
                cookie["Culture"] = DictionaryFacade.GetCultureCodeFromLanguageID(langID);

				Context.Response.Cookies.Add(cookie);
			}
			catch (Exception e)
			{
				// Failures are only traced; the login still succeeds without the cookie.
				Tracer.Trace(TraceLevel.Error, this, string.Format("Error during SetCookie: {0}", e.Message), e );
			}
        }

        /// <summary>
        /// This function removes cookie from the request
        /// </summary>
        /// <param name="strCookieName">The Cookie name</param>
        private void RemoveCookie(string strCookieName)
        {
            try
            {
                HttpContext.Current.Request.Cookies.Remove(strCookieName);
            }
            catch
            {
                Tracer.Trace(TraceLevel.Error, strCookieName);
            }
        }


        #region Overrides of WebPage

		/// <summary>
		/// Sets the labels.
		/// </summary>
		protected override void SetLabels()
		{
			lblUsername.Text	= DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Generic, DictionaryGenericConstants.USERNAME);
			lblPassword.Text	= DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Generic, DictionaryGenericConstants.PASSWORD);
			lblLanguage.Text	= DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Generic, DictionaryGenericConstants.LANGUAGE);
            chkRegister.Text    = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Button, DictionaryButtonConstants.KEEP_SESSION);
            // Any caller that needs an error shown must set it after this call.
            loginError.Text     = string.Empty;
            lnkLogin.Text       = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Generic, DictionaryGenericConstants.OK);
		}

		/// <summary>
		/// Sets the images.
		/// </summary>
		protected override void SetImages()
		{
		}

        /// <summary>
        /// Sets the title.
        /// </summary>
        protected override void SetTitle()
        {
        }

        #endregion
    }
}
