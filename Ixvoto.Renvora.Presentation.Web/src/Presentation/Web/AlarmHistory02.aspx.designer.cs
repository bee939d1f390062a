using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    public partial class AlarmHistory02
    {
        protected ToolBar ToolBar1;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.Label lblDateFrom;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.Label lblDateTo;
        protected global::System.Web.UI.WebControls.Label lblPlantCfg;
        protected global::System.Web.UI.WebControls.Label lblPlantCfgValue;
        protected global::System.Web.UI.WebControls.GridView grdAlarms;
        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
