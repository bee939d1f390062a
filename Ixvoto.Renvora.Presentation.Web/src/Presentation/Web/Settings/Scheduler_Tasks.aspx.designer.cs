namespace Ixvoto.Presentation.Web.Settings
{
    public partial class Scheduler_Tasks
    {
        protected ToolBar ToolBar1;
        protected global::Ixvoto.Presentation.Web.UC.GeneralMessage genMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TasksListTitle;
        protected global::Ixvoto.Presentation.Web.UC.GenericGrid gGridTasks;
        protected global::Ixvoto.Presentation.Web.UC.GenericText colTaskName;
        protected global::Ixvoto.Presentation.Web.UC.GenericText colTaskDescription;
        protected global::Ixvoto.Presentation.Web.UC.GenericClientServerConnector gcsConnector;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TaskDetailsTitle;
        protected global::Ixvoto.Presentation.Web.UC.GenericGrid gGridTaskDetails;
        protected global::Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer1;
        protected global::Ixvoto.Presentation.Web.UC.GenericCheckBox decEnabled;
        protected global::Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer2;
        protected global::Ixvoto.Presentation.Web.UC.GenericText lblName;
        protected global::Ixvoto.Presentation.Web.UC.GenericTextBox decName;
        protected global::Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer4;
        protected global::Ixvoto.Presentation.Web.UC.GenericText lblDescription;
        protected global::Ixvoto.Presentation.Web.UC.GenericTextArea decDescription;
        protected global::Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuScheduler SubtabMenuScheduler1;
        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
