/*
 * Shows the chart step of the historical-data archive wizard. It reads a HistoricalDataSource that
 * earlier steps stored in session, and it redirects back to step one or step two when that object
 * or its column table is missing. On every request Page_Load passes the session data to the chart
 * control. On the first load it also fills the labels and the configuration controls from the
 * profile. The toolbar's chart-config button toggles a panel whose controls mirror the profile's
 * chart settings and axes: Save writes the edited values back into the profile object taken from
 * the session data, and Cancel reloads the controls from it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Business;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Business;
using Ixvoto.Presentation.Web;
using Ixvoto.Renvora.Scheduler;
using System.Data;
using Ixvoto.Renvora.Enums;
using Ixvoto.Trace;
using System.Drawing;
using Ixvoto.Renvora.Common;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using Ixvoto.Renvora.Presentation.Web.UC;
using Ixvoto.Renvora.Presentation.Web.Common;


namespace Ixvoto.Renvora.Presentation.Web
{
    public partial class DataArchive_HistoricalChart : WebPage
    {
        /// <summary>
        /// Column positions in the axes grid.
        /// </summary>
        private const int colIDAxis = 0;
        private const int colNumOrder = 1;
        private const int colUM = 2;
        /// <summary>
        /// Index of the grid cell that holds the PositionAxis drop-down; colUM, colYMin and colYMax
        /// are the cells that SaveChartConfig_Click reads back when it matches grid rows to axes.
        /// </summary>
        private const int colPosition = 3;
        private const int colYMin = 4;
        private const int colYMax = 5;
        /// <summary>
        /// Both fields are reassigned from the session object in Page_Load on every request, so the
        /// click handlers that run later in the same request see the current profile.
        /// </summary>
        private HistoricalDataSource _historicalDataSource = null;
        private ProfileDTO _profileDTO = null;
        RenvoraDb _renvoraDb = null;
        
        //- PageLoad -//
        protected void Page_Load(object sender, EventArgs e)
        {
            //- Controlli Form appartenenti alla master page -//
            //-- Si eseguono SEMPRE prima dei controlli di base per evitare problemi di visualizzazione --//
            //-- Es.: Se non viene impostata prima una CommandCollection nella toolbar, il buttonlist produce un errore... --//
            SubtabMenuDataArchive1.AlarmsTabVisible = base.SessionHelper.FlashAlarmsRestoredForArchive;
            SubtabMenuDataArchive1.DataTabVisible = base.SessionHelper.HistoricalDataRestoredForArchive;
            SubtabMenuDataArchive1.ViewMode = "HistoricalChart.png";

            //-- Variabile di sessione per step successivi --//
            base.SessionHelper.HistoricalDataRestoredWizardStep = 3;

            // The handler is attached on every request, postbacks included, because a handler
            // wired in code must be re-attached for the toolbar to raise the click on a postback.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

            //- Se i dati storici non sono in sessione si viene riportati indietro al primo step -//
            if (Session["ArchiveHistoricalData"] == null)
            {
                // Response.Redirect with a single argument ends the request, so nothing below runs
                // when the session data is absent.
                Response.Redirect("/Data/DataArchive_Historical01.aspx");
            }
            else
            {
                _historicalDataSource = (HistoricalDataSource)Session["ArchiveHistoricalData"];
                _profileDTO = _historicalDataSource.profileDTO;

                // Everything below needs dtColumns: the chart receives it, and
                // LoadDigitalInputSection walks its rows.
                if (_historicalDataSource.dtColumns == null)
                {
                    Response.Redirect("/Data/DataArchive_Historical02.aspx");
                }

                _renvoraDb = new RenvoraDb();

                SetImages();
                // Unlike SetLabels, this runs on postbacks too, so the panel labels and the axes
                // grid headers are set on every request.
                SetConfigPanelLabels();
                
                // Controls are filled only on the first load, so on a postback the values the user
                // typed in the panel survive until the Save handler reads them.
                if (!Page.IsPostBack)
                {
                    SetLabels();

                    lblDateFrom.Text = _historicalDataSource.dtStart.ToShortDateString() + " " + _historicalDataSource.dtStart.ToShortTimeString();
                    lblDateTo.Text = _historicalDataSource.dtEnd.ToShortDateString() + " " + _historicalDataSource.dtEnd.ToShortTimeString();
                    lblPlantCfgValue.Text = _historicalDataSource.lbl_PlantCfgValue;

                    LoadControlsFromProfile();
                }

                // The chart gets the profile, the history and column tables and the time range on
                // every request, not just the first.
                chart.SetEntryValues(_historicalDataSource.profileDTO, _historicalDataSource.dtHistory, _historicalDataSource.dtColumns, false, _historicalDataSource.dtStart, _historicalDataSource.dtEnd);
                


            }
        }

        /// <summary>
        /// Each text comes from a dictionary lookup keyed by the session culture code and a pair of
        /// numbers.
        /// </summary>
        protected override void SetLabels()
        {
            lblPlantCfg.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 155);
            lblCurrentSelection.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
            lblTo.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11);
            lblFrom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10);
            lblLegenda.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 946);
            saveChartConfig.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 2);
            cancelChartConfig.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 1);
        }

        protected void SetConfigPanelLabels()
        {
            general.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 207);
            viewMarkerLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 212);
            colorBackLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 214);
            headerLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 215);
            mainGridLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 208);
            colorGridMainLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 216);
            numSeparXMainLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 217);
            numSeparYMainLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 218);
            mainGridWidthLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 219);
            secGridLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 209);
            viewSecGridLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 220);
            colorGridSecLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 216);
            numSeparXSecLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 217);
            numSeparYSecLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 218);
            secGridWidthLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 219);            
            axesLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 210);
            // Only grid columns 2 to 5, the same positions as colUM through colYMax, get
            // dictionary headers here.
            axes.Columns[2].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 224);
            axes.Columns[3].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 225);
            axes.Columns[4].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 226);
            axes.Columns[5].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 227);
            sectionLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 211);
            digInputSectionLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 221);
            colorSectionLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 222);
        }
        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
            // Adds two title levels, each taken from the dictionary in the session culture.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 13));
        }

        //Pulsanti della tool bar
        protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
        {
            if (fea.ToolbarButtonType == ToolbarButtonType.Back)
            {
                // Back returns to step two of the wizard.
                Response.Redirect("/Data/DataArchive_Historical02.aspx");
            }
            else if (fea.ToolbarButtonType == ToolbarButtonType.ChartCfg)
            {
                // The colour lists are refilled before LoadControlsFromProfile sets their
                // SelectedValue, so the saved colours have items to match.
                LoadDropDownColor();
                LoadControlsFromProfile();

                // Passing false makes this a toggle: the panel opens if it is hidden and closes if
                // it is shown.
                ShowHideConfigPanel(false);
            }
        }

        private void ShowHideButtons(bool status)
        {
            // While the panel is open, the chart commands and Back are hidden, so the
            // configuration is only left through Save or Cancel.
            ToolBar1.ChartCommandsVisible = status;
            ToolBar1.BackVisible = status;
        }

        private void ShowHideConfigPanel(bool forceHide)
        {
            CssStyleCollection cssStyle = configPanel.Style;

            // With forceHide false, the panel becomes visible only when its display is exactly
            // "none"; any other value, unset included, hides it, and forceHide true always hides
            // it.
            if (cssStyle["display"] == "none" && !forceHide)
            {
                cssStyle["display"] = "block";
                ShowHideButtons(false);
            }
            else
            {
                cssStyle["display"] = "none";
                ShowHideButtons(true);
            }

            configPanel.Attributes.CssStyle["display"] = cssStyle["display"];
        }
        
        /// <summary>
        /// Runs once per bound row while LoadAxes calls DataBind.
        /// </summary>
        protected void axes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //Gestiamo la DropDownList
                DropDownList ddl = (DropDownList)e.Row.Cells[colPosition].FindControl("PositionAxis");

                if (ddl != null)
                {
                    // Every ChartAxisPosition name becomes an item whose text is the name and
                    // whose value is the member's integer as a string.
                    string[] strNamesList = Enum.GetNames(typeof(ChartAxisPosition));

                    foreach (string chartAxis in strNamesList)
                    {
                        int positionValue = (int)Enum.Parse(typeof(ChartAxisPosition), chartAxis);
                        ListItem l = new ListItem(chartAxis, positionValue.ToString());
                        ddl.Items.Add(l);
                    }

                    // The cast holds because LoadAxes binds the grid to _profileDTO.ChartAxes.
                    ProfileChartAxesDTO profileChartAxesDTO = (ProfileChartAxesDTO)e.Row.DataItem;

                    // Converting the enum to int gives the same string form used for the item
                    // values above, so the axis's saved position is selected.
                    ddl.SelectedValue = (Convert.ToInt32(profileChartAxesDTO.PositionAxis)).ToString();
                }
            }
        }
        
        protected void CancelChartConfig_Click(object sender, EventArgs e)
        {
            // Discards the panel edits by reloading every control from the unchanged profile, and
            // then toggles the panel closed.
            LoadControlsFromProfile();
            ShowHideConfigPanel(false);
        }

        protected void SaveChartConfig_Click(object sender, EventArgs e)
        {
            // The Int16 conversions throw on empty or non-numeric text and on values outside
            // -32768..32767. The catch only traces the error, so any settings assigned before the
            // failure keep their new values, and the reload and hide steps are skipped, leaving
            // the panel open.
            try
            {
                _profileDTO.ChartSettings.ViewMarker = viewMarker.Checked;
                // Item values are ColorTranslator.ToHtml strings written by LoadDropDownColor, so
                // FromHtml turns them back into colours; for example, a named colour written as
                // "Red" is read back as red.
                _profileDTO.ChartSettings.ColorBack = ColorTranslator.FromHtml(colorBack.SelectedItem.Value);
                _profileDTO.ChartSettings.Header = header.Text;
                _profileDTO.ChartSettings.ColorGridMain = ColorTranslator.FromHtml(colorGridMain.SelectedItem.Value);
                _profileDTO.ChartSettings.ColorGridSec = ColorTranslator.FromHtml(colorGridSec.SelectedItem.Value);
                _profileDTO.ChartSettings.NumSeparatorXMain = Convert.ToInt16(numSeparXMain.Text);
                _profileDTO.ChartSettings.NumSeparatorYMain = Convert.ToInt16(numSeparYMain.Text);
                _profileDTO.ChartSettings.MainGridWidth = Convert.ToInt16(mainGridWidth.Text);
                _profileDTO.ChartSettings.ViewSecGrid = viewSecGrid.Checked;
                _profileDTO.ChartSettings.NumSeparatorXSec = Convert.ToInt16(numSeparXSec.Text);
                _profileDTO.ChartSettings.NumSeparatorYSec = Convert.ToInt16(numSeparYSec.Text);
                _profileDTO.ChartSettings.SecGridWidth = Convert.ToInt16(secGridWidth.Text);
                // The section resource and its colour are saved only when there is at least one
                // non-analog resource to choose from.
                if (digInputSection.Items.Count>0) { 
                    _profileDTO.ChartSettings.IDDigitalRes = Convert.ToInt32(digInputSection.SelectedValue);
                    _profileDTO.ChartSettings.ColorSection = ColorTranslator.FromHtml(colorSection.SelectedItem.Value);
                }

                // Each grid row is compared with every axis by its unit text, which is
                // HTML-decoded first because bound cell text can hold encoded characters. Every
                // axis whose UM equals that text takes the row's values.
                foreach (GridViewRow row in axes.Rows)
                {
                    if (row.RowType == DataControlRowType.DataRow)
                    {
                        foreach (ProfileChartAxesDTO ax in _profileDTO.ChartAxes)
                        {
                            if (ax.UM == Server.HtmlDecode(row.Cells[colUM].Text))
                            {
                                DropDownList ddl = (DropDownList)row.Cells[colPosition].FindControl("PositionAxis");
                                if (ddl != null) { 
                                    // Any selection other than the Left item's text is stored as
                                    // Right.
                                    if (ddl.SelectedItem.Text == ChartAxisPosition.Left.ToString())
                                        ax.PositionAxis = ChartAxisPosition.Left;
                                    else
                                        ax.PositionAxis = ChartAxisPosition.Right;
                                }
                                // YMin and YMax are read from the row's text boxes and take the
                                // same Int16 limits as the settings above.
                                ax.YMin = Convert.ToInt16(((TextBox)row.Cells[colYMin].FindControl("YMin")).Text);
                                ax.YMax = Convert.ToInt16(((TextBox)row.Cells[colYMax].FindControl("YMax")).Text);
                                
                            }
                        }
                    }
                }

                // Rebuilding the colour lists and reloading the controls shows the saved values
                // and rebinds the axes grid before the panel is toggled closed.
                LoadDropDownColor();
                LoadControlsFromProfile();
                ShowHideConfigPanel(false);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, "SaveChartConfig", ex);
            }
        }

        /// <summary>
        /// Fills the four colour drop-downs with the same colours from ColorList.FilterColorList.
        /// Each item has empty text, a background-colour style that shows the colour as a swatch,
        /// and the colour's HTML string as its value.
        /// </summary>
        private void LoadDropDownColor()
        {
            ColorList.InitializeColorList();
            // Clearing first keeps repeated calls, one for each open or save, from duplicating
            // items.
            colorBack.Items.Clear();
            colorGridMain.Items.Clear();
            colorGridSec.Items.Clear();
            colorSection.Items.Clear();

            foreach (Color color in ColorList.FilterColorList)
            {
                ListItem oListItemBack = new ListItem();
                ListItem oListItemGridM = new ListItem();
                ListItem oListItemGridS = new ListItem();
                ListItem oListItemSection = new ListItem();
                string htmlStyle = string.Format("background-color:{0}", ColorTranslator.ToHtml(color));

                oListItemBack.Attributes.Add("style", htmlStyle);
                oListItemGridM.Attributes.Add("style", htmlStyle);
                oListItemGridS.Attributes.Add("style", htmlStyle);
                oListItemSection.Attributes.Add("style", htmlStyle);

                oListItemBack.Value = ColorTranslator.ToHtml(color).ToString();
                oListItemGridM.Value = ColorTranslator.ToHtml(color).ToString();
                oListItemGridS.Value = ColorTranslator.ToHtml(color).ToString();
                oListItemSection.Value = ColorTranslator.ToHtml(color).ToString();

                oListItemBack.Text = string.Empty;
                oListItemGridM.Text = string.Empty;
                oListItemGridS.Text = string.Empty;
                oListItemSection.Text = string.Empty;
                
                colorBack.Items.Add(oListItemBack);
                colorGridMain.Items.Add(oListItemGridM);
                colorGridSec.Items.Add(oListItemGridS);
                colorSection.Items.Add(oListItemSection);
            }
        }

        #region Gestione controlli di configurazione
        /// <summary>
        /// Copies the profile's chart settings into the panel controls. When a colour list is
        /// filled, each saved colour's HTML string must be one of its item values, because
        /// DropDownList throws when SelectedValue matches no item.
        /// </summary>
        protected void LoadControlsFromProfile()
        {
            viewMarker.Checked = _profileDTO.ChartSettings.ViewMarker;
            colorBack.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorBack);
            header.Text = _profileDTO.ChartSettings.Header;
            colorGridMain.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorGridMain);
            colorGridSec.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorGridSec);
            viewSecGrid.Checked = _profileDTO.ChartSettings.ViewSecGrid;
            numSeparXMain.Text = _profileDTO.ChartSettings.NumSeparatorXMain.ToString();
            numSeparYMain.Text = _profileDTO.ChartSettings.NumSeparatorYMain.ToString();
            mainGridWidth.Text = _profileDTO.ChartSettings.MainGridWidth.ToString();
            numSeparXSec.Text = _profileDTO.ChartSettings.NumSeparatorXSec.ToString();
            numSeparYSec.Text = _profileDTO.ChartSettings.NumSeparatorYSec.ToString();
            secGridWidth.Text = _profileDTO.ChartSettings.SecGridWidth.ToString();

            // The digital-input list is rebuilt before colorSection is set, so the panel reflects
            // the current column table.
            LoadAxes();
            LoadDigitalInputSection();
            colorSection.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorSection);
        }

        protected void LoadAxes()
        {
            // Binding raises axes_RowDataBound for each row, and that handler fills and selects
            // the position drop-downs.
            axes.DataSource = _profileDTO.ChartAxes;
            axes.DataBind();
        }

        /// <summary>
        /// Lists only the non-analog resources in dtColumns, using VRName as the text and
        /// ID_VirtualResource as the value.
        /// </summary>
        protected void LoadDigitalInputSection()
        {
            digInputSection.Items.Clear();

            foreach (DataRow row in _historicalDataSource.dtColumns.Rows)
            {
                Ixvoto.Enums.ResourceType resType = (Ixvoto.Enums.ResourceType)Convert.ToInt32(row["ResourceType"]);
                if (resType != Ixvoto.Enums.ResourceType.Analog)
                {
                    digInputSection.Items.Add(new ListItem(row["VRName"].ToString(), row["ID_VirtualResource"].ToString()));
                }
            }

            // The saved resource is selected only if it is in the list, which avoids the exception
            // that SelectedValue raises on an unknown value; otherwise the list keeps its default
            // selection.
            if (digInputSection.Items.Count > 0 && digInputSection.Items.FindByValue(_historicalDataSource.profileDTO.ChartSettings.IDDigitalRes.ToString()) != null)
                digInputSection.SelectedValue = _historicalDataSource.profileDTO.ChartSettings.IDDigitalRes.ToString();
        }

        #endregion
    }
}
