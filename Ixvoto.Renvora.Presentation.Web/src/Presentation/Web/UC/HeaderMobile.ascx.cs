/*
 * Renders the mobile page header: the plant name, the data acquisition and plant alarm images, and
 * a logout button for authenticated users. The plant name is read from PlantInfo only on the first
 * request, while CheckStatus and the two image URLs are refreshed on every request. Logging out
 * ends the session and the forms sign-in and redirects to the mobile login page.
 */
namespace Ixvoto.Presentation.Web.UC
{
  #region using directives

  using System;
  using Ixvoto.Presentation.Web.Common;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using Ixvoto.Trace;
  #endregion

  /// <summary>
  /// View the logo and link to alarm and acquiring
  /// </summary>
  public class HeaderMobile : WebHeaderControl
  {
    #region Controls
    protected System.Web.UI.WebControls.Image imgLogo;
    protected System.Web.UI.WebControls.Label lblPlantName;
    protected System.Web.UI.WebControls.Image imgAlarm;
    protected System.Web.UI.WebControls.Image imgAcquiring;
    protected System.Web.UI.WebControls.ImageButton logOut;
    #endregion Controls

    #region Methods

    protected void Page_Load(object sender, EventArgs e)
    {
      Tracer.Trace(TraceLevel.Procedure, this, "Page_Load", null);     
      Page.Title = "RenvoraNet";
      // Only switches the button on; this method never hides it.
      if (this.Page.User.Identity.IsAuthenticated)
      {
        logOut.Visible = true;
      }
      if (!this.IsPostBack)
      {
        this.LoadPlantInfo();
        // Once PlantInfo has rows, a row named by KEY_PLANT_NAME must exist, otherwise indexing
        // the Select result with [0] throws.
        if (this.PlantInfo.Rows.Count > 0)
        {
          // Get the plant name: the plant data are the generic settings, one Name/SetValue row each
          this.lblPlantName.Text = this.PlantInfo.Select(Ixvoto.Constants.DataTableConstants.GenericSettings.NAME + " = '" + Ixvoto.Constants.DataTableConstants.GenericSettings.KEY_PLANT_NAME + "'")[0][Ixvoto.Constants.DataTableConstants.GenericSettings.SET_VALUE].ToString();
        }
        else
        {
          this.lblPlantName.Text = string.Empty;
        }
      }

      // Runs before the image URLs are assigned, so the images reflect the status it just
      // computed.
      this.CheckStatus();

      this.imgAcquiring.ImageUrl = dataAcquisitionImageUrl;
      this.imgAlarm.ImageUrl = plantAlarmImageUrl;
      
      Tracer.Exiting(this, "Page_Load", null);
    }

    /// <summary>
    /// Handle logout
    /// </summary>
    /// <param name="sender">The control object</param>
    /// <param name="e">The event object</param>
    protected void logOut_Click(object sender, ImageClickEventArgs e)
    {
      // The session is abandoned and the forms ticket is cleared before the redirect, which ends
      // the response.
      Session.Abandon();
      System.Web.Security.FormsAuthentication.SignOut();
      Response.Redirect("/Mobile/LoginMobile.aspx");
    }
    #endregion
  }
}
