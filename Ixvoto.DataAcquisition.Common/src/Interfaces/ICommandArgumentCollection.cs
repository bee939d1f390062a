using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Holds the collection of arguments of a command
    /// </summary>
    public interface ICommandArgumentCollection
    {
        /// <summary>
        /// Sets the value of an argument
        /// </summary>
        /// <param name="argumentId">The argument id.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// Returns false in the case that the id is not found in the collection or if the type of the value is incorrect compared with the argument type
        /// </returns>
        bool SetValue(string argumentId, IWritableDataValue value);

        /// <summary>
        /// Gets the argument list.
        /// </summary>
        /// <value>The argument list.</value>
        List<ISingleCommandArgument> ArgumentList { get; }
    }
}
