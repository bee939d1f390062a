/*
 * Builds a printable Crystal Reports view of an instrument's parameter list from objects an
 * earlier request left in session. Page_Load reads the selected network, instrument, parameter
 * collection and web user from session. It copies each parameter into a string-typed DataTable and
 * attaches that table to the report file. It then fills the report's header parameters with
 * localized labels and instrument details. Finally it hands the report to the viewer, so the table
 * and parameters must be ready before ReportSource is assigned and DataBind runs.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Business;

namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// Report page whose title, close link and report are all set up in Page_Load, so the base
    /// class's label, image and title hooks are left empty.
    /// </summary>
    public class Parameters02Report : WebPage
    {
        #region Protected Variables

        /// <summary>
        /// Controls declared in the page markup and wired up by ASP.NET before Page_Load runs.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HyperLink hlClose;
        protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewerParameters;

        #endregion Protected Variables

        #region Methods

        /// <summary>
        /// Runs on every request and rebuilds the report from session each time, with nothing
        /// cached on the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ReportDocument myReport = new ReportDocument();

            CrystalReportViewerParameters.Visible = true;

            DataSet myDatasetMaster = new DataSet();
            // The title is "RenvoraNet - " plus two dictionary entries joined by a space, looked
            // up in the session's culture.
            this.Page.Title = "RenvoraNet" + " - " + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1065) + " " + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 450); // 1065-450
            // The close link only runs client-side script to close the browser window, with no
            // postback.
            hlClose.Attributes["OnClick"] = "window.close()"; hlClose.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 701);

            // get Session Variables to use with report
            NetworkDTO networkDTO = (NetworkDTO)Session["ParametersSelectedNetwork"];
            // Each cast yields null if the key is absent and throws InvalidCastException if it
            // holds another type. A missing parameter list makes FillParametersTable throw on
            // Count, and a missing instrument, network or user makes FillTextFields throw.
            InstrumentDTO instruentDTO = (InstrumentDTO)Session["ParametersSelectedInstrument"];
            Collection<Parameters> listParameters = (Collection<Parameters>)Session["ParametersReport"];
            PlantInformation plantInformation = (PlantInformation)Session["PlantInformation"];
            WebUser webUser = (WebUser)Session["WebUser"];

            // main table
            DataTable _masterTable = CreateParametersTable();
            // main table fill
            FillParametersTable(listParameters, _masterTable);
            // main dataset fill
            myDatasetMaster.Tables.Add(_masterTable);

            // myReport file instalation
            myReport.FileName = Server.MapPath("/Reports/" + "/Parameters.rpt");
            // The file is loaded before the data source is set, so the dataset attaches to that
            // report definition.
            myReport.SetDataSource(myDatasetMaster);

            // fill text fields
            FillTextFields(myReport, networkDTO, instruentDTO, plantInformation, webUser);

            // ragister myReport to crystal documnt object
            CrystalReportViewerParameters.ReportSource = myReport;
            // Data binding runs after ReportSource is assigned, so the viewer binds to the
            // finished report.
            this.DataBind();
        }

        // create table for parameters page in renvoranet
        private DataTable CreateParametersTable()
        {
            // Each of the six columns is typed string, so values coming from the parameters are
            // held as text.
            DataTable alarmsDataTable = new DataTable("DataTableParameters");

            alarmsDataTable.Columns.Add(new DataColumn("ParamLabel", typeof(string)));
            alarmsDataTable.Columns.Add(new DataColumn("ParamValue", typeof(string)));
            alarmsDataTable.Columns.Add(new DataColumn("ParamDescription", typeof(string)));
            alarmsDataTable.Columns.Add(new DataColumn("ParamMin", typeof(string)));
            alarmsDataTable.Columns.Add(new DataColumn("ParamMax", typeof(string)));
            alarmsDataTable.Columns.Add(new DataColumn("ParamUM", typeof(string)));

            return alarmsDataTable;
        }

        // fill table for parameters page in renvoranet
        private void FillParametersTable(Collection<Parameters> parameters, DataTable _masterTable)
        {
            // Adds one row per parameter, in collection order. An empty collection leaves the
            // table with no rows, and the report still renders its header.
            for (int i = 0; i < parameters.Count; i++)
            {
                DataRow _masterRow = _masterTable.NewRow();

                _masterRow["ParamLabel"] = parameters[i].ParamLabel;
                // A null current value becomes an empty string rather than failing on ToString.
                // Any other value is stored as its ToString text.
                _masterRow["ParamValue"] = parameters[i].ParamCurrentValue == null ? string.Empty.ToString() : parameters[i].ParamCurrentValue.ToString();
                _masterRow["ParamDescription"] = parameters[i].ParamDescription;
                _masterRow["ParamMin"] = parameters[i].ParamMin;
                _masterRow["ParamMax"] = parameters[i].ParamMax;
                _masterRow["ParamUM"] = parameters[i].ParamUnit;

                _masterTable.Rows.Add(_masterRow);
            }
        }

        /// <summary>
        /// Every report parameter is passed as a one-element array built from the shared record
        /// list. The list is cleared after each call so the next array carries only its own value.
        /// </summary>
        private void FillTextFields(ReportDocument myReport, NetworkDTO network, InstrumentDTO instrument, PlantInformation plantInfo, WebUser webUser)
        {
            ArrayList record = new ArrayList();

            // Every label comes from dictionary table 1 in the session's culture, so the report
            // header follows the user's language.
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       484)); //484
            myReport.SetParameterValue("REPORT_TITLE", record.ToArray());
            record.Clear();

            // The plant name comes from the SupervisorManager singleton rather than from the
            // PlantInformation passed in.
            record.Add(SupervisorManager.Instance.GetSiteName());
            myReport.SetParameterValue("PLANT_NAME", record.ToArray());
            record.Clear();
            // Joins user and group with " / ", for example name "anna" and group "Operators" give
            // "anna / Operators".
            record.Add(webUser.Name + " / " + webUser.UserGroupName);
            myReport.SetParameterValue("USER_GROUP", record.ToArray());
            record.Clear();
            record.Add(instrument.Name);
            myReport.SetParameterValue("INSTR_NAME", record.ToArray());
            record.Clear();
            record.Add(instrument.Description);
            myReport.SetParameterValue("MODEL_NAME", record.ToArray());
            record.Clear();
            // Joins the network's interface port and the instrument's address with " - ", for
            // example port "COM1" and address 5 give "COM1 - 5".
            record.Add(network.InterfacePort + " - " + instrument.NetworkAddress);
            myReport.SetParameterValue("INSTR_ADDRESS", record.ToArray());
            record.Clear();

            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       443)); //443
            myReport.SetParameterValue("LABEL_PLANT", record.ToArray());
            record.Clear();

            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       444)); //444
            myReport.SetParameterValue("LABEL_USER", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       196));
            myReport.SetParameterValue("LABEL_INSTR", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       472));
            myReport.SetParameterValue("LABEL_MODEL", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       473));
            myReport.SetParameterValue("LABEL_ADDRESS", record.ToArray());
            record.Clear();

            // The six column captions come from consecutive dictionary items 478 to 483, one per
            // LABEL_COLUMN parameter.
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       478)); //478
            myReport.SetParameterValue("LABEL_COLUMN_1", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       479)); //479
            myReport.SetParameterValue("LABEL_COLUMN_2", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       480)); //480
            myReport.SetParameterValue("LABEL_COLUMN_3", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       481)); //481
            myReport.SetParameterValue("LABEL_COLUMN_4", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       482)); //482
            myReport.SetParameterValue("LABEL_COLUMN_5", record.ToArray());
            record.Clear();
            record.Add(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1,
                                                                                       483)); //483
            // The last value is not cleared, because the record list goes out of scope when the
            // method returns.
            myReport.SetParameterValue("LABEL_COLUMN_6", record.ToArray());
        }

        /// <summary>
        /// Left empty because Page_Load sets all page text itself.
        /// </summary>
        protected override void SetLabels()
        {

        }

        /// <summary>
        /// Left empty because the page shows no images of its own.
        /// </summary>
        protected override void SetImages()
        {

        }

        /// <summary>
        /// Left empty because the title is built in Page_Load.
        /// </summary>
        protected override void SetTitle()
        {

        }

        #endregion Methods
    }
}
