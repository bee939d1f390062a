/*
 * Lets the user choose, per scheduler task, which resources it covers, using a three-level
 * networks grid of networks, devices and resources. Page_Load fills the grid with the site's
 * networks, shows selection, icon and name columns, and limits it to alarm, image, register and
 * timer resources. On postback it either shows a dictionary message while the scheduler is running
 * or calls ActionProcess, which, for a "saving" action, rebuilds the posted task's resource list
 * from the ticked checkboxes, saves it and writes an activity log entry. The task grid is filled
 * afterwards, with TaskToSerialize turning each task into interface, device and resource id lists
 * keyed to match the record structure handed to the client connector. NetworksGrid1.Networks and
 * the two logging name fields are set in Page_Load before ActionProcess and TaskToSerialize read
 * them.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Dictionary;
using System.Collections.Generic;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;
using Ixvoto.Common;

namespace Ixvoto.Presentation.Web.Settings
{
    #region serializables

    /// <summary>
    /// Record shape with an id, name, description and enabled flag, paired with a result string by
    /// MessageRenderer below.
    /// </summary>
    internal class SerializableTask
    {
        public int wdeRecordId;
        public string decName;
        public string decDescription;
        public bool decEnabled;
    }

    internal class MessageRenderer
    {
        public string result;
        public SerializableTask submitted_data;
    }
    #endregion

    /// <summary>
    /// Summary description for Scheduler_Devices.
    /// </summary>
    public class Scheduler_Devices : WebPage
    {
        protected ToolBar ToolBar1;
        protected GeneralMessage genMessage;
        protected HtmlGenericControl TasksListTitle;
        protected GenericGrid gGridTasks;
        protected GenericText colTaskName;
        protected GenericText colTaskDescription;
        protected GenericClientServerConnector gcsConnector;
        protected HtmlGenericControl TaskDetailsTitle;
        protected NetworksGrid NetworksGrid1;
        protected Literal litErrors;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuScheduler SubtabMenuScheduler1;
        protected PageTitle PageTitle1;

        #region Task scheduling methods

        /// <summary>
        /// Applies a posted save to one scheduler task; wdeRecordId must parse as an integer on
        /// every postback that reaches here, because it is parsed before the action is checked.
        /// </summary>
        private void ActionProcess()
        {
            string useraction = Request.Form.Get("wdeUserAction");

            int recordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());
            // Only "saving", compared case-insensitively after trimming, goes on; any other action
            // returns without touching the task.
            if (StringHelper.ToLowerInvariant(useraction.ToString()).Trim() != "saving") return;

            // The persistence manager type is selected before Instance is read, in the same order
            // as Page_Load.
            SchedulerManager.Type = ManagerType.Persistence;
            ISchedulerManager schedulerManager = SchedulerManager.Instance;
            SchedulerTask task = (SchedulerTask)schedulerManager.GetScheduledTask(recordId);


            // Clearing first makes the saved list hold only resources ticked in this post, so any
            // resource left unticked drops out of the task.
            task.ResourcesList.Clear();
            IList<NetworksGridNetworkDTO> networks = NetworksGrid1.Networks;
            // Posted checkbox states are parsed against the networks the grid was given in
            // Page_Load, while the loop below walks a freshly fetched site and looks the states up
            // by id.
            NetworksGridPostedSiteInfo postedData = NetworksGrid.LoadPostedItems(Request, networks, 3);

            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(false, base.SessionHelper.CultureCode, false);
            IList<NetworksGridNetworkDTO> networksDTO = site.Networks;

            foreach (NetworksGridNetworkDTO networkDTO in networksDTO)
            {
                foreach (NetworksGridDeviceDTO deviceDTO in networkDTO.Devices)
                {
                    NetworksGridPostedDeviceInfo postedDeviceInfo = postedData.GetPostedDeviceInfo(deviceDTO.Id);
                    // A device with no posted state is skipped along with all its resources.
                    if (postedDeviceInfo == null)
                    {
                        continue;
                    }

                    // A resource is added only when both its device and the resource itself are
                    // ticked: with device 7 ticked, resource 21 ticked and 22 unticked, only 21 is
                    // added; with device 7 unticked, neither is added even if 21 is ticked.
                    if (postedDeviceInfo.Selected)
                    {
                        foreach (NetworksGridResourceDTO resourceDTO in deviceDTO.Resources)
                        {
                                NetworksGridPostedResourceInfo postedResourceInfo = postedData.GetPostedResourceInfo(resourceDTO.Id);
                                if (postedResourceInfo.Selected)
                                {
                                    // Grid ids are strings, so they are parsed to the integers the
                                    // task stores.
                                    task.ResourcesList.Add(int.Parse(resourceDTO.Id));
                                }
                        }
                    }
                }
            }


            // The log entry is written only when SaveTask returns without throwing, since both
            // calls share the try block.
            try
            {
                schedulerManager.SaveTask(task);
                ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.UpdateScheduledTasks, task.Name);


            }
            catch (Exception ex)
            {
                // On failure the exception text is shown and the connector's UserAction is set to
                // "saving"; on success UserAction is left as it was.
                genMessage.Text = ex.Message;
                gcsConnector.UserAction = "saving";
            }

            // The record id goes back to the connector whether or not the save succeeded.
            gcsConnector.RecordId = recordId.ToString();
        }

        #endregion

        #region Page events

        protected void Page_Load(object sender, EventArgs e)
        {

            // If no user is in session, the logging names stay empty strings.
            IUser user = (IUser)Session["WebUser"];
            if (user != null)
            {
                _userNameForLogging = user.Name;
                _groupNameForLogging = user.UserGroupName;
            }
            // Networks must be assigned here, before ActionProcess and TaskToSerialize, because
            // both read NetworksGrid1.Networks.
            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(false, base.SessionHelper.CultureCode, false);
            NetworksGrid1.Networks = site.Networks;

            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            NetworksGrid1.Level3.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;

            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible = true;
            NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3CalculatedName.ToString()].Visible = true;

            // Only resources of these flagged types are shown in the grid.
            NetworksGrid1.VisibleResourceTypes = ResourceTypeFlag.AnyAlarm | ResourceTypeFlag.Image | ResourceTypeFlag.DiscreteRegister | ResourceTypeFlag.NumericRegister | ResourceTypeFlag.Timer;

            SchedulerManager.Type = ManagerType.Persistence;
            ISchedulerManager schedulerManager = SchedulerManager.Instance;

            gcsConnector.RecordStruct = Server.HtmlEncode(
"{recid:\"wdeRecordId\", \"chkres\":{subid:\"ResourceID\", subvalue:\"IsSelected\" } " +
"    }");

            // Each grid row carries the record id and three checkbox groups, chkifc, chkdev and
            // chkres, each naming its id field and IsSelected; these keys match the lists
            // TaskToSerialize fills.
            gcsConnector.RecordStruct = Server.HtmlEncode("{recid:\"wdeRecordId\"" +
",\"chkifc\":{subid:\"InterfaceID\", subvalue:\"IsSelected\" }" +
",\"chkdev\":{subid:\"DeviceID\", subvalue:\"IsSelected\" }" +
",\"chkres\":{subid:\"ResourceID\", subvalue:\"IsSelected\" }" +
" }");
            // While the scheduler is running no save is attempted; only the dictionary message is
            // shown.
            if (IsPostBack)
            {
                if (schedulerManager.IsSchedulerRunning())
                {
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1196);
                }
                else
                {
                    ActionProcess();
                }
            }
            
            // The task list is read after ActionProcess, so a save made in this request already
            // shows in the grid.
            GenericGrid.GetObjectToSerialize todelegate = (new GenericGrid.GetObjectToSerialize(TaskToSerialize));
            gGridTasks.objectTransformator = todelegate;
            IList<object> objectList = new List<object>();
            foreach (ISchedulerTask task in schedulerManager.GetScheduledTasks())
            {
                 objectList.Add(task);
            }
            gGridTasks.ObjectList = objectList;
            SetLabels();
        }

        protected override void SetLabels()
        {
            TasksListTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1192);
            colTaskName.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 196);
            colTaskDescription.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 480);
            TaskDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 302);
            gGridTasks.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1158);
        }

        protected override void SetImages()
        {
        }
        /// <summary>
        /// Builds a three-level page title from dictionary entries.
        /// </summary>
        protected override void SetTitle()
        {
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1039));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 508));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 302));
        }

        /// <summary>
        /// Turns a task into its checkbox state. Example: task resources {21, 35}, device 7 in
        /// network 2 holds 21 and 22, device 9 in network 2 holds 35; foundDevices becomes [7, 9],
        /// foundInterfaces [2, 2], which the hashtable cuts to one interface 2, and chkres gets 21
        /// and 35.
        /// </summary>
        private object TaskToSerialize(object o)
        {
            SchedulerTask task = (SchedulerTask)o;
            SerializableTaskDevices result = new SerializableTaskDevices();

            List<int> foundInterfaces = new List<int>();
            List<int> foundDevices = new List<int>();

            result.wdeRecordId = task.ID;
            List<int> resources = task.ResourcesList;
            IList<NetworksGridNetworkDTO> networks = NetworksGrid1.Networks;
            foreach (NetworksGridNetworkDTO networkDTO in networks)
            {
                foreach (NetworksGridDeviceDTO deviceDTO in networkDTO.Devices)
                {
                    foreach (NetworksGridResourceDTO resourceDTO in deviceDTO.Resources)
                    {
                        if (resources.Contains(int.Parse(resourceDTO.Id)))
                        {
                            foundDevices.Add(int.Parse(deviceDTO.Id));
                            foundInterfaces.Add(int.Parse(networkDTO.Id));
                            // After the first matching resource, the rest of this device's
                            // resources are skipped, so a device and its network are recorded at
                            // most once per pass over that device.
                            break;
                        }
                    }
                }
            }

            // Several devices can share a network, so the hashtable keeps each interface id only
            // once; device ids are not filtered this way.
            Hashtable htOnlyOnce = new Hashtable();
            int otherID;
            foreach (int InterfaceFound in foundInterfaces)
            {
                otherID = InterfaceFound;
                if (!htOnlyOnce.ContainsKey(otherID))
                {
                    htOnlyOnce.Add(otherID, otherID);

                    SerializableInterfaceForScheduler sifs = new SerializableInterfaceForScheduler();
                    sifs.InterfaceID = otherID;
                    sifs.IsSelected = true;
                    result.chkifc.Add(sifs);
                }
            }

            foreach (int deviceFound in foundDevices)
            {
                otherID = deviceFound;

                SerializableDeviceForScheduler sifs = new SerializableDeviceForScheduler();
                sifs.DeviceID = otherID;
                sifs.IsSelected = true;
                result.chkdev.Add(sifs);
            }

            // Resource entries come straight from the task's list, so they include ids that do not
            // appear in the grid.
            foreach (int resourceFound in resources)
            {
                otherID = resourceFound;

                SerializableResourceForScheduler sifs = new SerializableResourceForScheduler();
                sifs.ResourceID = otherID;
                sifs.IsSelected = true;
                result.chkres.Add(sifs);
            }

            

            return result;
        }

        #endregion

        /// <summary>
        /// Filled from the session user in Page_Load and used by ActionProcess when logging a save.
        /// </summary>
        string _userNameForLogging = string.Empty;
        string _groupNameForLogging = string.Empty;
    }

    #region SerializableTaskDevices

    internal class SerializableInterfaceForScheduler
    {
        public int InterfaceID;
        public bool IsSelected;
    }

    internal class SerializableDeviceForScheduler
    {
        public int DeviceID;
        public bool IsSelected;
    }

    internal class SerializableResourceForScheduler
    {
        public int ResourceID;
        public bool IsSelected;
    }
    /// <summary>
    /// List and field names match the keys in the connector's record structure; all three lists
    /// start empty rather than null.
    /// </summary>
    internal class SerializableTaskDevices
    {
        public int wdeRecordId;
        public List<SerializableInterfaceForScheduler> chkifc;
        public List<SerializableDeviceForScheduler> chkdev;
        public List<SerializableResourceForScheduler> chkres;

        public SerializableTaskDevices()
        {
            chkifc = new List<SerializableInterfaceForScheduler>();
            chkdev = new List<SerializableDeviceForScheduler>();
            chkres = new List<SerializableResourceForScheduler>();
        }
    }
    #endregion
}
