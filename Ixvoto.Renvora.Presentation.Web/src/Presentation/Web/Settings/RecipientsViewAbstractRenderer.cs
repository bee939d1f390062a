using System.Text;
using System.Web;
using System.Collections.Generic;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Presentation.Web.Settings {
    /// <summary>
    /// Builds the read-only list of the receivers with their routes: one row a receiver, the
    /// header cells and the route cells coming from the derived renderer.
    /// </summary>
    public abstract class RecipientsViewAbstractRenderer {
        private string _cultureCode;

        protected RecipientsViewAbstractRenderer(string cultureCode) {
            _cultureCode = cultureCode;
        }

        /// <summary>
        /// The culture the labels are read in.
        /// </summary>
        public string CultureCode {
            get { return _cultureCode; }
        }

        /// <summary>
        /// The header cells of the list.
        /// </summary>
        public abstract string RenderHeaders();

        /// <summary>
        /// The cells that follow the receiver's own cell, built from its routes.
        /// </summary>
        public abstract string RenderRowData(IList<IRoute> routeCollection);

        /// <summary>
        /// Renders the whole list: a leading empty cell, the receiver's name and description, then
        /// the cells of RenderRowData.
        /// </summary>
        public string RenderPage() {
            StringBuilder html = new StringBuilder();
            html.Append(@"<table class=""recipientslist"">");
            html.Append("<thead><tr>");
            html.Append(RenderHeaders());
            html.Append("</tr></thead>");
            html.Append("<tbody>");

            IRecipientsManager mgr = RecipientsManager.Instance;
            foreach (IReceiver receiver in mgr.GetAllReceivers(DictionaryFacade.GetLanguageIDFromCulture(_cultureCode))) {
                html.Append("<tr>");
                html.Append("<th></th>");
                html.Append("<td><strong>");
                html.Append(HttpUtility.HtmlEncode(receiver.Name));
                html.Append("</strong><br/>");
                html.Append(HttpUtility.HtmlEncode(receiver.Description));
                html.Append("</td>");
                html.Append(RenderRowData(receiver.Routes));
                html.Append("</tr>");
            }
            html.Append("</tbody></table>");
            return html.ToString();
        }

        /// <summary>
        /// One inner row a route: its type and address, in the order of the route list.
        /// </summary>
        protected string getRouteDetails(IList<IRoute> routeCollection) {
            StringBuilder temp = new StringBuilder();
            temp.Append(@"<table class=""routeslist""><tbody>");
            foreach (IRoute route in routeCollection) {
                temp.Append(route.Enabled ? "<tr>" : @"<tr class=""disabled"">");
                temp.Append("<th></th><td>");
                temp.Append(HttpUtility.HtmlEncode(route.TypeDescription));
                temp.Append(": ");
                temp.Append(HttpUtility.HtmlEncode(route.Address));
                temp.Append("</td></tr>");
            }
            temp.Append("</tbody></table>");
            return temp.ToString();
        }
    }
}
