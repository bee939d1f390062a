/*
 * Decides which page the frameset loads. An "action=logout" query first ends the session and
 * redirects to the login page. Otherwise, a missing session user, or one that cannot be reloaded
 * by name, gets the login page, and any other user gets the start page for their category in the
 * current culture. The chosen URL is substituted into the frmset literal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business;
using Ixvoto.Presentation.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    public class Index : WebPage
    {
        protected Literal frmset;

        #region Page Event Handlers
        protected string defaultUserPage = string.Empty;
        /// <summary>
        /// Redirect loggout e load default Url in base ai permessi dell'utente corrente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string action = Request.QueryString["action"];
            if (action == "logout")
            {
                // Logout ends with Response.Redirect, which ends the response, so the code below
                // does not run after a logout.
                Logout();
            }
            IUser user = (IUser)Session["WebUser"];
            if (user == null)
                defaultUserPage = "/Login.aspx";
            else
            {
                UserDTO userDTO = AccountsManager.Instance.LoadUserByName(user.Name);
                if (userDTO != null)
                {
                    // The start page is chosen by the user's category, as reloaded from storage,
                    // and its URL is resolved for the session culture.
                    IStartPage startPg = StartPageManager.GetById(userDTO.Category, SessionHelper.CultureCode);
                    defaultUserPage = startPg.URL;
                }
                else
                {
                    defaultUserPage = "/Login.aspx";
                }
            }

            // The literal's markup must contain a {0} placeholder. For example, src="{0}" becomes
            // src="/Login.aspx" when no user is logged in.
            frmset.Text = string.Format(frmset.Text, defaultUserPage);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The client information is removed before Session.Abandon while the session ID is still
        /// at hand, and the forms cookie is cleared before the redirect to the login page.
        /// </summary>
        private void Logout()
        {
            IUser user = Session["WebUser"] as IUser;

            if (user != null)
            {
                user.Logout();
            }

            DataAcquisitionManager.Instance.RemoveClientInformations(Session.SessionID);

            Session.Abandon();
            FormsAuthentication.SignOut();
            
            Response.Redirect("/Login.aspx");
        }
        #endregion

        #region WebControl Implementation
        protected override void SetLabels()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        protected override void SetTitle()
        { 
            //do nothing (title is already set in the asp:literal directive
        }
        #endregion
    }
}
