using System;
using System.Web;
using Ixvoto.Constants;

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

        /// <summary>
        /// The start of the quick interval with the given index in the interval lists (last hour,
        /// 6 hours, 12 hours, day, week, month, year, always) ending at the given time. "Always"
        /// and an unknown index give DateTime.MinValue.
        /// </summary>
        public static DateTime GetTimeSpan(DateTime end, int intervalIndex)
        {
            switch (intervalIndex)
            {
                case 0: return end.AddHours(-1);
                case 1: return end.AddHours(-6);
                case 2: return end.AddHours(-12);
                case 3: return end.AddDays(-1);
                case 4: return end.AddDays(-7);
                case 5: return end.AddMonths(-1);
                case 6: return end.AddYears(-1);
                default: return DateTime.MinValue;
            }
        }

        /// <summary>
        /// The symbol of a measure unit, by the data-acquisition manager's unit number (0 Celsius,
        /// 1 Fahrenheit, 2 bar, ... 22 string); an unknown number gives "NA".
        /// </summary>
        public static string GetDescResourceUnit(int measureUnitId)
        {
            string[] units = {
                UserInterfaceConstants.UM_CELSIUS, UserInterfaceConstants.UM_FAHRENHEIT, UserInterfaceConstants.UM_BAR,
                UserInterfaceConstants.UM_RH, UserInterfaceConstants.UM_GENERIC_NUMBER, UserInterfaceConstants.UM_PASCAL,
                string.Empty, UserInterfaceConstants.UM_PSI, UserInterfaceConstants.UM_VOLT, UserInterfaceConstants.UM_AMPERE,
                UserInterfaceConstants.UM_HERTZ, UserInterfaceConstants.UM_PERCENTAGE, UserInterfaceConstants.UM_SECONDS,
                UserInterfaceConstants.UM_MINUTES, UserInterfaceConstants.UM_HOURS,
                UserInterfaceConstants.UM_CELSIUS + " " + UserInterfaceConstants.UM_X10,
                UserInterfaceConstants.UM_SECONDS + " " + UserInterfaceConstants.UM_X10,
                UserInterfaceConstants.UM_BAR + " " + UserInterfaceConstants.UM_X10,
                UserInterfaceConstants.UM_REAMUR + " " + UserInterfaceConstants.UM_X10,
                UserInterfaceConstants.UM_CELSIUS + "/" + UserInterfaceConstants.UM_FAHRENHEIT,
                UserInterfaceConstants.UM_MINUTES + "/" + UserInterfaceConstants.UM_SECONDS,
                UserInterfaceConstants.UM_HOURS + "/" + UserInterfaceConstants.UM_MINUTES + "/" + UserInterfaceConstants.UM_SECONDS,
                UserInterfaceConstants.UM_STRING };
            return measureUnitId >= 0 && measureUnitId < units.Length ? units[measureUnitId] : UserInterfaceConstants.UM_NOT_AVAILABLE;
        }

        /// <summary>
        /// A script block that turns every element with a "rel" attribute naming a hidden field
        /// into a colour picker: a click opens the browser's colour input, and the chosen colour
        /// goes into the hidden field and the element's background.
        /// </summary>
        public static string SetColorPickerVisibility()
        {
            return "<script type=\"text/javascript\">document.addEventListener('click', function (e) {" +
                   " var el = e.target.closest ? e.target.closest('[rel]') : null; if (!el) return;" +
                   " var hidden = document.getElementById(el.getAttribute('rel')); if (!hidden) return;" +
                   " var input = document.createElement('input'); input.type = 'color'; input.value = hidden.value;" +
                   " input.onchange = function () { hidden.value = input.value; el.style.backgroundColor = input.value; };" +
                   " input.click(); });</script>";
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
