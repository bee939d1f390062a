/*
 * Runs a settings page that lists account groups and lets the user create, edit or delete one,
 * with its name, description, active flag and permissions, through AccountsNHProvider. Each
 * request, Page_Load fills the shared static list of shown permissions, hooks the grid's
 * serializer and loads groups and permission categories into the grids. On a postback it then
 * reads the posted action and record id, runs the delete, insert or update, and loads the data
 * again. Only permissions in the shared list are shown, sent to the client or taken from the
 * checkboxes. Failures travel back through _message into GeneralMessage1 and through the
 * connector's RecordId and UserAction.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI.HtmlControls;

using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Business;
using Ixvoto.Trace;

namespace Ixvoto.Presentation.Web.Settings
{
    public class Accounts_Groups : Ixvoto.Presentation.Web.Common.WebPage
    {
        #region Controls

        protected ToolBar ToolBar1;
        protected GeneralMessage GeneralMessage1;
        protected HtmlGenericControl GroupsListTitle;
        protected GenericGrid gGridGroups;
        protected GenericText colGroupName;
        protected GenericText colGroupDescription;
        protected GenericClientServerConnector GenericClientServerConnector1;
        protected HtmlGenericControl GroupDetailsTitle;
        protected GenericGrid gGridGroupDetails;
        protected GenericContainer GenericContainer1;
        protected GenericCheckBox decEnabled;
        protected GenericContainer GenericContainer2;
        protected GenericText lblName;
        protected GenericTextBox decName;
        protected GenericContainer GenericContainer4;
        protected GenericText lblDescription;
        protected GenericTextArea decDescription;
        protected HtmlGenericControl GroupPermissionsTitle;
        protected HtmlGenericControl colPermissions;
        protected GenericGrid gGridGroupPermissions;
        protected GenericCheckBox decPermissions;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAccounts SubtabMenuAccounts1;
        protected PageTitle PageTitle1;

        #endregion //Controls

        #region Private members

        /// <summary>
        /// Created anew in each Page_Load before LoadData, so every list, load, save and delete
        /// call in a request goes through this one instance.
        /// </summary>
        private AccountsNHProvider _accountsManager;
        /// <summary>
        /// Holds the last error text. Lookups, validation and save steps overwrite it, and
        /// ErrorMessage returns it for GeneralMessage1. It is reset to empty at the start of each
        /// Page_Load.
        /// </summary>
        private string _message;

        /// <summary>
        /// Groups shown in gGridGroups, with the protected group left out by LoadData.
        /// </summary>
        private IList<object> _groupsList;
        /// <summary>
        /// Every category as loaded, before filtering. On a first load it supplies the permission
        /// ids used to build the checkbox keys.
        /// </summary>
        private IList<object> _permissionsCategoryList;
        /// <summary>
        /// Categories rebuilt as DTOs that hold only the permissions in the shared list. Categories
        /// left with none are dropped. This is the data source of gGridGroupPermissions.
        /// </summary>
        private IList<object> _permissionsCategoryDTOList;

        /// <summary>
        /// Static, so one list is shared by every page instance and request and is filled only once
        /// per application domain. It holds the ids of the permissions this page shows and edits.
        /// </summary>
        private static IList<int> _usedPermissions;

        #endregion //Private members

        protected void Page_Load(object sender, EventArgs e)
        {
            // View state is off, so nothing carries over between postbacks. This is why LoadData
            // runs on every request, not only on the first one.
            this.EnableViewState = false;

            // Must run before LoadData, GroupToSerialize and SetGroupPermissions, because LoadData
            // and SetGroupPermissions read the _usedPermissions field directly and not through the
            // lazy property.
            FillPermissionsUsedList();

            // The grid calls GroupToSerialize for each Group. Its property names (wdeRecordId,
            // decName, decDescription, decEnabled, decPermissions) match the record structure
            // passed to the client connector just below.
            GenericGrid.GetObjectToSerialize callback = new GenericGrid.GetObjectToSerialize(GroupToSerialize);
            this.gGridGroups.objectTransformator = callback;

            _accountsManager = new AccountsNHProvider();
            _message = string.Empty;

            // Loads before the postback branch, so ActionProcess can use the grids and lists. The
            // record structure set next maps the client's recid, isactive, name and description
            // fields, and its permission sub-records, onto those same serialized names.
            LoadData();

            // define record structure and pass it to JavaScript
            GenericClientServerConnector1.RecordStruct = HttpContext.Current.Server.HtmlEncode("{ recid:\"wdeRecordId\", isactive:\"decEnabled\", name:\"decName\", description:\"decDescription\", \"decPermissions\":{subid:\"PermissionDictionaryID\", subvalue:\"IsEnabled\" }}");

            // On a postback the action runs first and LoadData runs again afterwards, so the grids
            // show the saved or deleted state. Because _message is not reset in between, an error
            // set by ActionProcess is written back into GeneralMessage1 by the second load.
            if (IsPostBack)
            {
                ActionProcess();
                LoadData();
            }
            else
            {
                // Select enabled checkboxes
                List<string> keys = new List<string>();

                // First load only: builds one key per permission in every loaded category, not
                // just the shown ones, and hands the whole set to decPermissions as its selection.
                foreach (GroupPermissionCategory gpc in _permissionsCategoryList)
                {
                    foreach (GroupPermissionDictionary gpd in gpc.PermissionsDictionary)
                    {
                        keys.Add("permissions_" + gpd.Id.ToString());
                    }
                }
                this.decPermissions.SelectedKeys = keys;
            }

            SetLabels();
        }

        /// <summary>
        /// Does nothing after the first fill, because later calls find the list already set. It
        /// adds twelve permission types.
        /// </summary>
        private static void FillPermissionsUsedList()
        {
            if (_usedPermissions == null)
            {
                _usedPermissions = new List<int>();
                _usedPermissions.Add((int)PermissionType.GroupsCreation);
                _usedPermissions.Add((int)PermissionType.ScheduledJobsCreation);
                _usedPermissions.Add((int)PermissionType.NewUsersCreation);
                _usedPermissions.Add((int)PermissionType.UsersModification);
                _usedPermissions.Add((int)PermissionType.LoadServicesModification);
                _usedPermissions.Add((int)PermissionType.LoadServicesErase);
                _usedPermissions.Add((int)PermissionType.EquipmentModification);
                _usedPermissions.Add((int)PermissionType.EquipmentErase);
                _usedPermissions.Add((int)PermissionType.LoadServicesCreation);
                _usedPermissions.Add((int)PermissionType.ChannelsModification);
                _usedPermissions.Add((int)PermissionType.ChannelsCreation);
                _usedPermissions.Add((int)PermissionType.ChannelsErase);
            }
        }

        /// <summary>
        /// Lazy accessor used by the static GroupToSerialize. It fills the list if no Page_Load has
        /// done so yet.
        /// </summary>
        private static IList<int> UsedPermissions
        {
            get
            {
                if (_usedPermissions == null)
                    FillPermissionsUsedList();
                return _usedPermissions;
            }
        }

        /// <summary>
        /// Rebuilds both grid sources from the provider on each call. It must run after
        /// _accountsManager is created, and after FillPermissionsUsedList, because it reads
        /// _usedPermissions directly.
        /// </summary>
        protected void LoadData()
        {
            // Add Groups
            _groupsList = new List<object>();
            // The filter below drops a group when either test fails. For example, a group with Id
            // 1 is dropped whatever its name, and a group with Id 5 named "Administrator" is
            // dropped as well.
            foreach (Group g in _accountsManager.LoadGroups())
            {
                // Administrator Group cannot be changed
                if (g.Id != 1 && g.Name != "Administrator")
                    _groupsList.Add(g);
            }
            this.gGridGroups.ObjectList = _groupsList;

            // Add Group permissions
            _permissionsCategoryList = new List<object>();
            _permissionsCategoryDTOList = new List<object>();

            // For each category, only permissions whose id is in the shared list become DTOs.
            // Their text comes from GetPermissionDescriptionByID.
            foreach (GroupPermissionCategory gpc in _accountsManager.LoadGroupPermissionCategory())
            {
                _permissionsCategoryList.Add(gpc);

                IList<PermissionDTO> permissionsUsedList = new List<PermissionDTO>();

                foreach (GroupPermissionDictionary gpd in gpc.PermissionsDictionary)
                {
                    if (_usedPermissions.Contains(gpd.Id))
                    {
                        PermissionDTO p = new PermissionDTO();
                        p.Id = gpd.Id;
                        p.Description = GetPermissionDescriptionByID(gpd.Id);

                        permissionsUsedList.Add(p);
                    }
                }

                // Set once per category, after any description lookup in that category may have
                // written _message, so an unknown id shows up on the page.
                this.GeneralMessage1.Text = ErrorMessage();
                // A category with no shown permissions adds nothing to the grid. Otherwise its DTO
                // gets a localized description and copies of the kept permissions.
                if (permissionsUsedList.Count > 0)
                {
                    // remove unused permissions from the grid
                    PermissionCategoryDTO c = new PermissionCategoryDTO();
                    c.Id = gpc.Id;
                    c.Description = GetPermissionCategoryDescriptionByID(gpc.Id);

                    foreach (PermissionDTO p in permissionsUsedList)
                    {
                        c.PermissionsDictionary.Add(p);
                    }

                    _permissionsCategoryDTOList.Add(c);
                }
            }
                
            this.gGridGroupPermissions.ObjectList = _permissionsCategoryDTOList;
        }


        /// <summary>
        /// Only the General category has its own text. For any other id, an error naming the id is
        /// traced and stored in _message, which then reaches GeneralMessage1 through LoadData, and
        /// a fallback dictionary item is returned.
        /// </summary>
        private string GetPermissionCategoryDescriptionByID(int id)
        {
            switch ((PermissionCategoryType)id)
            {
                case PermissionCategoryType.General:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 207);
                default:
                    string msg = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 489) + " " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 477) + "=" + id;
                    Tracer.Trace(TraceLevel.Error, msg);
                    _message = msg;

                    // Unknown Id
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1013);
            }
        }

        /// <summary>
        /// Has one case for each of the twelve ids in the shared list, and LoadData calls it only
        /// with those ids. Most texts join two dictionary items with " &gt;&gt; "; the
        /// UsersModification text adds a third after a "/". The default branch works like the one
        /// in GetPermissionCategoryDescriptionByID.
        /// </summary>
        private string GetPermissionDescriptionByID(int id)
        {
            switch ((PermissionType)id)
            {
                case PermissionType.GroupsCreation:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039) + " >> " 
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1084);
                case PermissionType.ScheduledJobsCreation:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1040);
                case PermissionType.NewUsersCreation:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039);
                case PermissionType.UsersModification:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 968) + "/"
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 969);
                case PermissionType.LoadServicesModification:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 7);
                case PermissionType.LoadServicesErase:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1053);
                case PermissionType.EquipmentModification:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 306);
                case PermissionType.EquipmentErase:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 15);
                case PermissionType.LoadServicesCreation:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 508);
                case PermissionType.ChannelsModification:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 503);
                case PermissionType.ChannelsCreation:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1066);
                case PermissionType.ChannelsErase:
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039) + " >> "
                                + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1052);
                default:
                    string msg = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 489) + " " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 477) + "=" + id;
                    Tracer.Trace(TraceLevel.Error, msg);
                    _message = msg;

                    // Unknown ID 
                    return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1013);
            }
        }

        /// <summary>
        /// Reads the wdeUserAction and wdeRecordId form fields posted by the client script.
        /// "deleting" and "saving" are handled, and any other action is ignored.
        /// </summary>
        private void ActionProcess()
        {
            string userAction = Request.Form.Get("wdeUserAction");
            object recordIdObject = Request.Form.Get("wdeRecordId").ToString();
            int recordId;

            try
            {
                // A record id that is not an integer, or that does not fit in an int, raises an
                // exception that leaves the page.
                recordId = int.Parse(recordIdObject.ToString());
            }
            catch (OverflowException ex)
            {
                throw ex;
            }
            catch (FormatException ex)
            {
                throw ex;
            }

            // A successful delete sends nothing extra back. A refused one shows the message and
            // returns the same record id with UserAction "error_on_save" so the client can react.
            if (userAction == "deleting")
            {
                if (DeleteOk(recordId))
                {
                }
                else
                {
                    this.GeneralMessage1.Text = ErrorMessage();
                    GenericClientServerConnector1.RecordId = recordIdObject.ToString();
                    GenericClientServerConnector1.UserAction = "error_on_save";
                }
            }
            else if (userAction == "saving")
            {
                ReadPostedData();
                // The raw posted text "-1" marks a new record. For example, saving with id -1
                // calls InsertOk, and on success the connector gets the generated id in place of
                // -1. Any other id updates that group.
                if (recordIdObject.ToString() == "-1")
                {
                    int generatedId;
                    if (InsertOk(out generatedId))
                    {
                        GenericClientServerConnector1.RecordId = generatedId.ToString();
                    }
                    else
                    {
                        GeneralMessage1.Text = ErrorMessage();
                        GenericClientServerConnector1.RecordId = recordIdObject.ToString();
                        GenericClientServerConnector1.UserAction = "error_on_save";
                    }
                }
                else
                {
                    if (UpdateOk(recordId))
                    {
                        GenericClientServerConnector1.RecordId = recordIdObject.ToString();
                    }
                    else
                    {
                        GeneralMessage1.Text = ErrorMessage();
                        GenericClientServerConnector1.RecordId = recordIdObject.ToString();
                        GenericClientServerConnector1.UserAction = "error_on_save";
                    }
                }
            }
            else
            {
                // do nothing
            }
        }

        /// <summary>
        /// Makes the detail and permission controls take their values from the post, then reloads
        /// the two grids' rendering structures. It runs before InsertOk or UpdateOk read
        /// SelectedKeys from these controls.
        /// </summary>
        private void ReadPostedData()
        {
            decName.ReadFromPost = true;
            decDescription.ReadFromPost = true;
            decEnabled.ReadFromPost = true;
            decPermissions.ReadFromPost = true;

            this.gGridGroupDetails.LoadRenderingStructure();
            this.gGridGroupPermissions.LoadRenderingStructure();
        }

        private string ErrorMessage()
        {
            return _message;
        }

        /// <summary>
        /// Check data conditions to be safe during a deletion process
        /// </summary>
        private bool DeleteOk(int recordId)
        {
            // Id 1 is always refused. Any other id is loaded and deleted, and true is returned; an
            // exception from the provider propagates out of the page.
            if (recordId == 1)
            {
                // Cannot delete Administrator Group
                _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1156);
                return false;
            }

            Group g = _accountsManager.LoadGroupById(recordId);
            _accountsManager.DeleteGroup(g);

            return true;
        }

        /// <summary>
        /// Check data conditions to be safe during an insertion process
        /// </summary>
        private bool GetAndCheckData(out string name, out string description, out bool isActive)
        {
            // Name and description are taken from the first selected key of their controls.
            name = decName.SelectedKeys[0].ToString();
            description = decDescription.SelectedKeys[0].ToString();

            // The active flag is true only when the checkbox's selected keys contain "decEnabled".
            if (decEnabled.SelectedKeys.Contains("decEnabled"))
                isActive = true;
            else
                isActive = false;

            // An empty name stores the validation message and returns false. The out values are
            // still assigned, and callers then skip the save.
            if (name.Length == 0) // name is mandatory
            {
                _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1159);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Permissions outside the shared list are not shown on the page, so they are always set
        /// enabled. A shown permission is enabled only if the key "decPermissions_" plus its
        /// dictionary id is selected. For example, id 12 needs "decPermissions_12".
        /// </summary>
        private void SetGroupPermissions(ref Group targetGroup)
        {
            // enable the hidden permissions
            foreach (GroupPermission gpCheck in targetGroup.Permissions)
            {
                if (!_usedPermissions.Contains(gpCheck.PermissionDictionary.Id))
                {
                    gpCheck.IsEnabled = true;
                }
                else
                {
                    if (this.decPermissions.SelectedKeys.Contains("decPermissions_" + gpCheck.PermissionDictionary.Id))
                        gpCheck.IsEnabled = true;
                    else
                        gpCheck.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// On success generatedId holds the id of the newly saved group, which is sent to the client.
        /// </summary>
        private bool InsertOk(out int generatedId)
        {
            // Stays 0 unless the save succeeds.
            generatedId = 0;

            string name;
            string description;
            bool isActive;

            if (GetAndCheckData(out name, out description, out isActive))
            {
                // The group is created with the posted values, gets its permission flags, and only
                // then is saved. Its Id is read after SaveGroup, which is why it becomes the
                // generated id.
                Group newGroup = _accountsManager.CreateGroup(name, description, isActive);

                SetGroupPermissions(ref newGroup);
                if (SaveGroup(newGroup))
                {
                    generatedId = newGroup.Id;
                    return true;
                }
            }
            return false;
        }

        private bool UpdateOk(int recordId)
        {
            // Same guard as in DeleteOk: id 1 is refused with a message, before anything is
            // loaded.
            if (recordId == 1)
            {
                // Administrator Group cannot be changed
                _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 640);
                return false;
            }

            Group g = _accountsManager.LoadGroupById(recordId);

            string name;
            string description;
            bool isActive;

            // The loaded group is changed only when validation passes. When it fails, nothing is
            // saved and the validation message stays in _message.
            if (GetAndCheckData(out name, out description, out isActive))
            {
                g.Name = name;
                g.Description = description;
                g.IsActive = isActive;

                SetGroupPermissions(ref g);

                if (SaveGroup(g))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any exception from the provider is caught here. It becomes a dictionary message in
        /// _message and a false result, which InsertOk and UpdateOk turn into the "error_on_save"
        /// reply.
        /// </summary>
        private bool SaveGroup(Group group)
        {
            try
            {
                _accountsManager.SaveGroup(group);
            }
            catch (Exception)
            {
                _message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 640);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the labels.
        /// </summary>
        protected override void SetLabels()
        {
            GroupsListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1157);

            colGroupName.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 196);
            colGroupDescription.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 480);

            GroupDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 556);
            decEnabled.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 102);
            
            // The "*" marks the name as required, matching the empty-name check in
            // GetAndCheckData.
            lblName.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 196) + "*";
            lblDescription.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 480);
            
            GroupPermissionsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 91);
            colPermissions.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 91);

            // Text shown by the groups grid when no group is left after filtering.
            gGridGroups.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1158);
        }

        protected override void SetImages()
        {
        }

        /// <summary>
        /// Sets the Page Title's current levels
        /// </summary>
        protected override void SetTitle()
        {
            // Adds three title levels in order. The first two use the same dictionary items as the
            // GroupsCreation permission text.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1084));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1157));
        }

        #region Private static methods

        /// <summary>
        /// Static so it can serve as the grid's delegate, which is why it uses the lazy
        /// UsedPermissions property. It copies the group's id, name, description and active flag
        /// into the serialized field names.
        /// </summary>
        private static object GroupToSerialize(object o)
        {
            Group g = (Group)o;
            SerializableGroup sChannel = new SerializableGroup();

            sChannel.wdeRecordId = g.Id;
            sChannel.decName = g.Name;
            sChannel.decDescription = g.Description;
            sChannel.decEnabled = g.IsActive;

            foreach (GroupPermission gp in g.Permissions)
            {
                // Only shown permissions are sent, each with its own id, its dictionary id and its
                // enabled flag. These are the subid and subvalue fields named in the record
                // structure.
                if (UsedPermissions.Contains(gp.PermissionDictionary.Id))
                {
                    SerializablePermission p = new SerializablePermission();
                    p.GroupPermissionID = gp.Id;
                    p.PermissionDictionaryID = gp.PermissionDictionary.Id;
                    p.IsEnabled = gp.IsEnabled;

                    sChannel.decPermissions.Add(p);
                }
            }

            return sChannel;
        }

        #endregion //Private static methods
    }
}
