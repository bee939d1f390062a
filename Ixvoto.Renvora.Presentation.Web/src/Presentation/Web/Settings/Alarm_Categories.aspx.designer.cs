namespace Ixvoto.Presentation.Web.Settings
{
    public partial class Alarm_Categories
    {
        protected ToolBar ToolBar1;
        protected global::Ixvoto.Presentation.Web.UC.GeneralMessage genMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AlarmClassesListTitle;
        protected global::Ixvoto.Presentation.Web.UC.GenericGrid gGridAlarmClasses;
        protected global::Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer0;
        protected global::Ixvoto.Presentation.Web.UC.GenericText colAlarmClassName;
        protected global::Ixvoto.Presentation.Web.UC.GenericText colAlarmClassDescription;
        protected global::Ixvoto.Presentation.Web.UC.GenericClientServerConnector gcsConnector;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AlarmClassDetailsTitle;
        protected global::Ixvoto.Presentation.Web.UC.GenericGrid gGridAlarmClassDetail;
        protected global::Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer1;
        protected global::Ixvoto.Presentation.Web.UC.GenericCheckBox decEnabled;
        protected global::Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer2;
        protected global::Ixvoto.Presentation.Web.UC.GenericText detName;
        protected global::Ixvoto.Presentation.Web.UC.GenericTextBox decName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AlarmClassTimeFramesTitle;
        protected global::System.Web.UI.WebControls.Literal alarmResponsivityPeriodsContent;
        protected global::Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAlarms SubtabMenuAlarms1;
        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
