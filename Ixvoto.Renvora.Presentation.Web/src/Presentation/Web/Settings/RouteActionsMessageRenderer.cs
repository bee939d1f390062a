/*
 * Pairs a result string with the submitted route as public fields.
 */
namespace Ixvoto.Presentation.Web.Settings {
    internal class RouteActionsMessageRenderer {
        public string result;
        public SerializableRoute submitted_data;
    }
}
