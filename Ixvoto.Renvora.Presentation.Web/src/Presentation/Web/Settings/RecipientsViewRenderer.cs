/*
 * Builds HTML fragments for a recipients view: header cells with localized titles, and per-row
 * cells holding route details and route availabilities. Both render methods clear and reuse one
 * StringBuilder field, so each returned string holds only that call's output, and calls on the
 * same instance must not overlap.
 */
using System.Text;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Presentation.Web.Settings {
    public class RecipientsViewRenderer :RecipientsViewAbstractRenderer {
        private StringBuilder _htmlStringBuilder = new StringBuilder();

        public RecipientsViewRenderer(string cultureCode)
            : base(cultureCode) {
        }

        public override string RenderHeaders() {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);
            // The first header column is left blank.
            _htmlStringBuilder.Append(string.Format("<th scope=\"col\">{0}</th>",string.Empty));
            _htmlStringBuilder.Append(string.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(CultureCode,(short)DictionaryTables.Miscellaneous,461)));
            _htmlStringBuilder.Append(string.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(CultureCode,(short)DictionaryTables.RouteAction,31)));
            _htmlStringBuilder.Append(string.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(CultureCode,(short)DictionaryTables.Miscellaneous,1190)));

            return _htmlStringBuilder.ToString();
        }
        public override string RenderRowData(IList<IRoute> routeCollection)
        {
            // Clearing first drops the previous render's markup from the shared buffer.
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);
            _htmlStringBuilder.Append(@"<td class=""childwrap"">");
            _htmlStringBuilder.Append(getRouteDetails(routeCollection));
            _htmlStringBuilder.Append(@"</td>");

            _htmlStringBuilder.Append(@"<td class=""childwrap"">");
            _htmlStringBuilder.Append(getAvailabilityDetails(routeCollection));
            _htmlStringBuilder.Append(@"</td>");

            return _htmlStringBuilder.ToString();
        }
        /// <summary>
        /// Builds a nested table with one row per route in list order; each row has an empty header
        /// cell and the route's availability descriptions joined by " / ", so descriptions A, B and
        /// C give "A / B / C". A route with no availabilities gets an empty cell, and an empty list
        /// gives only the table shell.
        /// </summary>
        protected string getAvailabilityDetails(IList<IRoute> routeCollection)
        {
            StringBuilder temp = new StringBuilder();
            temp.Append(@"<table class=""availslist""><tbody>");

            foreach (IRoute route in routeCollection)
            {
                temp.Append(@"<tr>");
                temp.Append(@"<th></th>");
                temp.Append(@"<td>");
                for (int i = 0; i < route.Availabilities.Count; i++)
                {
                    temp.Append(route.Availabilities[i].Description);
                    if (i != route.Availabilities.Count - 1)
                        temp.Append(@" / ");
                }
                temp.Append(@"</td>");
                temp.Append(@"</tr>");
            }
            temp.Append(@"</tbody></table>");

            return temp.ToString();
        }
    }
}
