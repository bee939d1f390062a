/// <summary>
/// Controls declared by UC_SmartElementV2.ascx.
/// </summary>
public partial class SySmartElement
{
    protected System.Web.UI.WebControls.Literal litDivOpen;
    protected System.Web.UI.WebControls.Literal litImg;
    protected System.Web.UI.WebControls.Literal lblInfo;
    protected System.Web.UI.WebControls.Literal litDes;
    protected System.Web.UI.WebControls.Literal litDivClose;
}
