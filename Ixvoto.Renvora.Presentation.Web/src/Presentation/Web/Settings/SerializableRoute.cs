/*
 * Holds a route's settings as plain public fields, with a list of availability choices that each
 * pair an id with a selected flag.
 */
using System.Collections.Generic;


namespace Ixvoto.Presentation.Web.Settings {
    public class SerializableRoute {
        public int wdeRecordId;
        public string decAddress;
        public string decDescription;
        public bool decEnabled;
        public int decReceiver;
        public string decRouteType;
        public bool radioAlways;
        public bool radioOnRules;
        public IList<SerializableOnRulesAvailability> chkOnRules;

        /// <summary>
        /// The list starts empty rather than null.
        /// </summary>
        public SerializableRoute() {
            chkOnRules = new List<SerializableOnRulesAvailability>();
        }
    }

    public class SerializableOnRulesAvailability {
        public int OnRulesAvailabilityID;
        public bool IsSelected;
    }
}
