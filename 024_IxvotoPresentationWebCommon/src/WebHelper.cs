using System;
using System.Web;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Request-level helpers shared by the pages: sending the user to the error or message page.
    /// </summary>
    public class WebHelper
    {
        #region Private members

        private readonly HttpContext _context;

        #endregion

        #region Ctor

        public WebHelper(HttpContext context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hands the exception to the error page through Session["WebError"] and ends the request
        /// with a redirect to it (the mobile one for a mobile session).
        /// </summary>
        public void RedirectToErrorPage(Exception exception)
        {
            _context.Session[SessionConstants.WEB_ERROR] = exception;
            _context.Response.Redirect(IsMobileApplication ? "/Mobile/ErrorPageMobile.aspx" : "/ErrorPage.aspx");
        }

        /// <summary>
        /// Hands the exception's message to the courtesy page through Session["WebMessage"] and
        /// ends the request with a redirect to it.
        /// </summary>
        public void RedirectToMessagePage(Exception exception)
        {
            _context.Session[SessionConstants.WEB_MESSAGE] = exception;
            _context.Response.Redirect(IsMobileApplication ? WebFormsConstants.COURTESY_PAGE_MOBILE_ASPX : WebFormsConstants.COURTESY_PAGE_ASPX);
        }

        /// <summary>
        /// The URL of the on-line help for the culture.
        /// </summary>
        public static string GetHelpPageUrl(string cultureCode)
        {
            return string.Format("/Help/{0}/Index.htm", cultureCode);
        }

        /// <summary>
        /// A script block that opens the report (or data sheet) at the URL in a new window.
        /// </summary>
        public static string NewReportWindow(string url)
        {
            return "<script type=\"text/javascript\">window.open('" + url + "', '_blank');</script>";
        }

        /// <summary>
        /// True when the text is a date that is DateTime.MinValue, the value that stands for no date.
        /// </summary>
        public static bool IsDateTimeMinValue(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) && value == DateTime.MinValue;
        }

        #endregion

        #region Helpers

        private bool IsMobileApplication
        {
            get
            {
                object value = _context.Session == null ? null : _context.Session[SessionConstants.IS_MOBILE_APPLICATION];
                return value != null && (bool)value;
            }
        }

        #endregion
    }
}
