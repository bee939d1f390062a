/*
 * An application exception for persistence-layer failures. Its three constructors only forward the
 * message and inner exception to ApplicationException and add no state.
 */
using System;

namespace Ixvoto.Common
{
    public class PersistenceLayerException : ApplicationException
    {
        #region Construction

        public PersistenceLayerException()
        {
        }

        public PersistenceLayerException(string message)
            : base(message)
        {
        }

        public PersistenceLayerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        #endregion
    }
}
