/*
 * Application exception for business-rule errors, marked serializable and given the serialization
 * constructor so instances can be serialized and restored.
 */
using System;
using System.Runtime.Serialization;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class BusinessException : ApplicationException
	{
        public BusinessException()
            : base()
        {
        }
        public BusinessException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// The message comes from ex, and the inner exception becomes ex.InnerException when
        /// present, otherwise ex itself, so one wrapper level is skipped; ex must not be null.
        /// </summary>
        public BusinessException(Exception ex) : base(ex.Message, ex.InnerException == null ? ex : ex.InnerException)
        {
        }
        /// <summary>
        /// Appends ex's message in brackets, so "Save failed" with "Timeout" gives "Save
        /// failed[Timeout]"; the inner exception is chosen as above.
        /// </summary>
        public BusinessException(string message, Exception ex) : base(message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException)
		{
		}
        public BusinessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
