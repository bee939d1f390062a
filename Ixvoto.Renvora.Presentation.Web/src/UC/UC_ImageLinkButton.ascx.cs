using System;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// An image that posts back like a link button and raises Click.
/// </summary>
public class UC_ImageLinkButton : UserControl
{
    protected LinkButton lnbButton;
    protected Image imgButton;

    /// <summary>
    /// Raised when the image is clicked.
    /// </summary>
    public event EventHandler Click;

    public string ImageURL
    {
        get { return imgButton.ImageUrl; }
        set { imgButton.ImageUrl = value; }
    }

    protected void lnbButton_Click(object sender, EventArgs e)
    {
        if (Click != null)
        {
            Click(this, e);
        }
    }
}
