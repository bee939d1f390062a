/*
 * Lets the user edit the chart settings of the profile kept in the session under HistoricalData.
 * Page_Load sets labels and takes the profile from the session. On the first request only, it also
 * fills the four color lists and copies profile values into the controls, binding the axes grid
 * and the boolean resource list. On postback the controls keep what the user entered until
 * Save_Click, which runs after Page_Load, writes them into the profile and reloads the controls
 * from it. axes_RowDataBound fills each axis row's position list as the grid binds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Common;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Presentation.Web
{
	public partial class HistoricalChartConfig : WebPage
	{
		#region Declarations 

		/// <summary>
		/// Index of the axes grid column whose cell holds the PositionAxis dropdown.
		/// </summary>
		private const Int32 colPosition = 3;
		
		/// <summary>Client's user profile</summary>
		private ProfileDTO _profileDTO = null;

		protected HtmlHead Head1;
		protected HtmlForm Form1;
		protected Panel chartConfig;
		protected Label general;
		protected Label viewMarkerLabel;
		protected Label colorBackLabel;
		protected CheckBox viewMarker;
		protected DropDownList colorBack;
		protected Label headerLabel;
		protected TextBox header;
		protected Label mainGridLabel;
		protected Label colorGridMainLabel;
		protected Label numSeparXMainLabel;
		protected Label numSeparYMainLabel;
		protected Label mainGridWidthLabel;
		protected DropDownList colorGridMain;
		protected TextBox numSeparXMain;
		protected TextBox numSeparYMain;
		protected TextBox mainGridWidth;
		protected Label secGridLabel;
		protected Label viewSecGridLabel;
		protected CheckBox viewSecGrid;
		protected Label colorGridSecLabel;
		protected Label numSeparXSecLabel;
		protected Label numSeparYSecLabel;
		protected Label secGridWidthLabel;
		protected DropDownList colorGridSec;
		protected TextBox numSeparXSec;
		protected TextBox numSeparYSec;
		protected TextBox secGridWidth;
		protected Label axesLabel;
		protected GridView axes;
		protected Label sectionLabel;
		protected Label digInputSectionLabel;
		protected Label colorSectionLabel;
		protected DropDownList digInputSection;
		protected DropDownList colorSection;
		protected Button save;
		protected Button cancel;

		#endregion Declarations 

		#region Process control's behaviour

		protected void Page_Load(object sender, EventArgs e)
		{		
			SetLabels();
			// Without session data nothing is loaded, and the page shows only its labels with
			// empty lists.
			if (Session["HistoricalData"] == null)
				return;
			
			_profileDTO = ((HistoricalDataSource)Session["HistoricalData"]).profileDTO;
			// Filling the controls only on the first request lets view state keep the lists and
			// the user's entries across the postback that triggers Save_Click.
			if (!Page.IsPostBack)
			{
				LoadDropDownColor();
				LoadControlsFromProfile();
			}
		}

		#endregion Process control's behaviour
		#region Methods

		/// <summary>
		/// Each color gets its own ListItem in each list, because the selected state set through
		/// SelectedValue lives on the item; a shared item would tie the four selections together.
		/// Items are cleared first so that reloading after a save does not duplicate them.
		/// </summary>
		private void LoadDropDownColor()
		{
			ColorList.InitializeColorList();
			colorBack.Items.Clear(); colorGridMain.Items.Clear(); 
			colorGridSec.Items.Clear(); colorSection.Items.Clear();
			foreach (Color colorOpc in ColorList.FilterColorList)
			{
				ListItem itemColor = new ListItem();
				ListItem itemColorMain = new ListItem(); ListItem itemColorSec = new ListItem();
				ListItem itemColorSection = new ListItem();
				// Each item's Value is the ColorTranslator.ToHtml output: a known color gives its
				// name, such as Red, and an ARGB-only color gives a form like #FF0000. The blank
				// Text leaves only the background color visible.
				string css = String.Format("background-color:{0}", ColorTranslator.ToHtml(colorOpc));
				itemColor.Attributes.Add("style", css); 
				itemColorMain.Attributes.Add("style", css); itemColorSec.Attributes.Add("style", css);
				itemColorSection.Attributes.Add("style", css);
				
				itemColor.Value = ColorTranslator.ToHtml(colorOpc).ToString(); 
				itemColorMain.Value = ColorTranslator.ToHtml(colorOpc).ToString();
				itemColorSec.Value = ColorTranslator.ToHtml(colorOpc).ToString(); 
				itemColorSection.Value = ColorTranslator.ToHtml(colorOpc).ToString();

				itemColor.Text = ""; itemColorMain.Text = ""; 
				itemColorSec.Text = ""; itemColorSection.Text = "";

				colorBack.Items.Add(itemColor);
				colorGridMain.Items.Add(itemColorMain);
				colorGridSec.Items.Add(itemColorSec);
				colorSection.Items.Add(itemColorSection);
			}
		}

		/// <summary>
		/// LoadDropDownColor must run first. SelectedValue is matched against the item values, so
		/// each profile color must convert with ToHtml to a value that is present in the filtered
		/// list.
		/// </summary>
		protected void LoadControlsFromProfile()
		{
			viewMarker.Checked = _profileDTO.ChartSettings.ViewMarker;
			colorBack.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorBack);
			header.Text = _profileDTO.ChartSettings.Header;
			colorGridMain.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorGridMain);
			colorGridSec.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorGridSec);
			// Numbers are shown as plain text and parsed back with Convert.ToInt16 on save.
			numSeparXMain.Text = _profileDTO.ChartSettings.NumSeparatorXMain.ToString();
			numSeparYMain.Text = _profileDTO.ChartSettings.NumSeparatorYMain.ToString();
			mainGridWidth.Text = _profileDTO.ChartSettings.MainGridWidth.ToString();
			numSeparXSec.Text = _profileDTO.ChartSettings.NumSeparatorXSec.ToString();
			numSeparYSec.Text = _profileDTO.ChartSettings.NumSeparatorYSec.ToString();
			secGridWidth.Text = _profileDTO.ChartSettings.SecGridWidth.ToString();
			LoadAxes();
			LoadDigitalInputSection();
			colorSection.SelectedValue = ColorTranslator.ToHtml(_profileDTO.ChartSettings.ColorSection);
		}
					 
		protected void LoadAxes()
		{
			axes.DataSource = _profileDTO.ChartAxes;
			axes.DataBind();
		}

		/// <summary>
		/// Lists only the rows of the session's column table whose ResourceType is Bool, showing
		/// VRName with ID_VirtualResource as the value. It then selects the profile's stored
		/// digital resource when the list is not empty. hdS is always set when items exist.
		/// </summary>
		protected void LoadDigitalInputSection()
		{
			digInputSection.Items.Clear();
			ResourceType type = default(ResourceType);
			HistoricalDataSource hdS = null;
			if (Session["HistoricalData"] != null)
			{
				hdS = ((HistoricalDataSource)Session["HistoricalData"]);
				foreach (DataRow rowResource in hdS.dtColumns.Rows)
				{
					// Only boolean resources are offered in this list, since it is used
					// for the digital input section.
					type = (ResourceType)Convert.ToInt32(rowResource["ResourceType"]);  
					if (type == ResourceType.Bool)
					digInputSection.Items.Add(new ListItem(rowResource["VRName"].ToString(), rowResource["ID_VirtualResource"].ToString()));
				}
			}
			if (digInputSection.Items.Count > 0)
				digInputSection.SelectedValue = hdS.profileDTO.ChartSettings.IDDigitalRes.ToString();
		}

		#endregion

		#region DICTIONARY SECTION
		
		/// <summary>
		/// Runs on every request, before the session check. Columns 2 to 5 of the axes grid get
		/// dictionary headers, so the grid must have at least six columns.
		/// </summary>
		protected override void SetLabels()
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
			axes.Columns[2].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 224);
			axes.Columns[3].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 225);
			axes.Columns[4].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 226);
			axes.Columns[5].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 227);
			sectionLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 211);
			digInputSectionLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 221);
			colorSectionLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 222);
			save.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 4);
		}
		
		#endregion

		#region EVENTS

		protected void Save_Click(object sender, EventArgs e)
		{
			// Runs after Page_Load, so _profileDTO already holds the session profile; when the
			// session has lost it, the click is ignored.
			if (_profileDTO == null)
				return;
			SaveChartConfig();
		}

		/// <summary>
		/// Writes the control values into the profile's ChartSettings. Convert.ToInt16 throws on
		/// non-numeric or out-of-range text; for example, 40000 exceeds 32767. Settings assigned
		/// before the throw then stay changed.
		/// </summary>
		private void SaveChartConfig()
		{
			// GENERAL			
			_profileDTO.ChartSettings.ViewMarker = viewMarker.Checked;
			_profileDTO.ChartSettings.ColorBack = ColorTranslator.FromHtml(colorBack.SelectedItem.Value);
			_profileDTO.ChartSettings.Header = header.Text;
            _profileDTO.ChartSettings.ColorGridMain = ColorTranslator.FromHtml(colorGridMain.SelectedItem.Value);
            _profileDTO.ChartSettings.ColorGridSec = ColorTranslator.FromHtml(colorGridSec.SelectedItem.Value);
            _profileDTO.ChartSettings.NumSeparatorXMain = Convert.ToInt16(numSeparXMain.Text);
			_profileDTO.ChartSettings.NumSeparatorYMain = Convert.ToInt16(numSeparYMain.Text);
			_profileDTO.ChartSettings.MainGridWidth = Convert.ToInt16(mainGridWidth.Text);
			_profileDTO.ChartSettings.NumSeparatorXSec = Convert.ToInt16(numSeparXSec.Text);
			_profileDTO.ChartSettings.NumSeparatorYSec = Convert.ToInt16(numSeparYSec.Text);
			_profileDTO.ChartSettings.SecGridWidth = Convert.ToInt16(secGridWidth.Text);
			// SECTION			
			// A profile without digital resources has an empty list and keeps its stored value.
			if (digInputSection.Items.Count > 0)
				_profileDTO.ChartSettings.IDDigitalRes = Convert.ToInt32(digInputSection.SelectedValue);
            _profileDTO.ChartSettings.ColorSection = ColorTranslator.FromHtml(colorSection.SelectedItem.Value);
			// 1. Load dropDownList
			// 2. Load params
			LoadDropDownColor();
			// Reloading shows the values as stored, so for example 007 typed into a width box
			// reappears as 7.
			LoadControlsFromProfile();
		}

		/// <summary>
		/// Omplim els dropdownlist del datagrid amb els seus valors. Posició eix
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void axes_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			// Header and footer rows have no dropdown, so only data rows are filled.
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				DropDownList axisCombo = (DropDownList)e.Row.Cells[colPosition].FindControl("PositionAxis");
				if (axisCombo != null)
				{
					//AXIS POSITION					
					string[] nameAxisPositions = Enum.GetNames(typeof(ChartAxisPosition));
					// Adds one item per ChartAxisPosition member, with its name as text and its
					// integer as value; for example, a member equal to 2 gives value 2.
					for (int i = 0; i < nameAxisPositions.Length; i++)
					{
						string strAxisPos = nameAxisPositions[i];
						int intAxisPos = (Int32)Enum.Parse(typeof(ChartAxisPosition), strAxisPos);		
						ListItem itemAxisPosition = new ListItem(strAxisPos, intAxisPos.ToString());
						axisCombo.Items.Add(itemAxisPosition);
					}

					// DataItem is the bound ProfileChartAxesDTO from ChartAxes, and its stored
					// position selects the matching item.
					ProfileChartAxesDTO axis = (ProfileChartAxesDTO)e.Row.DataItem;
					axisCombo.SelectedValue = Convert.ToInt32(axis.PositionAxis).ToString();
				}
			}
		}

		protected void axes_Sorting(object sender, GridViewSortEventArgs e)
		{
			string sortDirection = e.SortExpression;
		}

		#endregion

		protected override void SetImages()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected override void SetTitle()
		{
		}
	}
}
