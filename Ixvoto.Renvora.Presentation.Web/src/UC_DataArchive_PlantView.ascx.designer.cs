/// <summary>
/// Controls declared by UC_DataArchive_PlantView.ascx.
/// </summary>
public partial class UC_DataArchive_PlantView
{
    protected System.Web.UI.WebControls.Panel pP;
    protected Ixvoto.Presentation.Web.Common.ExtGridView gP;
}
