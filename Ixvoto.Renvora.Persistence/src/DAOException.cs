using System;
using System.Runtime.Serialization;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Raised by the data access objects when the database cannot be reached or a query or save
    /// fails; the cause is kept as the inner exception.
    /// </summary>
    [Serializable]
    public class DAOException : ApplicationException
    {
        public DAOException(string message) : base(message)
        {
        }

        public DAOException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public DAOException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
