using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Represents a single argument of a command.
    /// </summary>
    public interface ISingleCommandArgument : ITranslatable
    {
        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        string Id { get; }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        DataValueType ValueType { get; }

        /// <summary>
        /// Gets the low limit.
        /// </summary>
        /// <value>The low limit.</value>
        IReadableDataValue LowLimit { get; }

        /// <summary>
        /// Gets the high limit.
        /// </summary>
        /// <value>The high limit.</value>
        IReadableDataValue HighLimit { get; }

        /// <summary>
        /// Gets an empty writeable datavalue.
        /// </summary>
        /// <value>The empty value.</value>
        IWritableDataValue EmptyValue { get; }
    }
}
