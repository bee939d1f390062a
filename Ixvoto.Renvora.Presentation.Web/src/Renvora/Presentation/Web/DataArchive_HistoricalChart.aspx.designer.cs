namespace Ixvoto.Renvora.Presentation.Web
{
    public partial class DataArchive_HistoricalChart
    {
        protected global::Ixvoto.Presentation.Web.ToolBar ToolBar1;
        protected global::Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuDataArchive SubtabMenuDataArchive1;
        protected global::System.Web.UI.WebControls.Label lblCurrentSelection;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.Label lblDateFrom;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.Label lblDateTo;
        protected global::System.Web.UI.WebControls.Label lblPlantCfg;
        protected global::System.Web.UI.WebControls.Label lblPlantCfgValue;
        protected global::System.Web.UI.WebControls.Label lblLegenda;
        protected UC_DataArchive_PlantView PlantView1;
        protected global::System.Web.UI.WebControls.Panel pnlHistoricalChart;
        protected global::Ixvoto.Renvora.Presentation.Web.UC.Chart chart;
        protected global::System.Web.UI.WebControls.Panel configPanel;
        protected global::System.Web.UI.WebControls.Panel chartConfig;
        protected global::System.Web.UI.WebControls.Label general;
        protected global::System.Web.UI.WebControls.Label viewMarkerLabel;
        protected global::System.Web.UI.WebControls.Label colorBackLabel;
        protected global::System.Web.UI.WebControls.CheckBox viewMarker;
        protected global::System.Web.UI.WebControls.DropDownList colorBack;
        protected global::System.Web.UI.WebControls.Label headerLabel;
        protected global::System.Web.UI.WebControls.TextBox header;
        protected global::System.Web.UI.WebControls.Label mainGridLabel;
        protected global::System.Web.UI.WebControls.Label colorGridMainLabel;
        protected global::System.Web.UI.WebControls.Label numSeparXMainLabel;
        protected global::System.Web.UI.WebControls.Label numSeparYMainLabel;
        protected global::System.Web.UI.WebControls.Label mainGridWidthLabel;
        protected global::System.Web.UI.WebControls.DropDownList colorGridMain;
        protected global::System.Web.UI.WebControls.TextBox numSeparXMain;
        protected global::System.Web.UI.WebControls.TextBox numSeparYMain;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequireField1;
        protected global::System.Web.UI.WebControls.TextBox mainGridWidth;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label secGridLabel;
        protected global::System.Web.UI.WebControls.Label viewSecGridLabel;
        protected global::System.Web.UI.WebControls.CheckBox viewSecGrid;
        protected global::System.Web.UI.WebControls.Label colorGridSecLabel;
        protected global::System.Web.UI.WebControls.Label numSeparXSecLabel;
        protected global::System.Web.UI.WebControls.Label numSeparYSecLabel;
        protected global::System.Web.UI.WebControls.Label secGridWidthLabel;
        protected global::System.Web.UI.WebControls.DropDownList colorGridSec;
        protected global::System.Web.UI.WebControls.TextBox numSeparXSec;
        protected global::System.Web.UI.WebControls.TextBox numSeparYSec;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox secGridWidth;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.Label axesLabel;
        protected global::System.Web.UI.WebControls.GridView axes;
        protected global::System.Web.UI.WebControls.Label sectionLabel;
        protected global::System.Web.UI.WebControls.Label digInputSectionLabel;
        protected global::System.Web.UI.WebControls.Label colorSectionLabel;
        protected global::System.Web.UI.WebControls.DropDownList digInputSection;
        protected global::System.Web.UI.WebControls.DropDownList colorSection;
        protected global::System.Web.UI.WebControls.Button cancelChartConfig;
        protected global::System.Web.UI.WebControls.Button saveChartConfig;
        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
