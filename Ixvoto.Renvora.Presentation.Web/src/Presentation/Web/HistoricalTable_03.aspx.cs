using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;

using Ixvoto.Enums;
using Ixvoto.Trace;
using DictionaryFacade = Ixvoto.Dictionary.DictionaryFacade;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Presentation.Web;
using Ixvoto.Presentation.Web;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web
{
	/// <summary>
	/// Code Behind corresponding to HistoricalTable_03.aspx. 
	/// This page displays a table having for headers the plant configuration elements 
	/// and this is for each virtual instrument, the columns correspond to resource of this instrument
	/// and for rows, it contains the corresponding records.
	/// </summary>
	public partial class HistoricalTable_03 : WebPage
	{
		#region Variables

		protected ToolBar ToolBar1;
		protected Label lblProfile;
		protected TextBox profileName;
		protected UC_ImageLinkButton saveProfile;
		protected Label lblCurrentSelection;
		protected Label lblFrom;
		protected Label lblDateFrom;
		protected Label lblTo;
		protected Label lblDateTo;
		protected Label lblPlantCfg;
		protected Label lblPlantCfgValue;
		protected Panel Panel02;
		protected Literal litHeaderTable;
		protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
		private RenvoraDb _renvoraDb;

		private HistoricalDataSource _historicalDataSource = null;
		private const int COL_WIDTH_DATETIME = 160;
		private const int COL_WIDTH = 90;
		private const int MAX_COLUMNS = 1000;
		private const string DATETIME_EXPORT_COLUMN_HEADER="DateTime";
		
		#endregion

		#region Page Events

		/// <summary>
		/// Handle the Page Load event.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            ((WebUser)Session["WebUser"]).HistoricalDataStep = HistoricalDataStep.PART_3;

			//Handle the click events of the PageToolBar Buttons
			ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

			//Building the target commands for SqlDb classes
			_renvoraDb = new RenvoraDb();
			
			//Sets labels to their corresponding dictionary values
			SetLabels();

			//Sets images to their corresponding pages
			SetImages();

			//Retreives the HistoricalDataSource object from Session
			_historicalDataSource = (HistoricalDataSource)Session["HistoricalData"];

			// Response.Redirect ends the response by default, so the table below is built only
			// when column metadata exists.
			if (_historicalDataSource == null || _historicalDataSource.dtColumns==null)
			{
				//Redirect to HistoricalTable_02.aspx because we can't use this page.
				Response.Redirect("/Data/HistoricalTable_02.aspx");
			}

			string[] arrColumnsNames;
			Hashtable htColumns;
			
			// Builds the list of instrument names and the number of resources each one has, which
			// the first header row needs for its cell spans.
			CreateHeaderTable(out arrColumnsNames, out htColumns);

			StringBuilder sbTable = new StringBuilder();
			sbTable.Append("<table width='600' cellpadding='1' cellspacing='1' border='0' style='border-color:#ebebeb;'>");

			string vrName;
			// vrName comes back holding the VRName of the last column row. It is empty when there
			// are no column rows, and it is used only in the trace text for missing values.
			DesignHeaders(arrColumnsNames, htColumns, sbTable, out vrName);

			// The table is rebuilt on every request, including postbacks. The labels below are
			// filled only on the first request.
			DesignRows(sbTable, vrName);

			sbTable.Append("</table>");
			litHeaderTable.Text = sbTable.ToString();

			if (!Page.IsPostBack)
			{
				//Retreives the current selection
				profileName.Text = _historicalDataSource.CurrentSelection;

				//Sets labels to their corresponding values
				lblDateFrom.Text = _historicalDataSource.dtStart.ToShortDateString() + " " + _historicalDataSource.dtStart.ToShortTimeString();
				lblDateTo.Text = _historicalDataSource.dtEnd.ToShortDateString() + " " + _historicalDataSource.dtEnd.ToShortTimeString();
				lblPlantCfgValue.Text = _historicalDataSource.lbl_PlantCfgValue;
			}
		}
		#endregion

		#region Population

		/// <summary>
		/// Create the table that contains the headers
		/// </summary>
		private void CreateHeaderTable(out string[] arrColumnsNames,out Hashtable htColumns)
		{
			// Index 0 is left empty, and instrument names start at index 1. That leaves room for
			// at most 999 distinct instruments; one more throws IndexOutOfRangeException.
			arrColumnsNames = new string[MAX_COLUMNS];
			arrColumnsNames[0] = string.Empty;

			//Store the column number that contains the corresponding virtual instrument name
			int colVI = 0;

			htColumns = new Hashtable();
			
			foreach(DataRow dr in _historicalDataSource.dtColumns.Rows)
			{
				
				string viName = dr["VIName"].ToString();

				// The first time a name is seen it gets the next slot and a count of 1. Later rows
				// with that name only raise its count. With rows A, A, B this gives slots [1]=A
				// and [2]=B, with counts A=2 and B=1.
				if(!htColumns.ContainsKey(viName))
				{
					colVI++;
					arrColumnsNames[colVI] = viName;
					htColumns.Add(viName,1);
				}
				else
				{
					int count = Convert.ToInt32(htColumns[viName]);
					count++;
					htColumns[viName]=count;
				}
			}
		}

		/// <summary>
		/// Writes one table row per history record. Column 0 holds the timestamp, and column j (j
		/// &gt;= 1) is described by column row j-1.
		/// </summary>
		private void DesignRows(StringBuilder sbTable, string vrName)
		{
			int nNumberOfColumns = _historicalDataSource.dtHistory.Columns.Count;

			int rows = 0;

			//Add rows
			foreach(DataRow dr in _historicalDataSource.dtHistory.Rows)
			{
				// Counting starts at 1, so the first record is white and rows then alternate with
				// grey.
				rows++;

				//To change the color of rows
				if ((rows % 2) != 0)
					sbTable.Append("<tr bgcolor=#ffffff>");
				else
					sbTable.Append("<tr bgcolor=#ebebeb>");


				for (int j=0;j<nNumberOfColumns;j++)
				{
					if (j==0)
					{
						sbTable.Append("<td align=\"center\" width=" + COL_WIDTH_DATETIME + ">" + this.FormatHelper.FormatDateTimeValue((DateTime)dr[j]) + "</td>");
					}
					else
					{
						int nResourceType;
						string sDisplay;
						// dtHistory and dtColumns must stay aligned: value column j must match
						// column row j-1, or the wrong format type is applied.
						nResourceType=Convert.ToInt32(_historicalDataSource.dtColumns.Rows[j-1]["ResourceType"]);

                        // A missing value shows as an empty cell and is only traced. It is not
                        // treated as zero.
                        if (dr[j] == System.DBNull.Value)
                        {
                            Tracer.Trace(TraceLevel.Info, this, "Page_Load: No value for the resource '" + vrName + "' and timestamp=" + this.FormatHelper.FormatDateTimeValue((DateTime)dr[0]));
                            sDisplay = string.Empty; 
                        }
                        else
                        {
                            sDisplay = this.FormatHelper.FormatResourceValue(Convert.ToDouble(dr[j]), nResourceType);
                        }

						sbTable.Append("<td align=\"center\">" + sDisplay + "</td>");
					}
				}

				//Close the TR Tag
				sbTable.Append("</tr>");
			}
		}

		/// <summary>
		/// Writes two header rows. The first spans each instrument over its resources, and the
		/// second names each resource with its unit.
		/// </summary>
		private void DesignHeaders(string[] arrColumnsNames, Hashtable htColumns,StringBuilder sbTable,out string vrName)
		{
			//Differents design types
			sbTable.Append("<tr height=35 bgcolor=#808080>");

			sbTable.Append("<td width =" + COL_WIDTH_DATETIME.ToString()+">" + "&nbsp;" + "</td>");
						
			//Add the first row containing the virtual instrument (calculation name) name over there corresponding resources
			for (int j=0;j<htColumns.Count;j++)
			{
				// The spans only sit over the right resources when all column rows of one
				// instrument are contiguous, in first-seen order.
				int viCalculationNbResources = Convert.ToInt32(htColumns[arrColumnsNames[j+1]]);

				//Dynamic calculation
				int viStartNbPixels = viCalculationNbResources * COL_WIDTH;

				sbTable.Append("<td align=\"center\" width =" + viStartNbPixels + " colspan=" + viCalculationNbResources + "><font color=#ffffff><b>" + arrColumnsNames[j+1] + "</b></font></td>");
			}

			//Close current row
			sbTable.Append("</tr>"); 

			//Start a new hearder row (VR Name and it's resource unit)
			sbTable.Append("<tr height=35 bgcolor=#ebebeb>");
			sbTable.Append("<td width=" + COL_WIDTH_DATETIME + "" + " align=\"center\"><b>" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 193) + "</b></td>");

			vrName = string.Empty;
			//Get the previously stored table on DataSet
			foreach(DataRow dr in _historicalDataSource.dtColumns.Rows)
			{
				short MeasureUnitID;
				// Throws if MeasureUnitID is not a number that fits in a short.
				MeasureUnitID=short.Parse(dr["MeasureUnitID"].ToString());
				vrName = dr["VRName"].ToString();

				//Verify that this resource ins't a string type 
				if ((ResourceType)dr["ResourceType"] == ResourceType.Analog)
					sbTable.Append("<td width=" + COL_WIDTH + "" + " align=\"center\"><b>" + vrName + "&nbsp;" + "(" + WebHelper.GetDescResourceUnit(MeasureUnitID) + ")" + "</b></td>");
				else
					sbTable.Append("<td width=" + COL_WIDTH + "" + " align=\"center\"><b>" + vrName + "&nbsp;" + "</b></td>");
		
			}

			//Close row
			sbTable.Append("</tr>"); 
		}

		#endregion

		#region Save Profile Events

		/// <summary>
		/// Saves the profile
		/// </summary>
		/// <summary>
		/// Back returns to the wizard's second step.
		/// </summary>
		private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
		{
			if (ea.ToolbarButtonType == ToolbarButtonType.Back)
			{
				Response.Redirect("/Data/HistoricalTable_02.aspx");
			}
		}

		protected void SaveProfile_Click(object sender, EventArgs e)
		{
			// A name made only of spaces is rejected the same way as an empty one.
			if(profileName.Text == "" || profileName.Text.Trim() == string.Empty)
			{
				//You have to enter a name corresponding to this profile.
				Utilities.CreateMessageAlert(this.Page, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 215), "key1"); 
				return;
			}
			else
			{
				bool isAlreadyExists;
				// The name is set on the profile before saving, so the stored profile carries the
				// name typed by the user.
				_historicalDataSource.profileDTO.Name = profileName.Text;
				//Save the current settings into the memory.
				bool bRet = _renvoraDb.ServiceSaveProfile(_historicalDataSource.profileDTO, out isAlreadyExists);
				if(bRet)
				{
					// On success the session object is written back so later pages see the new
					// current selection.
					_historicalDataSource.CurrentSelection = profileName.Text;
					Session["HistoricalData"]=_historicalDataSource;
				} 
				else
				{
					// isAlreadyExists picks between the duplicate-name message and the general
					// failure message.
					if(isAlreadyExists)
						Utilities.CreateMessageAlert(this.Page, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 970), "key3");
					else
						Utilities.CreateMessageAlert(this.Page, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 216), "key3");
				}				
			}
			
		}
		#endregion

		#region Set labels and images

		/// <summary>
		/// Sets labels to their corresponding dictionary values
		/// </summary>
		protected override void SetLabels()
		{
			// Set the Labels dictionary item.
			lblPlantCfg.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 155);
			lblProfile.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 884);
			lblCurrentSelection.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
			lblTo.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11);
			lblFrom.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10);
		}

		/// <summary>
		/// Sets images to their corresponding pages
		/// </summary>
		protected override void SetImages()
		{
			//Save Profile Image
			saveProfile.ImageURL = "/media/img/Others/Filters/" + "SaveDiskSmall.gif";
		}
		#endregion

		#region Title

		/// <summary>
		/// Sets the page title
		/// </summary>
		protected override void SetTitle()
		{
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 9));
		}
		#endregion
	}
}
