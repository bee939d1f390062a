using System;
using System.Web.UI.WebControls;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Trace;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// This web page will be shown to user every time an error has been occured.
    /// It is the same as ErrorPage.aspx.cs but we use it in the mobile application.
    /// </summary>
    public partial class ErrorPageMobile : WebPage
    {
        #region Methods
        /// <summary>
        /// Process controls behaviours
        /// </summary>
        /// <param name="sender">(not used)</param>
        /// <param name="e">(not used)</param>
        protected void Page_Load(object sender, EventArgs e)
        {            
            // The error is passed in through Session["WebError"]. If it is not there, the page
            // shows an empty label.
            string UrlRequest = Request.Url.PathAndQuery;
            if (Session["WebError"] != null)
            {
                
                Exception ex = (Exception)Session["WebError"];
                // Log to trace
                Tracer.Trace(TraceLevel.Default, this, @"Request from Page: " + UrlRequest, ex);

                // Shows the message, the stack trace and only the first inner exception message.
                // Any deeper inner exceptions are left out.
                lblError.Text =" Error occurred at " + DateTime.Now.ToString() + " --- " + ex.Message +
                    " --- " + ex.StackTrace;
                if (ex.InnerException != null)
                {
                    lblError.Text += " --- " + ex.InnerException.Message;
                };
                lblError.ForeColor = System.Drawing.Color.Red;

                // Cleared after showing, so a reload of the page does not show or log the same
                // error again.
                Session["WebError"] = null;
            }
        }        

        /// <summary>
        /// Sets all text labels of the page
        /// </summary>
        protected override void SetLabels()
        {
        }
        /// <summary>
        /// Sets all image labels of the page
        /// </summary>
        protected override void SetImages()
        {
        }
        /// <summary>
        /// Sets the page title
        /// </summary>
        protected override void SetTitle()
        {
        }
        #endregion

        #region Declarations
        protected Label lblError;
        #endregion
    }
}
