using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Controls declared by RVD01.aspx.
    /// </summary>
    public partial class RVD01
    {
        protected PageTitle PageTitle1;
        protected ToolBar ToolBar1;
        protected NetworkFilter NetworkFilter1;
        protected GeneralMessage GeneralMessage1;
        protected NetworksGrid NetworksGrid1;
    }
}
