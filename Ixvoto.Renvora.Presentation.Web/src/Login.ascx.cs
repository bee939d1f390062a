/*
 * Renders the login form and decides whether logging in is allowed. On every request it first
 * refreshes the service, data acquisition, alarm and scheduler statuses into SupervisorStatus,
 * then loads plant information, localized labels and status images. Login is disabled when the
 * assembly's informational version differs from the database version, or when data acquisition is
 * not running. The language list is bound in Page_Init, and a change of language relabels the
 * form. A login click validates the credentials, writes the forms-authentication cookie, the
 * session user and the optional remember-me cookie, then registers client information and
 * redirects to the mobile or desktop index.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web;
using System.Reflection;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Trace;
using Ixvoto.Common;
using Ixvoto.Presentation.Common;

public class UC_Login : WebUserControl
{
    /// <summary>
    /// Filled by LoadPlantInformation on every Page_Load. It is read by SetLabels and by the
    /// version check, and it is also read by postback event handlers, which run after Page_Load.
    /// </summary>
    private PlantInformation _plantInformation;

    protected System.Web.UI.WebControls.Image renvoraLogo;
    protected Label productVersion;
    protected SySmartElement loginSiteName;
    protected SySmartElement loginServiceStatus;
    protected SySmartElement loginDataAcquisitionStatus;
    protected SySmartElement loginAlarmStatus;
    protected Label username;
    protected TextBox tbUserName;
    protected Label password;
    protected TextBox tbPassword;
    protected Label language;
    protected DropDownList lstLanguages;
    protected CheckBox rememberMe;
    protected Label loginError;
    protected Button btnLogin;

    #region Page Event Handlers

    protected void Page_Init(object sender, EventArgs e)
    {
        //load languages so that if login fails, language change still works
        loadLanguagesListAndSelect(SessionHelper.LanguageID.Value);
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if(!IsPostBack)
        {
            restoreLayoutFromCookie();     
            // The session language must already be set: reading Value on an empty nullable throws
            // InvalidOperationException.
            lstLanguages.SelectedValue = SessionHelper.LanguageID.Value.ToString();
        }



        // Statuses are queried again on every request, postbacks included, so the status labels
        // and images reflect the current state rather than the state at first load.
        ServiceStatus serviceStatus = SupervisorManager.Instance.GetServiceStatus();
        DataAcquisitionStatus dataAquisitionStatus = SupervisorManager.Instance.GetDataAcquisitionStatus();
        AlarmsStatus alarmsStatus = SupervisorManager.Instance.GetAlarmsStatus();
        SchedulerStatus schedulerStatus = ((Ixvoto.Business.Interfaces.ISchedulerManager4Service)SchedulerManager.Instance).GetSchedulerStatus();

        // This must run before SetLabels, SetImages and the DataAcquisitionStatus checks below,
        // because all of them read their dictionary constants, image paths and state from
        // SupervisorStatus.
        SupervisorStatus.Update(serviceStatus, dataAquisitionStatus, alarmsStatus, schedulerStatus);
        

        // Must precede SetLabels, whose product version text uses _plantInformation.DbVersion.
        LoadPlantInformation();
        SetLabels(); 
        SetImages();

        object[] aArribute = Assembly.GetExecutingAssembly().GetCustomAttributes(
            typeof(AssemblyInformationalVersionAttribute), false);
        
        if (aArribute != null && aArribute.Length > 0)
        {
            AssemblyInformationalVersionAttribute attribute = aArribute[0] as AssemblyInformationalVersionAttribute;
            if (attribute != null)
            {
                // This is an exact string comparison, so "2.1.0" against a database value of "2.1"
                // counts as a mismatch and blocks login.
                if (attribute.InformationalVersion != _plantInformation.DbVersion)
                {
                    string text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1080) + " - " +
                                     DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1081) + " " + _plantInformation.DbVersion + " - " +
                                     DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1018) + " " + attribute.InformationalVersion;

                    Tracer.Trace(TraceLevel.Critical, text);
                    // Returning here skips the data acquisition check, the chart timer start and
                    // the hiding of the service status.
                    DisableLogin( text ); 
                    return;
                }
            }
        }
        
        // Enabled is kept in view state, so the else branch has to re-enable a button that an
        // earlier request disabled.
        if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.NotRunning)
        {
            string dataAcquisitionServiceNotRunning = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1028);
            DisableLogin(dataAcquisitionServiceNotRunning);
        }
        else
        {
            btnLogin.Enabled = true;
        }

        // Any status other than NotRunning leaves login enabled, but only Running starts the chart
        // cache timer.
        if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Running)
        {
            try
            {
                DataAcquisitionManager.Instance.StartStopTimerChartCachedValues(true);
            }
            catch (Exception exc)
            {
                // The original exception goes only to the trace; the error page receives the
                // localized message.
                ApplicationException app = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1059));
                Ixvoto.Trace.Tracer.Trace(TraceLevel.Critical,this, "Page_Load", exc);
                WebHelper.RedirectToErrorPage(app);
            }
        }

        // Se è monozona non deve segnalare problemi di comunicazione con il server.
        if (SupervisorManager.Type == ManagerType.Server)
        {
            loginServiceStatus.Visible = false;
        }
    }

    #endregion

    /// <summary>
    /// A Label writes its Text without HTML encoding, which is how the strong tags reach the page
    /// as markup.
    /// </summary>
    private void DisableLogin(string  text)
    {
        loginError.Text = @"<strong>" + text + "</strong>";
        btnLogin.Enabled = false;
    }

    protected void lstLanguages_SelectedIndexChanged(object sender, EventArgs e)
    {
        //get new language and set label accordingly
        SessionHelper.LanguageID = int.Parse(lstLanguages.SelectedValue);
        SessionHelper.CultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(SessionHelper.LanguageID.Value);
        // SetLabels clears loginError. The message is restored only while the button is disabled,
        // so a blocking status message survives the relabel but a failed-credentials message does
        // not.
        string errorCache = loginError.Text;
        SetLabels();
        if(!btnLogin.Enabled)
        {
            loginError.Text = errorCache;    
        }
    }

    #region Override Methods     

    protected void lblLogin_Click(object sender , EventArgs e)
    {
        IUser user;

        if (ValidateUser(out user))
        {
            SetClientInformation();
            // Session["IsMobileApplication"] must already hold a bool, or the cast throws.
            if ((bool)Session["IsMobileApplication"])
            {
                Response.Redirect("/Mobile/IndexMobile.aspx");
            }
            else
            {    
                Response.Redirect("/Index.aspx");
            }
        }
        else 
        {
            loginError.Text = @"<strong>" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 540) + "</strong>";
            // Drops any user stored by an earlier successful login in the same session.
            Session.Remove("WebUser");
        }
    }
    #endregion

    #region WebControl Implementation

    protected override void SetLabels()
    {
        // Joins the module 1 item 260 text, the database version and the development stage with
        // non-breaking spaces.
        productVersion.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 260) + "&nbsp;" + _plantInformation.DbVersion + "&nbsp;" + PlantInformationManager.Instance.GetDevelopmentStage();
        username.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1);
        password.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 2);
        language.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 140);
        rememberMe.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.Common, 200);
        loginError.Text = string.Empty;

        btnLogin.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 5);

        loginSiteName.TxtLabel = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 637);
        loginSiteName.TxtDesc = SupervisorManager.Instance.GetSiteName();

        loginServiceStatus.TxtLabel = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1104);
        // The description is looked up by the dictionary constant that SupervisorStatus holds for
        // the current state.
        loginServiceStatus.TxtDesc = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, SupervisorStatus.ServiceStatusDictionaryConst);

        loginDataAcquisitionStatus.TxtLabel = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 958);
        loginDataAcquisitionStatus.TxtDesc = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, SupervisorStatus.DataAcquisitionStatusDictionaryConst);

        loginAlarmStatus.TxtLabel = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 736);
        loginAlarmStatus.TxtDesc = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, SupervisorStatus.AlarmStatusDictionaryConst);
    }

    protected override void SetImages()
    {
        renvoraLogo.ImageUrl = string.Concat("/media/img/Common/", "ProductLogo.gif");

        loginSiteName.ImageURL = string.Concat("/media/img/Statusbar/", "Computer.gif");
        loginServiceStatus.ImageURL = SupervisorStatus.ServiceStatusWebImagePath;
        loginDataAcquisitionStatus.ImageURL = SupervisorStatus.DataAcquisitionStatusWebImagePath;
        loginAlarmStatus.ImageURL = SupervisorStatus.AlarmStatusWebImagePath;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Populates languages list and selects the given item.
    /// </summary>
    /// <param name="languageID"> Id of the item to select. </param>
    private void loadLanguagesListAndSelect(int languageID)
    {
        // Each language shows its Name and posts its LanguageID. The later int.Parse calls on
        // SelectedValue rely on that value being integer text.
        lstLanguages.DataTextField = "Name";
        lstLanguages.DataValueField = "LanguageID";
        lstLanguages.DataSource = DictionaryFacade.GetLanguages();
        lstLanguages.DataBind();
    }

    private void restoreLayoutFromCookie()
    {
        // Reads the cookie written by SetCookie. Only UserName is restored, and rememberMe is
        // pre-checked so the next login renews the cookie instead of expiring it.
        HttpCookie cookie = Request.Cookies["WebAccess"];

        if (cookie != null && cookie.Value != String.Empty )
        {
            tbUserName.Text = cookie["UserName"];

            rememberMe.Checked = true;
        }
        
    }

    private void LoadPlantInformation()
    {
        _plantInformation = PlantInformationManager.Instance.GetPlantInformation();
        // Also kept in session so that other pages can read the plant information.
        Session["PlantInformation"] = _plantInformation;
    }

    /// <summary>
    /// Sets client culture and language.
    /// </summary>
    private void SetClientInformation()
    {
        // The client record is keyed by session ID; Index.Logout removes it with the same key.
        ClientInfoDTO clientInfo = new ClientInfoDTO(Session.SessionID);

        if (SessionHelper.LanguageID.HasValue)
        {
            clientInfo.LanguageClientId = SessionHelper.LanguageID.Value;
        }
        else
        {
            // Falls back to the dictionary's default language when the session has none.
            clientInfo.LanguageClientId = DictionaryFacade.GetDefaultLanguage().LanguageID;
        }

        try
        {
            DataAcquisitionManager.Instance.SetClientInformations(clientInfo);
        }
        catch (Exception exc)
        {
            ApplicationException app = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1059));
            Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Critical ,this ,"SetClientInformation", exc);

            WebHelper.RedirectToErrorPage(app); 
        }
    }

    /// <summary>
    /// Validates the user and returns the validated user.
    /// When validation fails, user will be null.
    /// It wraps any exception thrown during the login, then calls RedirectToErrorPage.
    /// </summary>
    /// <param name="user"> Output validated user (null if it failed). </param>
    /// <returns> True if validation is successful. </returns>
    private bool ValidateUser(out IUser user)
    {
        // Assigned up front so the out parameter has a value on every path, including the
        // exception path.
        user = null;
        AuthenticationResults authenticationResult;

        try
        {
            authenticationResult = AuthenticationManager.Instance.Login(tbUserName.Text, tbPassword.Text, out user);
        }
        catch (Exception exc)
        {
            WebHelper.RedirectToErrorPage( new Exception(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleIdConstants.WebPresentation, 1030), exc ));
            // If the redirect returns, the attempt is treated as a failed login.
            authenticationResult = AuthenticationResults.Failed;
        }

        if (authenticationResult == AuthenticationResults.Successful)
        {
            // Passing false makes the authentication cookie non-persistent, so it lasts only for
            // the browser session.
            FormsAuthentication.SetAuthCookie(tbUserName.Text, false);
            Tracer.Trace(TraceLevel.Info, this,"FormsAuthentication.SetAuthCookie()");
            Session["WebUser"] = user;
           
            if(rememberMe.Checked)
            {
                int langId = int.Parse(lstLanguages.SelectedValue);
                SetCookie("WebAccess", user, langId);
            }
            else
            {
                // Removing the cookie from the request only affects the current request. Sending
                // an already expired cookie in the response makes the browser delete it.
                Context.Request.Cookies.Remove("WebAccess");
                Context.Response.Cookies["WebAccess"].Expires = DateTime.Now.AddDays(-1);
            }

            return true;
        }

        return false;
    }
    /// <summary>
    /// Writes a 365-day cookie with the UserName, LangId and Culture subkeys. Exceptions are only
    /// traced, so a cookie failure does not stop the login.
    /// </summary>
    private void SetCookie(string strCookieName, IUser loggedUser, int langID)
    {
        try
        {
            HttpCookie cookie = Context.Response.Cookies[strCookieName];
            if (cookie == null)
            {
                cookie = new HttpCookie(strCookieName, "WebAccess");
            }

            cookie.Expires = DateTime.Now.AddDays(365);
            cookie["UserName"] = loggedUser.Name;
            cookie["LangId"] = langID.ToString();
            cookie["Culture"] = DictionaryFacade.GetCultureCodeFromLanguageID(langID);
            Context.Response.Cookies.Add(cookie);
        }
        catch (Exception ex)
        {
            Tracer.Trace(TraceLevel.Critical, this, String.Format("Error during SetCookie: {0}", ex.Message), ex);
        }
    }

    
    #endregion
}
