using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web
{
    ///<summary>
    ///This class is used to create the master pages of the web pages in the Ixvoto application.
	/// We use it in the mobile web application.
    ///</summary>
    public partial class MobilePanel : System.Web.UI.MasterPage
    {
        #region Methods
			/// <summary>
			/// Process controls behaviours
			/// </summary>
			/// <param name="sender">(not used)</param>
			/// <param name="e">(not used)</param>
			protected void Page_Load(object sender, EventArgs e)
			{
			}
        #endregion

		#region Declarations

		protected HeaderMobile HeaderMobile;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.WebControls.ContentPlaceHolder WorkingArea;
        #endregion
    }
}
