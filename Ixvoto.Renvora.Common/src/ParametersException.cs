/*
 * Serializable exception for parameter errors. The two-argument constructor appends ex.Message in
 * brackets and links ex's inner exception when it has one, otherwise ex itself, so ex must not be
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class ParametersException : ApplicationException
	{
        public ParametersException()
            : base()
        {
        }
        public ParametersException(string message)
            : base(message)
        {
        }
        public ParametersException(string message, Exception ex)
            : base(message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException)
        {
        }
        public ParametersException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
