/*
 * Renders a localized toolbar of link buttons and turns their clicks into typed events for the
 * hosting page. The host sets the boolean visibility properties, which only fill private fields.
 * On each Page_Load, SetButtonVisibility copies those fields onto the buttons and SetLabels fills
 * the button texts from the dictionary for the session culture. A click reaches
 * ilbButton_LinkButtonClick, which maps the button ID to a ToolbarButtonType and raises
 * ButtonClick with that type and the ID. SetButtonEnabled and IsButtonEnabled go the other way,
 * from a ToolbarButtonType to its button through getLinkButton.
 */
namespace Ixvoto.Presentation.Web
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Ixvoto.BusinessObjects;
    using Ixvoto.Dictionary;
    using Ixvoto.Business;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Enums;
    using Ixvoto.Common;

    #region ToolBar

    /// <summary>
    /// ToolBar class.
    /// </summary>
    public class ToolBar : WebUserControl
    {
        #region attributes

        /// <summary>
        /// Each LinkButton field is bound to the control with the same ID in the .ascx markup, and
        /// ilbButton_LinkButtonClick depends on those IDs matching the string cases it switches on.
        /// </summary>
        protected LinkButton ilbBack;
        protected LinkButton ilbExport;
        protected LinkButton ilbChartCfg;
        protected LinkButton ilbSelectAll;
        protected LinkButton ilbUnselectAll;
        protected LinkButton ilbDataSheet;
        protected LinkButton ilbAdd;
        protected LinkButton ilbDelete;
        protected LinkButton ilbEdit;
        /// <summary>
        /// When clicked, this button raises EditRecord, the same type that ilbEdit raises.
        /// </summary>
        protected LinkButton ilbEditPage;
        protected LinkButton ilbOpenLayoutDesigner;
        protected LinkButton ilbDuplicate;
        protected LinkButton ilbSave;
        protected LinkButton ilbCancel;
        protected LinkButton ilbGridExpandAll;
        protected LinkButton ilbGridCollapseAll;
        protected LinkButton ilbGridSave;
        protected LinkButton ilbGridCancel;
        protected LinkButton ilbGridReset;
        protected LinkButton ilbGridManageInterfaces;
        protected LinkButton ilbGridApplyTemplate;
        protected LinkButton ilbGridManageTemplates;
        protected LinkButton ilbExecuteCommand;
        protected LinkButton ilbPrint;
        protected LinkButton ilbConfirmAlarms;
        protected LinkButton ilbRvdMaximize;
        protected LinkButton ilbRvdMinimize;
        /// <summary>
        /// The seven layout buttons share the single _layoutVisible flag, and each raises its own
        /// Layout type when clicked.
        /// </summary>
        protected LinkButton ilbLayoutMaximize;
        protected LinkButton ilbLayoutMinimize;
        protected LinkButton ilbLayoutFitObject;
        protected LinkButton ilbLayoutDuplicate;
        protected LinkButton ilbLayoutDelete;
        protected LinkButton ilbLayoutSave;
        protected LinkButton ilbLayoutCancel;
        protected LinkButton ilbRestoreDatabase;
        protected LinkButton ilbCopyFromDefault;
        protected LinkButton ilbCopyFromDevice;
        protected LinkButton ilbRead;
        protected LinkButton ilbWrite;
        protected LinkButton ilbSaveData;
        protected LinkButton ilbLoadData;
        protected LinkButton ilbNext;

        // Toolbar allowed commands for the actual table/page.
        private bool _nextVisible;
        /// <summary>
        /// These flags are read only by SetButtonVisibility during Page_Load. A new control
        /// instance starts with all of them false, so any group the host does not set again on a
        /// request is hidden on that request.
        /// </summary>
        private bool _backVisible;
        private bool _printVisible;
        /// <summary>
        /// The grid filter, editing and exploration flags have setters only, so callers cannot read
        /// their values back.
        /// </summary>
        private bool _gridFilterVisible;
        private bool _gridEditingVisible;
        private bool _gridExplorationVisible;
        private bool _pageEditCommandVisible;
        private bool _recordEditCommandsVisible;
        /// <summary>
        /// Drives Read, Write, Save data and Load data, and also drives the two copy buttons under
        /// one manager type.
        /// </summary>
        private bool _parametersCommandsVisible;
        private bool _exportVisible;
        private bool _selectionCommandsVisible;
        private bool _chartCommandsVisible;
        private bool _executeCommandsVisible;
        private bool _dataSheetVisible;
        private bool _gridManageInterfacesVisible;
        private bool _gridTemplatesVisible;
        /// <summary>
        /// Maximize and minimize receive this same value, so both buttons show or both hide.
        /// </summary>
        private bool _rvdVisible;
        private bool _confirmAlarmsVisible;
        private bool _duplicateVisible;
        private bool _openLayoutDesignerVisible;
        private bool _layoutVisible;
        private bool _restoreVisible;
        /// <summary>
        /// The four single-command Hidden flags work the opposite way to the Visible flags. True
        /// removes one button that _parametersCommandsVisible would otherwise show, and false
        /// leaves that button to the group flag.
        /// </summary>
        private bool _singleCommandWriteHidden;
        private bool _singleCommandReadHidden;
        private bool _singleCommandSaveDataHidden;
        private bool _singleCommandLoadDataHidden;

        /// <summary>
        /// Use Hide Since Read Single Command Is Hidden For Read Only User
        /// </summary>
        public bool SingleCommandLoadDataHidden
        {
            // Setting this to true hides only ilbLoadData. When ParametersCommandsVisible is
            // false, the button is hidden whatever this flag says.
            get { return _singleCommandLoadDataHidden; }
            set { _singleCommandLoadDataHidden = value; }
        }

        /// <summary>
        /// Use Hide Since Read Single Command Is Hidden For Read Only User
        /// </summary>
        public bool SingleCommandSaveDataHidden
        {
            get { return _singleCommandSaveDataHidden; }
            set { _singleCommandSaveDataHidden = value; }
        }

        /// <summary>
        /// Use Hide Since Read Single Command Is Hidden For Read Only User
        /// </summary>
        public bool SingleCommandReadHidden
        {
            get { return _singleCommandReadHidden; }
            set { _singleCommandReadHidden = value; }
        }

        /// <summary>
        /// Use Hide Since Write Single Command Is Hidden For Read Only User
        /// </summary>
        public bool SingleCommandWriteHidden
        {
            // Setting this to true hides only ilbWrite. Read, Save data and Load data still follow
            // the group flag and their own Hidden flags.
            get { return _singleCommandWriteHidden; }
            set { _singleCommandWriteHidden = value; }
        }

        /// <summary>
        /// Set if Layout save/cancel are visible
        /// </summary>
        public bool LayoutVisible
        {
            // Covers all seven layout buttons (maximize, minimize, fit object, duplicate, delete,
            // save and cancel), not only save and cancel.
            get { return _layoutVisible; }
            set { _layoutVisible = value; }
        }

        /// <summary>
        /// Set if duplicate item  is visible
        /// </summary>
        public bool  DuplicateVisible
        {
            // Controls only ilbDuplicate. ilbLayoutDuplicate follows LayoutVisible instead.
            get { return _duplicateVisible; }
            set { _duplicateVisible = value; }
        }

        /// <summary>
        /// True if Layout Designer button is visible
        /// </summary>
        public bool OpenLayoutDesignerVisible
        {
            get { return _openLayoutDesignerVisible; }
            set { _openLayoutDesignerVisible = value; }
        }
  
        /// <summary>
        /// The delegate containing the function to call when a button on
        /// the toolbar is pressed.
        /// </summary>
        public event ButtonClickEventHandler ButtonClick;

        #endregion attributes

        #region properties

        private string _dataSheetImgURL;

        public string DataSheetImgURL
        {
            get { return _dataSheetImgURL; }
            set { _dataSheetImgURL = value; }
        }

        /// <summary>
        /// Set/get if navigation Next buttons are visible.
        /// </summary>
        public bool NextVisible
        {
            // Only ilbNext depends on this flag.
            get { return _nextVisible; }
            set { _nextVisible = value; }
        }

        /// <summary>
        /// Set/get if navigation Back buttons are visible.
        /// </summary>
        public bool BackVisible
        {
            get { return _backVisible; }
            set { _backVisible = value; }
        }

        /// <summary>
        /// Set/get if the print button is visible.
        /// </summary>
        public bool PrintVisible
        {
            get { return _printVisible; }
            set { _printVisible = value; }
        }

        /// <summary>
        /// Set/get if the export button is visible.
        /// </summary>
        public bool ExportVisible
        {
            get { return _exportVisible; }
            set { _exportVisible = value; }
        }

        /// <summary>
        /// Set/get if the chart configuration button is visible.
        /// </summary>
        public bool ChartCommandsVisible
        {
            get { return _chartCommandsVisible; }
            set { _chartCommandsVisible = value; }
        }


        /// <summary>
        /// Set/get if the execute command button is visible.
        /// </summary>
        public bool ExecuteCommandsVisible
        {
            get { return _executeCommandsVisible; }
            set { _executeCommandsVisible = value; }
        }


        /// <summary>
        /// Set/get if the select all buttons are visible.
        /// </summary>
        public bool SelectionCommandsVisible
        {
            // Select all and unselect all always take this same value, so they appear and
            // disappear together.
            get { return _selectionCommandsVisible; }
            set { _selectionCommandsVisible = value; }
        }

        /// <summary>
        /// Set/get if the parameters-related buttons are visible.
        /// </summary>
        public bool ParametersCommandsVisible
        {
            // Shows Read, Write, Save data and Load data, each still subject to its own Hidden
            // flag. Copy from default and copy from device follow this flag only when
            // SupervisorManager.Type is the manager type tested in SetButtonVisibility; under any
            // other type they are forced hidden.
            get { return _parametersCommandsVisible; }
            set { _parametersCommandsVisible = value; }
        }

        /// <summary>
        /// Set/get if the data sheet button is visible.
        /// </summary>
        public bool DataSheetVisible
        {
            get { return _dataSheetVisible; }
            set { _dataSheetVisible = value; }
        }

        /// <summary>
        /// Set/get if the record edit commands are visible.
        /// </summary>
        public bool RecordEditCommandsVisible
        {
            // Governs Add and Delete together. Edit is driven by PageEditCommandsVisible instead.
            get { return _recordEditCommandsVisible; }
            set { _recordEditCommandsVisible = value; }
        }

        /// <summary>
        /// Set/get if the page edit commands are visible.
        /// </summary>
        public bool PageEditCommandsVisible
        {
            // Governs ilbEdit, ilbSave and ilbCancel as one group.
            get { return _pageEditCommandVisible; }
            set { _pageEditCommandVisible = value; }
        }

        /// <summary>
        /// Set if the grid expand/collapse commands are visible.
        /// </summary>
        public bool GridExplorationVisible
        {
            // Drives both expand all and collapse all.
            set { _gridExplorationVisible = value; }
        }

        /// <summary>
        /// Set if the grid edit buttons are visible.
        /// </summary>
        public bool GridEditingVisible
        {
            // Drives grid save and grid cancel together.
            set { _gridEditingVisible = value; }
        }

        /// <summary>
        /// Set if the grid filter buttons are visible.
        /// </summary>
        public bool GridFilterVisible
        {
            // Drives only the grid reset button.
            set { _gridFilterVisible = value; }
        }

        /// <summary>
        /// Set/get if the grid manage interfaces button is visible.
        /// </summary>
        public bool GridManageInterfacesVisible
        {
            // Takes effect only under the manager type tested in SetButtonVisibility. Under any
            // other type, the manage interfaces button is forced hidden.
            get { return _gridManageInterfacesVisible; }
            set { _gridManageInterfacesVisible = value; }
        }

        /// <summary>
        /// Set/get if the grid apply template or manage Template buttons are visible.
        /// </summary>
        public bool GridTemplatesVisible
        {
            // Used only outside the manager type tested in SetButtonVisibility, where it drives
            // apply template and manage templates together. Under that type, manage templates is
            // forced hidden and this flag is not read.
            get { return _gridTemplatesVisible; }
            set { _gridTemplatesVisible = value; }
        }

        /// <summary>
        /// Set/get if the maximize rvd window button is visible or the minimize rvd window button.
        /// </summary>
        public bool RvdVisible
        {
            // Both RVD buttons receive this one value, so a true value shows maximize and minimize
            // at the same time.
            get { return _rvdVisible; }
            set { _rvdVisible = value; }
        }

        /// <summary>
        /// Set/get if the confirm alarm button is visible.
        /// </summary>
        public bool ConfirmAlarmsVisible
        {
            get { return _confirmAlarmsVisible; }
            set { _confirmAlarmsVisible = value; }
        }

        /// <summary>
        /// Set/get if the restore db button is visible.
        /// </summary>
        public bool RestoreVisible
        {
            get { return _restoreVisible; }
            set { _restoreVisible = value; }
        }

        #endregion properties

        #region functions

        /// <summary>
        /// Maps a ToolbarButtonType to its button field. Save and Load resolve to ilbSaveData and
        /// ilbLoadData, while SavePage and CancelPage resolve to ilbSave and ilbCancel. Types
        /// without a case, such as None and the Layout types, fall through to null.
        /// </summary>
        private LinkButton getLinkButton(ToolbarButtonType buttonType)
        {
            // Associate the link button.

            switch (buttonType)
            {
                case ToolbarButtonType.Back:
                    return ilbBack;
                case ToolbarButtonType.Next:
                    return ilbNext;
                case ToolbarButtonType.ChartCfg:
                    return ilbChartCfg;
                case ToolbarButtonType.Export:
                    return ilbExport;
                case ToolbarButtonType.Print:
                    return ilbPrint;
                case ToolbarButtonType.ExecuteCommand:
                    return ilbExecuteCommand;
                case ToolbarButtonType.SelectAll:
                    return ilbSelectAll;
                case ToolbarButtonType.UnselectAll:
                    return ilbUnselectAll;
                case ToolbarButtonType.CopyFromDefault:
                    return ilbCopyFromDefault;
                case ToolbarButtonType.CopyFromDevice:
                    return ilbCopyFromDevice;
                case ToolbarButtonType.Read:
                    return ilbRead;
                case ToolbarButtonType.Write:
                    return ilbWrite;
                case ToolbarButtonType.Save:
                    return ilbSaveData;
                case ToolbarButtonType.Load:
                    return ilbLoadData;
                case ToolbarButtonType.DataSheet:
                    return ilbDataSheet;
                case ToolbarButtonType.AddRecord:
                    return ilbAdd;
                case ToolbarButtonType.DeleteRecord:
                    return ilbDelete;
                case ToolbarButtonType.EditRecord:
                    return ilbEdit;
                case ToolbarButtonType.SavePage:
                    return ilbSave;
                case ToolbarButtonType.CancelPage:
                    return ilbCancel;
                case ToolbarButtonType.GridExpandAll:
                    return ilbGridExpandAll;
                case ToolbarButtonType.GridCollapseAll:
                    return ilbGridCollapseAll;
                case ToolbarButtonType.GridCancel:
                    return ilbGridCancel;
                case ToolbarButtonType.GridSave:
                    return ilbGridSave;
                case ToolbarButtonType.GridReset:
                    return ilbGridReset;
                case ToolbarButtonType.GridManageInterfaces:
                    return ilbGridManageInterfaces;
                case ToolbarButtonType.GridApplyTemplate:
                    return ilbGridApplyTemplate;
                case ToolbarButtonType.GridManageTemplates:
                    return ilbGridManageTemplates;
                case ToolbarButtonType.RvdMaximize:
                    return ilbRvdMaximize;
                case ToolbarButtonType.RvdMinimize:
                    return ilbRvdMinimize;
                case ToolbarButtonType.ConfirmAlarms:
                    return ilbConfirmAlarms;
                case ToolbarButtonType.Duplicate:
                    return ilbDuplicate;
                case ToolbarButtonType.OpenLayoutDesigner:
                    return ilbOpenLayoutDesigner;
                case ToolbarButtonType.RestoreDatabase:
                    return ilbRestoreDatabase;
            }

            // Both callers below use this result directly, so a null here surfaces in them as a
            // NullReferenceException.
            return null;
        }

        /// <summary>
        /// Precondition: buttonType must have a case in getLinkButton. Enabled is independent of
        /// visibility, so a button can be enabled while SetButtonVisibility hides it. WebControl
        /// keeps Enabled in view state, so the value set here carries across postbacks while view
        /// state is on, unlike the visibility flags, which are reapplied on every load.
        /// </summary>
        public void SetButtonEnabled(ToolbarButtonType buttonType, bool enabled)
        {
            LinkButton lb = getLinkButton(buttonType);

            // Throws NullReferenceException when getLinkButton returned null for an unmapped type.
            lb.Enabled = enabled;
        }

        /// <summary>
        /// Reports the button's current Enabled value, which may come from the markup, an earlier
        /// SetButtonEnabled call or view state. The same mapping precondition as SetButtonEnabled
        /// applies.
        /// </summary>
        public bool IsButtonEnabled(ToolbarButtonType buttonType)
        {
            LinkButton lb = getLinkButton(buttonType);

            return lb.Enabled;
        }

        #region event-driven

        /// <summary>
        /// Runs on every request, postbacks included, so visibility and texts are recomputed each
        /// time from the current flags and session culture. The page's Load fires before its child
        /// controls' Load, so flags a host sets in its own Page_Load arrive in time. Flags set
        /// later, for example in a ButtonClick handler, are not applied until a later request sets
        /// them again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Visibility and labels are independent of each other, so texts are assigned even to
            // buttons that end up hidden.
            SetButtonVisibility();
            SetLabels();
        }

        #endregion event-driven

        /// <summary>
        /// Sets the visibilities of the command buttons.
        /// </summary>
        private void SetButtonVisibility()
        {
            // Each flag overwrites the Visible value of its buttons, so whatever the markup or
            // view state held for these buttons is replaced on every load.
            ilbNext.Visible = _nextVisible;
            ilbBack.Visible = _backVisible;
            ilbPrint.Visible = _printVisible;
            ilbExport.Visible = _exportVisible;
            ilbChartCfg.Visible = _chartCommandsVisible;
            ilbExecuteCommand.Visible = _executeCommandsVisible;
            // A C# chained assignment evaluates right to left and gives every button in the chain
            // the same value.
            ilbSelectAll.Visible = ilbUnselectAll.Visible = _selectionCommandsVisible;

            // Some buttons depend on the supervisor manager type. Under the type tested here, the
            // copy buttons and manage interfaces follow their flags and manage templates is forced
            // hidden. Under any other type, templates follow _gridTemplatesVisible and the copy
            // and interface buttons are forced hidden.
            if (SupervisorManager.Type == ManagerType.Scheduler2000)
            {
                ilbCopyFromDefault.Visible = ilbCopyFromDevice.Visible = _parametersCommandsVisible;
                ilbGridManageInterfaces.Visible = _gridManageInterfacesVisible;
                ilbGridManageTemplates.Visible = false;
            }
            else
            {
                ilbGridManageTemplates.Visible = ilbGridApplyTemplate.Visible = _gridTemplatesVisible;
                ilbCopyFromDefault.Visible = ilbCopyFromDevice.Visible = false;    
                ilbGridManageInterfaces.Visible = false;
            }

            // The four parameter buttons first take the group flag, and the Hidden checks below
            // can only switch one off afterwards, so those checks must stay after this line.
            // Example: group flag true and _singleCommandWriteHidden true give Read, Save data and
            // Load data visible and Write hidden. With the group flag false, all four are hidden
            // whatever the Hidden flags hold.
            ilbLoadData.Visible = ilbSaveData.Visible = ilbWrite.Visible = ilbRead.Visible = _parametersCommandsVisible;
            if ( _singleCommandReadHidden )
            {
                ilbRead.Visible = false;
            }
            if ( _singleCommandWriteHidden )
            {
                ilbWrite.Visible = false;
            }
            if (_singleCommandSaveDataHidden)
            {
                ilbSaveData.Visible = false;
            }
            if (_singleCommandLoadDataHidden)
            {
                ilbLoadData.Visible = false;
            }

            ilbDataSheet.Visible = _dataSheetVisible;
            // Add and Delete share one flag, and Edit, Cancel and Save share another.
            ilbDelete.Visible = ilbAdd.Visible = _recordEditCommandsVisible;
            ilbEdit.Visible = ilbCancel.Visible = ilbSave.Visible = _pageEditCommandVisible;
            ilbGridExpandAll.Visible = ilbGridCollapseAll.Visible = _gridExplorationVisible;
            // Grid save and grid cancel share one flag, while grid reset follows the separate
            // filter flag.
            ilbGridCancel.Visible = ilbGridSave.Visible = _gridEditingVisible;
            ilbGridReset.Visible = _gridFilterVisible;
            ilbConfirmAlarms.Visible = _confirmAlarmsVisible;
            ilbRvdMaximize.Visible = ilbRvdMinimize.Visible = _rvdVisible;

            // SPR#2160 - New user interface.
            ilbDuplicate.Visible = _duplicateVisible;

            ilbOpenLayoutDesigner.Visible = _openLayoutDesignerVisible;

            // One flag sets all seven layout buttons through a single chained assignment.
            ilbLayoutMaximize.Visible = ilbLayoutMinimize.Visible
                = ilbLayoutFitObject.Visible = ilbLayoutDuplicate.Visible
                                               = ilbLayoutDelete.Visible = ilbLayoutSave.Visible
                                                                         = ilbLayoutCancel.Visible = _layoutVisible;

            ilbRestoreDatabase.Visible = _restoreVisible;
        }

        /// <summary>
        /// Shared click handler that identifies the button by its server ID rather than by
        /// reference. If a button's ID in the markup does not match a case below, the event still
        /// fires, but with None. When nothing is subscribed to ButtonClick, the handler does
        /// nothing, not even the cast of sender.
        /// </summary>
        public void ilbButton_LinkButtonClick(object sender, EventArgs e)
        {
            if (ButtonClick != null)
            {
                // sender must be a LinkButton; any other control routed to this handler throws
                // InvalidCastException here.
                LinkButton lb = (LinkButton)sender;
                // Stays None for an ID with no case below, and the event is still raised with that
                // value.
                ToolbarButtonType buttonType = ToolbarButtonType.None;

                switch (lb.ID)
                {
                    case "ilbBack":
                        buttonType = ToolbarButtonType.Back;
                        break;
                    case "ilbNext":
                        buttonType = ToolbarButtonType.Next;
                        break;
                    case "ilbChartCfg":
                        buttonType = ToolbarButtonType.ChartCfg;
                        break;
                    case "ilbExport":
                        buttonType = ToolbarButtonType.Export;
                        break;
                    case "ilbPrint":
                        buttonType = ToolbarButtonType.Print;
                        break;
                    case "ilbExecuteCommand":
                        buttonType = ToolbarButtonType.ExecuteCommand;
                        break;
                    case "ilbSelectAll":
                        buttonType = ToolbarButtonType.SelectAll;
                        break;
                    case "ilbUnselectAll":
                        buttonType = ToolbarButtonType.UnselectAll;
                        break;
                    case "ilbCopyFromDefault":
                        buttonType = ToolbarButtonType.CopyFromDefault;
                        break;
                    case "ilbCopyFromDevice":
                        buttonType = ToolbarButtonType.CopyFromDevice;
                        break;
                    case "ilbRead":
                        buttonType = ToolbarButtonType.Read;
                        break;
                    case "ilbWrite":
                        buttonType = ToolbarButtonType.Write;
                        break;
                    // ilbSaveData and ilbLoadData map to Save and Load, while ilbSave maps to
                    // SavePage, so the data buttons and the page buttons arrive as distinct types.
                    case "ilbSaveData":
                        buttonType = ToolbarButtonType.Save;
                        break;
                    case "ilbLoadData":
                        buttonType = ToolbarButtonType.Load;
                        break;
                    case "ilbDataSheet":
                        buttonType = ToolbarButtonType.DataSheet;
                        break;
                    case "ilbAdd":
                        buttonType = ToolbarButtonType.AddRecord;
                        break;
                    case "ilbDelete":
                        buttonType = ToolbarButtonType.DeleteRecord;
                        break;
                    case "ilbEdit":
                        buttonType = ToolbarButtonType.EditRecord;
                        break;
                    case "ilbSave":
                        buttonType = ToolbarButtonType.SavePage;
                        break;
                    case "ilbCancel":
                        buttonType = ToolbarButtonType.CancelPage;
                        break;
                    // ilbEditPage raises EditRecord, the same type as ilbEdit, so handlers can
                    // tell the two apart only by the ID carried in ToolbarEventArgs.
                    case "ilbEditPage":
                        buttonType = ToolbarButtonType.EditRecord;
                        break;
                    case "ilbGridExpandAll":
                        buttonType = ToolbarButtonType.GridExpandAll;
                        break;
                    case "ilbGridCollapseAll":
                        buttonType = ToolbarButtonType.GridCollapseAll;
                        break;
                    case "ilbGridCancel":
                        buttonType = ToolbarButtonType.GridCancel;
                        break;
                    case "ilbGridSave":
                        buttonType = ToolbarButtonType.GridSave;
                        break;
                    case "ilbGridReset":
                        buttonType = ToolbarButtonType.GridReset;
                        break;
                    case "ilbGridManageInterfaces":
                        buttonType = ToolbarButtonType.GridManageInterfaces;
                        break;
                    case "ilbGridApplyTemplate":
                        buttonType = ToolbarButtonType.GridApplyTemplate;
                        break;
                    case "ilbGridManageTemplates":
                        buttonType = ToolbarButtonType.GridManageTemplates;
                        break;
                    case "ilbConfirmAlarms":
                        buttonType = ToolbarButtonType.ConfirmAlarms;
                        break;
                    case "ilbRvdMaximize":
                        buttonType = ToolbarButtonType.RvdMaximize;
                        break;
                    case "ilbRvdMinimize":
                        buttonType = ToolbarButtonType.RvdMinimize;
                        break;
                    case "ilbDuplicate":
                        buttonType = ToolbarButtonType.Duplicate;
                        break;
                    case "ilbLayoutMaximize":
                        buttonType = ToolbarButtonType.LayoutMaximize;
                        break;
                    case "ilbLayoutMinimize":
                        buttonType = ToolbarButtonType.LayoutMinimize;
                        break;
                    case "ilbLayoutDuplicate":
                        buttonType = ToolbarButtonType.LayoutDuplicate;
                        break;
                    case "ilbLayoutDelete":
                        buttonType = ToolbarButtonType.LayoutDelete;
                        break;
                    case "ilbLayoutSave":
                        buttonType = ToolbarButtonType.LayoutSave;
                        break;
                    case "ilbLayoutCancel":
                        buttonType = ToolbarButtonType.LayoutCancel;
                        break;
                    case "ilbLayoutFitObject":
                        buttonType = ToolbarButtonType.LayoutFitObject;
                        break;
                    case "ilbRestoreDatabase":
                        buttonType = ToolbarButtonType.RestoreDatabase;
                        break;
                    case "ilbOpenLayoutDesigner":
                        buttonType = ToolbarButtonType.OpenLayoutDesigner;
                        break;
                }

                // The raw ID is passed along with the type so that subscribers can distinguish
                // buttons that share a type or that arrive as None.
                ButtonClick(this, new ToolbarEventArgs(buttonType, lb.ID));
            }
        }

        #region faces

        /// <summary>
        /// Sets the images on the toolbar.
        /// </summary>
        protected override void SetImages()
        {
        }

        /// <summary>
        /// Sets the texts of labels and titles of the toolbar.
        /// </summary>
        protected override void SetLabels()
        {
            // Each text is looked up by session culture, dictionary category (Word or Sentence)
            // and item number. Every enum cast here is paired with its matching category: Word
            // with DictionaryWordItem and Sentence with DictionarySentenceItem. Changing one
            // without the other would look up the item number in the wrong list.
            ilbBack.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Back);
            ilbNext.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Next);
            ilbPrint.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.PrintAndExport);
            ilbExport.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ExportSynoptic);
            ilbChartCfg.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ConfigureTrend);
            ilbSelectAll.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.SelectAll);
            ilbUnselectAll.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.UnselectAll);
            ilbExecuteCommand.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ExecuteCommand);
            ilbCopyFromDefault.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.CopyFromDefault);
            ilbCopyFromDevice.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.CopyFromDevice);
            ilbRead.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Read);
            ilbWrite.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Write);
            ilbSaveData.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Save);
            ilbLoadData.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Load);
            ilbDataSheet.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.DataSheet);
            ilbAdd.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.New);
            ilbEdit.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Edit);
            ilbDelete.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Delete);
            // Delete is the only button here that also receives a tooltip.
            ilbDelete.ToolTip = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.SelectedRow);
            ilbSave.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Save);
            ilbCancel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Cancel);

            // Some lines pass a raw number instead of an enum member, and those numbers are looked
            // up in the Sentence category the same way.
            ilbEditPage.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, 1313);
            ilbGridExpandAll.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ExpandAll);
            ilbGridCollapseAll.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.CollapseAll);
            // Grid cancel and grid save reuse the same Word items as the page cancel and save
            // buttons.
            ilbGridCancel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Cancel);
            ilbGridSave.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Save);
            ilbGridReset.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Reset);
            ilbGridManageInterfaces.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ManageInterfaces);
            ilbGridApplyTemplate.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ApplyTemplate);
            ilbGridManageTemplates.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ManageTemplates);
            ilbDuplicate.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Duplicate);
            ilbOpenLayoutDesigner.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, 1241);
            ilbConfirmAlarms.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.ConfirmAlarms);
            ilbRvdMaximize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Maximize);
            ilbRvdMinimize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Minimize);

            //
            // Layout
            //
            ilbLayoutMaximize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Maximize);
            // The layout maximize, minimize, duplicate and delete buttons reuse the same Sentence
            // items as their RVD and record counterparts.
            ilbLayoutMinimize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Minimize);
            ilbLayoutDuplicate.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Duplicate);
            ilbLayoutDelete.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, (int)DictionarySentenceItem.Delete);
            ilbLayoutSave.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Save);
            // Layout cancel is labelled with the Back word rather than Cancel, so its caption
            // matches ilbBack.
            ilbLayoutCancel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Word, (int)DictionaryWordItem.Back);
            ilbLayoutFitObject.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, 1265);

            // This text is resolved in the Sentence category through a DictionaryConstants value
            // instead of an enum cast.
            ilbRestoreDatabase.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryFacade.Sentence, DictionaryConstants.RESTORE_1);
            
        }

        #endregion faces

        #endregion functions
    }
    #endregion ToolBar
}
