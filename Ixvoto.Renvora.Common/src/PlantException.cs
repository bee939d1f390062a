using System;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class PlantException : ApplicationException
	{
        public PlantException()
            : base()
        {
        }
        /// <summary>
        /// Unwraps one level: the inner exception is ex's inner exception when present, otherwise
        /// ex.
        /// </summary>
        public PlantException(Exception ex)
            : base(ex.Message, ex.InnerException == null ? ex : ex.InnerException)
        {
        }
        public PlantException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Without an exception (the service's busy answers pass null) the message stands alone.
        /// </summary>
        public PlantException(string message, Exception ex)
            : base(ex == null ? message : message + "[" + ex.Message + "]", ex == null ? null : (ex.InnerException == null ? ex : ex.InnerException))
		{
		}
	}
}
