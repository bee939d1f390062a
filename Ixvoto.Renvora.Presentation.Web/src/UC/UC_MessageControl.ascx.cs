using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.UC.MessageControl
{
    /// <summary>
    /// Shows the message handed to the courtesy pages through Session["WebMessage"], then clears
    /// it so a reload does not show it again.
    /// </summary>
    public class UC_MessageControl : UserControl
    {
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            Exception message = Session["WebMessage"] as Exception;
            if (message != null)
            {
                lblMessage.Text = message.Message;
                Session["WebMessage"] = null;
            }
        }
    }
}
