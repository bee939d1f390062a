/*
 * Renders the data archive subtab strip with four tabs: operations, historical table, historical
 * chart and historical alarms. Page_Load sets labels, links and a hidden lock input, while Render
 * decides tab visibility from the properties. A host page can therefore change visibility after
 * load, but it must set IsLocked before this control loads.
 */
namespace Ixvoto.Renvora.Presentation.Web.UC {

	using Ixvoto.Dictionary;
	using Ixvoto.Presentation.Web.Common;

	public class SubtabMenuDataArchive : WebUserControl {

		protected System.Web.UI.WebControls.Panel WkaSubtabsArea;
		protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab0;
		protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab1;
		protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab2;
		protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab3;
		protected System.Web.UI.WebControls.Literal sbtLock;

		/// <summary>
		/// By default the strip is unlocked and the data and alarms tabs are shown.
		/// </summary>
		private bool _isLocked = false;
		private bool _dataTabVisible = true;
		private bool _alarmsTabVisible = true;
		private string _viewMode = "Table";

		/// <summary>
		/// Page_Load ciclacy event.
		/// </summary>
		/// <param name="sender">Not Used</param>
		/// <param name="e">Not Used</param>		
		protected void Page_Load(object sender, System.EventArgs e) {

			this.SetLabels();
			this.SetLinkURL();
			// SetText reads IsLocked at this point, so a later change to it doesn't reach the
			// hidden sbtLock input.
			this.SetText();
		}


		/// <summary>
		/// SetLabels method.
		/// </summary>
		protected override void SetLabels() {

			this.sbtTab0.LblTag = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.DataArchive_Tab_Operations);
			this.sbtTab1.LblTag = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.DataArchive_Tab_Table);
			this.sbtTab2.LblTag = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.DataArchive_Tab_Chart);
			this.sbtTab3.LblTag = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.DataArchive_Tab_Alarms);
		}

		/// <summary>
		/// SetLinkURL method.
		/// </summary>
		private void SetLinkURL() {
			this.sbtTab0.LinkUrl = "/Data/DataArchive.aspx";
			// Tabs 1 and 2 open the same page, for example
			// /Data/DataArchive_Historical01.aspx?type=Table, and differ only by the type value.
			this.sbtTab1.LinkUrl = string.Format("{0}?{1}={2}", "/Data/DataArchive_Historical01.aspx", "type", "Table");
			this.sbtTab2.LinkUrl = string.Format("{0}?{1}={2}", "/Data/DataArchive_Historical01.aspx", "type", "Chart");
			this.sbtTab3.LinkUrl = "/Data/DataArchive_HistoricalAlarms_01.aspx";
		}

		/// <summary>
		/// SetText method.
		/// </summary>
		private void SetText() {

			//generate value that tells javascript, that this setting should be taken into account when page is un-loading
			if (IsLocked)
				sbtLock.Text = "<input id=\"sbtLock\" type=\"hidden\" value=\"true\" title=\"TO TRANSLATE\" />";
			else
				sbtLock.Text = "<input id=\"sbtLock\" type=\"hidden\" value=\"false\" />";
		}

		/// <summary>
		/// SetImages method.
		/// </summary>
		protected override void SetImages() {
		}

		/// Overrides Render to hide tabs not in table
		protected override void Render(System.Web.UI.HtmlTextWriter writer) {
			// Visibility is applied just before rendering, so property changes made during later
			// page events still count; tabs 1 and 2 share DataTabVisible.
			this.sbtTab0.Visible = true;// always visible
			this.sbtTab1.Visible = DataTabVisible;
			this.sbtTab2.Visible = DataTabVisible;
			this.sbtTab3.Visible = AlarmsTabVisible;

			base.Render(writer);
		}

		#region Properties

		public bool AlarmsTabVisible {
			get {
				return this._alarmsTabVisible;
			}

			set {
				this._alarmsTabVisible = value;
			}
		}

		public bool DataTabVisible {
			get {
				return this._dataTabVisible;
			}

			set {
				this._dataTabVisible = value;
			}
		}

		public string ViewMode {
			set {
				this._viewMode = value;
			}
		}

		/// <summary>
		/// Read only during Page_Load, when SetText writes the hidden input.
		/// </summary>
		public bool IsLocked {
			get {
				return this._isLocked;
			}

			set {
				this._isLocked = value;
			}
		}
		#endregion

	}
}
