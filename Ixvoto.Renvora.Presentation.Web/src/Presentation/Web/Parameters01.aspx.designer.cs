  namespace Ixvoto.Presentation.Web
  {
    public partial class Parameters01
    {
      protected ToolBar ToolBar1;
      protected Ixvoto.Presentation.Web.UC.GeneralMessage GeneralMessage1;
      protected System.Web.UI.WebControls.Label lblNetwork;
      protected System.Web.UI.WebControls.DropDownList lstNetworks;
      protected System.Web.UI.WebControls.Label lblDevice;
      protected System.Web.UI.WebControls.DropDownList lstDevices;
      protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
  }
