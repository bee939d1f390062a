/*
 * Renders the plant configuration held in the session table "ArchivePlantConfigurationResources"
 * as an outer grid of instruments, each expanding into an inner grid of its resources with a
 * checkbox and a color field. Page_Load picks the selected resources: from the
 * "ArchiveHistoricalData" session profile on the first request or in real-time mode, otherwise
 * from the posted checkboxes and hidden color fields. ManageTable_SelectedOnly narrows the table
 * to those resources when any exist and calls LoadPlantCfg, which adds display columns, builds one
 * master row per instrument and binds. Each instrument row binds its resources through a filtered
 * view, and each resource row writes the form fields that GetSelectedResources parses on the next
 * postback.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.Renvora.Business;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Dictionary;
using System.Drawing;
using System.Collections.Generic;
using Ixvoto.Enums;
using Ixvoto.Renvora.Persistence;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common.BusinessObjects;

/// <summary>
/// user control to visualize the PLANT STRUCTURE
/// </summary>
public partial class UC_DataArchive_PlantView : WebUserControl {

    #region variables & constants declaration

    /// <summary>
    /// One row per instrument, built by PreparePlantHeader and bound to the outer grid gP.
    /// </summary>
    private DataTable _masterTable = null;
    /// <summary>
    /// Either the session table or a filtered copy of it; the inner grids filter its DefaultView.
    /// </summary>
    private DataTable _plantConfig = null;
    /// <summary>
    /// Extra RowFilter expression joined with AND to the instrument condition; while empty only the
    /// instrument condition applies.
    /// </summary>
    private string _filter = string.Empty;
    private const int colSelected = 2;
    /// <summary>
    /// Index of the inner-row cell that holds the color panel and its hidden field.
    /// </summary>
    private const int colColor = 1;
    private bool _checkBoxVisible = false;
    private bool _pickColorEnabled = false;
    private bool _isRealTime = false;
    #endregion

    #region Properties
    [System.ComponentModel.Category("Renvora Properties")]
    public bool IsRealTime {
        get { return _isRealTime; }
        set { _isRealTime = value; }
    }

    [System.ComponentModel.Category("Renvora Properties")]
    public Unit PanelWidth {
        get {
            return pP.Width;
        }
        set {
            pP.Width = value;
        }
    }

    [System.ComponentModel.Category("Renvora Properties")]
    public Unit PanelHeight {
        get {
            return pP.Height;
        }
        set {
            pP.Height = value;
        }
    }

    [System.ComponentModel.Category("Renvora Properties")]
    public bool CheckBoxVisible {
        get { return _checkBoxVisible; }
        set { _checkBoxVisible = value; }
    }

    [System.ComponentModel.Category("Renvora Properties")]
    public bool PickColorEnabled {
        get { return _pickColorEnabled; }
        set { _pickColorEnabled = value; }
    }
    /// <summary>
    /// Selected resources with their colors; while empty, no checkbox is checked and no filtering
    /// is done.
    /// </summary>
    private IList<ProfileResourceDTO> _resources = new List<ProfileResourceDTO>();
    #endregion

    #region page events

    protected void Page_Load(object sender, EventArgs e) {
        //register color pickers visibility
        if (PickColorEnabled) {
            string pickersScript = WebHelper.SetColorPickerVisibility();
            // The block is registered under type string and key "DisplayColorPicker", so ASP.NET
            // emits it once per page even with several instances of this control.
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "DisplayColorPicker", pickersScript);
        }

        SetImages();

        if (!Page.IsPostBack) {
            // Without the session object _resources stays empty and the full table is shown.
            if (Session["ArchiveHistoricalData"] != null) _resources = ((HistoricalDataSource)Session["ArchiveHistoricalData"]).profileDTO.Resources;
            SetLabels();
        } else {
            if (_isRealTime) {
                if (Session["ArchiveHistoricalData"] != null) _resources = ((HistoricalDataSource)Session["ArchiveHistoricalData"]).profileDTO.Resources;
            } else {
                // Non-real-time postbacks take the selection from the form fields written by the
                // inner grid rows.
                _resources = GetSelectedResources();
            }
        }
        ManageTable_SelectedOnly(_resources.Count > 0);
    }

    /// <summary>
    /// Does nothing while _plantConfig is null, as when the session table is missing. A null dt
    /// keeps the current _plantConfig, which lnbAll_Click relies on after reloading it from
    /// session.
    /// </summary>
    private void LoadPlantCfg(DataTable dt) {
        if ( _plantConfig != null) {
            if (dt !=null) {
                _plantConfig = dt;
            }
            // The two display columns are added and filled only if absent, so loading the same
            // table again does not add them twice.
            if (!_plantConfig.Columns.Contains("Spazio")) {
                _plantConfig.Columns.Add(new DataColumn("Spazio", typeof(string)));
                _plantConfig.Columns.Add(new DataColumn("ResourceImageUrl", typeof(string)));
                foreach (DataRow dr in _plantConfig.Rows) {
                    dr["Spazio"] = " ";
                    dr["ResourceImageUrl"] = StatusHelperWeb.GetResourceImageUrl(dr["ResourceType"]);
                }
            }
            PreparePlantHeader();
            gP.DataSource = _masterTable;
            gP.DataBind();
        }
    }

    /// <summary>
    /// Collapses only consecutive rows with the same ID_VirtualInstrument into one master row, so
    /// rows are expected grouped by instrument: ids 4,4,7,4 give master rows 4,7,4. Deleted rows
    /// are skipped because their fields cannot be read.
    /// </summary>
    private void PreparePlantHeader() {
        _masterTable = new DataTable();
        _masterTable.Columns.Add(new DataColumn("InstrumentId", typeof(int)));
        _masterTable.Columns.Add(new DataColumn("InstrumentName"));
        _masterTable.Columns.Add(new DataColumn("InstrImageUrl"));
        string prevKey = "-1";
        foreach (DataRow dr in _plantConfig.Rows) {

            if (!(dr.RowState == DataRowState.Deleted)) {
                string key = dr["ID_VirtualInstrument"].ToString();
                if (!key.Equals(prevKey)) {
                    DataRow newDR = _masterTable.NewRow();
                    newDR["InstrumentId"] = dr["ID_VirtualInstrument"];
                    newDR["InstrumentName"] = dr["VIName"];
                    // Every instrument starts with Device.gif; gridPlantCfg_RowDataBound changes
                    // the data item to DeviceDisabled.gif if any of its resources is selected.
                    newDR["InstrImageUrl"] = "/media/img/Networks/Devices/" + "Device.gif";
                    _masterTable.Rows.Add(newDR);
                    prevKey = key;
                }
            }
        }
    }

    protected void gridPlantCfg_PageIndexChanging(object sender, GridViewPageEventArgs e) {
        // Rebinds with the DataSource already set by LoadPlantCfg during Page_Load of the same
        // request.
        gP.PageIndex = e.NewPageIndex;
        gP.DataBind();
    }

    protected void gridPlantCfgResources_RowDataBound(object sender, GridViewRowEventArgs e) {
        if (e.Row.RowType == DataControlRowType.DataRow) {
            Literal lblCheckBox = (Literal)e.Row.FindControl("lblCheckBox");
            DataRowView dr = (DataRowView)e.Row.DataItem;
            string sResId = dr["ID_VirtualResource"].ToString();
            string visibility = string.Empty;
            if (!CheckBoxVisible) visibility = "style='display:none;'";
            // Every checkbox shares the name DeviceSelected with the resource id as value, so the
            // checked ones post as one comma-separated value; hiding them with display:none still
            // posts them.
            if (ContainsResource(sResId)) {
                lblCheckBox.Text = "<input id='DeviceSelected' type=checkbox " + visibility + " name=DeviceSelected checked=true value='" + sResId + "' />";
            } else {
                lblCheckBox.Text = "<input id='DeviceSelected' type=checkbox " + visibility + " name=DeviceSelected value='" + sResId + "' />";
            }

            // A hidden field hC_<id> is added beside the color panel, whose rel attribute carries
            // the field's client id; the field's posted value is the color GetSelectedResources
            // reads.
            var panel = (Panel)e.Row.Cells[colColor].FindControl("pC");
            var hC = new HiddenField();
            hC.ID = "hC_" + sResId;
            e.Row.Cells[colColor].Controls.Add(hC);
            panel.Attributes["rel"] = hC.ClientID;

            panel.BackColor = GetResColor(sResId);
            hC.Value = ColorTranslator.ToHtml(GetResColor(sResId));

            // For analog counters the name cell (index 3) becomes "name (unit)", and the tooltip
            // copies that cell.
            if (Convert.ToInt32(dr["ResourceType"]) == Convert.ToInt32(ResourceType.AnalogicCounter)) {
                e.Row.Cells[3].Text = dr["VRName"] + " (" + WebHelper.GetDescResourceUnit(Convert.ToInt32(dr["MeasureUnitID"])) + ")";
            }
            e.Row.ToolTip = e.Row.Cells[3].Text;
        }
    }

    private Color GetResColor(string resID) {
        // int.Parse throws on a non-numeric resource id.
        return ProfileDTO.GetResColor(_resources, int.Parse(resID));
    }

    private bool ContainsResource(string resId) {
        return ProfileDTO.ContainsResource(_resources, resId);
    }

    protected void gridPlantCfg_RowDataBound(object sender, GridViewRowEventArgs e) {
        if (e.Row.RowType == DataControlRowType.DataRow) {
            // Inner grids are bound only when ExpandAll is set; both branches of
            // ManageTable_SelectedOnly set it.
            if (gP.ExpandAll) {
                DataRowView dr = (DataRowView)e.Row.DataItem;
                ExtGridViewRow r = (ExtGridViewRow)e.Row;
                var gPR = (GridView)e.Row.FindControl("gPR");
                DataView viewForExpand = _plantConfig.DefaultView;
                // The shared DefaultView is refiltered for each instrument row, e.g.
                // "ID_VirtualInstrument=7", before binding the inner grid.
                if (_filter.Length == 0) viewForExpand.RowFilter = "ID_VirtualInstrument=" + dr["InstrumentId"];
                else viewForExpand.RowFilter = _filter + " AND ID_VirtualInstrument=" + dr["InstrumentId"];
                gPR.RowDataBound += new GridViewRowEventHandler(gridPlantCfgResources_RowDataBound);
                gPR.DataSource = viewForExpand;
                gPR.DataBind();
                if (viewForExpand.Count > 0) {
                    for (int i = 0; i < viewForExpand.Count; i++) {
                        string sResID = viewForExpand[i]["ID_VirtualResource"].ToString();
                        if (ContainsResource(sResID)) {
                            DataRowView d = (DataRowView)e.Row.DataItem;
                            // Marks the instrument with the disabled image as soon as one of its
                            // resources is in the selection.
                            d["InstrImageUrl"] = "/media/img/Networks/Devices/" + "DeviceDisabled.gif";
                            break;
                        }
                    }
                }
                // The expand control is shown only for instruments with at least one resource row.
                r.ShowExpand = viewForExpand.Count > 0;
                e.Row.ToolTip = ((DataRowView)r.DataItem)["InstrumentName"].ToString();
            }
        }
    }

    #endregion

    #region actions

    public void ManageTable_SelectedOnly(bool overrideVisualization) {
        // Always restarts from the session table, so an earlier filtered copy is never narrowed
        // again.
        _plantConfig = (DataTable)Session["ArchivePlantConfigurationResources"];
        if (_resources.Count > 0 && overrideVisualization) {

            // Clone copies the schema only; matching rows are copied column by column, and
            // AcceptChanges leaves them Unchanged rather than Added.
            DataTable selectedDataTable = _plantConfig.Clone();
            for (int i = 0; i < _plantConfig.Rows.Count; i++) {
                DataRow dr = _plantConfig.Rows[i];
                string sResId = dr["ID_VirtualResource"].ToString();
                if (ContainsResource(sResId)) {
                    DataRow newDr = selectedDataTable.NewRow();
                    for (int j = 0; j < _plantConfig.Columns.Count; j++) {
                        newDr[j] = dr[j];
                    }
                    selectedDataTable.Rows.Add(newDr);
                }
            }
            selectedDataTable.AcceptChanges();
            //setto tutti i dispositivi espansi
            gP.ExpandAll = true;
            LoadPlantCfg(selectedDataTable);
        } else {
            gP.ExpandAll = true;
            LoadPlantCfg(_plantConfig);
        }
    }

    protected void lnbAll_Click(object sender, EventArgs e) {
        _plantConfig = (DataTable)Session["ArchivePlantConfigurationResources"];
        // Passing null keeps the full session table just assigned, so every resource is shown.
        LoadPlantCfg(null);
    }

    protected void lnbSelected_Click(object sender, EventArgs e) {
        ManageTable_SelectedOnly(true);
    }
    #endregion

    #region private methods
    protected override void SetLabels() {
    }

    protected override void SetImages() {
    }

    /// <summary>
    /// Reads the comma-separated checked ids from DeviceSelected, then scans every form key for a
    /// hidden color field; a resource is returned only if it is both checked and has such a field,
    /// colored from that field's value. For example DeviceSelected "12,15" and a key ending in
    /// "hC_12" with value "#FF0000" yield resource 12 in red. No DeviceSelected value gives an
    /// empty collection.
    /// </summary>
    public Collection<ProfileResourceDTO> GetSelectedResources() {
        var resources = new Collection<ProfileResourceDTO>();
        if (Request.Form["DeviceSelected"] != null) {
            string sOggettiSelected = Request.Form["DeviceSelected"];
            IList<string> ids = sOggettiSelected.Split(',');
            var keys = Request.Form.AllKeys;
            foreach (string key in keys) {
                var resourceId = GetIdRes(key);
                if (resourceId != null && ids.Contains(resourceId)) {
                    Color selectedColor = ColorTranslator.FromHtml(Request[key]);
                    ProfileResourceDTO resource = new ProfileResourceDTO(Int32.Parse(resourceId), selectedColor);
                    resources.Add(resource);
                }
            }
        }
        return resources;
    }

    private string GetIdRes(string key) {
        // Needs at least one character before "hC_" and only digits after it up to the end: a key
        // ending in "$hC_42" yields "42", while a bare "hC_42" or one ending in "hC_4a" yields
        // null.
        var regex = new Regex(@"^.+?hC_(?<idRes>\d+)$");
        return regex.Match(key).Success ? regex.Match(key).Result("${idRes}") : null;
    }

    #endregion
}
