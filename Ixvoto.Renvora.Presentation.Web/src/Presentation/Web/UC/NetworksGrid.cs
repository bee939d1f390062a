/*
 * Renders a three-level hierarchy (networks, their devices, and each device's resources) as nested
 * HTML tables and places the markup in a Literal during PreRender. The constructor registers a
 * fixed set of columns per level, all hidden, and callers then switch columns on, supply Networks
 * and choose ShowLevel and the fold and check flags before the page renders. Render resets a
 * shared StringBuilder and walks Networks, with each row method appending its own cells and then a
 * nested child table for the next visible level. The static LoadPostedItems rebuilds form values
 * into a NetworksGridPostedSiteInfo. When that is assigned to PostedData with KeepPostedData on,
 * the selection, range and name accessors return the posted values instead of the defaults or the
 * data objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Common;
using Ixvoto.Presentation.Common;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Displays a table as network tree with expand capabilities.<br></br>
    /// </summary>
    public class NetworksGrid : System.Web.UI.UserControl
    {
        /// <summary>
        /// Column settings and visibility for each hierarchy level; Render sets the Visible flag of
        /// all three from ShowLevel on every call, so values set from outside are overwritten.
        /// </summary>
        private NetworksGridLevel _level1 = new NetworksGridLevel(Level.One);
        private NetworksGridLevel _level2 = new NetworksGridLevel(Level.Two);
        private NetworksGridLevel _level3 = new NetworksGridLevel(Level.Three);

        /// <summary>
        /// Root of the data walked by the renderer; a null or empty list produces only the
        /// localized empty message.
        /// </summary>
        private IList<NetworksGridNetworkDTO> _networks;
        private VisibleLevel _showLevel;
        private bool _level1Compressed;
        private bool _level2Compressed;
        private bool _level1Checked;
        private bool _level2Checked;
        private bool _level3Checked;
        private bool _level2CheckedOnState;
        private bool _level2CheckedOnOnLine;
        private bool _level3CheckedOnOnLine;
        private bool _keepPostedData;

        /// <summary>
        /// Bit mask checked by ResourceTypeMustBeRendered; resources whose type bit is not set get
        /// no row at all.
        /// </summary>
        private ResourceTypeFlag _visibleResourceTypes;
        /// <summary>
        /// Output buffer shared by every Render* method; it is replaced at the start of Render, so
        /// all appends belong to the current rendering pass.
        /// </summary>
        private StringBuilder _htmlStringBuilder;

        /// <summary>
        /// Form values rebuilt by LoadPostedItems; consulted only when KeepPostedData is also true.
        /// </summary>
        private NetworksGridPostedSiteInfo _postedData = null;

        private bool _showAlarmStatus = false;

        /// <summary>
        /// Target control whose Text receives the whole generated markup in OnPreRender.
        /// </summary>
        protected Literal litGrid;


        public NetworksGrid()
        {
            // Every standard column is registered hidden; a page makes a column appear by setting
            // Visible on the matching entry of Level1, Level2 or Level3, keyed by the ColumnType
            // name.
            CreateStandardColumns(Level1, ColumnType.Icon, false);
            CreateStandardColumns(Level1, ColumnType.Level1AlarmStatus, false);
            CreateStandardColumns(Level1, ColumnType.CommandSelect, false);
            CreateStandardColumns(Level1, ColumnType.Level1Interface, false);
            CreateStandardColumns(Level1, ColumnType.Level1License, false);
            CreateStandardColumns(Level1, ColumnType.Level1Port, false);
            CreateStandardColumns(Level1, ColumnType.Level1Protocol, false);
            CreateStandardColumns(Level1, ColumnType.Level1Profile, false);
            CreateStandardColumns(Level1, ColumnType.Level1ProfileSelect, false);
            CreateStandardColumns(Level1, ColumnType.Level1ScanRange, false);
            CreateStandardColumns(Level1, ColumnType.Level1DevicesCount, false);
            CreateStandardColumns(Level2, ColumnType.Icon, false);
            CreateStandardColumns(Level2, ColumnType.Level2AlarmStatus, false);
            CreateStandardColumns(Level2, ColumnType.CommandSelect, false);
            CreateStandardColumns(Level2, ColumnType.CommandSelectExclusive, false);
            CreateStandardColumns(Level2, ColumnType.Level2Address, false);
            CreateStandardColumns(Level2, ColumnType.Level2PhysicalName, false);
            CreateStandardColumns(Level2, ColumnType.Level2PhysicalShortName, false);
            CreateStandardColumns(Level2, ColumnType.Level2LogicalName, false);
            CreateStandardColumns(Level2, ColumnType.Level2LogicalNameEdit, false);
            CreateStandardColumns(Level2, ColumnType.Level2LogicalShortName, false);
            CreateStandardColumns(Level2, ColumnType.Level2LogicalShortNameEdit, false);
            CreateStandardColumns(Level2, ColumnType.Level2CalculatedName, false);
            CreateStandardColumns(Level2, ColumnType.Level2CalculatedShortName, false);
            CreateStandardColumns(Level2, ColumnType.Level2DefaultName, false);
            CreateStandardColumns(Level2, ColumnType.Level2Profile, false);
            CreateStandardColumns(Level2, ColumnType.Level2ProfileSelect, false);
            CreateStandardColumns(Level2, ColumnType.Level2DeviceState, false);
            CreateStandardColumns(Level2, ColumnType.Level2DigitalStatus, false);
            CreateStandardColumns(Level2, ColumnType.Level2AnalogValue, false);
            CreateStandardColumns(Level2, ColumnType.Level2ParameterEdit, false);
            CreateStandardColumns(Level2, ColumnType.Level2CommandResult, false);
            CreateStandardColumns(Level2, ColumnType.Level2ResourcesCount, false);
            CreateStandardColumns(Level3, ColumnType.Icon, false);
            CreateStandardColumns(Level3, ColumnType.Level3AlarmStatus, false);
            CreateStandardColumns(Level3, ColumnType.CommandSelect, false);
            CreateStandardColumns(Level3, ColumnType.CommandSelectExclusive, false);
            CreateStandardColumns(Level3, ColumnType.CommandColor, false);
            CreateStandardColumns(Level3, ColumnType.Level3Code, false);
            CreateStandardColumns(Level3, ColumnType.Level3PhysicalName, false);
            CreateStandardColumns(Level3, ColumnType.Level3LogicalName, false);
            CreateStandardColumns(Level3, ColumnType.Level3LogicalNameEdit, false);
            CreateStandardColumns(Level3, ColumnType.Level3CalculatedName, false);
            CreateStandardColumns(Level3, ColumnType.Level3PhysicalShortName, false);
            CreateStandardColumns(Level3, ColumnType.Level3LogicalShortName, false);
            CreateStandardColumns(Level3, ColumnType.Level3LogicalShortNameEdit, false);
            CreateStandardColumns(Level3, ColumnType.Level3CalculatedShortName, false);
            CreateStandardColumns(Level3, ColumnType.Level3AlarmDelay, false);
            CreateStandardColumns(Level3, ColumnType.Level3AlarmDelayEdit, false);
            CreateStandardColumns(Level3, ColumnType.Level3AlarmElapsedTime, false);
            // Defaults: all three levels shown, network rows expanded, and device rows folded so
            // resource tables start hidden.
            ShowLevel = VisibleLevel.All;
            Level1Compressed = false;
            Level2Compressed = true;
            // Seven resource types are rendered by default; a type whose flag is missing from this
            // mask is skipped in RenderDataRowLevel3.
            _visibleResourceTypes = ResourceTypeFlag.DigitalStatus | ResourceTypeFlag.AnalogValue | ResourceTypeFlag.DeviceStatus | ResourceTypeFlag.Alarm 
                                  | ResourceTypeFlag.DigitalControl | ResourceTypeFlag.AnalogSetpoint | ResourceTypeFlag.Time;
        }

        /// <summary>
        /// Toggle true or false ShowAlarmStatus.
        /// </summary>
        public bool ShowAlarmStatus
        {
            get { return _showAlarmStatus; }
            set { _showAlarmStatus = value; }
        }

        /// <summary>
        /// Returns the actual user culture code stored inside the session object.
        /// </summary>
        public string CultureCode
        {
            get
            {
                // Reads the session entry directly, so it is null when the session holds no value
                // under that key.
                return (string)Session["UserCultureCode"];
            }
        }

        /// <summary>
        /// Contain the list of networks to be displayed
        /// </summary>
        public IList<NetworksGridNetworkDTO> Networks
        {
            get { return _networks; }
            set { _networks = value; }
        }

        /// <summary>
        /// Indicates which is the level of deep to be displayed.
        /// </summary>
        public VisibleLevel ShowLevel
        {
            get { return _showLevel; }
            set { _showLevel = value; }
        }

        /// <summary>
        /// Contains network level settings
        /// </summary>
        public NetworksGridLevel Level1
        {
            get { return _level1; }
            set { _level1 = value; }
        }

        /// <summary>
        /// Contains device level settings
        /// </summary>
        public NetworksGridLevel Level2
        {
            get { return _level2; }
            set { _level2 = value; }
        }

        /// <summary>
        /// Contains resource level settings
        /// </summary>
        public NetworksGridLevel Level3
        {
            get { return _level3; }
            set { _level3 = value; }
        }

        /// <summary>
        /// Contains the flags to display resources of a certain type
        /// </summary>
        public ResourceTypeFlag VisibleResourceTypes
        {
            get { return _visibleResourceTypes; }
            set { _visibleResourceTypes = value; }
        }

        public NetworksGridPostedSiteInfo PostedData
        {
            get { return _postedData; }
            set { _postedData = value; }
        }

        /// <summary>
        /// Indicates if first hierarchy level will be compressed on page rendering
        /// </summary>
        public bool Level1Compressed
        {
            get { return _level1Compressed; }
            set { _level1Compressed = value; }
        }

        /// <summary>
        /// Indicates if second hierachy level will be compressed on page rendering
        /// </summary>
        public bool Level2Compressed
        {
            get { return _level2Compressed; }
            set { _level2Compressed = value; }
        }

        /// <summary>
        /// Indicates if the network checkbox of network first column is to be checked
        /// </summary>
        public bool Level1Checked
        {
            get { return _level1Checked; }
            set { _level1Checked = value; }
        }

        /// <summary>
        /// Indicates if the device checkbox of device first column is to be checked
        /// </summary>
        public bool Level2Checked
        {
            get { return _level2Checked; }
            set { _level2Checked = value; }
        }

        /// <summary>
        /// Indicates if the resource checkbox of resource first column is to be checked
        /// </summary>
        public bool Level3Checked
        {
            get { return _level3Checked; }
            set { _level3Checked = value; }
        }

        /// <summary>
        /// Indicates if only device on state commissioned must be checked
        /// </summary>
        public bool Level2CheckedOnState
        {
            get { return _level2CheckedOnState; }
            set { _level2CheckedOnState = value; }
        }

        /// <summary>
        /// Indicates if only online device must be checked
        /// </summary>
        public bool Level2CheckedOnOnLine
        {
            get { return _level2CheckedOnOnLine; }
            set { _level2CheckedOnOnLine = value; }
        }

        /// <summary>
        /// Indicates if only online resource must be checked
        /// </summary>
        public bool Level3CheckedOnOnLine
        {
            get { return _level3CheckedOnOnLine; }
            set { _level3CheckedOnOnLine = value; }
        }

        /// <summary>
        /// Enables select status keeping feature
        /// </summary>
        public bool KeepPostedData
        {
            get { return _keepPostedData; }
            set { _keepPostedData = value; }
        }

        /// <summary>
        /// Indicates if the next level to the specified one is active
        /// </summary>
        /// <param name="currentLevel">Hierarchy level</param>
        /// <returns>True if next hierarchy level exists</returns>
        public bool NextLevelIsVisible(Level currentLevel)
        {
            // Drives the extra folding column: a level gets a trailing col and header cell only
            // when the level below it is visible.
            switch (currentLevel)
            {
                case Level.One:
                    return (Level2.Visible);
                case Level.Two:
                    return (Level3.Visible);
                case Level.Three:
                    return false;
                default:
                    // Values outside the three known levels report true.
                    return true;
            }
        }

        /// <summary>
        /// Returns the summary of table merging properties
        /// </summary>
        private MergedColumnsInfo EvaluateMergedColumns(Level level)
        {
            // Resolves the level settings object; an unknown level throws, so callers must pass
            // One, Two or Three.
            NetworksGridLevel levelObject;
            switch (level)
            {
                case Level.One:
                    levelObject = Level1;
                    break;
                case Level.Two:
                    levelObject = Level2;
                    break;
                case Level.Three:
                    levelObject = Level3;
                    break;
                default:
                    throw new Exception("invalid parameter in NetworksGrid VisibleCommandsCount");
            }

            MergedColumnsInfo mergedColumn = new MergedColumnsInfo();

            // Counts the visible icon, command and alarm-status columns so their header labels can
            // be merged into one spanning cell.
            foreach (NetworksGridColumn column in levelObject.ColumnsDictionary.Values)
            {
                if (column.Visible)
                {
                    // Icon always takes the leader role, even if a command or alarm column was
                    // seen earlier, and it adds one to ColSpan.
                    if (column.Type == ColumnType.Icon)
                    {
                        mergedColumn.LeaderColumn = ColumnType.Icon;
                        mergedColumn.ColSpan++;
                        continue;
                    }
                    // Other mergeable columns add one to ColSpan and become leader only while no
                    // leader has been chosen. For example, visible Icon, CommandSelect and
                    // Level2AlarmStatus columns add 3 to ColSpan with Icon as leader.
                    if (column.Type == ColumnType.CommandColor
                        || column.Type == ColumnType.CommandSelect
                        || column.Type == ColumnType.CommandSelectExclusive
                        || column.Type == ColumnType.Level1AlarmStatus
                        || column.Type == ColumnType.Level2AlarmStatus
                        || column.Type == ColumnType.Level3AlarmStatus)
                    {
                        mergedColumn.ColSpan++;
                        if (mergedColumn.LeaderColumn == ColumnType.None)
                            mergedColumn.LeaderColumn = column.Type;
                    }
                }
            }
            return mergedColumn;
        }

        /// <summary>
        /// Returns column numbers visible for the specified table, without exceptions.
        /// </summary>
        /// <param name="level">Table selector</param>
        /// <returns>Column number</returns>
        private short VisibleColumnCount(Level level)
        {
            // Counts every visible column of the level, merged or not; row methods use it to size
            // the colspan of the child cell.
            short visibleColumns = 0;
            NetworksGridLevel levelObject;
            switch (level)
            {
                case Level.One:
                    levelObject = Level1;
                    break;
                case Level.Two:
                    levelObject = Level2;
                    break;
                case Level.Three:
                    levelObject = Level3;
                    break;
                default:
                    // Unknown levels throw, as in EvaluateMergedColumns.
                    throw new Exception("invalid parameter in NetworksGrid VisibleCommandsCount");
            }
            foreach (NetworksGridColumn column in levelObject.ColumnsDictionary.Values)
                if (column.Visible)
                    visibleColumns++;
            return visibleColumns;
        }

        /// <summary>
        /// Returns the session helper created for the actual request
        /// </summary>
        public SessionHelper SessionHelper
        {
            // Creates a new helper bound to the current HttpContext on every access rather than
            // caching one.
            get { return new SessionHelper(this.Context); }
        }

        /// <summary>
        /// Utility function used to create standard columns, that is columns used by default.
        /// </summary>
        /// <param name="level">Table to add the new column</param>
        private void CreateStandardColumns(NetworksGridLevel level, ColumnType columnType, bool visible)
        {
            // Columns are keyed by the enum name, so each ColumnType can appear once per level.
            // The column is built as visible and then immediately given the requested visibility,
            // and it keeps a reference to this control.
            level.ColumnsDictionary.Add(columnType.ToString(), new NetworksGridColumn(this, columnType, true));
            level.ColumnsDictionary[columnType.ToString()].Visible = visible;
        }


        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Outputs the html in order to render the content inside web page
        /// </summary>
        /// <param name="e">standard event parameter</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Building the markup at PreRender means that properties set during Load or postback
            // event handlers, such as Networks, PostedData and column visibility, are already in
            // place.
            base.OnPreRender(e);
            litGrid.Text = Render();
        }

        public bool IsNetworkSelected(NetworksGridNetworkDTO network)
        {
            // Posted state takes priority: once PostedData is used, a network missing from it
            // counts as unselected whatever Level1Checked says.
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedNetworkInfo netInfo = PostedData.GetPostedNetworkInfo(network.Id);
                if (netInfo != null) return netInfo.Selected;
                return false;
            }
            else
            {
                if (Level1Checked) return true;
                else return false;
            }
        }

        public bool IsDeviceSelected(NetworksGridDeviceDTO device)
        {
            // With posted state active, a device missing from PostedData is unselected and the
            // Level2Checked* flags are ignored.
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedDeviceInfo devInfo = PostedData.GetPostedDeviceInfo(device.Id);
                if (devInfo != null) return devInfo.Selected;
                return false;
            }
            else
            {
                // Without posted state the flags are checked in order: the commissioned-state
                // filter first, then the online filter, and only then the plain Level2Checked, so
                // an earlier flag hides the later ones.
                if (Level2CheckedOnState)
                {
                    // Only the three Commissioned_* states count as selected here; every other
                    // state returns false.
                    if (device.DeviceState == DeviceState.Commissioned_AlarmActive
                        || device.DeviceState == DeviceState.Commissioned_AlarmSleeping
                        || device.DeviceState == DeviceState.Commissioned_AlarmConfirmed)
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (Level2CheckedOnOnLine)
                    {
                        if (device.IsOnLine) return true;
                        else return false;
                    }
                    else
                    {
                        if (Level2Checked) return true;
                        else return false;
                    }
                }
            }
        }

        public bool IsResourceSelected(NetworksGridResourceDTO resource)
        {
            // Same precedence as for devices: posted selection first, then the online filter, then
            // Level3Checked.
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedResourceInfo resInfo = PostedData.GetPostedResourceInfo(resource.Id);
                if (resInfo != null) return resInfo.Selected;
                return false;
            }
            else
            {
                if (Level3CheckedOnOnLine)
                {
                    if (resource.IsOnLine) return true;
                    else return false;
                }
                else
                {
                    if (Level3Checked) return true;
                    else return false;
                }
            }
        }

        public Int16 StartFamily(NetworksGridNetworkDTO network)
        {
            // Returns the posted start family when present, else 0. Posted values come from
            // ParseInt16, so a field that was missing from the form still yields 0.
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedNetworkInfo netInfo = PostedData.GetPostedNetworkInfo(network.Id);
                if (netInfo != null) return netInfo.StartFamily;
            }
            return 0;
        }

        public Int16 EndFamily(NetworksGridNetworkDTO network)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedNetworkInfo netInfo = PostedData.GetPostedNetworkInfo(network.Id);
                if (netInfo != null) return netInfo.EndFamily;
            }
            // 14 is returned only when there is no posted entry for the network; once one exists
            // its parsed value is used, even 0.
            return 14;
        }

        /// <summary>
        /// Same posted-or-default pattern as StartFamily, with 0 as the fallback.
        /// </summary>
        public Int16 StartAddress(NetworksGridNetworkDTO network)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedNetworkInfo netInfo = PostedData.GetPostedNetworkInfo(network.Id);
                if (netInfo != null) return netInfo.StartAddress;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as EndFamily: 14 without posted data, otherwise the parsed posted value.
        /// </summary>
        public Int16 EndAddress(NetworksGridNetworkDTO network)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedNetworkInfo netInfo = PostedData.GetPostedNetworkInfo(network.Id);
                if (netInfo != null) return netInfo.EndAddress;
            }
            return 14;
        }

        /// <summary>
        /// The posted name wins whenever an entry exists, even when it is an empty string, because
        /// LoadPostedItems stores "" for missing fields; the logical name is used only without
        /// posted data.
        /// </summary>
        public string DeviceName(NetworksGridDeviceDTO device)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedDeviceInfo devInfo = PostedData.GetPostedDeviceInfo(device.Id);
                if (devInfo != null) return devInfo.Name;
            }
            return device.LogicalName;
        }

        /// <summary>
        /// Same rule as DeviceName, falling back to the device's logical short name.
        /// </summary>
        public string DeviceShortName(NetworksGridDeviceDTO device)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedDeviceInfo devInfo = PostedData.GetPostedDeviceInfo(device.Id);
                if (devInfo != null) return devInfo.ShortName;
            }
            return device.LogicalShortName;
        }

        /// <summary>
        /// Posted resource name when an entry exists, otherwise the resource's logical name.
        /// </summary>
        public string ResourceName(NetworksGridResourceDTO resource)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedResourceInfo resInfo = PostedData.GetPostedResourceInfo(resource.Id);
                if (resInfo != null) return resInfo.Name;
            }
            return resource.LogicalName;
        }

        /// <summary>
        /// Posted resource short name when an entry exists, otherwise the logical short name.
        /// </summary>
        public string ResourceShortName(NetworksGridResourceDTO resource)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedResourceInfo resInfo = PostedData.GetPostedResourceInfo(resource.Id);
                if (resInfo != null) return resInfo.ShortName;
            }
            return resource.LogicalShortName;
        }

        /// <summary>
        /// Posted delay when an entry exists, which is 0 if the form field was missing or not
        /// numeric; otherwise the resource's configured delay.
        /// </summary>
        public int AlarmDelay(NetworksGridResourceDTO resource)
        {
            if (KeepPostedData && PostedData != null)
            {
                NetworksGridPostedResourceInfo resInfo = PostedData.GetPostedResourceInfo(resource.Id);
                if (resInfo != null) return resInfo.Delay;
            }
            return resource.AlarmDelay;
        }

        /// <summary>
        /// Utility function to obtain rendered html string.
        /// </summary>
        /// <returns>Html string containing table</returns>
        private string Render()
        {
            // A new buffer per call, so repeated renders of the same control do not accumulate
            // markup.
            _htmlStringBuilder = new StringBuilder();
            // Outer wrapper plus a loading message taken from dictionary item 1177 in the Gui
            // section for the session culture; the closing div is appended after the tables.
            _htmlStringBuilder.Append(@"<div class=""wrpSuperGridNetworkTable sgnWaitLoading"">
                <div id=""sgnLoader"" class=""generalmessage updateprogress"">
			        <p><img src=""/media/img/Common/Ajax/Progress.gif"" />" + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, SectionTypes.Gui, 1177) + @"</p>		
		        </div>");

            // Visibility is reset to all levels before applying ShowLevel, so level visibility
            // always follows ShowLevel alone.
            Level1.Visible = true;
            Level2.Visible = true;
            Level3.Visible = true;

            // OneOnly keeps networks, OneTwo keeps networks and devices, TwoThree drops networks,
            // and All or any other value keeps all three levels.
            switch (ShowLevel)
            {
                case VisibleLevel.OneOnly:
                    Level2.Visible = false;
                    Level3.Visible = false;
                    break;
                case VisibleLevel.All:
                    break;
                case VisibleLevel.OneTwo:
                    Level3.Visible = false;
                    break;
                case VisibleLevel.TwoThree:
                    Level1.Visible = false;
                    break;
            }
            // Tables are appended inside the wrapper div opened above.
            RenderTable();

            _htmlStringBuilder.Append(@"</div>");

            return _htmlStringBuilder.ToString();
        }

        /// <summary>
        /// Utility function that is invoked to render the whole table.
        /// </summary>
        private void RenderTable()
        {
            // With no networks, dictionary item 1158 is written instead of any table, still inside
            // the wrapper div.
            if (Networks == null || Networks.Count == 0)
            {
                _htmlStringBuilder.Append(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, SectionTypes.Gui, 1158));
                return;
            }
            // When the network level is hidden, devices from all networks go into one flat table
            // instead of being nested per network.
            if (Level1.Visible)
                RenderTableLevel1();
            else
                RenderTableLevel2();
        }

        /// <summary>
        /// Method invoked by the rendering mechanism when network level is active
        /// </summary>
        private void RenderTableLevel1()
        {
            // Builds one networks table: the header opens table and tbody, each network appends
            // its row and optional child row, and the footer closes both.
            if (Networks != null)
            {
                RenderTableHeader(Level.One);
                foreach (NetworksGridNetworkDTO network in Networks)
                {
                    RenderDataRowLevel1(network);
                }
                RenderTableFooter();
            }
        }

        /// <summary>
        /// Method invoked by the rendering mechanism when a row pertaining a network level is to be rendered
        /// </summary>
        /// <param name="network">Node providing data for html rendering</param>
        private void RenderDataRowLevel1(NetworksGridNetworkDTO network)
        {
            // The parent row gets childwasfolded and the child row gets folded, so with
            // Level1Compressed both classes appear together, and without it neither does.
            string folded = "";
            string foldedAdd = "";
            if (Level1Compressed)
            {
                folded += " childwasfolded";
                foldedAdd += " folded";
            }

            // Networks whose status is Local get the extra hdwInterfaceNoLink class.
            if (network.Status == PhysicalNetworkStatus.Local)
                _htmlStringBuilder.Append("<tr class=\"hdwInterface hdwInterfaceNoLink");
            else
                _htmlStringBuilder.Append("<tr class=\"hdwInterface");

            _htmlStringBuilder.Append(folded);
            _htmlStringBuilder.Append("\" id=\"");
            // The row id is the network's HierarchicalId; the child row below reuses it with a
            // "_child" suffix so the two can be paired.
            _htmlStringBuilder.Append(network.HierarchicalId);
            _htmlStringBuilder.Append("\" >");

            // Each column produces its own cell markup from the network data, including hidden
            // columns, which decide their own output.
            foreach (NetworksGridColumn column in Level1.ColumnsDictionary.Values)
                _htmlStringBuilder.Append(column.DataRendering(network, Level.One));


            // The extra folding cell matches the sgnCmd col and empty header cell added when the
            // next level is visible; the + link appears only when the network has devices.
            if (Level2.Visible)
            {
                _htmlStringBuilder.Append("<td>");
                if (network.Devices.Count > 0)
                    _htmlStringBuilder.Append("<a href=\"#\" class=\"sgnFoldingButton\">+</a>");
                _htmlStringBuilder.Append("</td>");
            }

            _htmlStringBuilder.Append("</tr>"); // end of row whatever is the case

            // The child row is emitted only if devices exist, so a network with no devices has no
            // nested table.
            if (Level2.Visible)   // we are dealing with next level that is to be hidden
            {
                if (network.Devices.Count > 0)
                {
                    _htmlStringBuilder.Append("<tr class=\"hdwInterfaceChild");
                    _htmlStringBuilder.Append(foldedAdd);
                    _htmlStringBuilder.Append("\" id=\"");
                    _htmlStringBuilder.Append(network.HierarchicalId);
                    _htmlStringBuilder.Append("_child");
                    // The child row starts with an empty cell and spans the rest. For example, 5
                    // visible network columns give colspan 4 for the cell holding the nested
                    // devices table.
                    _htmlStringBuilder.Append("\"><td></td><td class=\"sgnSpan\" colspan=\"");
                    _htmlStringBuilder.Append((VisibleColumnCount(Level.One) - 1).ToString());
                    _htmlStringBuilder.Append("\">");
                    RenderTableLevel2(network);
                    _htmlStringBuilder.Append(@"</td></tr>");
                }
            }
        }

        /// <summary>
        /// Method called by rendering mechanism
        /// </summary>
        private void RenderTableLevel2()
        {
            // Flat mode used when the network level is hidden: one header, then every device of
            // every network in list order, then one footer.
            RenderTableHeader(Level.Two);
            foreach (NetworksGridNetworkDTO network in Networks)
            {
                foreach (NetworksGridDeviceDTO device in network.Devices)
                {
                    RenderDataRowLevel2(device);
                }
            }
            RenderTableFooter();
        }

        /// <summary>
        /// When rendering hierarchy with level one only.
        /// </summary>
        private void RenderTableLevel2(NetworksGridNetworkDTO network)
        {
            // Builds the devices table nested inside one network's child row.
            RenderTableHeader(Level.Two);
            foreach (NetworksGridDeviceDTO device in network.Devices)
            {
                RenderDataRowLevel2(device);
            }
            RenderTableFooter();
        }

        /// <summary>
        /// Method called by rendering mechanism in order to write into buffer all elements to show a device row
        /// </summary>
        /// <param name="device">Data to be rendered</param>
        private void RenderDataRowLevel2(NetworksGridDeviceDTO device)
        {
            // Same folded and childwasfolded pairing as network rows, driven by Level2Compressed.
            string folded = "";
            string foldedAdd = "";
            if (Level2Compressed)
            {
                folded += " childwasfolded";
                foldedAdd += " folded";
            }

            // The class list is built in this order. For example, an offline device in Scanning on
            // a Local network with Level2Compressed gives "hdwDevice hdwDeviceNoLink
            // childwasfolded gray disabled".
            _htmlStringBuilder.Append("<tr class=\"hdwDevice");
            if (device.Network.Status == PhysicalNetworkStatus.Local)
                _htmlStringBuilder.Append(" hdwDeviceNoLink");
            _htmlStringBuilder.Append(folded);
            _htmlStringBuilder.Append(CssClassFromDeviceState(device));
            // An offline device is marked disabled unless it is in Commissioned_AlarmConfirmed,
            // ReadyButNotYetScanned or DiscoveredButNotYetScanned.
            if (!device.IsOnLine && device.DeviceState != DeviceState.Commissioned_AlarmConfirmed
                                && device.DeviceState != DeviceState.ReadyButNotYetScanned
                                && device.DeviceState != DeviceState.DiscoveredButNotYetScanned)
                _htmlStringBuilder.Append(" disabled");
            // With ShowAlarmStatus each device row carries either alrActive or alrSleeping, based
            // on HasActiveAlarm.
            if (ShowAlarmStatus)
            {
                if (device.HasActiveAlarm)
                    _htmlStringBuilder.Append(" alrActive");
                else
                    _htmlStringBuilder.Append(" alrSleeping");
            }
            _htmlStringBuilder.Append("\" id=\"");
            _htmlStringBuilder.Append(device.HierarchicalId);
            _htmlStringBuilder.Append("\">");

            // Cells come from the Level2 columns, each rendering the device for Level.Two.
            foreach (NetworksGridColumn column in Level2.ColumnsDictionary.Values)
                _htmlStringBuilder.Append(column.DataRendering(device, Level.Two));


            // Folding cell for the resources level; the + link appears only when the device has
            // resources.
            if (Level3.Visible)
            {
                _htmlStringBuilder.Append("<td>");
                if (device.Resources.Count > 0)
                    _htmlStringBuilder.Append("<a href=\"#\" class=\"sgnFoldingButton\">+</a>");
                _htmlStringBuilder.Append("</td>");
            }

            _htmlStringBuilder.Append("</tr>"); // end of standard row


            if (Level3.Visible)     // we are dealing with next level that is to be hidden
            {
                // The nested resources table is written only for devices with resources. The
                // resource rows inside it may still all be skipped by the type filter, leaving an
                // empty table.
                if (device.Resources.Count > 0)
                {
                    _htmlStringBuilder.Append("<tr class=\"hdwDeviceChild");
                    _htmlStringBuilder.Append(foldedAdd);
                    _htmlStringBuilder.Append("\" id=\"");
                    _htmlStringBuilder.Append(device.HierarchicalId);
                    _htmlStringBuilder.Append("_child");
                    _htmlStringBuilder.Append("\"><td></td><td class=\"sgnSpan\" colspan=\"");
                    // Colspan is the count of visible device columns minus one for the leading
                    // empty cell.
                    _htmlStringBuilder.Append((VisibleColumnCount(Level.Two) - 1).ToString());
                    _htmlStringBuilder.Append("\">");
                    RenderTableLevel3(device);
                    // This child row also closes with an extra empty cell after the spanning cell.
                    _htmlStringBuilder.Append(@"</td><td></td></tr>");
                }
            }
        }

        /// <summary>
        /// Rendering utility extracted from the body of RenderDataRowLevel2
        /// </summary>
        /// <param name="device">Device equipment</param>
        /// <returns>Device state css class name</returns>
        private static string CssClassFromDeviceState(NetworksGridDeviceDTO device)
        {
            // Each class carries a leading space so it can be appended directly to the class
            // attribute; states not listed add nothing.
            string cssClass = string.Empty;
            switch (device.DeviceState)
            {
                case DeviceState.Commissioned_AlarmSleeping:
                case DeviceState.Commissioned_AlarmConfirmed:
                    cssClass = " green";
                    break;
                case DeviceState.DiscoveredButNotYetScanned:
                case DeviceState.ReadyButNotYetScanned:
                    cssClass = " red";
                    break;
                case DeviceState.Scanning:
                    cssClass = " gray";
                    break;
            }
            return cssClass;
        }

        /// <summary>
        /// Method called by rendering mechanism
        /// </summary>
        private void RenderTableLevel3(NetworksGridDeviceDTO device)
        {
            // Header and footer are always written, so a device whose resources are all filtered
            // out still produces an empty resources table.
            RenderTableHeader(Level.Three);
            foreach (NetworksGridResourceDTO resource in device.Resources)
            {
                RenderDataRowLevel3(resource);
            }
            RenderTableFooter();
        }

        /// <summary>
        /// Method called by rendering mechanism
        /// </summary>
        private void RenderDataRowLevel3(NetworksGridResourceDTO resource)
        {
            // puo' succedere che un device non contenga risorse utili alla costruzione dashboard, 
            // occorre quindi renderizzare una tabella ma non aggiungervi elementi

            // check resource.ResourceType against this.VisibleResourceTypes
            if (ResourceTypeMustBeRendered(resource.ResourceType))
            {
                // Rows start with the type's CSS class. Types not handled by ResourceCssClass,
                // Time among them, yield an empty first class.
                _htmlStringBuilder.Append("<tr class=\"");
                _htmlStringBuilder.Append(ResourceCssClass(resource.ResourceType));
                // Disabled resources add the disabled class; unlike devices, online status is not
                // considered here.
                if (!resource.Enabled)
                    _htmlStringBuilder.Append(" disabled");
                // Alarm classes apply only to Alarm resources and only with ShowAlarmStatus; any
                // alarm state other than Active or Confirmed is shown as sleeping.
                if (ShowAlarmStatus && resource.ResourceType == ResourceType.Alarm)
                {
                    switch (resource.AlarmState)
                    {
                        case InternalAlarmState.Active:
                            _htmlStringBuilder.Append(" alrActive");
                            break;
                        case InternalAlarmState.Normal:
                            _htmlStringBuilder.Append(" alrSleeping");
                            break;
                        case InternalAlarmState.Confirmed:
                            _htmlStringBuilder.Append(" alrConfirmed");
                            break;
                        default:
                            _htmlStringBuilder.Append(" alrSleeping");
                            break;
                    }
                }
                _htmlStringBuilder.Append("\" id=\"");
                _htmlStringBuilder.Append(resource.HierarchicalId);
                _htmlStringBuilder.Append("\">");

                // Cells come from the Level3 columns, each rendering the resource for Level.Three.
                foreach (NetworksGridColumn column in Level3.ColumnsDictionary.Values)
                    _htmlStringBuilder.Append(column.DataRendering(resource, Level.Three));


                _htmlStringBuilder.Append(@"</tr>"); // end of standard row
            }
        }

        /// <summary>
        /// Check if the resource type is selected to be rendered or not
        /// </summary>
        /// <param name="type">Resource object selector</param>
        /// <returns>bool</returns>
        public bool ResourceTypeMustBeRendered(ResourceType type)
        {
            // Turns the enum's integer value into a single bit. For example, a ResourceType whose
            // value is 3 becomes flag 8, and the type is rendered only if bit 8 is set in
            // VisibleResourceTypes.
            ResourceTypeFlag flag = (ResourceTypeFlag)(Math.Pow(2, (int)type));
            if ((flag & this.VisibleResourceTypes) == flag)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Css class name provided while rendering
        /// </summary>
        /// <param name="resourceType">Resource object selector</param>
        /// <returns>Name</returns>
        private string ResourceCssClass(ResourceType resourceType)
        {
            // Analog and digital types share a class for value and command variants; any other
            // type returns an empty string.
            string cssClass = string.Empty;
            switch (resourceType)
            {
                case ResourceType.AnalogValue:
                case ResourceType.AnalogSetpoint:
                    cssClass = "hdwResAnalog";
                    break;
                case ResourceType.DigitalStatus:
                case ResourceType.DigitalControl:
                    cssClass = "hdwResDigital";
                    break;
                case ResourceType.DeviceStatus:
                    cssClass = "hdwResState";
                    break;
                case ResourceType.Alarm:
                    cssClass = "hdwResAlarm";
                    break;
            }
            return cssClass;
        }

        /// <summary>
        /// Method called by rendering mechanism
        /// </summary>
        private void RenderTableHeader(Level level)
        {
            // Each level gets its own table class; the class names are the only difference between
            // the three levels' table markup.
            string className = "";
            switch (level)
            {
                case Level.One:
                    className = "sgnInterfacesTable";
                    break;
                case Level.Two:
                    className = "sgnDevicesTable";
                    break;
                case Level.Three:
                    className = "sgnResourcesTable";
                    break;
            }

            // Opens the table; RenderTableFooter later closes tbody and table, so each header call
            // needs a matching footer call.
            _htmlStringBuilder.Append("<table class=\"");
            _htmlStringBuilder.Append(className);
            _htmlStringBuilder.Append("\" >");

            // The hidden caption goes only into the outermost table: the networks table when
            // networks are shown, or the flat devices table under TwoThree. This keeps its fixed
            // id to a single element.
            if (((ShowLevel == VisibleLevel.All || ShowLevel == VisibleLevel.OneOnly || ShowLevel == VisibleLevel.OneTwo) && (level == Level.One))
                 || (ShowLevel == VisibleLevel.TwoThree && level == Level.Two))
            {
                // The caption is written straight after the table tag because HTML requires
                // caption to be the table's first child; its text is dictionary item 1209 for the
                // session culture.
                _htmlStringBuilder.Append(@"<caption id=""sgnVisualShow_Suppression"" style=""display:none;"">")
                    .Append(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, SectionTypes.Gui, 1209))
                    .Append("</caption>");
            }

            // The order colgroup, thead, then an open tbody follows HTML table structure; the rows
            // that follow are appended inside the open tbody.
            RenderColGroup(level);
            RenderColHeader(level);
            _htmlStringBuilder.Append(@"<tbody>");
        }

        /// <summary>
        /// Utility method called by rendering mechanism
        /// </summary>
        /// <param name="currentLevel">Table selector</param>
        private void RenderColGroup(Level currentLevel)
        {
            // All three levels currently get the same colgroup class; an unknown level gets an
            // empty class.
            string sgnColGroup;
            switch (currentLevel)
            {
                case Level.One:
                    sgnColGroup = @"sgnColGrp";
                    break;
                case Level.Two:
                    sgnColGroup = @"sgnColGrp";
                    break;
                case Level.Three:
                    sgnColGroup = @"sgnColGrp";
                    break;
                default:
                    sgnColGroup = "";
                    break;
            }

            _htmlStringBuilder.Append(@"<colgroup class=""");
            _htmlStringBuilder.Append(sgnColGroup);
            _htmlStringBuilder.Append(@""" >");

            // One col per registered column is delegated to the column objects, followed by the
            // sgnCmd col for the folding cell when the next level is shown.
            RenderColGroupColumns(currentLevel);

            if (NextLevelIsVisible(currentLevel))
            {
                _htmlStringBuilder.Append(@"<col class=""sgnCmd"" />");
            }

            _htmlStringBuilder.Append(@"</colgroup>");
        }

        /// <summary>
        /// Method called by rendering mechanism
        /// </summary>
        private void RenderColGroupColumns(Level currentLevel)
        {
            // Resolves the level settings; an unknown level throws.
            NetworksGridLevel dictionary;
            switch (currentLevel)
            {
                case Level.One:
                    dictionary = Level1;
                    break;
                case Level.Two:
                    dictionary = Level2;
                    break;
                case Level.Three:
                    dictionary = Level3;
                    break;
                default:
                    throw new Exception("invalid level parameter in colgroup rendering");
            }
            // Each column writes its own col markup, keeping the colgroup aligned with the cells
            // written by DataRendering.
            foreach (NetworksGridColumn column in dictionary.ColumnsDictionary.Values)
                _htmlStringBuilder.Append(column.ColGroupRendering());
        }

        /// <summary>
        /// Method called by rendering mechanism
        /// </summary>
        /// <param name="currentLevel">Current hierarchy level number</param>
        private void RenderColHeader(Level currentLevel)
        {
            _htmlStringBuilder.Append(@"<thead>");
            _htmlStringBuilder.Append(@"<tr>");

            NetworksGridLevel dictionary;
            // The merge summary is computed before the header cells so each column can decide
            // whether it leads a spanning header or is absorbed into one.
            MergedColumnsInfo mergedLabels = EvaluateMergedColumns(currentLevel);

            switch (currentLevel)
            {
                case Level.One:
                    dictionary = Level1;
                    break;
                case Level.Two:
                    dictionary = Level2;
                    break;
                case Level.Three:
                    dictionary = Level3;
                    break;
                default:
                    throw new Exception("invalid level parameter in colgroup rendering");
            }
            foreach (NetworksGridColumn column in dictionary.ColumnsDictionary.Values)
            {
                _htmlStringBuilder.Append(column.HeaderRendering(mergedLabels));
            }

            // An empty header cell keeps the header aligned with the folding cell appended to each
            // data row.
            if (NextLevelIsVisible(currentLevel))
                _htmlStringBuilder.Append(@"<th scope=""col""></th>");

            _htmlStringBuilder.Append(@"</tr>");
            _htmlStringBuilder.Append(@"</thead>");
        }

        /// <summary>
        /// It concludes the table
        /// </summary>
        private void RenderTableFooter()
        {
            // Closes the tbody and table opened by RenderTableHeader.
            _htmlStringBuilder.Append(@"</tbody>");
            _htmlStringBuilder.Append(@"</table>");
        }

        /// <summary>
        /// Rebuilds form state for the given networks only, reading each field by a name made of a
        /// prefix plus the object's Id. maxLevel limits depth: 1 reads networks only, 2 adds
        /// devices, and 3 or more adds resources.
        /// </summary>
        public static NetworksGridPostedSiteInfo LoadPostedItems(HttpRequest request, IList<NetworksGridNetworkDTO> networksToSearchInPostedData, byte maxLevel)
        {
            NetworksGridPostedSiteInfo postedData = new NetworksGridPostedSiteInfo();

            NetworksGridPostedNetworkInfo postedNetwork;
            NetworksGridPostedDeviceInfo postedDevice;
            NetworksGridPostedResourceInfo postedResource;
            int postedInt;
            Int16 postedShort;


            foreach (NetworksGridNetworkDTO network in networksToSearchInPostedData)
            {
                postedNetwork = new NetworksGridPostedNetworkInfo();
                postedNetwork.Id = network.Id;
                postedNetwork.Selected = false;
                // A network counts as selected if its checkbox posted "on" or if the shared radio
                // group posted its value. For example, for Id 7 either chkifc_7 = on or radifc =
                // radifc7.
                if ((request.Form.Get("chkifc_" + network.Id) ?? "") == "on") postedNetwork.Selected = true;
                if ((request.Form.Get("radifc") ?? "") == ("radifc" + postedNetwork.Id)) postedNetwork.Selected = true;

                // Missing or non-numeric fields become 0 through the parsers, and the integer is
                // cast straight to the fieldbus enum.
                postedInt = ParseInt32(request, "fieldbusifc" + network.Id);
                postedNetwork.FieldBus = (FieldBusCommunicationSettings)postedInt;

                // These four values are what StartFamily, StartAddress, EndFamily and EndAddress
                // return when KeepPostedData is on.
                postedShort = ParseInt16(request, "startfamilyifc" + network.Id);
                postedNetwork.StartFamily = postedShort;

                postedShort = ParseInt16(request, "startaddressifc" + network.Id);
                postedNetwork.StartAddress = postedShort;

                postedShort = ParseInt16(request, "endfamilyifc" + network.Id);
                postedNetwork.EndFamily = postedShort;

                postedShort = ParseInt16(request, "endaddressifc" + network.Id);
                postedNetwork.EndAddress = postedShort;

                if (maxLevel > (byte)1)
                {
                    // Devices are taken from the DTO list, not from the form, so only devices
                    // already known to the network are recorded.
                    foreach (NetworksGridDeviceDTO device in network.Devices)
                    {
                        postedDevice = new NetworksGridPostedDeviceInfo();
                        postedDevice.Id = device.Id;
                        postedDevice.Selected = false;
                        // Same checkbox or radio rule as networks, using the chkdev_ and raddev
                        // names.
                        if ((request.Form.Get("chkdev_" + device.Id) ?? "") == "on") postedDevice.Selected = true;
                        if ((request.Form.Get("raddev") ?? "") == ("raddev" + postedDevice.Id)) postedDevice.Selected = true;

                        postedInt = ParseInt32(request, "fieldbusdev" + device.Id);
                        postedDevice.FieldBus = postedInt;

                        // Missing name fields are stored as empty strings, which DeviceName and
                        // DeviceShortName then return instead of the logical names.
                        postedDevice.Name = request.Form.Get("descriptiondev" + device.Id) ?? "";

                        postedDevice.ShortName = request.Form.Get("shortdescriptiondev" + device.Id) ?? "";
                        if (maxLevel > (byte)2)
                        {
                            foreach (NetworksGridResourceDTO resource in device.Resources)
                            {
                                // The resource record is created from the DTO's code and type,
                                // then filled with its selection, names and delay from the form.
                                postedResource = new NetworksGridPostedResourceInfo(resource.ResourceCode, resource.ResourceType);
                                postedResource.Id = resource.Id;
                                postedResource.Selected = false;
                                if ((request.Form.Get("chkres_" + resource.Id) ?? "") == "on") postedResource.Selected = true;
                                if ((request.Form.Get("radres") ?? "") == ("radres" + postedResource.Id)) postedResource.Selected = true;

                                postedResource.Name = request.Form.Get("descriptionres" + resource.Id) ?? "";

                                postedResource.ShortName = request.Form.Get("shortdescriptionres" + resource.Id) ?? "";

                                // The delay is read as Int32, so an out-of-range value such as
                                // 3000000000 is stored as int.MaxValue.
                                postedInt = ParseInt32(request, "delayres" + resource.Id);
                                postedResource.Delay = postedInt;

                                postedDevice.PostedResources.Add(postedResource);
                            }
                        }
                        postedNetwork.PostedDevices.Add(postedDevice);
                    }
                }
                // Every network in the input list gets an entry, selected or not, so the per-Id
                // lookups later find it.
                postedData.PostedNetworks.Add(postedNetwork);
            }
            return postedData;
        }

        /// <summary>
        /// Returns 0 for a missing, empty or non-numeric field and int.MaxValue when the text is
        /// numeric but outside the Int32 range.
        /// </summary>
        private static int ParseInt32(HttpRequest request, string controlName)
        {
            object postedValue = request.Form.Get(controlName);
            // The empty-length check sends "" to 0 without throwing.
            if (postedValue != null && ((string)postedValue).Length > 0)
            {
                try
                {
                    return int.Parse(postedValue.ToString() ?? "0");
                }
                catch (OverflowException)
                {
                    return int.MaxValue;
                }
                catch (FormatException)
                {
                    return 0;
                }
            }
            else
                return 0;
        }
        /// <summary>
        /// Int16 twin of ParseInt32. For example, "40000" returns 32767, "abc" returns 0, and a
        /// missing field returns 0.
        /// </summary>
        private static Int16 ParseInt16(HttpRequest request, string controlName)
        {
            object postedValue = request.Form.Get(controlName);
            if (postedValue != null && ((string)postedValue).Length > 0)
            {
                try
                {
                    return Int16.Parse(postedValue.ToString() ?? "0");
                }
                catch (OverflowException)
                {
                    return Int16.MaxValue;
                }
                catch (FormatException)
                {
                    return 0;
                }
            }
            else
                return 0;
        }
    }
}
