/*
 * Carries the entity being saved to handlers of NHibernateProvider's BeforeCommit event, read-only
 * through Value.
 */
using System;

namespace Ixvoto.Renvora.Persistence.NH
{
    public class BeforeCommitEventArgs : EventArgs
    {
        private readonly object _value;

        public BeforeCommitEventArgs(object value)
        {
            _value = value;
        }

        public object Value
        {
            get { return _value; }
        }
    }
}
