/*
 * An application exception for file-system failures. Its three constructors only pass the message
 * and inner exception to ApplicationException and add no state.
 */
using System;

namespace Ixvoto.Common
{
    public class FileSystemException : ApplicationException
    {
        #region Construction

        public FileSystemException()
        {
        }

        public FileSystemException(string message)
            : base(message)
        {
        }

        public FileSystemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        #endregion
    }
}
