/*
 * Shows instruments and their real-time resource values in several side-by-side grids, filtered by
 * a chosen profile and by resource-type checkboxes. On the first request Page_Load binds the
 * profile list, restores the last choices from a cookie and calls ApplyFilter. On a postback the
 * profile list comes back from ViewState, and a change handler calls ApplyFilter once through a
 * per-request guard. ApplyFilter saves the choices to a cookie and passes them to
 * RealTimeDataTable_eWorkCompleted, which filters the session-cached detail table, splits its
 * distinct instruments into contiguous slices and binds one master table per slice to a loaded
 * user control.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Configuration;

using Ixvoto.Business;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Trace;

using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Enums;

namespace Ixvoto.Renvora.Presentation.Web
{
    public partial class RealTimeTable : WebPage
    {

        #region Members

        /// <summary>
        /// Detail rows with resource and instrument columns, taken from the session cache or from
        /// RealTimeManager in LoadData, then filtered through the table's DefaultView.
        /// </summary>
        private DataTable _realTimeValues = null;
        /// <summary>
        /// taballa riempita con id istrumento e nome istrumento
        /// </summary>
        private DataTable _masterTable = null;

        /// <summary>
        /// Choices of the current request, set in RealTimeDataTable_eWorkCompleted;
        /// FiltersFromUserChoice, GetResourcesProfileFilter and BindGridSource read it, so they
        /// must run after it is set.
        /// </summary>
        private ucEventArgsRTH _ea = null;
        /// <summary>
        /// Row filter for the detail view. It starts empty on each request and the profile clause
        /// is appended with +=, so running RealTimeDataTable_eWorkCompleted twice in one request
        /// would add the clause twice.
        /// </summary>
        private string _filter = string.Empty;
        /// <summary>
        /// Resource-type clause from FiltersFromUserChoice; it is kept in session under
        /// RealTimeTableUserChoiceFilter beside the profile filter.
        /// </summary>
        private string _childFilter = string.Empty;
        /// <summary>
        /// Once-per-request guard for ApplyFilterIfNeeded. Several change events can fire on one
        /// postback, and without it each would rebuild the grids and append another set of cells to
        /// tblGrids.
        /// </summary>
        private bool _flagControlloGiri = false;

        /// <summary>
        /// Profiles bound to ddlProfile; kept in ViewState so a postback can look up the selected
        /// profile without a new database call.
        /// </summary>
        private ProfileListDTO _profileList;

        /// <summary>
        /// Created anew in Page_Load on every request, before LoadProfileList needs it.
        /// </summary>
        private RenvoraDb _renvoraDb;


        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on every request. On the first one it builds the page and the grids; on postbacks
        /// the grids are rebuilt only when a change handler later reaches ApplyFilterIfNeeded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // some properties for adjust width column to left...
            Panel ww = (Panel)Master.FindControl("WkaWrapperArea");
            // The wrapper panel is looked up by ID on the master page, so the master must contain
            // WkaWrapperArea or this line throws.
            ww.CssClass += " narrowFilter";

            DataAcquisitionStatusHelper.ManageRenvoraStatus(true);

            // Cleared on every request so the first change event of this postback can run
            // ApplyFilter.
            _flagControlloGiri = false;

            // Added on postbacks too, so the page keeps reloading itself at the configured
            // interval.
            SetMetaRefreshAttribute();

            _renvoraDb = new RenvoraDb();

            if (!IsPostBack)
            {
                // Defaults come first so any value present in the cookie overrides them.
                SetDefaults();
                LoadProfileList();
                // Must follow LoadProfileList, because a saved profile is selected only if it is
                // among the bound items; ApplyFilter comes after it so the restored choices are
                // the ones used.
                ReadCookie();
                SetLabels();
                SetImages();
                // A meta refresh reloads the page as a new request rather than a postback, so this
                // branch runs again and rebuilds the grids from the cookie's choices.
                ApplyFilter();
            }
            else
            {
                // Restored before the change handlers run, since they reach ApplyFilter, which
                // looks the selection up in _profileList.
                _profileList = (ProfileListDTO)ViewState["ProfileList"];
            }

        }

        /// <summary>
        /// Default Selections:
        /// - Show resources
        /// - All checkboxes enabled
        /// - 2 Columns
        /// </summary>
        protected void SetDefaults()
        {
            chkResources.Checked = true;
            chkAnalogInputs.Enabled = true;
            chkDigitalInputs.Enabled = true;
            chkStates.Enabled = true;
            // Index 1 is the item to which SetLabels gives the value 2, so two grid columns are
            // the default.
            lstNumGrid.SelectedIndex = 1;

        }

        #region OnInit

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Load += new EventHandler(this.Page_Load);
            // chkResources has its own handler because it also toggles the three type checkboxes;
            // the other controls only rebuild through ApplyFilterIfNeeded.
            chkResources.CheckedChanged += new EventHandler(chkResources_CheckedChanged);
            chkAnalogInputs.CheckedChanged += new EventHandler(chkResList_SelectedIndexChanged);
            chkDigitalInputs.CheckedChanged += new EventHandler(chkResList_SelectedIndexChanged);
            chkStates.CheckedChanged += new EventHandler(chkResList_SelectedIndexChanged);
            ddlProfile.SelectedIndexChanged += new EventHandler(ddlProfile_SelectedIndexChanged);
            lstNumGrid.SelectedIndexChanged += new EventHandler(lstNumGrid_SelectedIndexChanged);
        }

        #endregion

        #region Labels and Buttons caption

        protected override void SetLabels()
        {
            lblProfile.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.Profile);
            lblControls.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.FilterResources);
            chkResources.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.Resources);
            chkAnalogInputs.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.Analog);
            chkDigitalInputs.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.Digital);
            chkStates.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.States);

            lblSelDisplay.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Common, (short)DictionaryItem.LabelArrangement);
            lblProfile.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.Profile);
            // The first three lstNumGrid items get the values 1, 2 and 3, which ApplyFilter parses
            // as the number of grids; the list must already hold at least three items.
            lstNumGrid.Items[0].Text = " 1 " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Common, (short)DictionaryItem.LabelColumnSingular);
            lstNumGrid.Items[0].Value = "1";
            lstNumGrid.Items[1].Text = " 2 " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Common, (short)DictionaryItem.LabelColumnPlural);
            lstNumGrid.Items[1].Value = "2";
            lstNumGrid.Items[2].Text = " 3 " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Common, (short)DictionaryItem.LabelColumnPlural);
            lstNumGrid.Items[2].Value = "3";
            lblLegenda.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.Status);

            compressor.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.QL_COMPRESSOR);
            defrost.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.QL_DEFROST);
            fan.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.QL_FAN);
            door.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.QL_DOOR);

        }

        #endregion

        #region Images

        protected override void SetImages()
        {
            // Legend images: the type icons beside the checkboxes and an on and an off icon for
            // each instrument state, from the same helper that fills the grid rows.
            AnalogInputsImageUrl.ImageUrl = StatusHelperWeb.GetResourceImageUrl(ResourceType.Analog);
            DigitalInputsImageUrl.ImageUrl = StatusHelperWeb.GetResourceImageUrl(ResourceType.Digital);
            StatesImageUrl.ImageUrl = StatusHelperWeb.GetResourceImageUrl(ResourceType.State);
            compressorOn.ImageUrl = StatusHelperWeb.GetCompressorImageUrl(StateResourceStatus.Enabled);
            compressorOff.ImageUrl = StatusHelperWeb.GetCompressorImageUrl(StateResourceStatus.Disabled);
            defrostOn.ImageUrl = StatusHelperWeb.GetDefrostImageUrl(StateResourceStatus.Enabled);
            defrostOff.ImageUrl = StatusHelperWeb.GetDefrostImageUrl(StateResourceStatus.Disabled);
            fanOn.ImageUrl = StatusHelperWeb.GetFanImageUrl(StateResourceStatus.Enabled);
            fanOff.ImageUrl = StatusHelperWeb.GetFanImageUrl(StateResourceStatus.Disabled);
            doorOn.ImageUrl = StatusHelperWeb.GetDoorImageUrl(StateResourceStatus.Enabled);
            doorOff.ImageUrl = StatusHelperWeb.GetDoorImageUrl(StateResourceStatus.Disabled);

        }

        #endregion

        #region Page Title

        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.LabelRealTime));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.TUVisualization));
        }

        #endregion

        protected void chkResources_CheckedChanged(object sender, EventArgs e)
        {
            // The three type checkboxes are usable only while resources are shown; their Checked
            // values are left as they are.
            chkAnalogInputs.Enabled = chkResources.Checked;
            chkDigitalInputs.Enabled = chkResources.Checked;
            chkStates.Enabled = chkResources.Checked;
            ApplyFilterIfNeeded();
        }

        private void ApplyFilterIfNeeded()
        {
            if (!_flagControlloGiri)
            {
                _flagControlloGiri = true;
                ApplyFilter();
            }
        }

        protected void ddlProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyFilterIfNeeded();
        }

        protected void lstNumGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of column count goes through the once-per-request guard like the other
            // handlers, so the filter runs only once on the same postback.
            ApplyFilterIfNeeded();
        }

        /// <summary>
        /// Shared by the three type checkboxes.
        /// </summary>
        protected void chkResList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyFilterIfNeeded();
        }

        #endregion

        #region Methods

        private void LoadProfileList()
        {
            try
            {
                // The profile list must include an entry with ID -1, the all-profiles entry, whose
                // text is replaced below.
                _profileList = _renvoraDb.GetProfileList(new ProfileFilterDTO(true, true));

                // Stored in ViewState so Page_Load can restore it on postbacks; this requires
                // ProfileListDTO to be serializable.
                ViewState.Add("ProfileList", _profileList);
                ddlProfile.DataSource = _profileList;
                ddlProfile.DataTextField = "Name";
                ddlProfile.DataValueField = "ID";
                ddlProfile.DataBind();

                // FindByValue returns null when no -1 item exists, and the resulting exception
                // goes to the error page through the catch below.
                ddlProfile.Items.FindByValue(((short)-1).ToString()).Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.ProfileAll);
            }
            catch (Exception ex)
            {
                WebHelper.RedirectToErrorPage(ex);
            }
        }
        /// <summary>
        /// salva un cookie con le informazioni di ogni RealTimeTable
        /// </summary>
        /// <param name="selectedProfile"></param>
        /// <param name="showResources"></param>
        /// <param name="showAnalogInputs"></param>
        /// <param name="showDigitalInputs"></param>
        /// <param name="showStates"></param>
        /// <param name="numberOfGrids"></param>
        private void SaveCookie(string selectedProfile, bool showResources, bool showAnalogInputs, bool showDigitalInputs, bool showStates, int numberOfGrids)
        {
            HttpCookie newCookie = new HttpCookie(CookieConstants.RealTimeDataSettings.Name);

            // Key names here must match the ones read in ReadCookie.
            newCookie.Values.Add("FltSelection", selectedProfile);
            // bool.ToString gives True or False, which ReadCookie compares to the literal True.
            newCookie.Values.Add("FltShowRes", showResources.ToString());
            newCookie.Values.Add("FltAnalog", showAnalogInputs.ToString());
            newCookie.Values.Add("FltDigital", showDigitalInputs.ToString());
            newCookie.Values.Add("FltStates", showStates.ToString());
            newCookie.Values.Add("lstNumGrid", numberOfGrids.ToString());
            // Each ApplyFilter call writes the cookie again, so the 14 days count from the last
            // change or reload.
            newCookie.Expires = DateTime.Now.AddDays(14.00);
            Response.Cookies.Add(newCookie);
        }

        /// <summary>
        /// legge il cookie
        /// </summary>
        private void ReadCookie()
        {
            HttpCookie newCookie = Request.Cookies[CookieConstants.RealTimeDataSettings.Name];

            if (newCookie != null)
            {
                // A missing key leaves the value from SetDefaults in place; the same holds for
                // every check below.
                if (newCookie.Values["FltSelection"] != null && ddlProfile.Items.FindByValue(newCookie.Values["FltSelection"]) != null)
                {
                    // The saved profile is selected only while it is still in the list, for
                    // example not after the profile has been deleted.
                    ddlProfile.SelectedValue = newCookie.Values["FltSelection"].ToString();
                }

                if (newCookie.Values["FltShowRes"] != null)
                {
                    // Only the text True turns a box on; any other stored text turns it off.
                    chkResources.Checked = (newCookie.Values["FltShowRes"].ToString() == "True");
                }
                if (newCookie.Values["FltAnalog"] != null)
                {
                    chkAnalogInputs.Checked = (newCookie.Values["FltAnalog"].ToString() == "True");
                }
                if (newCookie.Values["FltDigital"] != null)
                {
                    chkDigitalInputs.Checked = (newCookie.Values["FltDigital"].ToString() == "True");
                }
                if (newCookie.Values["FltStates"] != null)
                {
                    chkStates.Checked = (newCookie.Values["FltStates"].ToString() == "True");
                }
                if (newCookie.Values["lstNumGrid"] != null)
                {
                    // The stored number must match an existing lstNumGrid item value for
                    // SelectedValue to accept it.
                    lstNumGrid.SelectedValue = newCookie.Values["lstNumGrid"].ToString();
                }
            }
        }

        /// <summary>
        /// Gestisce l'evento che indica la fine del thread di lavoro per popolare le grid
        /// con i giusti filtri. Il parametro contiene tali filtri
        /// </summary>
        private void RealTimeDataTable_eWorkCompleted(ucEventArgsRTH eaRTH)
        {
            //GetData
            try
            {
                // LoadData fills _realTimeValues; a failure there sends the user to the error
                // page.
                LoadData();
            }
            catch (Exception ex)
            {
                WebHelper.RedirectToErrorPage(ex);
            }
            // Set before PrepareMaster and the filter builders, which read _ea.
            _ea = eaRTH;
            Session.Add("RealTimeTableUserChoice", eaRTH);

            // A fresh master table with only the instrument columns is created on each call;
            // ApplyFilterAndDisplay clears and refills it for every grid.
            PrepareMaster();
            // The table's DefaultView is used, so the row filter and sort below stay set on the
            // cached table object itself.
            DataView tempDw = _realTimeValues.DefaultView;

            // The clause is computed and kept in session, while only _filter is set as the view's
            // RowFilter below.
            _childFilter = FiltersFromUserChoice();
            string resProfileFilter = GetResourcesProfileFilter();
            // se c'è almeno una risorsa a profilo coinvolta aggiungo questo filtro
            if (resProfileFilter.Length > 0)
                _filter += " " + "(" + resProfileFilter + ")";

            // With no profile clause _filter stays empty and every row passes. Example: a profile
            // with resources 1 and 2 gives the filter " (ResourceId=1 OR ResourceId=2 )".
            tempDw.RowFilter = _filter;
            // Sorting by instrument keeps each instrument's rows together; the distinct list takes
            // this order and FillMasterTable's duplicate check relies on the adjacency.
            tempDw.Sort = "InstrumentId ASC";

            // creo una lista di strumenti in modo univoco
            List<string> distinctResListId = CreateDistinctInstrumentsList(tempDw);

            // li divido per numero di grids da creare
            int numInstrumXGrid = _ea.eargs.iNumGrid;
            // numInstrumXGrid holds the chosen number of grids here; it is capped to the
            // instrument count below so no grid is left without instruments.
            int numInstruments = distinctResListId.Count;

            // spero non abbia ripercussioni
            if (numInstrumXGrid > numInstruments)
            {
                numInstrumXGrid = numInstruments;
            }
            if (numInstrumXGrid == 0)
            {
                // No instrument passed the filter, so no grid is built and neither filter goes
                // into session.
                return;
            }
            // Example: 8 instruments in 3 grids give num = 2 and rest = 2; GetFilterList then
            // yields slices of 2, 2 and 4 instruments, the last grid taking the remainder.
            int rest = numInstruments % numInstrumXGrid;
            int nInstruments = numInstruments;
            int num = nInstruments / numInstrumXGrid;

            // la risorsa viene posizionata dentro numInstruments Grids
            // creo una lista di stringhe contenente i filtri per ogni grid da creare

            string[] filterList = GetFilterList(distinctResListId, numInstrumXGrid, numInstruments, num, rest);


            // salvo questi parametri in sessine
            // perchè l'amministratore li deve poter vedere
            Session.Add("RealTimeTableProfileFilter", _filter);
            Session.Add("RealTimeTableUserChoiceFilter", _childFilter);

            // Only the first numInstrumXGrid filters of the list are applied, one per grid.
            ApplyFilterAndDisplay(filterList, numInstrumXGrid, tempDw);
        }
        /// <summary>
        /// restituisce un array di stringhe contenente tanti filtri quanti 
        /// sono il numero di colonne (Grids)
        /// </summary>
        /// <param name="listDistinctInstrumentId"></param>
        /// <param name="numGrid"></param>
        /// <param name="numInstruments"></param>
        /// <param name="numInstrumentsXGrid"></param>
        /// <returns></returns>
        private string[] GetFilterList(List<string> listDistinctInstrumentId, int numGrid, int numInstruments, int numInstrumentsXGrid, int rest)
        {
            // Each filter is a DataView expression such as InstrumentId IN (4,7,9) listing the ids
            // of one contiguous slice of listDistinctInstrumentId, written unquoted.
            string initialFilter = "InstrumentId IN (";
            // la risorsa viene posizionata dentro numInstruments Grids
            // creo una lista di stringhe contenente i filtri per ogni grid da creare

            StringBuilder theFilter1 = new StringBuilder(initialFilter);
            StringBuilder theFilter2 = new StringBuilder(initialFilter);
            StringBuilder theFilter3 = new StringBuilder(initialFilter);
            StringBuilder theFilter4 = new StringBuilder(initialFilter);
            StringBuilder theFilter5 = new StringBuilder(initialFilter);

            // FILTER 1
            int upperValue = UpperValue(numInstrumentsXGrid, numInstruments, rest, numInstrumentsXGrid, numGrid, 1);

            // Slice k starts at index (k-1) * numInstrumentsXGrid and ends before the bound
            // UpperValue returns; a bound equal to numInstruments lets the slice run to the end,
            // which is how the remainder joins the last grid.
            CalculateFilterElement(1, theFilter1, upperValue, numInstrumentsXGrid, listDistinctInstrumentId);

            // FILTER 2
            int upperValue1 = UpperValue(2 * numInstrumentsXGrid, numInstruments, rest, numInstrumentsXGrid, numGrid, 2);

            // Example: 7 instruments in 2 grids give numInstrumentsXGrid = 3 and rest = 1; filter
            // 1 ends at 3 because 3 + 1 is not 7, filter 2 ends at 7 because 6 + 1 is, so the
            // grids get indices 0 to 2 and 3 to 6.
            CalculateFilterElement(2, theFilter2, upperValue1, numInstrumentsXGrid, listDistinctInstrumentId);
                   

            // FILTER 3
            int upperValue2 = UpperValue(3 * numInstrumentsXGrid, numInstruments, rest, numInstrumentsXGrid, numGrid, 3);

            CalculateFilterElement(3, theFilter3, upperValue2, numInstrumentsXGrid, listDistinctInstrumentId);
          
            // FILTER 4
            int upperValue3 = UpperValue(4 * numInstrumentsXGrid, numInstruments, rest, numInstrumentsXGrid, numGrid, 4);

            // Filters beyond numGrid are built too but not read. For 7 instruments in 2 grids,
            // filter 3 lists index 6 again and filters 4 and 5 come out as InstrumentId IN ().
            CalculateFilterElement(4, theFilter4, upperValue3, numInstrumentsXGrid, listDistinctInstrumentId);
            
            // FILTER 5
            CalculateFilterElement(5, theFilter5, numInstruments, numInstrumentsXGrid, listDistinctInstrumentId);

            // mi creo una lista di filtri
            string[] filterList = new string[5]
                {theFilter1.ToString(),theFilter2.ToString(),theFilter3.ToString(),theFilter4.ToString(),theFilter5.ToString()};
            // ApplyFilterAndDisplay indexes this array by grid, so at most five grids can be
            // drawn.
            return filterList;

        }
        /// <summary>
        /// applica il filtro
        /// </summary>
        /// <param name="filterList"></param>
        /// <param name="numGrid"></param>
        /// <param name="tempDw"></param>
        private void ApplyFilterAndDisplay(string[] filterList, int numGrid, DataView tempDw)
        {
            // per ogni filtro costruisco una tabella master
            for (int i = 0; i < numGrid; i++)
            {
                // A new instance of the user control for each grid; it joins the page only when
                // its cell is added below.
                UC_ucRealTimeDataTable currentGridToDisplay = (UC_ucRealTimeDataTable)Page.LoadControl("~/UC/RealTimeDataTable.ascx");
                // applico i filtri per ogni tabella
                DataTable clonedDt = tempDw.ToTable();
                // ToTable copies the rows that pass the profile filter, in InstrumentId order, so
                // each grid's view filters a separate copy and leaves the cached table's
                // DefaultView alone.
                DataView clonedDw = new DataView(clonedDt);
                clonedDw.RowFilter = filterList[i];
                // Overwritten on every pass, so after the loop the session holds the view of the
                // last grid.
                Session["RealTimeTableResourcesFiltered"] = clonedDw;
                //prepara intestazioni e sottogruppi
                //riempi intestazioni e sottogruppi
                FillMasterTable(_masterTable, clonedDw);
                // _masterTable is shared by all grids; FillMasterTable clears it first and
                // BindGridSource binds a copy, so refilling it for the next grid leaves earlier
                // grids' data in place.
                BindGridSource(currentGridToDisplay, _masterTable);

                // aggiungiamo questa grid alle altre...
                TableCell cell = new TableCell();
                cell.Controls.Add(currentGridToDisplay);
                // Each grid goes into a new cell of the first row, so the tblGrids markup must
                // provide that row; the grids appear side by side in filter order.
                tblGrids.Rows[0].Cells.Add(cell);
            }
        }

        /// <summary>
        /// Da usare per ottenere gli strumenti in modo
        /// univoco
        /// </summary>
        /// <param name="tempDw"></param>
        /// <returns></returns>
        private List<string> CreateDistinctInstrumentsList(DataView tempDw)
        {
            // Ids are compared as strings, and Contains scans the whole list, so the cost grows
            // with the square of the row count; the list keeps the order in which ids first appear
            // in the view.
            List<string> _distinctInstrList = new List<string>();
            // leggo questa nuova dataView per estrarre le risorse univoche
            foreach (DataRowView dataRowView in tempDw)
            {
                // se non ho già aggiunto l'Id di questa istruemnto lo aggiungo
                if (!_distinctInstrList.Contains(dataRowView["InstrumentId"].ToString()))
                {
                    _distinctInstrList.Add(dataRowView["InstrumentId"].ToString());
                }
            }
            return _distinctInstrList;
        }

        /// <summary>
        /// Legge che risorse ci sono nel profilo scelto.
        /// Verranno filtrate le risorse che appartengono al profilo
        /// </summary>
        /// <returns></returns>
        private string GetResourcesProfileFilter()
        {
            // Stays empty for the all-profiles entry (-1), which leaves _filter empty.
            string resProfileFilter = string.Empty;
            // profilo tutti 
            if (_ea.eargs.selectedProfile.Id != (short)-1)
            {
                // per ogni risorsa del profilo compongo un filtro z
                // z.IdResource=1 OR z.IdResource=2 OR z.IdResource=3
                foreach (ProfileResourceDTO resourceProfileItem in _ea.eargs.selectedProfile.Resources)
                {
                    // Example: resources 1 and 2 build "ResourceId=1 OR ResourceId=2 OR "; cutting
                    // three characters removes "OR " and leaves a trailing space. A profile with
                    // no resources would make that cut fail, but ApplyFilter does not get here for
                    // such a profile.
                    resProfileFilter = resProfileFilter + "ResourceId" + "=" +
                        resourceProfileItem.IDResource + " OR ";
                }

                // ELIMINO L'ULTIMO " OR "
                resProfileFilter = resProfileFilter.Substring(0, resProfileFilter.Length - 3);
            }

            return resProfileFilter;
        }

        /// <summary>
        /// compone un parametro di confronto con cui poi applicherò il filtro
        /// alla tabella
        /// </summary>
        /// <returns></returns>
        private string FiltersFromUserChoice()
        {
            // Each checked type adds an equality term, joined to the previous ones by OR.
            string childFilter = string.Empty;

            // filtro per le Risorse
            if (_ea.eargs.FltAnalog)
                childFilter = "ResourceType" + "=" + (int)ResourceType.Analog;

            if (_ea.eargs.FltDigital)
            {
                if (childFilter.Length > 0)
                    childFilter = childFilter + " OR ";
                childFilter = childFilter + "ResourceType" + "=" + (int)ResourceType.Digital;
            }

            if (_ea.eargs.FltStates)
            {
                if (childFilter.Length > 0)
                    childFilter = childFilter + " OR ";
                childFilter = childFilter + "ResourceType" + "=" + (int)ResourceType.State;
            }

            // Example: analog and states checked give "(ResourceType=Analog OR ResourceType=State)
            // AND ResourceType<>Virtual", with the enum values in place of the names; with none
            // checked only the Virtual exclusion remains.
            if (childFilter.Length > 0)
                childFilter = "(" + childFilter + ") AND ";

            // qualsiasi risorsa diversa dalle virtuali
            childFilter = childFilter + "ResourceType" + "<>" + (int)ResourceType.Virtual;

            return childFilter;
        }

        /// <summary>
        /// prepara le colonne della tabella master
        /// </summary>
        private void PrepareMaster()
        {
            // Column names match those copied in FillMasterTable.
            _masterTable = new DataTable();
            _masterTable.Columns.Add("InstrLinkImageUrl", typeof(System.String));
            _masterTable.Columns.Add("InstrAlarmImageUrl", typeof(System.String));
            _masterTable.Columns.Add("InstrumentId", typeof(System.Int32));
            _masterTable.Columns.Add("InstrumentName", typeof(System.String));
            _masterTable.Columns.Add("InstrCompressorImageUrl", typeof(System.String));
            _masterTable.Columns.Add("InstrDefrostImageUrl", typeof(System.String));
            _masterTable.Columns.Add("InstrFanImageUrl", typeof(System.String));
            _masterTable.Columns.Add("InstrDoorImageUrl", typeof(System.String));
        }

        /// <summary>
        /// Richiama il business e preleva le risorse real time
        /// </summary>
        private void LoadData()
        {
            // The detail table is loaded once per session; later requests, refreshes included,
            // reuse the cached table and do not call RealTimeManager again.
            if(Session["RealTimeTableResources"]==null)
            {
                try
                {
                    _realTimeValues = Utilities.BuildWebRealTimeAlarmDataTable(RealTimeManager.Instance.GetRealTimeValues());
                }
                catch (PlantException ex)
                {
                    string exceptionText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.ErrorGetRealTime);
                    Tracer.Trace(TraceLevel.ERROR, this, exceptionText, ex);
                    // Rethrown as BusinessException with the localized text;
                    // RealTimeDataTable_eWorkCompleted catches it and redirects to the error page.
                    throw new BusinessException(exceptionText, ex);
                }

                // The table is stored before the display columns are added, but it is the same
                // object, so the cached table includes them.
                Session.Add("RealTimeTableResources", _realTimeValues);
                // Runs only on a fresh load: the cached table already has these columns, and
                // adding them again would throw.
                PrepareRealTimeHeaderAndChild();
            }
            else
            {
                _realTimeValues = (DataTable)Session["RealTimeTableResources"];
            }
        }
        /// <summary>
        /// aggiunge le colonne di immagini e valore visualizzato
        /// </summary>
        private void PrepareRealTimeHeaderAndChild()
        {
            // Eight display columns are added once, then filled for every row below.
            _realTimeValues.Columns.Add(new DataColumn("InstrLinkImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("InstrAlarmImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("InstrCompressorImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("InstrDefrostImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("InstrFanImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("InstrDoorImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("ResourceImageUrl", typeof(System.String)));
            _realTimeValues.Columns.Add(new DataColumn("DispValue", typeof(System.String)));

            // istanza
            foreach (DataRow row in _realTimeValues.Rows)
            {
                int resType = Convert.ToInt32(row["ResourceType"]);
                int resUM5 = Convert.ToInt32(row["ResourceMeasureUnit"]);

                row["InstrLinkImageUrl"] = StatusHelperWeb.GetNoLinkImageUrl(Convert.ToBoolean(row["InstrumentNoLink"]));
                row["InstrAlarmImageUrl"] = StatusHelperWeb.GetAlarmImageUrl((AlarmsStatus)Convert.ToInt32(row["InstrumentAlarmStatus"]), true, true);
                row["InstrCompressorImageUrl"] = StatusHelperWeb.GetCompressorImageUrl(row["InstrumentCompressorStatus"]);
                row["InstrDefrostImageUrl"] = StatusHelperWeb.GetDefrostImageUrl(row["InstrumentDefrostStatus"]);
                row["InstrFanImageUrl"] = StatusHelperWeb.GetFanImageUrl(row["InstrumentFanStatus"]);
                row["InstrDoorImageUrl"] = StatusHelperWeb.GetDoorImageUrl(row["InstrumentDoorOpenStatus"]);
                row["ResourceImageUrl"] = StatusHelperWeb.GetResourceImageUrl(row["ResourceType"]);

                // Rows of an instrument without a link show ??? whatever their value.
                if (Convert.ToBoolean(row["InstrumentNoLink"]))
                {
                    row["DispValue"] = "???";
                }
                else
                {
                    double realResValue = Convert.ToDouble(row["ResourceValue"]);
                    //01 - N-20450
                    //02102010 - N-21012
                    if (resType == (int)ResourceType.Analog && realResValue <= -32768.00d)
                    {
                        // Analog values at or below -32768.00 show as --- instead of a formatted
                        // number.
                        row["DispValue"] = "---";
                    }
                    else
                    {
                        // Formatting depends on the resource type and the stand-by flag; only
                        // analog values get the unit description appended after a space.
                        row["DispValue"] = FormatHelper.FormatResourceValue(realResValue, resType, Convert.ToInt32(row["ResourceStandByFlag"]));
                        if (resType == (int)ResourceType.Analog)
                        {
                            row["DispValue"] = row["DispValue"] + " " + WebHelper.GetDescResourceUnit(resUM5);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 10 - riempie la tabella master con info appartenenti alla detail
        /// ho fatto in questo modo e non con l'ID strumento come una volta
        /// per il fatto della violazione dei canali
        /// </summary>
        /// <param name="theMasterTable"></param>
        /// <param name="theDetailTableFiltered"></param>
        /// <returns></returns>
        private void FillMasterTable(DataTable theMasterTable, DataView theDetailTableFiltered)
        {
            // prima svuota la DataTable
            // elemento 2...
            theMasterTable.Rows.Clear();
            // ATTENZIONE! SENNO' ROMPE SUGLI STRUMENTI CHE APPAIONO 2 VOLTE
            // CAUSA CANALI IN +
            // se un istrumento era presente in 2 DataRow mi appare anche due volte nella tabella
            int linearIndex = -1;

            // seleziono lo stesso N-19870
            // per cui devo ordinarla a ritroso (numeri positivi indici negativi)
            for (int i = theDetailTableFiltered.Count - 1; i >= 0; i--)
            {
                // per ogni Risorsa selezionata
                DataRowView dataRowView = theDetailTableFiltered[i];

                // The rows keep the InstrumentId order of the ToTable copy, so an instrument's
                // rows are adjacent and comparing with the previous id adds each one once.
                // Example: ids 3, 3, 5 read backwards give master rows 5 and 3, which
                // BindGridSource sorts back to ascending.
                int currId = Convert.ToInt32(dataRowView["InstrumentId"]);
                // se su 2 righe si ripete lo strumento la DataTable lo riporta 2 volte
                // quindi non riempi
                if (currId != linearIndex)
                {
                    // The instrument columns come from the last of its rows in view order, the
                    // first one met going backwards.
                    DataRow newMasterRow = theMasterTable.NewRow();
                    newMasterRow["InstrLinkImageUrl"] = dataRowView["InstrLinkImageUrl"];
                    newMasterRow["InstrAlarmImageUrl"] = dataRowView["InstrAlarmImageUrl"];
                    newMasterRow["InstrumentId"] = dataRowView["InstrumentId"];
                    newMasterRow["InstrumentName"] = dataRowView["InstrumentName"];
                    newMasterRow["InstrCompressorImageUrl"] = dataRowView["InstrCompressorImageUrl"];
                    newMasterRow["InstrDefrostImageUrl"] = dataRowView["InstrDefrostImageUrl"];
                    newMasterRow["InstrFanImageUrl"] = dataRowView["InstrFanImageUrl"];
                    newMasterRow["InstrDoorImageUrl"] = dataRowView["InstrDoorImageUrl"];

                    theMasterTable.Rows.Add(newMasterRow);

                    linearIndex = currId;
                }

            }
        }

        private void BindGridSource(UC_ucRealTimeDataTable theUserControl, DataTable theMasterTable)
        {

            DataView detailTable = new DataView(theMasterTable);

            detailTable.Sort = "InstrumentId ASC";
            // The user control must contain an ExtGridView with the ID GridRealTime.
            ExtGridView gr = (ExtGridView)theUserControl.FindControl("GridRealTime");
            // ExpandAll follows the Show resources checkbox saved in _ea.
            if ((_ea.eargs.FltShowRes))
            {
                gr.ExpandAll = true;
            }
            else
            {
                gr.ExpandAll = false;
            }

            // ToTable gives the grid its own sorted copy, apart from _masterTable, which the next
            // grid clears and refills.
            gr.DataSource = detailTable.ToTable();

            // The first two grid columns must be ImageFields, the link and alarm icons; their
            // alternate texts are localized before DataBind.
            ImageField imageFieldLink = (ImageField)gr.Columns[0];
            imageFieldLink.AlternateText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Common, (short)DictionaryItem.InstrumentLinkToolTip);
            ImageField imageFieldAlarm = (ImageField)gr.Columns[1];
            imageFieldAlarm.AlternateText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (short)DictionaryCabinet.Renvora, (short)DictionaryItem.InstrAlarmToolTip);
            gr.DataBind();

        }

        /// <summary>
        /// indica il limite superiore degli strumenti per una grid
        /// </summary>
        /// <param name="calculateMax"></param>
        /// <param name="numInstr"></param>
        /// <returns></returns>
        private int UpperValue(int calculateMax, int numInstr, int rest, int numInstrXGrid, int numGrid,int multiply)
        {
            // Returns the exclusive end index of slice multiply. The last slice of a one-per-grid
            // split runs to numInstr; otherwise the bound is calculateMax, unless adding rest
            // reaches numInstr, in which case the slice takes the remainder, and a bound past
            // numInstr is clamped to numInstr.
            if ((numInstrXGrid==1) && (numGrid==multiply))
            {
                return  numInstr;
            }
            else if (calculateMax < numInstr)
            {
                // Example: 5 instruments in 3 grids give numInstrXGrid = 1 and rest = 2; slices 1
                // and 2 end at 1 and 2, and slice 3 ends at 5 through the first branch, holding
                // three instruments.
                if ((calculateMax + rest) == numInstr)
                    return numInstr;
                else
                    return calculateMax;
            }
            else
                return numInstr;
        }

        /// <summary>
        /// otteniamo un filtro
        /// </summary>
        /// <param name="moltiplicator"></param>
        /// <param name="filterElement"></param>
        /// <param name="upperValue"></param>
        /// <param name="numInstrumXGrid"></param>
        /// <param name="listInstruments"></param>
        private void CalculateFilterElement(int moltiplicator, StringBuilder filterElement, int upperValue, int numInstrumXGrid,
            List<string> listInstruments)
        {
            // Appends the ids from index (moltiplicator - 1) * numInstrumXGrid to upperValue - 1,
            // with a comma after each but the last, then closes the parenthesis; when the start is
            // at or past upperValue only the parenthesis is added.
            for (int j = (moltiplicator - 1) * numInstrumXGrid; j < upperValue; j++)
                if (j != (upperValue - 1))
                {
                    filterElement.Append(listInstruments[j] + ",");
                }
                else
                    filterElement.Append(listInstruments[j]);

            filterElement.Append(")");
        }

        private void SetMetaRefreshAttribute()
        {
            HtmlMeta meta = new HtmlMeta();
            meta.HttpEquiv = "Refresh";
            // RealTimeTableRefreshTime in appSettings gives the refresh interval in seconds; 120
            // is used when the key is absent.
            meta.Content = ConfigurationManager.AppSettings["RealTimeTableRefreshTime"] == null ? "120" : ConfigurationManager.AppSettings["RealTimeTableRefreshTime"].ToString();
            HtmlHead head = Page.Header; 
            // Page.Header is set only when the page has a server-side head, which this call
            // requires.
            head.Controls.Add(meta);
        }

        /// <summary>
        /// applica il filtro sulla pagina
        /// </summary>
        private void ApplyFilter()
        {
            ucEventArgsParamsRTH ea;
            ucEventArgsRTH eaRTH;
            // The dropdown value is parsed as a short and looked up in _profileList, so on
            // postbacks Page_Load must have restored that list from ViewState first.
            ProfileDTO selectedProfile = _profileList.GetProfile(new ProfileFilterDTO(Convert.ToInt16(ddlProfile.SelectedValue)));
            bool showResources = chkResources.Checked;
            bool showAnalogInputs = chkAnalogInputs.Checked;
            bool showDigitalInputs = chkDigitalInputs.Checked;
            bool showStates = chkStates.Checked;
            int numberOfGrids = Int32.Parse(lstNumGrid.SelectedValue);

            // The cookie is written before the check below, so the choices are kept even when no
            // grid is drawn.
            SaveCookie(selectedProfile.Id.ToString(), showResources, showAnalogInputs, showDigitalInputs, showStates, numberOfGrids);

            // bugfix #13692: id stanno tutti nell'if (<-- distrutto)
            if ((selectedProfile.Id == -1) || (selectedProfile.Resources.Count > 0))
            {
                // Reached for the all-profiles entry or for a profile with resources; a profile
                // without resources draws no grid.
                ea = new ucEventArgsParamsRTH();
                ea.selectedProfile = selectedProfile;
                ea.FltShowRes = showResources;
                ea.FltAnalog = showAnalogInputs;
                ea.FltDigital = showDigitalInputs;
                ea.FltStates = showStates;
                ea.iNumGrid = numberOfGrids;

                eaRTH = new ucEventArgsRTH(ea);
                // Called directly, so the grids are built within this request.
                RealTimeDataTable_eWorkCompleted(eaRTH);
            }
        }

        #endregion

    }
}
