namespace Ixvoto.Presentation.Web
{
    public partial class Scheduler_View
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl listTitle;

        protected global::System.Web.UI.WebControls.Literal litGridContent;

        protected global::Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuScheduler SubtabMenuScheduler1;

        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
