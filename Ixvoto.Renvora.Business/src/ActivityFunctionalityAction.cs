using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// One action of an activity-log functionality (a LoggingContextActions row) with its text.
    /// </summary>
    public class ActivityFunctionalityAction : IActivityFunctionalityAction
    {
        private readonly int _id;
        private readonly string _description;

        internal ActivityFunctionalityAction(int id, string description)
        {
            _id = id;
            _description = description;
        }

        public int ID
        {
            get { return _id; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// The LoggingContextActions id is the enumeration's value.
        /// </summary>
        public ActivityFunctionalityEnumeratedAction EnumeratedValue
        {
            get { return (ActivityFunctionalityEnumeratedAction)_id; }
        }
    }
}
