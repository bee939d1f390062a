/*
 * Builds the first page of the activity log report, where the user picks filters: a user, a
 * functionality with one of its actions, and a time interval. The interval is either a quick
 * period or a custom from/to range. On the first request the page restores earlier choices when it
 * was reached by a server transfer from Logging02, then fills the lists and preselects those
 * values. On Next it validates the custom range and writes every choice into the shared
 * UiParametersClass object. It then transfers to Logging02, which keeps that object available
 * through UiParameters while the same request continues.
 */
namespace Ixvoto.Presentation.Web
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;

  using Ixvoto.BusinessObjects;
  using Ixvoto.BusinessObjects.Accounts;
  using Ixvoto.Business.Interfaces;
  using Ixvoto.Business;
  using Ixvoto.Dictionary;
  using Ixvoto.Renvora.Business;
  using Ixvoto.Renvora.Enums;
  using Ixvoto.Presentation.Web.Common;
  using Ixvoto.Presentation.Web.UC;
  using Ixvoto.Presentation.Common;
  using Dictionary = Ixvoto.Dictionary;

  /// <summary>
  /// The first page used to select the report filters.
  /// </summary>
  public class Logging01 : WebPage
  {
    #region Controls
    protected ToolBar ToolBar1;
    protected System.Web.UI.WebControls.Label lblusers;
    protected System.Web.UI.WebControls.DropDownList ddlUsers;
    protected System.Web.UI.WebControls.Label lblfunctionalitiesAndActions;
    protected System.Web.UI.WebControls.DropDownList ddlFuncionalities;
    protected System.Web.UI.WebControls.DropDownList ddlActions;
    protected System.Web.UI.WebControls.Label timeInterval;
    protected System.Web.UI.WebControls.RadioButton rbQuickTimeSelection;
    protected System.Web.UI.WebControls.DropDownList ddlTimeIntervals;
    protected System.Web.UI.WebControls.RadioButton rbTimeSelection;
    protected System.Web.UI.WebControls.Label timeIntervalError;
    /// <summary>
    /// Table around the two date pickers; it is disabled and hidden whenever quick selection is
    /// active, and shown again only in custom mode.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTable dateTimeFromTo;
    protected System.Web.UI.WebControls.Label dateTimeFrom;
    protected UC_DateTimePicker UcDateTimeFrom;
    protected System.Web.UI.WebControls.Label dateTimeTo;
    protected UC_DateTimePicker UcDateTimeTo;
    protected System.Web.UI.WebControls.Label lblSuggest;
    protected PageTitle PageTitle1;
    #endregion

    /// <summary>
    /// Starts with the UiParametersClass defaults: quick selection on, index 0, both dates today,
    /// and IDs 0. It is replaced by Logging02's object when coming back, and it is filled by
    /// lnbNext_Click just before the transfer.
    /// </summary>
    private UiParametersClass _uiParameters = new UiParametersClass();
    /// <summary>
    /// Read-only accessor that lets a page receiving a Server.Transfer from this one read the
    /// chosen filters through HttpContext.Current.Handler, the same way
    /// LoadPagePropertiesFromServerTransfert reads Logging02's parameters.
    /// </summary>
    internal UiParametersClass UiParameters
    {
      get { return _uiParameters; }
    }

    #region Page events
    protected void Page_Load(object sender, EventArgs e)
    {
      // The toolbar handler is attached on every request, postbacks included, because event
      // subscriptions do not survive between requests.
      ToolBar1.ButtonClick += new ButtonClickEventHandler(this.PageToolbar1_ButtonClick);
      // Hidden on each request, so the error text appears only on the request where lnbNext_Click
      // fails validation.
      timeIntervalError.Visible = false;
      
      // The lists are built only on the first request; postbacks keep the items and selections the
      // controls already hold.
      if (!Page.IsPostBack)
      {
        // get the page properties from the server transfert
        this.LoadPagePropertiesFromServerTransfert();
        
        this.SetLabels();

        this.LoadUsersList(_uiParameters.UserName);
        this.LoadFunctionalitiesAndActionsList(_uiParameters.FunctionalityId, _uiParameters.ActionId);
        this.LoadIntervalList(_uiParameters.UseQuickSelectionForTimeInterval, _uiParameters.QuickSelectionTimeIntervalIndex, _uiParameters.FromDate, _uiParameters.ToDate);
      } 
    }
    #endregion

    /// <summary>
    /// After a Server.Transfer, HttpContext.Current.Handler is the page that transferred, so a
    /// return from Logging02 adopts that page's parameter object. On direct navigation the handler
    /// is this page, the check fails, and the defaults stay in place.
    /// </summary>
    private void LoadPagePropertiesFromServerTransfert()
    {
      if (HttpContext.Current.Handler is Logging02)
      {
        Logging02 callingPage = HttpContext.Current.Handler as Logging02;
        _uiParameters = callingPage.UiParameters;
      }
    }

    #region User actions
    #endregion

    #region HTML Load
    /// <summary>
    /// Lists every user of every group, in group order, after a placeholder with value "0" that is
    /// selected by default. Matching uses the trimmed user name, because UiParametersClass stores
    /// the name and not the ID. If several users match, the last one found stays selected. A null
    /// userName, as stored by lnbNext_Click for "all users", leaves the placeholder selected.
    /// </summary>
    private void LoadUsersList(string userName)
    {
      AccountsNHProvider accountsManager = new AccountsNHProvider();
      IList<Group> groupList = accountsManager.LoadGroups();

      // Value "0" is what lnbNext_Click treats as no user filter.
      ListItem newListItem = new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 955), "0");
      ddlUsers.Items.Add(newListItem);
      ddlUsers.SelectedValue ="0";
      // I generate a list of all user ordered by their group
      foreach (Group group in groupList)
      {
        //I generate the items
        foreach (User user in group.Users)
        {
          newListItem = new ListItem(user.Name, user.Id.ToString());
          ddlUsers.Items.Add(newListItem);
          if (userName!=null && user.Name.Trim() == userName.Trim())
          {
            ddlUsers.SelectedValue = user.Id.ToString();
          }
        }
      }
    }

    /// <summary>
    /// Functionality descriptions come in the session language. The action list starts with its "0"
    /// placeholder only and stays disabled. Only the functionality whose ID equals functinalityId
    /// is selected; its actions are then added, with actionId preselected, and the list is enabled.
    /// If no ID matches, the action list stays disabled with just the placeholder.
    /// </summary>
    private void LoadFunctionalitiesAndActionsList(int functinalityId, int actionId)
    {
      IActivityLoggingManager loggingManager = ActivityLoggingManager.Instance;
      IList<IActivityFunctionality> functionalityList = loggingManager.GetAllFunctionalities(SessionHelper.LanguageID.Value);

      ListItem newListItem = new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 956), "0");
      ddlFuncionalities.Items.Add(newListItem);
      ListItem emptyActionItem = new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 957), "0");
      ddlActions.Items.Add(emptyActionItem);
      ddlActions.Enabled = false;
      foreach (IActivityFunctionality functionality in functionalityList)
      {
        //I generate the items
        newListItem = new ListItem(functionality.Description, functionality.ID.ToString());
        ddlFuncionalities.Items.Add(newListItem);
        if (functionality.ID == functinalityId)
        {
          ddlFuncionalities.SelectedValue = functionality.ID.ToString();
          foreach (IActivityFunctionalityAction action in functionality.ActivityFunctionalityActions)
          {
            ListItem actionItem = new ListItem(action.Description, action.ID.ToString());
            ddlActions.Items.Add(actionItem);
            if (action.ID == actionId)
            {
              ddlActions.SelectedValue = action.ID.ToString();
            }
          }
          ddlActions.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Rebuilds the four fixed period entries, whose values are the integer values of PeriodType,
    /// then sets the radios and pickers from useQuickTimeSelection. quickSelectionIndex is matched
    /// against item values, not list positions, so it must be one of those PeriodType integers, as
    /// stored by lnbNext_Click. In custom mode only the dates are pushed into the pickers; in quick
    /// mode only the dropdown selection changes.
    /// </summary>
    private void LoadIntervalList(bool useQuickTimeSelection, int quickSelectionIndex, DateTime fromDate, DateTime toDate)
    {
      // Clearing first lets the method run again without duplicating the entries.
      ddlTimeIntervals.Items.Clear();
      ddlTimeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 178), Convert.ToInt32(PeriodType.Day).ToString()));
      ddlTimeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 179), Convert.ToInt32(PeriodType.Week).ToString()));
      ddlTimeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 180), Convert.ToInt32(PeriodType.Month).ToString()));
      ddlTimeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 181), Convert.ToInt32(PeriodType.Year).ToString()));

      // The custom radio is set from the flag, and every other control is derived from that radio,
      // keeping the same states that SwitchTimeSelection produces on postback.
      rbTimeSelection.Checked = !useQuickTimeSelection;
      dateTimeFromTo.Disabled = !this.rbTimeSelection.Checked;
      dateTimeFromTo.Visible = this.rbTimeSelection.Checked;
      UcDateTimeFrom.Enabled = this.rbTimeSelection.Checked;
      UcDateTimeTo.Enabled = this.rbTimeSelection.Checked;

      // Chained assignment: the quick radio gets the opposite of the custom radio, and the
      // dropdown is enabled exactly when the quick radio is checked.
      ddlTimeIntervals.Enabled = rbQuickTimeSelection.Checked = !rbTimeSelection.Checked;

      if (useQuickTimeSelection == false)
      {
        this.UcDateTimeFrom.SetTime(fromDate);
        this.UcDateTimeTo.SetTime(toDate);
      }
      else
      {
        ddlTimeIntervals.SelectedValue = quickSelectionIndex.ToString();
      }
    }

    #endregion
    #region Other methods

    /// <summary>
    /// sets the labels
    /// </summary>
    protected override void SetLabels()
    {
      this.lblSuggest.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1021);
      lblusers.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 46);
      lblfunctionalitiesAndActions.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 952);
      timeInterval.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
      timeIntervalError.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 209);
      dateTimeFrom.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10);
      dateTimeTo.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11);
      rbTimeSelection.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 177);
      rbQuickTimeSelection.Text = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 162);
    }

    /// <summary>
    /// set images
    /// </summary>
    protected override void SetImages()
    {
    }

    protected override void SetTitle()
    {
      // Data section
      PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
      // Reports page page
      PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 951));
      PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1147) + " 1");
    }
    #endregion

    #region HTML events
    /// <summary>
    /// Fetches the newly picked functionality again by ID in the session language and rebuilds its
    /// actions behind the "0" placeholder, so "0" still means no action filter. Picking the
    /// functionality placeholder (value 0) only selects the action placeholder and disables the
    /// list, leaving its items as they are.
    /// </summary>
    protected void ddlFunctionalities_SelectedIndexChanged(object sender, EventArgs e)
    {
      int _functionalityID = Convert.ToInt32(ddlFuncionalities.SelectedValue);
      
      if (_functionalityID > 0)
      {
        IActivityLoggingManager _loggingManager = ActivityLoggingManager.Instance;
        IActivityFunctionality _functionality = _loggingManager.GetFunctionality(_functionalityID, SessionHelper.LanguageID.Value);
        ddlActions.Items.Clear();
        ListItem emptyActionItem = new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 957), "0");
        ddlActions.Items.Add (emptyActionItem);
        foreach (IActivityFunctionalityAction _functionalityAction in _functionality.ActivityFunctionalityActions)
        {
          ListItem actionItem = new ListItem(_functionalityAction.Description, _functionalityAction.ID.ToString());
          ddlActions.Items.Add(actionItem); 
        }
        ddlActions.Enabled = true; 
      }
      else
      {
        ddlActions.SelectedIndex = 0;
        ddlActions.Enabled = false; 
      }
    }

    /// <summary>
    /// Reads the quick radio, not the sender, so the outcome depends only on which of the two
    /// radios is checked; SwitchTimeSelection gets the opposite of that state.
    /// </summary>
    protected void rbTimeSelection_CheckedChanged(object sender, EventArgs e)
    {
      bool enableTimeSelection;

      if (this.rbQuickTimeSelection.Checked)
      {
        enableTimeSelection = false;
        this.SwitchTimeSelection(enableTimeSelection);
      }
      else
      {
        enableTimeSelection = true;
        this.SwitchTimeSelection(enableTimeSelection);
      }
    }

    /// <summary>
    /// PageToolbar1 button click
    /// </summary>
    /// <param name="sender">Send by</param>
    /// <param name="fea">Event argument</param>
    protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
    {
      // Only the Next button does anything here; other toolbar button types are ignored.
      if (fea.ToolbarButtonType == ToolbarButtonType.Next)
      {
        lnbNext_Click(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Custom mode is valid only if both pickers validate, From is not later than To, and From is
    /// not in the future. To may lie in the future. For example, From today at 10:00 and To today
    /// at 09:00 fails, and From tomorrow fails even with a later To. On failure the error label is
    /// shown and the method returns before changing _uiParameters or transferring.
    /// </summary>
    protected void lnbNext_Click(object sender, EventArgs e)
    {
      if (rbQuickTimeSelection.Checked == false)
      {//validate the control
        if (UcDateTimeFrom.Validate == false || UcDateTimeTo.Validate == false || UcDateTimeFrom.ControlTime > UcDateTimeTo.ControlTime || UcDateTimeFrom.ControlTime > DateTime.Now)
        {
          //validation failed
          this.timeIntervalError.Visible = true;
          return;
        }
        
      }
      // set values
      _uiParameters.UserName = null;
      // The user is stored by display name; when the "0" placeholder is picked, UserName stays
      // null.
      if (Convert.ToInt32(this.ddlUsers.SelectedItem.Value) != 0)
      {
        _uiParameters.UserName = this.ddlUsers.SelectedItem.Text;
      }
      // A value of 0 here means the placeholder was chosen, and the placeholder's text is then
      // stored as the name.
      _uiParameters.FunctionalityId = Convert.ToInt32(this.ddlFuncionalities.SelectedValue);
      _uiParameters.FunctionalityName = this.ddlFuncionalities.SelectedItem.Text;
      _uiParameters.ActionId = Convert.ToInt32(this.ddlActions.SelectedValue);
      _uiParameters.ActionName = this.ddlActions.SelectedItem.Text;
      _uiParameters.UseQuickSelectionForTimeInterval = this.rbQuickTimeSelection.Checked;

      // Only the active mode's fields are overwritten; the other mode keeps its previous values,
      // which LoadIntervalList shows again on return.
      if (rbQuickTimeSelection.Checked == false)
      {
        _uiParameters.FromDate = UcDateTimeFrom.ControlTime;
        _uiParameters.ToDate = UcDateTimeTo.ControlTime;
      }
      else
      {
        _uiParameters.QuickSelectionTimeIntervalIndex = Convert.ToInt32(this.ddlTimeIntervals.SelectedValue);
      }

      // Server.Transfer runs Logging02 in the same request, with this page as the handler, and
      // ends the response here, so no code after it runs; the browser address does not change.
      this.Server.Transfer("/Data/Logging02.aspx");

    }
    #endregion
    #region Help methods

    /// <summary>
    /// performs change period
    /// </summary>
    /// <param name="useCustomTimeSelection">if set to <c>true</c> [use custom time selection].</param>
    private void SwitchTimeSelection(bool useCustomTimeSelection)
    {
      // Switches the radios, the period dropdown, the picker table and both pickers together,
      // producing the same control states that LoadIntervalList sets on the first load.
      if (!useCustomTimeSelection)
      {
        this.rbQuickTimeSelection.Checked = true;
        this.rbTimeSelection.Checked = false;

        this.ddlTimeIntervals.Enabled = true;
        this.dateTimeFromTo.Disabled = true;
        this.dateTimeFromTo.Visible = false;
        this.UcDateTimeFrom.Enabled = false;
        this.UcDateTimeTo.Enabled = false;
      }
      else
      {
        this.rbQuickTimeSelection.Checked = false;
        this.rbTimeSelection.Checked = true;

        this.ddlTimeIntervals.Enabled = false;
        this.dateTimeFromTo.Disabled = false;
        this.dateTimeFromTo.Visible = true;
        this.UcDateTimeFrom.Enabled = true;
        this.UcDateTimeTo.Enabled = true;


      }
    }
    #endregion
  
  }

  /// <summary>
  /// Serializable carrier for the chosen filters, shared by this page and Logging02. ID fields of 0
  /// mean no filter, and the DateTime.Today defaults are taken each time an instance is created.
  /// </summary>
  [Serializable]
  public class UiParametersClass
  {
    public string UserName = string.Empty;
    public int FunctionalityId = 0;
    public string FunctionalityName = string.Empty;
    public int ActionId = 0;
    public string ActionName = string.Empty;
    /// <summary>
    /// Defaults to true, so a first visit opens in quick period mode.
    /// </summary>
    public bool UseQuickSelectionForTimeInterval = true;
    public int QuickSelectionTimeIntervalIndex = 0;
    public DateTime FromDate = DateTime.Today;
    public DateTime ToDate = DateTime.Today;

  }
}
