/*
 * Manages user accounts: a grid lists groups with their users, and a detail form edits one user.
 * The client posts back an action ("deleting" or "saving") and a record ID in the form fields
 * wdeUserAction and wdeRecordId. View state is off, so LoadData fills the grid and selectors on
 * every request. On postback the action is processed and the data is loaded again, so the grid
 * reflects the change. Validation and save errors pass through the shared _message field to
 * ErrorMessage and GeneralMessage1.
 */
namespace Ixvoto.Presentation.Web.Settings
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Web.UI.HtmlControls;
  using Ixvoto.Presentation.Web.Common;
  using Ixvoto.Presentation.Web.UC;
  using Ixvoto.Presentation.Common;
  using Ixvoto.Dictionary;
  using Dictionary = Ixvoto.Dictionary;
  using Ixvoto.BusinessObjects.Accounts;
  using Ixvoto.Renvora.Business;
  using Ixvoto.BusinessObjects;

  public class Accounts_Users : WebPage
  {

    #region private variables

    /// <summary>
    /// Created in Page_Load on each request; all data methods use it, so none of them can run
    /// before Page_Load.
    /// </summary>
    private AccountsNHProvider _accountsManager;
    /// <summary>
    /// Last error text. It is reset to empty in Page_Load and set by DeleteOk, GetAndCheckData and
    /// SaveUser just before they return false.
    /// </summary>
    private string _message;
    /// <summary>
    /// Held as List&lt;object&gt; because the grid and the selectors take object lists; the same
    /// list instance feeds both gGridUsers and decGroup.
    /// </summary>
    private List<object> _groupsList;
    private List<object> _startPagesList;
    #endregion

    #region Controls

    protected ToolBar ToolBar1;
    protected GeneralMessage GeneralMessage1;
    protected HtmlGenericControl UsersListTitle;
    protected GenericGrid gGridUsers;
    protected GenericContainer UsersListGroupedByGroups;
    protected GenericText lcolGroupName;
    protected GenericText lcolUsers;
    protected GenericText lcolUserName;
    protected GenericText lcolUserDescription;
    protected GenericClientServerConnector GenericClientServerConnector1;
    protected HtmlGenericControl UserDetailTitle;
    protected GenericGrid gGridUserDetail;
    protected GenericContainer GenericContainer1;
    protected GenericCheckBox decEnabled;
    protected GenericContainer GenericContainer3;
    protected GenericText detGroup;
    protected GenericSelect decGroup;
    protected GenericContainer cntName;
    protected GenericText detUserName;
    protected GenericTextBox decName;
    protected GenericContainer GenericContainer2;
    protected GenericText detPassword;
    protected GenericTextBox decPassword;
    protected GenericText detDescription;
    protected GenericTextArea decDescription;
    protected GenericText detStartPage;
    protected GenericSelect decStartPage;
    protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAccounts SubtabMenuAccounts1;
    protected PageTitle PageTitle1;
    #endregion

    #region  Page events

    protected void Page_Load(object sender, EventArgs e)
    {
      // With view state off nothing carries over between requests, which is why LoadData runs on
      // every request.
      this.EnableViewState = false;
      // The grid turns each record into the flat SerializableUser shape through UserToSerialize.
      GenericGrid.GetObjectToSerialize getObjectToSerializeUsers = new GenericGrid.GetObjectToSerialize(UserToSerialize);
      gGridUsers.objectTransformator = getObjectToSerializeUsers;
      // instance the business class
      _accountsManager = new AccountsNHProvider();
      
      _message = String.Empty;

      LoadData(); 

      // for connection with the server
      GenericClientServerConnector1.RecordStruct =
                Server.HtmlEncode("{ recid:\"wdeRecordId\", isactive:\"decEnabled\", username:\"decName\", password:\"decPassword\", group:\"decGroup\", description:\"decDescription\", startpage:\"decStartPage\" }");
      
      // manage back post only
      if (this.IsPostBack == true)
      {
        // LoadData has already run, so the selectors hold their lists when the posted form is
        // processed. The second LoadData then picks up the insert, update or delete.
        ActionProcess();
        LoadData(); 
      }
      this.SetLabels();
    }


    #endregion

    #region Methods


    /// <summary>
    /// Boxes the group DTOs and start pages into object lists. The start pages come localized for
    /// the session culture code.
    /// </summary>
    protected void LoadData()
    {
      // fill grid
      _groupsList = new List<object>();
      foreach (GroupDTO groupDTO in this.GetGroups())
      {
        _groupsList.Add(groupDTO);
      }
      gGridUsers.ObjectList = _groupsList;
      decGroup.AvailableList = _groupsList;

      // fill start pages list
      IList<IStartPage> startPagesCollection = StartPageManager.GetStartPages(this.SessionHelper.CultureCode);
      _startPagesList = new List<object>();
      foreach (IStartPage startPage in startPagesCollection)
      {
        _startPagesList.Add(startPage);
      }
      decStartPage.AvailableList = _startPagesList;

    }

    /// <summary>
    /// Copies each group into a GroupDTO, and each of its users into a UserDTO that points back to
    /// that GroupDTO, as UserToSerialize requires. A user is skipped only when its Id is 1 and its
    /// name is "Administrator" together; a user with Id 1 and another name is still listed. Groups
    /// without users are still added.
    /// </summary>
    private IList<GroupDTO> GetGroups()
    {
      IList<GroupDTO> returnList = new List<GroupDTO>();

      IList<Group> groupList =  _accountsManager.LoadGroups();
      GroupDTO groupDTO;
      UserDTO userDTO;
      foreach (Group group in groupList)
      {
        groupDTO = new GroupDTO();
        groupDTO.Id = group.Id;
        groupDTO.Name = group.Name;
        groupDTO.Description = group.Description;

        foreach (User user in group.Users)
        {
          if (user.Id != 1 || user.Name != "Administrator")
          {
            userDTO = new UserDTO();
            userDTO.Id = user.Id;
            userDTO.IsActive = user.IsActive;
            userDTO.Category = user.Category;
            userDTO.Description = user.Description;
            userDTO.Group = groupDTO;
            userDTO.IsAdministrator = false;
            userDTO.Name = user.Name;
            userDTO.Password = user.Password;
            groupDTO.Users.Add(userDTO);
          }
        }
  
        returnList.Add(groupDTO);
      }
      return returnList;
    }

    /// <summary>
    /// Every postback must carry wdeRecordId as an integer string; a missing field or an unparsable
    /// value ends the request with an exception, since both catch blocks rethrow.
    /// </summary>
    private void ActionProcess()
    {
      string postedUserAction = ((HttpRequest)this.Request).Form.Get("wdeUserAction");
      object postedRecordId = ((HttpRequest)this.Request).Form.Get("wdeRecordId").ToString();
      int recordId;
      try
      {
        recordId = Int32.Parse(postedRecordId.ToString());
      }
      catch (OverflowException oEx) {
        throw oEx; 
      }
      catch (FormatException fEx) {
        throw fEx; 
      }


      if (postedUserAction == "deleting")
      {

        // A successful delete needs no further step; the reload in Page_Load removes the row.
        if (DeleteOk(recordId))
        { 
        }
        else
        {
          GeneralMessage1.Text = ErrorMessage();
          // On a refused delete the connector is handed the same record ID with the action
          // "saving".
          GenericClientServerConnector1.RecordId = postedRecordId.ToString();
          GenericClientServerConnector1.UserAction = "saving";
        }
      }
      else if (postedUserAction == "saving")
      {
        // get posted data
        ReadPostedData();
        // An ID of "-1" marks a new record, which is inserted; any other ID updates the existing
        // user. On a successful insert the connector receives the generated ID in place of -1.
        if (postedRecordId.ToString() == "-1")
        {
          int generatedId;
          if (InsertOk(out generatedId))
          {
            GenericClientServerConnector1.RecordId = generatedId.ToString();
          }
          else
          {
            GeneralMessage1.Text = ErrorMessage();
            GenericClientServerConnector1.RecordId = postedRecordId.ToString();
            // "error_on_save" is sent back with the unchanged ID whenever validation or the save
            // fails.
            GenericClientServerConnector1.UserAction = "error_on_save";
          }
        }
        else
        {
          if (UpdateOk(recordId))
          {
            GenericClientServerConnector1.RecordId = postedRecordId.ToString();
          }
          else
          {
            GeneralMessage1.Text = ErrorMessage();
            GenericClientServerConnector1.RecordId = postedRecordId.ToString();
            GenericClientServerConnector1.UserAction = "error_on_save";
          }
        }
      }
      else
      { // no user action
      }
    }

    /// <summary>
    /// Sets every detail control to take its value from the posted form, then reloads the detail
    /// grid's structure. It runs before InsertOk or UpdateOk, which read those controls'
    /// SelectedKeys.
    /// </summary>
    private void ReadPostedData()
    {
      decName.ReadFromPost = true;
      decDescription.ReadFromPost = true;
      decEnabled.ReadFromPost = true;
      decGroup.ReadFromPost = true;
      decPassword.ReadFromPost = true;
      decStartPage.ReadFromPost = true;

      gGridUserDetail.LoadRenderingStructure();
    }

    private string SerializePostedData(string message)
    {
      return message;
    }

    private string ErrorMessage()
    {
      return _message;

    }

    #region methods that perform user actions

    /// <summary>
    /// ID 1 is always refused with a message, whatever its name. Any other ID is loaded and
    /// deleted, and exceptions from the provider are not caught here.
    /// </summary>
    private bool DeleteOk(int recordId)
    {
      if (recordId == 1)
      {
        _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 640);
        return false;
      }
      else
      {
        User user = _accountsManager.LoadUserById(recordId);
        _accountsManager.DeleteUser(user);
        return true;
      }
    }

    /// <summary>
    /// Runs the checks in order and stops at the first failure, with _message set: name, password,
    /// group, then start page. targetUser is changed only after every check passes. A blank
    /// password box keeps the stored password, so editing a user leaves it unchanged, while a new
    /// user with an empty box fails. The group ID must be above 0, but start page 0 is accepted and
    /// is stored in Category. The checkbox counts as checked when its keys contain "decEnabled".
    /// </summary>
    private bool GetAndCheckData(ref User targetUser)
    {
      string userName;
      string password;
      string description;
      bool enabled;
      Group group;
      int category;

      userName = decName.SelectedKeys[0].ToString();
        if (userName.Length == 0)
        {
          _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1078);
          return false;
        }


      password = decPassword.SelectedKeys[0].ToString();
      if (password.Length == 0 && !String.IsNullOrEmpty(targetUser.Password)) password = targetUser.Password;
        if (password.Length == 0)
        {
          _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1079);
          return false;
        }

      int groupId = 0;
      if (decGroup.SelectedKeys.Count > 0 && Int32.TryParse(decGroup.SelectedKeys[0], out groupId) && groupId > 0)
        {
          group = _accountsManager.LoadGroupById(groupId);
        }
        else
        {
              _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 96);
              return false;
        }

      int startPageID;
      if (decStartPage.SelectedKeys.Count > 0 && Int32.TryParse(decStartPage.SelectedKeys[0].ToString(), out startPageID) && startPageID >= 0)
        {
          category = startPageID;
        }
        else
        {
              _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 96);
              return false;
        }

      description = decDescription.SelectedKeys[0].ToString();
        
      if (decEnabled.SelectedKeys.Contains("decEnabled")) enabled = true; else enabled = false;

      targetUser.Category = category;
      targetUser.Description = description;
      targetUser.Group = group;
      targetUser.IsActive = enabled;
      targetUser.Name = userName;
      targetUser.Password = password;
      return true;
    }

    /// <summary>
    /// generatedId stays 0 unless the save succeeds; it is then read from user.Id after the save.
    /// </summary>
    private bool InsertOk(out int generatedId)
    {
      generatedId = 0;

      User user = new User();

      if (  GetAndCheckData( ref user))
      {
        bool saved = SaveUser(user);
        if (saved) generatedId = user.Id;
        return saved;
      }
      else
        return false;
    }


    /// <summary>
    /// Starts from the stored user, so properties not on the form are kept, and the password
    /// fallback in GetAndCheckData uses the stored password.
    /// </summary>
    private bool UpdateOk(int recordId)
    {
      User user = _accountsManager.LoadUserById(recordId);
      if (GetAndCheckData(ref user))
      {
        return SaveUser(user);
      }
      else
        return false;
    }

    /// <summary>
    /// Any exception from the provider becomes false with a dictionary message; the exception
    /// itself is discarded.
    /// </summary>
    private bool SaveUser(User user)
    {
      try
      {
        _accountsManager.SaveUser(user);
      }
      catch (Exception)
      {
        _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 640);
        return false;
      }
      return true;
    }
    #endregion

    /// <summary>
    /// set labels
    /// </summary>
    protected override void SetLabels()
    {
      UsersListTitle.InnerText = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 46);
      UserDetailTitle.InnerText = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 556);
      
      // users grid texts
      lcolGroupName.HeaderText = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 86);
      lcolUserName.HeaderText = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1);
      lcolUserDescription.HeaderText = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 480);

      // detail 
      decEnabled.Label = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 102);
      // The "*" marks name, password and group, which GetAndCheckData rejects when they are empty
      // or not chosen.
      detUserName.Label = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1) + "*";
      detPassword.Label = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 2)+ "*";

      detDescription.Label = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 480);
      detGroup.Label = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 86)+ "*";
      decGroup.FirstRowText = " - " + Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 398) + " - ";

      detStartPage.Label = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 201);
      decStartPage.FirstRowText = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 398);

      gGridUsers.EmptyDataMessage = Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1158);
    }

        protected override void SetImages()
        {
        }

        protected override void SetTitle()
    {
      // User Manager section 
      this.PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039));
      // Users page
      this.PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1084));
      this.PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 46));
    }
    #endregion
    #region Help methods

    /// <summary>
    /// Casts its argument to UserDTO, so any other object throws InvalidCastException. The password
    /// is always sent empty, so a blank password box posts back unchanged, and GetAndCheckData then
    /// keeps the stored value. Category fills the start page field, and the group ID is read
    /// through user.Group.
    /// </summary>
    private static object UserToSerialize(object o)
    {
      UserDTO user = (UserDTO)o;
      SerializableUser targetdataSource = new SerializableUser();
      targetdataSource.wdeRecordId = user.Id;
      targetdataSource.decDescription = user.Description;
      targetdataSource.decEnabled = user.IsActive;
      targetdataSource.decName = user.Name;
      targetdataSource.decPassword = String.Empty;
      targetdataSource.decGroup = user.Group.Id;
      targetdataSource.decStartPage= user.Category;
      return targetdataSource;
    }

    #endregion
  }

  /// <summary>
  /// Field names match the detail control IDs and the RecordStruct keys; wdeRecordId carries the
  /// user ID that comes back as wdeRecordId on postback.
  /// </summary>
  class SerializableUser
  {
    public int wdeRecordId;
    public string decName;
    public string decDescription;
    public string decPassword;
    public bool decEnabled;
    public int decGroup;
    public int decStartPage;
  }
}
