/*
 * Renders one tab as a div wrapping a link. Reading LinkUrl registers the session user to
 * BusinessFunctionId through ConcurrencyManager. An empty result returns the URL kept in view
 * state; any other result is stored in session as an exception, traced, and replaced by the mobile
 * or desktop courtesy page URL. Page_Load reads LinkUrl only when the control is visible, so
 * hidden tabs never attempt registration.
 */
using System;
using System.Linq;
using System.Web.UI;

using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business;
using Ixvoto.Presentation.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Presentation.Web.UC
{
    public class SubtabItem : System.Web.UI.UserControl
    {
        protected Literal litMenuItem;

        private string _objId;
        private string _objCssClass = string.Empty;

        ///<summary>
        /// the business function the user registers to before following the link
        /// default value is -1
        ///</summary>
        private int _businessFunctionId = -1;

        /// <summary>
        /// Used as the id attribute of the rendered div.
        /// </summary>
        public string ObjId
        {
            get { return _objId; }
            set { _objId = value; }
        }

        public string ObjCssClass
        {
            get { return _tmpCssClass; }
            set { _tmpCssClass = value; }
        }

        /// <summary>
        /// the business function the user registers to before following the link
        /// default value is -1
        /// </summary>
        public virtual int BusinessFunctionId
        {
            get { return _businessFunctionId; }
            set { _businessFunctionId = value; }
        }


        /// <summary>
        /// check if the user is connected to the previous function
        /// </summary>
        private string Check()
        {
            // The as casts give null when the session culture code or user is missing. A null or
            // empty return means the registration succeeded.
            return ConcurrencyManager.Instance.RegisterToBusinessFunction((Session["UserCultureCode"] as string), this.BusinessFunctionId, (Session["WebUser"] as IUser));
        }

        public string LinkUrl
        {
            get
            {
                   // Every read of this getter calls Check again, so each read repeats the
                   // registration.
                   string value = this.Check();
                   if (String.IsNullOrEmpty(value))
                   {
                       // The key joins "linkUrl" with the control ID, for example "linkUrltab1".
                       // This keeps tabs apart and lets a URL set on the first request survive
                       // postbacks.
                       return (string)this.ViewState["linkUrl" + this.ID];
                   }
                   else
                   {
                       Exception eccezione = new Exception(value);
                       this.Context.Session["WebMessage"] = eccezione;
                       string pagina = this.Context.Request.Url.PathAndQuery;
                       // Session["IsMobileApplication"] must hold a Boolean, or the cast throws.
                       string redirectedUrl = (Boolean)this.Context.Session["IsMobileApplication"] ? "/Mobile/CourtesyPageMobile.aspx" : "/CourtesyPage.aspx";
                       Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Info, "Utilities.RedirectToErrorPage()-from page:"+pagina, eccezione);

                       return redirectedUrl;
                   }
 
            }
            set
            {
                _lnkUrl = value;
                this.ViewState["linkUrl" + this.ID] = _lnkUrl;
            }
        }

        private String _lnkUrl;

        private String _lblText;   //the label text value coming from DB or other
        private String _tmpCssClass;
        private String _tmpLblTag;

        /// <summary>
        /// The setter wraps the text in a span as is, so "Alarms" becomes
        /// "&lt;span&gt;Alarms&lt;/span&gt;".
        /// </summary>
        public String LblTag
        {
            get { return _tmpLblTag; }

            set 
            {
                _lblText = value;
                _tmpLblTag = String.Format("<span>{0}</span>", _lblText);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The placeholders are {0} ObjId, {1} LinkUrl, {2} LblTag and {3} ObjCssClass.
            // ObjCssClass is added to the fixed "tab" class, so "active" gives class="tab active".
            if (this.Visible)
             litMenuItem.Text = String.Format("<div id=\"{0}\" class=\"tab {3}\"><a href=\"{1}\">{2}</a></div>", this.ObjId, this.LinkUrl, this.LblTag, this.ObjCssClass);
            else
                 litMenuItem.Text = string.Empty;
        }
        
    }
}
