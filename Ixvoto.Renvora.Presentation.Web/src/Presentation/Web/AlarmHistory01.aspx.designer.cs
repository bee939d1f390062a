using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web
{
    public partial class AlarmHistory01
    {
        protected ToolBar ToolBar1;
        protected global::System.Web.UI.WebControls.Label timeInterval;
        protected global::System.Web.UI.WebControls.RadioButton quickSelection;
        protected global::System.Web.UI.WebControls.DropDownList timeIntervals;
        protected global::System.Web.UI.WebControls.RadioButton custom;
        protected global::System.Web.UI.HtmlControls.HtmlTable dateTimeFromTo;
        protected global::System.Web.UI.WebControls.Label dateTimeFrom;
        protected UC_DateTimePicker UcDateTimeFrom;
        protected global::System.Web.UI.WebControls.Label dateTimeTo;
        protected UC_DateTimePicker UcDateTimeTo;
        protected global::System.Web.UI.WebControls.Label timeIntervalError;
        protected global::System.Web.UI.WebControls.Label plantConfigurations;
        protected global::System.Web.UI.WebControls.DropDownList lstNetworkCfg;
        protected global::System.Web.UI.WebControls.Label plantConfigurationError;
        protected global::System.Web.UI.WebControls.Label lblSuggest;
        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
