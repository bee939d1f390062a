/*
 * Restores archived historical data and alarms into the database for a chosen range of months, and
 * shows what the last restore brought back. On the first request it reads the archive settings and
 * the current restore info from DataArchiveManager. It fills two month combos from the available
 * period and caches the settings, the restore info and the combo list in ViewState; postbacks
 * rebuild the fields from ViewState instead of calling the manager again. Checkbox and combo
 * changes recompute the total file size of the selection. refreshFromComboSelectionChange disables
 * the restore toolbar button and enables it again only when the range is ordered, the size is
 * nonzero and the size is within the configured maximum. A restore click reads both dates back
 * from the cached list by selected index, calls RestoreDatabase, then re-reads the restore info
 * and redraws the info panels and subtabs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.Renvora.Business;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Trace;


namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// Riferimento:
    /// \COMMON\BUSINESS\ImportData.cs
    /// \COMMON\DATABASE\STORED PROCEDURES\SPR_REPLACE_DATABASE.sql
    /// \COMMON\DATABASE\STORED PROCEDURES\SPR_REPLACE_DATABASE_BY_PERIOD.sql
    /// \COMMON\DATABASE\STORED PROCEDURES\SPR_RESTORE_DATABASE.sql
    /// </summary>
    public class DataArchive : Ixvoto.Presentation.Web.Common.WebPage
    {
        #region Consts

        /// <summary>
        /// ViewState key under which the month list bound to both combos is kept, so postbacks can
        /// map a selected index back to its DateTime without reading the archive again.
        /// </summary>
        private const string VIEWSTATE_COMBO_DS = "COMBO_DS";

        #endregion
        #region Controls

        protected Ixvoto.Presentation.Web.ToolBar tlbForRestore;

        protected System.Web.UI.WebControls.Literal litDataImportSettings;

        /// <summary>
        /// Choose which archive kinds count: both feed ReadAvailablePeriod,
        /// GetTotalRestoreFilesSize and RestoreDatabase; the first request starts with data checked
        /// and alarms unchecked.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chkData;
        protected System.Web.UI.WebControls.CheckBox chkAlarms;

        protected System.Web.UI.WebControls.Literal litPeriodSelection;
        protected System.Web.UI.WebControls.Literal litFrom1;
        /// <summary>
        /// Both month combos are bound to the same list, so an index in either one addresses the
        /// same entry of the list kept under VIEWSTATE_COMBO_DS.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlMonthFrom;
        protected System.Web.UI.WebControls.Literal litTo1;
        protected System.Web.UI.WebControls.DropDownList ddlMonthTo;

        protected System.Web.UI.WebControls.Literal litStorage;
        protected System.Web.UI.WebControls.Literal litPath;
        /// <summary>
        /// Shows the import path; it is set only on the first request and kept afterwards by the
        /// label's own view state.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblPathFilePlant;

        protected System.Web.UI.WebControls.Literal litAvailableData;
        protected System.Web.UI.WebControls.Label lblAvailablePeriod;

        protected System.Web.UI.WebControls.Literal litFilesSize;
        protected System.Web.UI.WebControls.Label lblFilesSize;

        /// <summary>
        /// Shown with the restore details when ReadRestoreDBInfo reported a restore and hidden
        /// otherwise; noRestoreActionDoneLiteral always takes the opposite visibility.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl boxDataArchiveCurrentContainer;
        protected System.Web.UI.WebControls.Literal litCurrentlyImportedData;
        protected System.Web.UI.WebControls.Literal litName;
        protected System.Web.UI.WebControls.Literal litNameValue;
        protected System.Web.UI.WebControls.Literal litNotes;
        protected System.Web.UI.WebControls.Literal litNotesValue;
        protected System.Web.UI.WebControls.Literal litType;
        protected System.Web.UI.WebControls.Literal litTypeValue;
        protected System.Web.UI.WebControls.Literal litFrom2;
        protected System.Web.UI.WebControls.Literal litFrom2Value;
        protected System.Web.UI.WebControls.Literal litTo2;
        protected System.Web.UI.WebControls.Literal litTo2Value;

        protected System.Web.UI.WebControls.Literal noRestoreActionDoneLiteral;
        
        /// <summary>
        /// Its Alarms and Data tabs are shown only for the kinds the last restore brought back, and
        /// both are hidden when no restore was reported.
        /// </summary>
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuDataArchive stmDataArchive;

        #endregion

        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// Compared with the selection size after that size is converted to whole megabytes, so
        /// this limit is in MB too.
        /// </summary>
        private int _maxTotalFilesSizeForImport;
        private string _importFilesPath;
        /// <summary>
        /// Restore-info fields are filled by readAndManageRestoreInfo on the first request or after
        /// a restore, or by readRestoreInfoFromViewState on a postback, and are drawn by
        /// setRestoreInfoPanels.
        /// </summary>
        private bool _restoreInfoExecuted = false;
        private DateTime _restoreInfoMinDate;
        private DateTime _restoreInfoMaxDate;
        private string _restoreInfoPlantType = string.Empty;
        private string _restoreInfoPlantName = string.Empty;
        private string _restoreInfoPlantDescription = string.Empty;
        private bool _restoreInfoHistoricalDataRestored = false;
        private bool _restoreInfoFlashAlarmsRestored = false;

        /// <summary>
        /// Restores the settings cached by writeSettingsIntoViewState, so that method must have run
        /// on the first request: ToString on a missing entry throws, and int.Parse rejects a value
        /// that is not a number.
        /// </summary>
        private void readSettingsFromViewState()
        {
            _importFilesPath = ViewState["BackupDir"].ToString();
            _maxTotalFilesSizeForImport = int.Parse(ViewState["MaxTotalFilesSizeForImport"].ToString());
        }
        /// <summary>
        /// Reads the settings once from DataArchiveManager into the fields and caches them, so
        /// postbacks don't query the manager again.
        /// </summary>
        private void writeSettingsIntoViewState()
        {
            DataArchiveManager.ReadSettings(out _maxTotalFilesSizeForImport, out _importFilesPath);
            ViewState.Add("MaxTotalFilesSizeForImport", _maxTotalFilesSizeForImport);
            ViewState.Add("BackupDir", _importFilesPath);
        }
        /// <summary>
        /// Redraws the info box from the fields; it runs in every Page_Load and again after a
        /// restore, so the box reflects the latest read.
        /// </summary>
        private void setRestoreInfoPanels()
        {
            if (_restoreInfoExecuted)
            {
                boxDataArchiveCurrentContainer.Visible = true;
                noRestoreActionDoneLiteral.Visible = false;
                
                stmDataArchive.AlarmsTabVisible = _restoreInfoFlashAlarmsRestored;
                stmDataArchive.DataTabVisible = _restoreInfoHistoricalDataRestored;

                litNameValue.Text = _restoreInfoPlantName;
                litNotesValue.Text = _restoreInfoPlantDescription;
                litTypeValue.Text = _restoreInfoPlantType;
                // Shows month and year only: a MinDate in month 3 shows the localized name for
                // month 3 followed by its year, and the day is dropped.
                litFrom2Value.Text = string.Format("{0} {1}", getMonthDescription(_restoreInfoMinDate.Month), _restoreInfoMinDate.Year);
                litTo2Value.Text = string.Format("{0} {1}", getMonthDescription(_restoreInfoMaxDate.Month), _restoreInfoMaxDate.Year);
            }
            else
            {
                boxDataArchiveCurrentContainer.Visible = false;
                noRestoreActionDoneLiteral.Visible = true;

                stmDataArchive.AlarmsTabVisible = false;
                stmDataArchive.DataTabVisible = false;
            }
        }
        /// <summary>
        /// Queries the last restore, then copies every value into ViewState and the two session
        /// flags; because they are out parameters, all fields are overwritten even when the call
        /// returns false.
        /// </summary>
        private void readAndManageRestoreInfo()
        {
            _restoreInfoExecuted = DataArchiveManager.ReadRestoreDBInfo(
                out _restoreInfoMinDate, 
                out _restoreInfoMaxDate, 
                out _restoreInfoPlantType, 
                out _restoreInfoPlantName, 
                out _restoreInfoPlantDescription, 
                out _restoreInfoHistoricalDataRestored, 
                out _restoreInfoFlashAlarmsRestored);

            // Cached so readRestoreInfoFromViewState can rebuild the same fields on postbacks
            // without a new query.
            ViewState["restoreInfoExecuted"] = _restoreInfoExecuted;
            ViewState["restoreInfoMinDate"] = _restoreInfoMinDate;
            ViewState["restoreInfoMaxDate"] = _restoreInfoMaxDate;
            ViewState["restoreInfoPlantType"] = _restoreInfoPlantType;
            ViewState["restoreInfoPlantName"] = _restoreInfoPlantName;
            ViewState["restoreInfoPlantDescription"] = _restoreInfoPlantDescription;
            ViewState["restoreInfoHistoricalDataRestored"] = _restoreInfoHistoricalDataRestored;
            ViewState["restoreInfoFlashAlarmsRestored"] = _restoreInfoFlashAlarmsRestored;

            //NOTA: quest'area di memoria servirà poi alle pagine collegate relative ai dati restorati, in modo da non effettuare ogni volta una serie di controlli
            SessionHelper.HistoricalDataRestoredForArchive = _restoreInfoHistoricalDataRestored;
            SessionHelper.FlashAlarmsRestoredForArchive = _restoreInfoFlashAlarmsRestored;
        }
        /// <summary>
        /// Mirror of the ViewState writes in readAndManageRestoreInfo, using the same keys.
        /// </summary>
        private void readRestoreInfoFromViewState()
        {
            // Convert.ToBoolean and Convert.ToDateTime turn a missing entry into false and
            // DateTime.MinValue, while the ToString calls below throw on one.
            _restoreInfoExecuted = Convert.ToBoolean(ViewState["restoreInfoExecuted"]);
            _restoreInfoMinDate = Convert.ToDateTime(ViewState["restoreInfoMinDate"]);
            _restoreInfoMaxDate = Convert.ToDateTime(ViewState["restoreInfoMaxDate"]);
            _restoreInfoPlantType = ViewState["restoreInfoPlantType"].ToString();
            _restoreInfoPlantName = ViewState["restoreInfoPlantName"].ToString();
            _restoreInfoPlantDescription = ViewState["restoreInfoPlantDescription"].ToString();
            _restoreInfoHistoricalDataRestored = Convert.ToBoolean(ViewState["restoreInfoHistoricalDataRestored"]);
            _restoreInfoFlashAlarmsRestored = Convert.ToBoolean(ViewState["restoreInfoFlashAlarmsRestored"]);
        }

        /// <summary>
        /// Copies whatever the from-combo is bound to; DataSource isn't kept across postbacks, so
        /// the list is cached only when this is called in the same request that binds the combos.
        /// </summary>
        private void writeComboDataSourceIntoViewState()
        {
            ViewState[VIEWSTATE_COMBO_DS] = ddlMonthFrom.DataSource;
        }
        /// <summary>
        /// Returns the cached month list, or null if none was stored; callers cast it to
        /// List&lt;DateForCombo&gt;.
        /// </summary>
        private object getComboDataSourceFromViewState()
        {
            return ViewState[VIEWSTATE_COMBO_DS];
        }

        /// <summary>
        /// Recomputes the size label for the current checkboxes and month range and decides whether
        /// the restore button may be used. The button is disabled first and re-enabled only on the
        /// last branch, so each early return leaves it off. Example: 5,767,168 bytes becomes
        /// 5,767,168 / 1024 = 5,632, then / 1024 = 5 (integer division drops the half). With a
        /// maximum of 10 this enables the button and shows 5MB [Max: 10MB].
        /// </summary>
        private void refreshFromComboSelectionChange()
        {
            long totSize = 0;
            string description = string.Empty;
            
            tlbForRestore.SetButtonEnabled(ToolbarButtonType.RestoreDatabase, false);

            // No months were loaded, because loadAvailablePeriod binds items only when
            // ReadAvailablePeriod succeeds, so there is no index to read.
            if (ddlMonthFrom.Items.Count == 0)
            {
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_MB);
                lblFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Err_0MbDaImportare);
                return;
            }

            // Selected indices address the cached list because both combos were bound to it in the
            // same order.
            List<DateForCombo> dataSource = (List<DateForCombo>)getComboDataSourceFromViewState();
            DateForCombo dateFrom = dataSource[ddlMonthFrom.SelectedIndex];
            DateForCombo dateTo = dataSource[ddlMonthTo.SelectedIndex];
            // Compares the full DateTime values; choosing the same entry in both combos passes,
            // giving a one-month range.
            if (dateFrom.Value > dateTo.Value)
            {
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_MB);
                lblFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Err_PeriodoNonValido);
                return;
            }

            //Calculates the files size for the restore
            totSize = DataArchiveManager.GetTotalRestoreFilesSize(chkData.Checked, chkAlarms.Checked, dateFrom.Value, dateTo.Value);
            // Zero bytes is checked before the conversion to MB, so a nonzero total under 1 MB
            // becomes 0 after the division and still goes on to the enabling branch.
            if (totSize == 0)
            {
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_MB);
                lblFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Err_NessunDatoDaImportare);
                return;
            }
            // Bytes to whole megabytes by truncating integer division.
            totSize = totSize / 1024 / 1024;
            description = totSize.ToString() + "MB" + "  [" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.Max) + ": " + _maxTotalFilesSizeForImport + "MB]";
            // Over the limit, the button stays disabled and the too-large message is appended to
            // the size text.
            if (totSize > _maxTotalFilesSizeForImport)
            {
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, (int)Dictionary_Data.FacConfDetail_Dimensione);
                lblFilesSize.Text = description + " - " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Err_MaxDimensioneStiff);
            }
            else
                {
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, (int)Dictionary_Data.FacConfDetail_Dimensione);
                lblFilesSize.Text = description;
                tlbForRestore.SetButtonEnabled(ToolbarButtonType.RestoreDatabase, true);
            }
        }

        /// <summary>
        /// Maps a month number from 1 to 12 to its localized name through a Data dictionary id; any
        /// other number looks up id 0.
        /// </summary>
        private string getMonthDescription(int monthValue)
        {
            short wordId = 0;
            switch (monthValue)
            {
                case 01:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Gennaio;
                    break;
                case 02:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Febbraio;
                    break;
                case 03:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Marzo;
                    break;
                case 04:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Aprile;
                    break;
                case 05:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Maggio;
                    break;
                case 06:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Giugno;
                    break;
                case 07:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Luglio;
                    break;
                case 08:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Agosto;
                    break;
                case 09:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Settembre;
                    break;
                case 10:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Ottobre;
                    break;
                case 11:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Novembre;
                    break;
                case 12:
                    wordId = (short)Dictionary_Data.OperativeStateInstrument_Dicembre;
                    break;
                default:
                    wordId = 0;
                    break;
            }
            return DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, wordId);
        }

        #region LOAD /////////////////////////////////////////////////////////////////

        /// <summary>
        /// Rebuilds both month combos from the archive period for the checked kinds and caches the
        /// list for later index lookups. Example: with the minimum in November and the maximum in
        /// the next February, the loop adds November, December and January and the last line adds
        /// February, four entries in all. With both in one month, only the final entry is added.
        /// </summary>
        private void loadAvailablePeriod()
        {
            ddlMonthFrom.Items.Clear();
            ddlMonthTo.Items.Clear();
            
            // Runs before binding, so on a failed read the cache gets the combo's current unbound
            // DataSource instead of keeping the list from a previous request.
            writeComboDataSourceIntoViewState();
            
            //Setta la descrizione di default
            lblAvailablePeriod.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Err_0MbDaImportare);
            
            //Carica i mesi del database
            DateTime minDate, maxDate;
            // When the read fails, the combos stay empty and the label keeps the default text set
            // above.
            if (!DataArchiveManager.ReadAvailablePeriod(chkData.Checked, chkAlarms.Checked, out minDate, out maxDate))
            {
            }
            else
            {
                //Carica la label del periodo       
                lblAvailablePeriod.Text = string.Format("{0} {1} - {2} {3}", getMonthDescription(minDate.Month), minDate.Year, getMonthDescription(maxDate.Month), maxDate.Year);

                //Carica i combo del periodo...
                List<DateForCombo> dataSource = new List<DateForCombo>();
                // Compares first-of-month values so the days don't affect the count. Entries added
                // here carry minDate's day, and AddMonths clamps it: a 31st becomes the 28th or
                // 29th in February and stays there for later months.
                while (new DateTime(minDate.Year, minDate.Month, 1) < new DateTime(maxDate.Year, maxDate.Month, 1))
                {                    
                    dataSource.Add(new DateForCombo(minDate, string.Format("{0} {1}", getMonthDescription(minDate.Month), minDate.Year)));
                    minDate = minDate.AddMonths(1);
                }
                // The last entry holds maxDate itself rather than a shifted minDate.
                dataSource.Add(new DateForCombo(maxDate, string.Format("{0} {1}", getMonthDescription(maxDate.Month), maxDate.Year)));

                //... prima il "da"
                ddlMonthFrom.DataValueField = "Value";
                // Value is bound as the item value, but the code reads dates back by index from
                // the cached list, not from the item value text.
                ddlMonthFrom.DataTextField = "Description";
                ddlMonthFrom.DataSource = dataSource;
                ddlMonthFrom.DataBind();
                //... poi il "a"
                ddlMonthTo.DataValueField = "Value";
                ddlMonthTo.DataTextField = "Description";
                ddlMonthTo.DataSource = dataSource;
                ddlMonthTo.DataBind();

                // Cached again now that DataSource holds the new list;
                // refreshFromComboSelectionChange and the restore click read it back from here.
                writeComboDataSourceIntoViewState();
            }
        }

       

        #endregion

        /// <summary>
        /// Wires the toolbar handler on every request, because handlers added in code aren't kept
        /// between requests and the click event is raised after Load. On the first request, the
        /// settings must be read before refreshFromComboSelectionChange, which compares against the
        /// maximum size. On a postback, the fields come from ViewState so the control event
        /// handlers that run after Load can use them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Connect ToolBar's events to the related methods
            tlbForRestore.ButtonClick += new Ixvoto.Presentation.Web.ButtonClickEventHandler(tlbForRestore_ButtonClick);
            //Se non è un postback Inizializza gli oggetti dell'interfaccia
            if (!IsPostBack)
            {
                writeSettingsIntoViewState();
                chkData.Checked = true;
                chkAlarms.Checked = false;
                loadAvailablePeriod();
                refreshFromComboSelectionChange();

                //Aggiorna le label
                lblPathFilePlant.Text = _importFilesPath;

                //Manage restore info panels (Current data)
                readAndManageRestoreInfo();
            }
            else
            {
                readSettingsFromViewState();
                readRestoreInfoFromViewState();
            }

            // Runs after refreshFromComboSelectionChange on the first request, so the litFilesSize
            // caption set here is the one shown then; on postbacks the control events run later
            // and may set it again.
            SetLabels();

            //Panels
            setRestoreInfoPanels();    
        }

        /// <summary>
        /// Handles any toolbar button the same way; ea isn't read. Dates come from the cached list
        /// by the combos' selected indices, so the list cached by loadAvailablePeriod must match
        /// the combos.
        /// </summary>
        private void tlbForRestore_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            string message = string.Empty;

            //Recupera le date totali
            List<DateForCombo> dataSource = (List<DateForCombo>)getComboDataSourceFromViewState();
            DateForCombo dateFrom = dataSource[ddlMonthFrom.SelectedIndex];
            DateForCombo dateTo = dataSource[ddlMonthTo.SelectedIndex];

            //Ripristina i dati
            bool result = DataArchiveManager.RestoreDatabase(SessionHelper.CultureCode, _importFilesPath, dateFrom.Value, dateTo.Value, chkData.Checked, chkAlarms.Checked, out message);

            //Aggiorna le label
            if (result)
            {
                // On success the size line is replaced by the success text; on failure it shows
                // the message returned by RestoreDatabase.
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_MB);
                lblFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Err_ImportAvvenutoConSuccesso);
            }
            else
            {
                litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_MB);
                lblFilesSize.Text = message;
            }

            //Manage restore info panels (Current data)
            readAndManageRestoreInfo();
            //Panels
            setRestoreInfoPanels();            
        }
        /// <summary>
        /// Fills every caption from the dictionary for the session culture; the second From/To
        /// captions copy the first pair, so the first pair must be set before them.
        /// </summary>
        protected override void SetLabels()
        {
            litDataImportSettings.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Dati) + "/" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Allarmi);
            litPeriodSelection.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_SelezioneDelPeriodo);
            litStorage.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_ImpostazioniArchiviazione);
            litPath.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Path);
            litAvailableData.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_DatiDisponibili);
            litFilesSize.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, (int)Dictionary_Data.FacConfDetail_Dimensione);
            litCurrentlyImportedData.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_AttualmenteImportati);
            chkData.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Dati);
            chkAlarms.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Allarmi);
            litFrom1.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, (int)Dictionary_Data.EventManagerModes_Da);
            litTo1.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, (int)Dictionary_Data.EventManagerModes_A);
            litFrom2.Text = litFrom1.Text;
            litTo2.Text = litTo1.Text;
            litName.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.Name);
            litNotes.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.Notes);
            litType.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Data, (int)Dictionary_Data.FacConfDetail_Tipo);
            // Wraps the localized text in an h5 heading with the suggest and filter classes, and
            // the literal renders it as markup.
            noRestoreActionDoneLiteral.Text = "<h5 class=\"suggest filter\"><span>" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_NoRestoreActionDone) + "</span></h5>";
        }
        /// <summary>
        /// No images to set; the override is empty.
        /// </summary>
        protected override void SetImages()
        {
        }
        /// <summary>
        /// Adds two levels to the page title in this order, each looked up in the Field dictionary.
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataArchive_Dati));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)TlDictionaryType.Field, (int)Dictionary_Field.DataExportImport));
        }

        #region Control events

        /// <summary>
        /// A checkbox change alters which archives count, so the month list is rebuilt before the
        /// size is recomputed.
        /// </summary>
        protected void chkPeriods_CheckedChanged(object sender, EventArgs e)
        {
            loadAvailablePeriod();
            refreshFromComboSelectionChange();
        }
        /// <summary>
        /// A month change keeps the list and only recomputes the size and the button state.
        /// </summary>
        protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshFromComboSelectionChange();
        }

        #endregion

        /// <summary>
        /// Looked up on each access; nothing is cached.
        /// </summary>
        public string QuestionMark
        {
            get
            {
                return DictionaryFacade.GetDictionaryItem
                (
                  SessionHelper.CultureCode, (int)TlDictionaryType.Field,
                  (int)Dictionary_Field.DataArchive_TipologiaDatiMettereSpuntaERipristinareDB
                );
            }
        }

        #region Helper classes

        /// <summary>
        /// Marked Serializable so the List&lt;DateForCombo&gt; can be stored in ViewState, which
        /// serializes it with the page state.
        /// </summary>
        [Serializable()]
        public class DateForCombo
        {
            private DateTime _Value;
            private string _Description;

            public DateForCombo(DateTime value, string description)
            {
                _Value = value;
                _Description = description;
            }

            /// <summary>
            /// Bound as DataValueField and compared in refreshFromComboSelectionChange; that
            /// comparison includes the day and the time, not only the month.
            /// </summary>
            public DateTime Value
            {
                get
                {
                    return _Value;
                }
                set
                {
                    _Value = value;
                }
            }
            public string Description
            {
                get
                {
                    return _Description;
                }
                set
                {
                    _Description = value;
                }
            }
        }

        #endregion
    }
}
