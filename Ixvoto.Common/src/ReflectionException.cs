using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Exception raised when a type or an assembly can't be loaded or instanced by reflection.
    /// </summary>
    public class ReflectionException : ApplicationException
    {
        #region Construction

        public ReflectionException(string message)
            : base(message)
        {
        }

        public ReflectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion
    }
}
