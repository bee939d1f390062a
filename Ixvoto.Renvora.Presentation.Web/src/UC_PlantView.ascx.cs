/*
 * Shows a plant's configuration as a two-level grid: instruments in the outer grid gP, and each
 * instrument's resources in a nested grid gPR, where every resource row has a selection checkbox
 * and a color swatch. On every request Page_Load fills _resources, then calls
 * ManageTable_SelectedOnly. On first load or in real-time mode _resources comes from the session's
 * historical data; otherwise it is read back from the posted form through GetSelectedResources.
 * ManageTable_SelectedOnly reads the session plant table, may narrow it to the selected resources,
 * and hands it to LoadPlantCfg for binding. The outer row handler binds each nested grid, whose
 * own handler writes the checkbox and color markup that the next postback reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Presentation.Web.Common;

/// <summary>
/// Summary description for UC_PlantView
/// </summary>
public partial class UC_PlantView : WebUserControl
{
    /// <summary>
    /// Built by PreparePlantHeader with one row per instrument, and bound as the data source of gP.
    /// </summary>
    private DataTable _masterTable = null;
    /// <summary>
    /// Holds the resource rows to show, grouped by ID_VirtualInstrument; each nested grid binds a
    /// filtered view of this table.
    /// </summary>
    private DataTable _plantConfig = null;
    /// <summary>
    /// An optional row filter expression joined with AND to the instrument filter in
    /// gridPlantCfg_RowDataBound; when it is empty, only the instrument filter applies.
    /// </summary>
    private string _filter = string.Empty;
    private bool _checkBoxVisible = false;
    private bool _pickColorEnabled = false;
    private bool _isRealTime = false;
    /// <summary>
    /// Holds the selected resources, each with a trend color. It decides which checkboxes render
    /// checked, which rows stay in the selected-only view, and what color each swatch shows.
    /// </summary>
    private IList<ProfileResourceDTO> _resources = new List<ProfileResourceDTO>();
    private const int colSelected = 2;
    /// <summary>
    /// Index of the nested-grid cell that holds the color panel pC and the hidden color field added
    /// per row.
    /// </summary>
    private const int colColor = 1;

    /// <summary>
    /// When true, a postback keeps the selection from the session's historical data instead of
    /// reading the posted checkboxes and colors.
    /// </summary>
    [Category("Renvora Properties")]
    public bool IsRealTime
    {
        get { return _isRealTime; }
        set { _isRealTime = value; }
    }

    /// <summary>
    /// Reads and writes the size of the pP panel directly, with no field of its own.
    /// </summary>
    [Category("Renvora Properties")]
    public Unit PanelWidth
    {
        get { return pP.Width; }
        set { pP.Width = value; }
    }

    [Category("Renvora Properties")]
    public Unit PanelHeight
    {
        get { return pP.Height; }
        set { pP.Height = value; }
    }

    /// <summary>
    /// When false, the checkboxes are still rendered and posted but hidden with an inline style, so
    /// the selection still travels back on postback.
    /// </summary>
    [Category("Renvora Properties")]
    public bool CheckBoxVisible
    {
        get { return _checkBoxVisible; }
        set { _checkBoxVisible = value; }
    }

    [Category("Renvora Properties")]
    public bool PickColorEnabled
    {
        get { return _pickColorEnabled; }
        set { _pickColorEnabled = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (PickColorEnabled)
        {
            string sScriptVisibility = WebHelper.SetColorPickerVisibility();
           
            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "DisplayColorPicker", sScriptVisibility);
        }

        SetImages();

        if (!Page.IsPostBack)
        {
            if (Session["HistoricalData"] != null)
                _resources = ((HistoricalDataSource)Session["HistoricalData"]).profileDTO.Resources;

            SetLabels();
        }
        else
        {
            if (_isRealTime)
            {
                if (Session["HistoricalData"] != null)
                    _resources = ((HistoricalDataSource)Session["HistoricalData"]).profileDTO.Resources;
            }
            else
            {
                _resources = GetSelectedResources();
            }
        }
        // Runs on every request, so the grids are bound before the grid and link-button event
        // handlers run; with an empty selection the full table is shown.
        ManageTable_SelectedOnly(_resources.Count > 0);
    }

    /// <summary>
    /// Acts only when _plantConfig is already set; ManageTable_SelectedOnly and lnbAll_Click assign
    /// it from the session first. A null dt keeps the current table.
    /// </summary>
    private void LoadPlantCfg(DataTable dt)
    {
        if (_plantConfig != null)
        {
            if (dt != null)
            {
                _plantConfig = dt;
            }

            // The column check makes this setup run once per table. Spazio gets a single space and
            // ResourceImageUrl is derived from each row's ResourceType.
            if (!_plantConfig.Columns.Contains("Spazio"))
            {
                _plantConfig.Columns.Add(new DataColumn("Spazio", typeof(string)));
                _plantConfig.Columns.Add(new DataColumn("ResourceImageUrl", typeof(string)));
                foreach (DataRow rr in _plantConfig.Rows)
                {
                    rr["Spazio"] = " ";
                    rr["ResourceImageUrl"] = StatusHelperWeb.GetResourceImageUrl(rr["ResourceType"]);
                }
            }

            // The master rows must be rebuilt from the table just chosen before gP is bound, or
            // the outer grid would show stale instruments.
            PreparePlantHeader();

            gP.DataSource = _masterTable;
            gP.DataBind();
        }
    }

    /// <summary>
    /// Starts a master row whenever ID_VirtualInstrument differs from the previous non-deleted row,
    /// so rows must be grouped by instrument. For example, ids 5,5,7 give two master rows (5 and
    /// 7), while 5,7,5 give three. The "-1" start value makes the first row open a master row
    /// unless its id is -1.
    /// </summary>
    private void PreparePlantHeader()
    {
        _masterTable = new DataTable();
        _masterTable.Columns.Add(new DataColumn("InstrumentId", typeof(int)));
        _masterTable.Columns.Add(new DataColumn("InstrumentName", typeof(string)));
        _masterTable.Columns.Add(new DataColumn("InstrImageUrl", typeof(string)));

        string nIstrId = "-1";
        string currInstrId;
        DataRow _tmpRow;

        foreach (DataRow rr in _plantConfig.Rows)
        {
            if (rr.RowState != DataRowState.Deleted)
            {
                currInstrId = rr["ID_VirtualInstrument"].ToString();
                if (!currInstrId.Equals(nIstrId))
                {
                    _tmpRow = _masterTable.NewRow();
                    _tmpRow["InstrumentId"] = rr["ID_VirtualInstrument"];
                    _tmpRow["InstrumentName"] = rr["VIName"];
                    _tmpRow["InstrImageUrl"] = "/media/img/Networks/Devices/" + "Device.gif";
                    _masterTable.Rows.Add(_tmpRow);
                    nIstrId = currInstrId;
                }
            }
        }
    }

    /// <summary>
    /// Rebinding here works because Page_Load has already set gP.DataSource on this request.
    /// </summary>
    protected void gridPlantCfg_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gP.PageIndex = e.NewPageIndex;
        gP.DataBind();
    }

    /// <summary>
    /// All checkboxes share the name DeviceSelected, so the browser posts the checked values as one
    /// comma-separated string, which GetSelectedResources splits.
    /// </summary>
    protected void gridPlantCfgResources_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Literal lb = (Literal)e.Row.FindControl("lblCheckBox");

            DataRowView drv = (DataRowView)e.Row.DataItem;
            string res_id = drv["ID_VirtualResource"].ToString();
            string Visibility = string.Empty;

            if (!CheckBoxVisible)
                Visibility = "style='display:none;'";

            if (ContainsResource(res_id))
            {
                lb.Text = "<input id='DeviceSelected' type=checkbox " + Visibility + " name=DeviceSelected checked=true value='" + res_id + "' />";
            }
            else
            {
                lb.Text = "<input id='DeviceSelected' type=checkbox " + Visibility + " name=DeviceSelected value='" + res_id + "' />";
            }

            // A hidden field named hC_<id> goes into the color cell, and pC's rel attribute
            // carries that field's client ID so client script can store a chosen color there. The
            // field's posted key ends in hC_<id>, which GetIdRes parses on the next postback.
            Panel pC = (Panel)e.Row.Cells[colColor].FindControl("pC");
            HiddenField hC = new HiddenField();
            hC.ID = "hC_" + res_id;
            e.Row.Cells[colColor].Controls.Add(hC);

            pC.Attributes.Add("rel", hC.ClientID);

            pC.BackColor = GetResColor(res_id);
            hC.Value = ColorTranslator.ToHtml(GetResColor(res_id));
            // Transition resources show their unit in cell 3, as the name followed by the unit
            // description in parentheses; the row tooltip then copies that cell.
            if (Convert.ToInt32(drv["ResourceType"]) == Convert.ToInt32(ResourceType.Transition))
            {
                e.Row.Cells[3].Text = drv["VRName"] + " (" + WebHelper.GetDescResourceUnit(Convert.ToInt32(drv["MeasureUnitID"])) + ")";
            }
            e.Row.ToolTip = e.Row.Cells[3].Text;
        }
    }

    /// <summary>
    /// resID comes from ID_VirtualResource, and int.Parse throws if it isn't numeric. The color
    /// lookup over _resources is delegated to ProfileDTO.
    /// </summary>
    private Color GetResColor(string resID)
    {
        return ProfileDTO.GetResColor(_resources, int.Parse(resID));
     }

    private bool ContainsResource(string resId)
    {
        return ProfileDTO.ContainsResource(_resources, resId);
    }

    /// <summary>
    /// For each instrument row, binds the nested resource grid to the instrument's rows and sets
    /// the expand state and tooltip, but only while ExpandAll is on.
    /// </summary>
    protected void gridPlantCfg_RowDataBound(object sender, GridViewRowEventArgs e)
    {          
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (gP.ExpandAll)
            {
                DataRowView drv = (DataRowView)e.Row.DataItem;

                ExtGridViewRow erow = (ExtGridViewRow)e.Row;

                GridView gPR = (GridView)e.Row.FindControl("gPR");
                // DefaultView is one shared view, so each master row resets its RowFilter; the
                // nested grid is bound right away, before the next row changes the filter.
                DataView dv = _plantConfig.DefaultView;
                if (_filter.Length == 0) dv.RowFilter = "ID_VirtualInstrument=" + drv["InstrumentId"];
                else dv.RowFilter = _filter + " AND ID_VirtualInstrument=" + drv["InstrumentId"];

                gPR.RowDataBound += new GridViewRowEventHandler(gridPlantCfgResources_RowDataBound);
                gPR.DataSource = dv;
                gPR.DataBind();

                // If any resource of this instrument is selected, the instrument's image field is
                // switched to DeviceDisabled.gif; the loop stops at the first match.
                if (dv.Count > 0)
                {
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string resId = dv[i]["ID_VirtualResource"].ToString();
                        if (ContainsResource(resId))
                        {
                            DataRowView drvM = (DataRowView)e.Row.DataItem;
                            drvM["InstrImageUrl"] = "/media/img/Networks/Devices/" + "DeviceDisabled.gif";
                            break;
                        }
                    }
                }

                // The expander is offered only when the instrument has at least one resource row
                // under the current filter.
                erow.ShowExpand = dv.Count > 0;
                e.Row.ToolTip = ((DataRowView)erow.DataItem)["InstrumentName"].ToString();
            }
        }
    }

    /// <summary>
    /// With a non-empty selection and overrideVisualization true, copies only the rows whose
    /// ID_VirtualResource is selected. For example, selection {12, 40} over rows 12, 33, 40 keeps
    /// 12 and 40. Otherwise the whole session table is loaded.
    /// </summary>
    public void ManageTable_SelectedOnly(bool overrideVisualization)
    {
        _plantConfig = (DataTable)Session["PlantConfigurationResources"];
        if (_resources.Count > 0 && overrideVisualization)
           {
            // Clone copies only the schema, so values are copied column by column into each new
            // row.
            DataTable _newDT = _plantConfig.Clone();
                for (int k = 0; k < _plantConfig.Rows.Count; k++)
                {
                    DataRow dataRowSource = _plantConfig.Rows[k];
                    string resId = dataRowSource["ID_VirtualResource"].ToString();
                    if (ContainsResource(resId))
                    {
                        DataRow dataRowTarget=  _newDT.NewRow();
                        for (int i = 0; i < _plantConfig.Columns.Count; i++) 
                        {    
                            dataRowTarget[i] = dataRowSource[i];
                        }
                        _newDT.Rows.Add(dataRowTarget);
                    }
                }
            // AcceptChanges marks the copied rows Unchanged rather than Added.
            _newDT.AcceptChanges();
            gP.ExpandAll = true;
            LoadPlantCfg(_newDT);
        }
        else
        {
            gP.ExpandAll = true;
            LoadPlantCfg(_plantConfig);    //Viene mostrato tutto
        }
    }

    /// <summary>
    /// Resets _plantConfig to the full session table; LoadPlantCfg(null) keeps that table and
    /// rebinds over the view that Page_Load bound.
    /// </summary>
    protected void lnbAll_Click(object sender, EventArgs e)    //ENABLE:Visualization of all resources
    {
        _plantConfig = (DataTable)Session["PlantConfigurationResources"];
        LoadPlantCfg(null);
    }

    /// <summary>
    /// Shows only the selected resources; if nothing is selected, ManageTable_SelectedOnly still
    /// shows every resource.
    /// </summary>
    protected void lnbSelected_Click(object sender, EventArgs e)    //ENABLE:Visualization of selected resources
    {
        ManageTable_SelectedOnly(true);
    }

    protected override void SetLabels()
    {
    }

    protected override void SetImages()
    {
    }

    /// <summary>
    /// Returns only resources that are both checked and have a posted hC_ color field, in form-key
    /// order. For example, DeviceSelected "12,40" with keys ending hC_12 and hC_33 yields one entry
    /// for 12 with its posted color. With no DeviceSelected value, the result is empty.
    /// </summary>
    public Collection<ProfileResourceDTO> GetSelectedResources()
    {
        Collection<ProfileResourceDTO> retValue = new Collection<ProfileResourceDTO>();
        if (Request.Form["DeviceSelected"] != null)
        {
            string req = Request.Form["DeviceSelected"];
            IList<string> reqArray = req.Split(',');
            foreach (string key in Request.Form.AllKeys)
                {
                string resID = GetIdRes(key);

                if ((resID != null) && (reqArray.Contains(resID)))
                {
                    Color tmpColor = ColorTranslator.FromHtml(Request[key]);
                    ProfileResourceDTO trend = new ProfileResourceDTO(int.Parse(resID), tmpColor);
                    retValue.Add(trend);
                }
            }
        }
        return retValue;
    }

    /// <summary>
    /// The pattern needs at least one character before hC_ and only digits after it. For example,
    /// "x$hC_12" gives "12", while "hC_12" and "x$hC_1a" give null.
    /// </summary>
    private string GetIdRes(string key)
    {
        System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"^.+?hC_(?<idRes>\d+)$");
        if (!rgx.Match(key).Success) return null;
        return rgx.Match(key).Result("${idRes}");
    }
}
