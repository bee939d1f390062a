/*
 * An application exception for presentation-layer failures. Its three constructors only forward
 * the message and inner exception to ApplicationException and add no state of their own.
 */
using System;

namespace Ixvoto.Common
{
    public class PresentationLayerException : ApplicationException
    {
        #region Construction

        public PresentationLayerException()
        {
        }

        public PresentationLayerException(string message)
            : base(message)
        {
        }

        public PresentationLayerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        #endregion
    }
}
